/*
 * Puts an error's application, page, function, description and user id into a parameter table
 * keyed by @-prefixed names, creates a DAL, then clears the table and returns Err unchanged.
 */
using System.Collections;

namespace SearchAndDownloadAPI_REST
{
    class Errlog
    {
        public string LogErr(string AppName, string PageName, string FuncName, string ErrDesc, string UserId)
        {
            string Err = "";
            Hashtable hashtable = new Hashtable();
            DAL DL = new DAL();
            hashtable.Add("@AppName", AppName);
            hashtable.Add("@PageName", PageName);
            hashtable.Add("@FuncName", FuncName);
            hashtable.Add("@ErrDesc", ErrDesc);
            hashtable.Add("@UserId", UserId);

            hashtable.Clear();
            return Err;
        }
    }
}
