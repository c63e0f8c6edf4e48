using Api.Framework;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Script.Serialization;

namespace AutoAnswer
{
    public static class Tools
    {
        private const string cache_wordbanck_key = "cache_autoanswer_wordbanck";

        /// <summary>
        /// Posts the text to the chatbot named by the host's setting "chatbot_url" and returns the
        /// response body. The setting is read again each time, so an edit of the host's config file
        /// takes effect at once.
        /// </summary>
        public static string GetHtml(string text, string userId, string location)
        {
            var perception = new Dictionary<string, object> { { "inputText", new Dictionary<string, object> { { "text", text } } } };
            if (!string.IsNullOrEmpty(location))
                perception["selfInfo"] = new Dictionary<string, object> { { "location", new Dictionary<string, object> { { "city", location } } } };
            var request = new JavaScriptSerializer().Serialize(new Dictionary<string, object>
            {
                { "reqType", 0 },
                { "perception", perception },
                { "userInfo", new Dictionary<string, object> { { "apiKey", AutoAnswerPlugin.Config.TuLing_apikey }, { "userId", userId } } },
            });
            var map = new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            var url = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).AppSettings.Settings["chatbot_url"].Value;
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";
                return client.UploadString(url, request);
            }
        }

        /// <summary>
        /// 词库缓存; removed with Clear after the library changes, then read again.
        /// </summary>
        public static List<Entitys.fl_plugin_autoanswer_userdefinedlibrary> wordbanck_cache
        {
            get
            {
                var list = ApiClient.Cache.Get<List<Entitys.fl_plugin_autoanswer_userdefinedlibrary>>(cache_wordbanck_key);
                if (list == null)
                {
                    list = ApiClient.GetSession().Find<Entitys.fl_plugin_autoanswer_userdefinedlibrary>("select * from fl_plugin_autoanswer_userdefinedlibrary");
                    ApiClient.Cache.Set(cache_wordbanck_key, list, 60);
                }
                return list;
            }
        }

        public static void Clear()
        {
            ApiClient.Cache.Remove(cache_wordbanck_key);
        }

        /// <summary>
        /// URL-encodes (encode true) or decodes the links in a text; the rest stays as it is.
        /// </summary>
        public static string UrlEncodFactory(string text, bool encode)
        {
            if (string.IsNullOrEmpty(text)) return text;
            return Regex.Replace(text, @"https?://[^\s""'<>]+", m => encode ? Uri.EscapeUriString(m.Value) : HttpUtility.UrlDecode(m.Value));
        }
    }
}
