using System;
using System.IO;
using System.Net;
using System.Text;

namespace ObneTra
{
    /// <summary>
    /// One HTTP request for PartnerHttpHelper.GetHtml: URL, method, body (string, bytes or a file path) and the wanted
    /// result form.
    /// </summary>
    public class HttpItem
    {
        public string URL { get; set; }
        public string Method { get; set; } = "GET";
        public string ContentType { get; set; } = "application/json";
        /// <summary>
        /// Timeout is in milliseconds, so the default 100000 allows 100 s for the request.
        /// </summary>
        public int Timeout { get; set; } = 100000;
        public PostDataType PostDataType { get; set; } = PostDataType.String;
        public string Postdata { get; set; }
        public byte[] PostdataByte { get; set; }
        public ResultType ResultType { get; set; } = ResultType.String;
        public Encoding Encoding { get; set; } = Encoding.UTF8;
    }

    public class HttpResult
    {
        public HttpStatusCode StatusCode { get; set; }
        public string StatusDescription { get; set; }
        public string Html { get; set; }
        public byte[] ResultByte { get; set; }
    }

    /// <summary>
    /// Sends an HttpItem and returns the answer; errors come back in the result (status, description) rather than
    /// as exceptions.
    /// </summary>
    public class PartnerHttpHelper
    {
        public HttpResult GetHtml(HttpItem item)
        {
            HttpResult result = new HttpResult();
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(item.URL);
                request.Method = item.Method;
                request.ContentType = item.ContentType;
                request.Timeout = item.Timeout;
                byte[] body = null;
                // A Byte request whose PostdataByte is null sends no body.
                if (item.PostDataType == PostDataType.Byte) body = item.PostdataByte;
                else if (item.PostDataType == PostDataType.FilePath && !string.IsNullOrEmpty(item.Postdata)) body = File.ReadAllBytes(item.Postdata);
                else if (!string.IsNullOrEmpty(item.Postdata)) body = item.Encoding.GetBytes(item.Postdata);
                // A body is written only for methods other than GET, so Postdata set on a GET
                // request is ignored. ContentLength has to be set before the request stream is
                // opened.
                if (body != null && item.Method.ToUpper() != "GET")
                {
                    request.ContentLength = body.Length;
                    using (Stream s = request.GetRequestStream()) s.Write(body, 0, body.Length);
                }
                HttpWebResponse response;
                // A 4xx or 5xx status throws WebException. Taking its Response lets the caller
                // still read the real status code and body.
                try { response = (HttpWebResponse)request.GetResponse(); }
                catch (WebException ex) when (ex.Response is HttpWebResponse) { response = (HttpWebResponse)ex.Response; }
                using (response)
                using (MemoryStream ms = new MemoryStream())
                {
                    response.GetResponseStream().CopyTo(ms);
                    result.StatusCode = response.StatusCode;
                    result.StatusDescription = response.StatusDescription;
                    result.ResultByte = ms.ToArray();
                    // Html is left empty only for a Byte result with status 200. Error bodies are
                    // still decoded as text.
                    result.Html = item.ResultType == ResultType.Byte && result.StatusCode == HttpStatusCode.OK ? "" : item.Encoding.GetString(result.ResultByte);
                }
            }
            catch (Exception ex)
            {
                // Any failure with no HTTP response (connection, timeout, file read) is reported
                // as NotFound, and the exception message becomes the description.
                result.StatusCode = HttpStatusCode.NotFound;
                result.StatusDescription = ex.Message;
                result.Html = "";
                result.ResultByte = new byte[0];
            }
            return result;
        }
    }
}
