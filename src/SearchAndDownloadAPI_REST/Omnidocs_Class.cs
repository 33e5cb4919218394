/*
 * Wraps an NGOGetDocumentBDO as the download request and an NGOGetDocumentBDOResponse as the
 * reply; each wrapper's single property shares its type's name.
 */
namespace SearchAndDownloadAPI_REST
{
    public class OmniDocsDownloadRequest
    {
        public NGOGetDocumentBDO NGOGetDocumentBDO { get; set; }
    }
    public class NGOGetDocumentBDOResponse
    {
        public string createdByAppName { get; set; }
        public string docContent { get; set; }
        public string documentName { get; set; }
        /// <summary>
        /// Size and status code are strings, not numbers, so any numeric check needs parsing first.
        /// </summary>
        public string documentSize { get; set; }
        public string documentType { get; set; }
        public string message { get; set; }
        public string statusCode { get; set; }
    }
    public class OmniDocsDownloadResponse
    {
        public NGOGetDocumentBDOResponse NGOGetDocumentBDOResponse { get; set; }
    }
}
