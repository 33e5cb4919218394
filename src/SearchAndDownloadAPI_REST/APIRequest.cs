/*
 * Sends HTTP requests with HttpWebRequest and hands the body back as a string through a ref
 * parameter, with a bool telling success apart from failure. Both methods read the response as
 * UTF-8 and catch every exception, putting its message into response instead, so callers must
 * check the bool before treating response as a body.
 */
using System;
using System.Text;
using System.Net;
using System.IO;

namespace SearchAndDownloadAPI_REST
{
    class APIRequest
    {
        #region API Methods

        /// <summary>
        /// Method to call POST HTTP method
        /// </summary>
        public bool callApi(string url, string request, ref string response)
        {
            try
            {
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
                httpRequest.Method = "POST";
                httpRequest.ContentType = "application/json";
                // The length is counted in UTF-8 bytes to match the bytes written below; a
                // character count would be too small for non-ASCII text and the request would
                // fail.
                httpRequest.ContentLength = Encoding.UTF8.GetByteCount(request);
                // Timeout is in milliseconds, so 100000 gives 100 seconds.
                httpRequest.Timeout = 100000;
                // A null proxy sends the POST directly instead of through any system proxy;
                // getMethod does not clear it.
                httpRequest.Proxy = null;
                // streamwriter for HTTP request
                using (var stream = httpRequest.GetRequestStream())
                {
                    if (stream == null)
                    {
                        return false;
                    }
                    byte[] byteArray = Encoding.UTF8.GetBytes(request);
                    stream.Write(byteArray, 0, byteArray.Length);
                    stream.Close();
                }
                //streamreader for HTTP responce
                using (WebResponse httpResponse = httpRequest.GetResponse())
                {
                    StreamReader sr = new StreamReader(httpResponse.GetResponseStream(),
                                                        System.Text.Encoding.UTF8);
                    response = sr.ReadToEnd();
                    if (httpResponse != null)
                        httpResponse.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                // GetResponse throws WebException for error status codes such as 404 or 500, so
                // those also end here, and response then holds the exception message rather than
                // the server's body.
                response = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Method to call Get HTTP Method
        /// </summary>
        public bool getMethod(string url, ref string response)
        {
            try
            {
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
                httpRequest.Method = "GET";
                httpRequest.ContentType = "application/json";
                httpRequest.Timeout = 100000;
                using (WebResponse httpResponse = httpRequest.GetResponse())
                {
                    StreamReader sr = new StreamReader(httpResponse.GetResponseStream(),
                                                        System.Text.Encoding.UTF8);
                    response = sr.ReadToEnd();
                    if (httpResponse != null)
                        httpResponse.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                response = ex.Message;
                return false;
            }
        }

        #endregion
    }
}
