// Stand-in for the host's Taobao link helper: goods ids from links and 淘口令, short links and
// 淘口令 made through the Alimama stand-in.
using Api.Framework.Cps;
using System.Text.RegularExpressions;

namespace Api.Framework.Tools.TBHelper
{
    public class TbAnalysis
    {
        /// <summary>
        /// The goods id in a goods or coupon link, a short link or a 淘口令; empty when none.
        /// </summary>
        public string FindItemIdByUrlAndTklAndMkl(string text, AlimamaApi api)
        {
            var id = AlimamaApi.ItemId(text);
            if (!string.IsNullOrEmpty(id)) return id;
            var code = Regex.Match(text ?? "", @"s\.click\.taobao\.com/(?<code>\w{8})\b|[￥€$](?<code>\w{11})[￥€$]");
            return code.Success ? AlimamaApi.ItemId(ApiClient.FindLink(code.Groups["code"].Value)) : string.Empty;
        }

        public string FindShortUrlBySrcUrl(string url, AlimamaApi api)
        {
            return "https://s.click.taobao.com/" + ApiClient.KeepLink(url, 8);
        }

        /// <summary>
        /// A 淘口令 of the link; opening it in the shopping app leads to the link.
        /// </summary>
        public string FindTKL(string url, string title, string picUrl, AlimamaApi api)
        {
            var code = Regex.Match(url, @"s\.click\.taobao\.com/(?<code>\w{8})");
            return "￥" + ApiClient.KeepLink(code.Success ? ApiClient.FindLink(code.Groups["code"].Value) : url, 11) + "￥";
        }
    }
}
