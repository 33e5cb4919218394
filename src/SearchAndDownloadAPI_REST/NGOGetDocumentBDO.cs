/*
 * Holds the inputs for fetching one document as plain strings: cabinet, document index and
 * version, user credentials and database id, locale, password algorithm, encryption flag, and an
 * auth token with its type.
 */
namespace SearchAndDownloadAPI_REST
{
    public class NGOGetDocumentBDO
    {
        public string cabinetName { get; set; }
        public string docIndex { get; set; }
        public string versionNo { get; set; }
        public string userName { get; set; }
        public string userPassword { get; set; }
        public string userDBId { get; set; }
        public string locale { get; set; }
        public string passAlgoType { get; set; }
        public string encrFlag { get; set; }
        public string authToken { get; set; }
        public string authTokenType { get; set; }

    }
}
