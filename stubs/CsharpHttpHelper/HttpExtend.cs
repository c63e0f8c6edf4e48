// Stand-in for CsharpHttpHelper's string extensions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;

namespace CsharpHttpHelper
{
    public static class HttpExtend
    {
        /// <summary>
        /// The vendor's web service cannot be reached: its daily-quote method find_yulu answers
        /// with a quote drawn from the list shipped with this stand-in, any other with ok false.
        /// </summary>
        public static SendResult SendData(this HttpHelper http, AuthEndpoint endpoint, bool encrypt)
        {
            if (endpoint.Method != "find_yulu") return new SendResult { ok = false, message = "unknown method " + endpoint.Method };
            using (var reader = new StreamReader(typeof(HttpExtend).Assembly.GetManifestResourceStream("CsharpHttpHelper.yulu.txt")))
            {
                var quotes = reader.ReadToEnd().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                return new SendResult { ok = true, message = quotes[new Random().Next(quotes.Length)] };
            }
        }

        public static T JsonToObject<T>(this string json)
        {
            return HttpHelper.JsonToObject<T>(json);
        }

        /// <summary>
        /// A JSON object as a dictionary, its arrays as ArrayList and its objects as dictionaries.
        /// </summary>
        public static Dictionary<string, object> JsonToDictionary(this string json)
        {
            return new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(json);
        }
    }
}
