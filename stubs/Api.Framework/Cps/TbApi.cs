// Stand-in for the host's 淘口令 helper, through the Alimama stand-in.
using Api.Framework.Tools.TBHelper;
using System.Collections.Generic;

namespace Api.Framework.Cps
{
    public class TbApi
    {
        /// <summary>
        /// Another promoter's 淘口令 (its 11-character code) turned into one of the pid's own; empty
        /// when the platform cannot read the code.
        /// </summary>
        public string TKLToOwnTKL(string code, string title, string pid, AlimamaApi api)
        {
            var itemId = AlimamaApi.ItemId(ApiClient.FindLink(code));
            if (string.IsNullOrEmpty(itemId)) return string.Empty;
            var pids = pid.Split('_');
            var coupon = api.SendTaobao("taobao.tbk.privilege.get", new { item_id = itemId, site_id = pids[2], adzone_id = pids[3] })["data"] as Dictionary<string, object>;
            var analysis = new TbAnalysis();
            return analysis.FindTKL(analysis.FindShortUrlBySrcUrl(coupon["coupon_click_url"].ToString(), api), title, "", api);
        }
    }
}
