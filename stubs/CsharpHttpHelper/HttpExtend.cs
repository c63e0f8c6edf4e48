// Stand-in for CsharpHttpHelper's string extensions.
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace CsharpHttpHelper
{
    public static class HttpExtend
    {
        /// <summary>
        /// A JSON object as a dictionary, its arrays as ArrayList and its objects as dictionaries.
        /// </summary>
        public static Dictionary<string, object> JsonToDictionary(this string json)
        {
            return new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(json);
        }
    }
}
