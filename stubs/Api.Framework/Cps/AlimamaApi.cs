// Stand-in for the Taobao/Alimama open platform client: it answers from the goods of taobao.json,
// shipped with this stand-in, and makes its links and 淘口令 from the goods id and the pid.
using Api.Framework.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Script.Serialization;

namespace Api.Framework.Cps
{
    public class AlimamaApi
    {
        private static Dictionary<string, object> data;
        private readonly fl_cps_member member;

        public AlimamaApi(fl_cps_member member)
        {
            this.member = member;
        }

        internal static Dictionary<string, object> Data
        {
            get
            {
                if (data == null)
                    using (var reader = new StreamReader(typeof(AlimamaApi).Assembly.GetManifestResourceStream("Api.Framework.Cps.taobao.json")))
                        data = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(reader.ReadToEnd());
                return data;
            }
        }

        private static List<Dictionary<string, object>> Goods
        {
            get { return ((ArrayList)Data["goods"]).Cast<Dictionary<string, object>>().ToList(); }
        }

        /// <summary>
        /// Calls a platform method and returns its result without the response envelope; a
        /// platform error is thrown with its JSON.
        /// </summary>
        public Dictionary<string, object> SendTaobao(string method, object param)
        {
            var args = param.GetType().GetProperties().ToDictionary(p => p.Name, p => Convert.ToString(p.GetValue(param, null)));
            object result;
            switch (method)
            {
                case "taobao.tbk.item.info.get":
                    var ids = args["num_iids"].Split(',');
                    result = new Dictionary<string, object> { { "n_tbk_item", Found(Goods.Where(g => ids.Contains((string)g["num_iid"]))) } };
                    break;
                case "taobao.tbk.item.get":
                    var q = args["q"];
                    result = new Dictionary<string, object> { { "n_tbk_item", Found(Goods.Where(g => q.Contains((string)g["title"]) || ((string)g["title"]).Contains(q))) } };
                    break;
                case "taobao.tbk.privilege.get":
                    var item = Found(Goods.Where(g => (string)g["num_iid"] == args["item_id"])).First();
                    var coupon = new Dictionary<string, object>
                    {
                        { "max_commission_rate", item["max_commission_rate"] },
                        { "coupon_click_url", string.Format("https://uland.taobao.com/coupon/edetail?itemId={0}&pid=mm_{1}_{2}_{3}", item["num_iid"], member.id, args["site_id"], args["adzone_id"]) },
                    };
                    if (item.ContainsKey("coupon_info"))
                    {
                        coupon["coupon_info"] = item["coupon_info"];
                        coupon["coupon_remain_count"] = item["coupon_remain_count"];
                    }
                    result = new Dictionary<string, object> { { "data", coupon } };
                    break;
                default:
                    throw new Exception("{\"error_response\":{\"code\":22,\"msg\":\"Invalid method\",\"sub_msg\":\"" + method + "\"}}");
            }
            var serializer = new JavaScriptSerializer();
            return serializer.Deserialize<Dictionary<string, object>>(serializer.Serialize(result));
        }

        private static List<Dictionary<string, object>> Found(IEnumerable<Dictionary<string, object>> goods)
        {
            var list = goods.ToList();
            if (list.Count == 0)
                throw new Exception("{\"error_response\":{\"code\":15,\"msg\":\"Remote service error\",\"sub_code\":\"isv.item-not-exist\",\"sub_msg\":\"无结果\"}}");
            return list;
        }

        /// <summary>
        /// Whether the coupon of a coupon link still holds: retStatus 0 when it does, else 1 with
        /// the plain click link; null for a link the platform did not make.
        /// </summary>
        public CouponStatus CheckCoupon(string couponUrl)
        {
            var itemId = ItemId(couponUrl);
            var item = Goods.FirstOrDefault(g => (string)g["num_iid"] == itemId);
            if (item == null) return null;
            return (bool)item["coupon_valid"]
                ? new CouponStatus { retStatus = 0, clickUrl = couponUrl }
                : new CouponStatus { retStatus = 1, clickUrl = "https://s.click.taobao.com/t?itemId=" + itemId + "&" + couponUrl.Substring(couponUrl.IndexOf("pid=")) };
        }

        public string ComposeTbCms(string pid, string keyword)
        {
            return "https://ai.taobao.com/search/index.htm?pid=" + pid + "&key=" + HttpUtility.UrlEncode(keyword);
        }

        /// <summary>
        /// The middle page that shows the goods with its 淘口令 and buy link.
        /// </summary>
        public string ComposeTbClick(string itemId, string picUrl, string tkl, string clickUrl)
        {
            return "https://uland.taobao.com/item/edetail?itemId=" + itemId + "&tkl=" + HttpUtility.UrlEncode(tkl) + "&url=" + HttpUtility.UrlEncode(clickUrl);
        }

        /// <summary>
        /// The goods id in a link: id=, itemId= or item_id=.
        /// </summary>
        public static string ItemId(string url)
        {
            var match = Regex.Match(url ?? "", @"[?&](id|itemId|item_id)=(?<id>\d+)");
            return match.Success ? match.Groups["id"].Value : string.Empty;
        }
    }

    public class CouponStatus
    {
        public int retStatus { get; set; }
        public string clickUrl { get; set; }
    }
}
