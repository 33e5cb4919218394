/*
 * Declares two POST operations whose bodies are the bare JSON of the request and response objects,
 * with no wrapping element around either.
 */
using System.ServiceModel;
using System.ServiceModel.Web;

namespace SearchAndDownloadAPI_REST
{
    /// <summary>
    /// REST contract of the service; requests and answers are bare JSON bodies.
    /// </summary>
    [ServiceContract]
    public interface IService
    {
        /// <summary>
        /// The template is added to the host's base address, so Search is reached at the ServiceUrl
        /// setting plus "Search".
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Search", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        clsOmniDocsSearchRes Search(clsOmniSearchReq request);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "Download", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        clsOmniDocsDownloadResponse Download(clsOmniDownloadReq request);
    }
}
