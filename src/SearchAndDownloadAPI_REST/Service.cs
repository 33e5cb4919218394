/*
 * Forwards searches and downloads to the document archive as JSON through APIRequest.callApi,
 * taking cabinet, user and URL values from app settings on every call, and maps the answers onto
 * the service's response types. Search sends one archive query built from all parameters and fails
 * as a whole: a failed call, a non-zero status or any exception leaves one entry holding only an
 * error. Download calls the archive once per entry, so each entry gets its own content or error.
 * Caught exceptions are logged through Errlog first.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Newtonsoft.Json;

namespace SearchAndDownloadAPI_REST
{
    /// <summary>
    /// Passes searches and downloads on to the document archive and maps its answers to the
    /// service's contracts.
    /// </summary>
    public class Service : IService
    {
        public clsOmniDocsSearchRes Search(clsOmniSearchReq request)
        {
            clsOmniDocsSearchRes result = new clsOmniDocsSearchRes { SearchResponse = new List<SearchResponse>() };
            try
            {
                // The IDs are echoed from the first entry only; an empty or null SearchRequest
                // throws here and ends as a -1 error, with the IDs left null.
                result.CategoryId = request.SearchRequest[0].CategoryID;
                result.DocumentId = request.SearchRequest[0].DocumentID;
                result.ReferenceId = request.SearchRequest[0].ReferenceID;
                // Each parameter becomes one equality criterion, and all criteria carry the
                // request's SearchOperator as their join: parameters 11=C200 and 12=Contract with
                // Or give two criteria, each joined by Or.
                List<DataDefCriterion2> criteria = new List<DataDefCriterion2>();
                foreach (SearchRequest entry in request.SearchRequest)
                {
                    foreach (searchDataClassParam param in entry.DataClassParam)
                    {
                        criteria.Add(new DataDefCriterion2
                        {
                            DataDefIndex = ConfigurationManager.AppSettings["DataDefIndex"],
                            indexId = param.DocSearchParamId,
                            @operator = "=",
                            indexValue = param.Value,
                            joinCondition = request.SearchOperator
                        });
                    }
                }
                // Asks for at most 100 records starting at record 1; no later page is requested.
                SearchdocumentRequest searchRequest = new SearchdocumentRequest
                {
                    NGOExecuteAPIBDO = new NGOExecuteAPIBDO
                    {
                        inputData = new InputData
                        {
                            NGOSearchDocumentExt_Input = new NGOSearchDocumentExtInput
                            {
                                Option = "NGOSearchDocumentExt",
                                CabinetName = ConfigurationManager.AppSettings["CabinetName"],
                                UserDBId = ConfigurationManager.AppSettings["UserDBId"],
                                LookInFolder = "0",
                                IncludeSubFolder = "Y",
                                DataDefCriterion = new DataDefCriterion { DataDefCriteria = criteria },
                                SearchScope = "0",
                                StartFrom = "1",
                                NoOfRecordsToFetch = "100",
                                DataAlsoFlag = "Y"
                            }
                        }
                    }
                };
                string response = "";
                // On a false return, whatever callApi left in response becomes the error
                // description under code -1.
                if (!new APIRequest().callApi(ConfigurationManager.AppSettings["SearchUrl"], JsonConvert.SerializeObject(searchRequest), ref response))
                {
                    return SearchFailed(result, "-1", response);
                }
                // If any level of the answer is missing, a NullReferenceException goes to the
                // catch below.
                NGOSearchDocumentExtOutput_res output = JsonConvert.DeserializeObject<SearchdocumentResponse_res>(response).NGOExecuteAPIResponseBDO.outputData.NGOSearchDocumentExt_Output;
                // A null status is reported as -1.
                if (output.Status != "0")
                {
                    return SearchFailed(result, output.Status ?? "-1", output.Error);
                }
                // No results is not an error: the list stays empty with no error entry, and the
                // echoed IDs remain.
                if (output.SearchResults == null || output.SearchResults.SearchResult == null)
                {
                    return result;
                }
                foreach (SearchResult_res hit in output.SearchResults.SearchResult)
                {
                    // ISIndex reads imageIndex#volumeId#.
                    string[] isIndex = hit.Document.ISIndex.Split('#');
                    // ISIndex 202#1# splits into 202, 1 and an empty string, giving image index
                    // 202 and volume 1; an ISIndex without '#' throws on isIndex[1] and fails the
                    // whole search. Each hit also carries the overall status, so a hit reports
                    // code 0.
                    result.SearchResponse.Add(new SearchResponse
                    {
                        searchOmniDocIndex = hit.Document.DocumentIndex,
                        searchOmniDocImageIndex = isIndex[0],
                        searchVID = isIndex[1],
                        searchFileName = hit.Document.DocumentName,
                        searchDescription = hit.Document.Comment,
                        searchUploadedDate = hit.Document.CreationDateTime,
                        dataClassParams = hit.Document.DataDefinition.Fields.Field.Select(field => new searchDataClassParamRes { searchDocSearchParamId = field.IndexId, searchValue = field.IndexValue }).ToList(),
                        ListErrorResponse = new List<searchError> { new searchError { searchCode = output.Status, searchDescription = output.Error } }
                    });
                }
            }
            catch (Exception ex)
            {
                // Hits mapped before the exception are dropped, since SearchFailed replaces the
                // list.
                new Errlog().LogErr("SearchAndDownloadAPI_REST", "Service", "Search", ex.Message, "");
                return SearchFailed(result, "-1", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Output entries match input entries one to one, in request order.
        /// </summary>
        public clsOmniDocsDownloadResponse Download(clsOmniDownloadReq request)
        {
            clsOmniDocsDownloadResponse result = new clsOmniDocsDownloadResponse { DownloadResponse = new List<Downloadresponse>() };
            foreach (Downloadrequest entry in request.DownloadRequest)
            {
                // Identifiers are copied before the call so that a failed entry can still be
                // matched to its request.
                Downloadresponse download = new Downloadresponse { downloadGlobalId = entry.GlobalId, downloadOmniDocImageIndex = entry.OmniDocImageIndex, downloadFileName = entry.FileName };
                try
                {
                    OmniDocsDownloadRequest downloadRequest = new OmniDocsDownloadRequest
                    {
                        NGOGetDocumentBDO = new NGOGetDocumentBDO
                        {
                            cabinetName = ConfigurationManager.AppSettings["CabinetName"],
                            docIndex = entry.OmniDocImageIndex,
                            versionNo = "",
                            userName = ConfigurationManager.AppSettings["UserName"],
                            userPassword = ConfigurationManager.AppSettings["UserPassword"],
                            userDBId = ConfigurationManager.AppSettings["UserDBId"]
                        }
                    };
                    string response = "";
                    if (!new APIRequest().callApi(ConfigurationManager.AppSettings["DownloadUrl"], JsonConvert.SerializeObject(downloadRequest), ref response))
                    {
                        download.Error = DownloadError("-1", response);
                    }
                    else
                    {
                        NGOGetDocumentBDOResponse document = JsonConvert.DeserializeObject<OmniDocsDownloadResponse>(response).NGOGetDocumentBDOResponse;
                        // Only status 0 copies docContent, which is base64 text, into ByteArray;
                        // the error list is set either way, so a success reports code 0 with the
                        // archive's message.
                        if (document.statusCode == "0")
                        {
                            download.downloadByteArray = document.docContent;
                        }
                        download.Error = DownloadError(document.statusCode, document.message);
                    }
                }
                catch (Exception ex)
                {
                    // Only this entry fails; the loop goes on to the next one.
                    new Errlog().LogErr("SearchAndDownloadAPI_REST", "Service", "Download", ex.Message, "");
                    download.Error = DownloadError("-1", ex.Message);
                }
                result.DownloadResponse.Add(download);
            }
            return result;
        }

        private static List<downloadError> DownloadError(string code, string message)
        {
            return new List<downloadError> { new downloadError { downloadCode = code, downloadDescription = message } };
        }

        /// <summary>
        /// The IDs already set on result are kept, and the same object is returned.
        /// </summary>
        private static clsOmniDocsSearchRes SearchFailed(clsOmniDocsSearchRes result, string code, string message)
        {
            result.SearchResponse = new List<SearchResponse> { new SearchResponse { ListErrorResponse = new List<searchError> { new searchError { searchCode = code, searchDescription = message } } } };
            return result;
        }
    }
}
