// Stand-in for the document archive server, which can't be had here: an HttpListener over the
// documents in documents/index.json that answers POST /executeAPIJSON (document search) and
// POST /getDocumentJSON (document content by image index).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using SearchAndDownloadAPI_REST;

namespace Stubs.Archive
{
    public class Program
    {
        private static readonly string Folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "documents");

        static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8081/";
            Start(prefix);
            Console.WriteLine("Archive stand-in listening on " + prefix);
            Thread.Sleep(Timeout.Infinite);
        }

        public static HttpListener Start(string prefix)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    Answer(context);
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        private static void Answer(HttpListenerContext context)
        {
            try
            {
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                object answer;
                if (context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath == "/executeAPIJSON")
                {
                    answer = Search(JsonConvert.DeserializeObject<SearchdocumentRequest>(body));
                }
                else if (context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath == "/getDocumentJSON")
                {
                    answer = GetDocument(JsonConvert.DeserializeObject<OmniDocsDownloadRequest>(body).NGOGetDocumentBDO.docIndex);
                }
                else
                {
                    context.Response.StatusCode = 404;
                    context.Response.Close();
                    return;
                }
                byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            catch (Exception)
            {
                context.Response.StatusCode = 500;
            }
            context.Response.Close();
        }

        private static List<Document_res> Documents()
        {
            return JsonConvert.DeserializeObject<List<Document_res>>(File.ReadAllText(Path.Combine(Folder, "index.json")));
        }

        private static SearchdocumentResponse_res Search(SearchdocumentRequest request)
        {
            List<DataDefCriterion2> criteria = request.NGOExecuteAPIBDO.inputData.NGOSearchDocumentExt_Input.DataDefCriterion.DataDefCriteria;
            List<SearchResult_res> hits = new List<SearchResult_res>();
            foreach (Document_res document in Documents())
            {
                bool matched = false;
                for (int i = 0; i < criteria.Count; i++)
                {
                    bool meets = Meets(document, criteria[i]);
                    matched = i == 0 ? meets
                        : string.Equals(criteria[i - 1].joinCondition, "OR", StringComparison.OrdinalIgnoreCase) ? matched || meets
                        : matched && meets;
                }
                if (matched)
                {
                    hits.Add(new SearchResult_res { Document = document });
                }
            }
            return new SearchdocumentResponse_res
            {
                NGOExecuteAPIResponseBDO = new NGOExecuteAPIResponseBDO_res
                {
                    statusCode = "0",
                    outputData = new OutputData_res
                    {
                        NGOSearchDocumentExt_Output = new NGOSearchDocumentExtOutput_res
                        {
                            Status = "0",
                            SearchResults = hits.Count > 0 ? new SearchResults_res { SearchResult = hits } : null
                        }
                    }
                }
            };
        }

        private static OmniDocsDownloadResponse GetDocument(string docIndex)
        {
            Document_res document = Documents().FirstOrDefault(d => d.ISIndex.Split('#')[0] == docIndex);
            if (document == null)
            {
                return new OmniDocsDownloadResponse { NGOGetDocumentBDOResponse = new NGOGetDocumentBDOResponse { statusCode = "1", message = "Document " + docIndex + " not found" } };
            }
            byte[] content = File.ReadAllBytes(Path.Combine(Folder, document.DocumentName));
            return new OmniDocsDownloadResponse
            {
                NGOGetDocumentBDOResponse = new NGOGetDocumentBDOResponse
                {
                    statusCode = "0",
                    docContent = Convert.ToBase64String(content),
                    documentName = document.DocumentName,
                    documentSize = content.Length.ToString(),
                    documentType = Path.GetExtension(document.DocumentName).TrimStart('.')
                }
            };
        }

        private static bool Meets(Document_res document, DataDefCriterion2 criterion)
        {
            return criterion.@operator == "="
                && document.DataDefinition.DataDefIndex == criterion.DataDefIndex
                && document.DataDefinition.Fields.Field.Any(field => field.IndexId == criterion.indexId && field.IndexValue == criterion.indexValue);
        }
    }
}
