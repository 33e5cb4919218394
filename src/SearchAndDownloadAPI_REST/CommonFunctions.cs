/*
 * Builds a FetchXML query from plain string arrays and runs it through the CRM organization
 * service, returning only the first matching record, or null when nothing matches. Attribute,
 * order and condition fragments are each joined with ConcatString, which avoids a leading
 * separator. They are then placed into one fetch template whose filter ANDs every condition.
 */
using System;
using System.Linq;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;
using System.Security;

namespace SearchAndDownloadAPI_REST
{
    public static class CommonFunctions
    {
        #region Microsoft CRM Functions
        /// <summary>
        /// Mehtod to retrieve the first entity record matching the conditions using Fetchxml.
        /// </summary>
        public static Entity GetEntityDetails(IOrganizationService _service, string entityName, string[] attributes, string[] conditions, string sortParameter, bool isDescending = false)
        {
            string attributesName = String.Empty;
            string order = string.Empty;
            string filters = String.Empty;
            string fetchxml;
            // attributes and conditions must not be null, since Count() throws on a null array;
            // empty arrays just leave that fragment empty.
            if (attributes.Count() > 0)
            {
                string attribute = "<attribute name='{0}'/>";
                foreach (var item in attributes)
                {
                    string value = String.Format(attribute, item);
                    attributesName = CommonFunctions.ConcatString(attributesName, value, System.Environment.NewLine);
                }
            }
            if (!String.IsNullOrEmpty(sortParameter))
            {
                if (isDescending)
                {
                    order = string.Format("<order attribute='{0}' descending='{1}'/>", sortParameter, "true");
                }
                else
                {
                    order = string.Format("<order attribute='{0}' descending='{1}'/>", sortParameter, "false");
                }

            }
            if (conditions.Count() > 0)
            {
                string condition = "<condition attribute='{0}' operator='{1}' value='{2}'/>";
                foreach (var item in conditions)
                {
                    // Each condition is written attribute:operator:value and split into at most
                    // three parts, so any colons after the second stay in the value. For example
                    // "name:eq:a:b" gives attribute name, operator eq and value a:b. Entries with
                    // fewer than three parts are skipped without error.
                    var itemData = item.Split(new[] { ':' }, 3);
                    if (itemData.Count() == 3)
                    {
                        // Only the value is XML-escaped, turning quotes, ampersands and angle
                        // brackets into entity references; the attribute and operator are inserted
                        // as given.
                        string value = String.Format(condition, itemData[0], itemData[1], SecurityElement.Escape(itemData[2]));
                        filters = CommonFunctions.ConcatString(filters, value, System.Environment.NewLine);
                    }
                }
            }
            fetchxml = String.Format(@"<fetch version='1.0' output-format='xml-platform' mapping='logical' distinct='false' no-lock='true'>
                                <entity name='{0}'>
                                  {1}
                                  {2}
                                  <filter type='and'>
                                    {3}
                                  </filter>
                                </entity>
                            </fetch>", entityName, attributesName, order, filters);
            return _service.RetrieveMultiple(new FetchExpression(fetchxml)).Entities.FirstOrDefault();
        }
        #endregion

        #region Common functions
        /// <summary>
        /// Method to concatenate 2 strings
        /// </summary>
        public static string ConcatString(string actualString, string stringToConcat, string seperatorString = "")
        {
            // ConcatString("", "a", ",") returns "a" and ConcatString("a", "b", ",") returns
            // "a,b"; a null or empty stringToConcat returns actualString unchanged, even when that
            // is null.
            string returnString = actualString;
            if (!string.IsNullOrEmpty(stringToConcat))
            {
                if (!string.IsNullOrEmpty(returnString))
                {
                    returnString = returnString + seperatorString + stringToConcat;
                }
                else
                {
                    returnString = stringToConcat;
                }
            }
            return returnString;
        }
        #endregion
    }
}
