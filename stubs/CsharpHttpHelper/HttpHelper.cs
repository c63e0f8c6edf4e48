// Stand-in for CsharpHttpHelper's HTTP client and its vendor web-service call.
namespace CsharpHttpHelper
{
    public class HttpHelper
    {
        public HttpItem GetItem(string url)
        {
            return new HttpItem { URL = url };
        }

        /// <summary>
        /// Fetches the item's URL with a GET.
        /// </summary>
        public HttpResult GetHtml(HttpItem item)
        {
            using (var client = new System.Net.WebClient { Encoding = System.Text.Encoding.UTF8 })
                return new HttpResult { Html = client.DownloadString(item.URL) };
        }

        public static string URLEncode(string text)
        {
            return System.Web.HttpUtility.UrlEncode(text);
        }

        public static string URLDecode(string text)
        {
            return System.Web.HttpUtility.UrlDecode(text);
        }

        public static T JsonToObject<T>(string json)
        {
            return new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<T>(json);
        }
    }

    public class HttpItem
    {
        /// <summary>
        /// Only the URL is carried here, whereas the library's HttpItem also holds the method,
        /// headers, cookies and post data.
        /// </summary>
        public string URL { get; set; }
    }

    public class HttpResult
    {
        public string Html { get; set; }
    }

    /// <summary>
    /// One method of the vendor's web service.
    /// </summary>
    public class AuthEndpoint
    {
        public int Appid { get; set; }
        public string Enckey { get; set; }
        public string Host { get; set; }
        public string Method { get; set; }
    }

    public class SendResult
    {
        public bool ok { get; set; }
        public object message { get; set; }
    }
}
