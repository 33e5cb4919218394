// Stand-in for a Dynamics CRM organisation service, which can't be had here: it holds Entity
// records in memory and answers RetrieveMultiple for a FetchExpression. Only the entity name,
// conditions with operator 'eq' and the order element are read; the other members are not used.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;

namespace Stubs.Crm
{
    public class OrganizationService : IOrganizationService
    {
        private readonly List<Entity> records;

        public OrganizationService(IEnumerable<Entity> records)
        {
            this.records = records.ToList();
        }

        public EntityCollection RetrieveMultiple(QueryBase query)
        {
            XElement entity = XDocument.Parse(((FetchExpression)query).Query).Root.Element("entity");
            IEnumerable<Entity> found = records.Where(r => r.LogicalName == (string)entity.Attribute("name"));
            // Other operators are skipped and all eq conditions are combined with AND whatever the
            // filter type, unlike the real service, which applies every operator and honours or
            // filters.
            foreach (XElement condition in entity.Descendants("condition").Where(c => (string)c.Attribute("operator") == "eq"))
            {
                string attribute = (string)condition.Attribute("attribute"), value = (string)condition.Attribute("value");
                found = found.Where(r => r.Contains(attribute) && Convert.ToString(r[attribute]) == value);
            }
            XElement order = entity.Element("order");
            if (order != null)
            {
                string attribute = (string)order.Attribute("attribute");
                found = (string)order.Attribute("descending") == "true"
                    ? found.OrderByDescending(r => r.Contains(attribute) ? r[attribute] : null)
                    : found.OrderBy(r => r.Contains(attribute) ? r[attribute] : null);
            }
            // Records come back with all their attributes; the real service returns only the
            // fetched columns.
            return new EntityCollection(found.ToList());
        }

        public Guid Create(Entity entity) { throw new NotImplementedException(); }
        public Entity Retrieve(string entityName, Guid id, ColumnSet columnSet) { throw new NotImplementedException(); }
        public void Update(Entity entity) { throw new NotImplementedException(); }
        public void Delete(string entityName, Guid id) { throw new NotImplementedException(); }
        public OrganizationResponse Execute(OrganizationRequest request) { throw new NotImplementedException(); }
        public void Associate(string entityName, Guid entityId, Relationship relationship, EntityReferenceCollection relatedEntities) { throw new NotImplementedException(); }
        public void Disassociate(string entityName, Guid entityId, Relationship relationship, EntityReferenceCollection relatedEntities) { throw new NotImplementedException(); }
    }
}
