using System.Text.RegularExpressions;

namespace PDDRebate
{
    public static class Tools
    {
        /// <summary>
        /// The goods id of a Pinduoduo goods link in the message, or empty when there is none.
        /// </summary>
        public static string GetPddGoodsID(string message)
        {
            var match = Regex.Match(message ?? "", @"(yangkeduo\.com|pinduoduo\.com)/[^\s]*?goods_id=(?<id>\d+)");
            return match.Success ? match.Groups["id"].Value : string.Empty;
        }
    }
}
