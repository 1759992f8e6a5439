/*
 * Wraps one HttpWebRequest for a single POST round trip. Create builds the request from a URL, and
 * WritePostAndGetResponse then sets the method and content type, writes the body and reads the
 * whole reply as text. The request field starts null, so Create or the WebRequest setter must run
 * before posting. The last response is kept so WebResponse can expose it.
 */
using System.Text;

using System.Net;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace JalnoRen.UI.Client
{
    public class LTHttpWebRequest
    {
        private System.Net.HttpWebRequest webRequest;
        private HttpWebResponse webResponse;

        public void Create(string url)
        {
            // The "as" cast gives null when the URL's scheme does not produce an HTTP request, and
            // the later post then fails on the null field.
            webRequest = System.Net.WebRequest.Create(url) as HttpWebRequest;
        }

        public string WritePostAndGetResponse(Encoding encoding, string arguments, string ContentType)
        {
            webRequest.Method = "POST";
            webRequest.ContentType = ContentType;

            using (System.IO.Stream requestStream = webRequest.GetRequestStream())
            {
                // The body is always encoded as UTF-8. The encoding argument is used only to
                // decode the response.
                byte[] actionData = UTF8Encoding.UTF8.GetBytes(arguments);
                requestStream.Write(actionData, 0, actionData.Length);
                requestStream.Flush();
                requestStream.Close();
            }

            // GetResponse throws a WebException for error status codes, so webResponse then keeps
            // its earlier value.
            webResponse = (HttpWebResponse)webRequest.GetResponse();
            using (StreamReader responseStreamReader = new StreamReader(webResponse.GetResponseStream(), encoding))
            {
                return responseStreamReader.ReadToEnd();
            }
        }

        public HttpWebRequest WebRequest
        {
            get
            {
                return webRequest;
            }
            set
            {
                webRequest = value;
            }
        }

        public HttpWebResponse WebResponse
        {
            get
            {
                return webResponse;
            }
        }
    }
}
