// Stand-in for the Pinduoduo open platform client: it answers from the goods and orders of
// pinduoduo.json, shipped with this stand-in, as the platform would.
using Api.Framework.Model;
using Api.Framework.Tools;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;

namespace Api.Framework.Cps
{
    public class PinduoduoApi
    {
        private static Dictionary<string, object> data;
        private readonly fl_cps_member member;

        public PinduoduoApi(fl_cps_member member)
        {
            this.member = member;
        }

        internal static Dictionary<string, object> Data
        {
            get
            {
                if (data == null)
                    using (var reader = new StreamReader(typeof(PinduoduoApi).Assembly.GetManifestResourceStream("Api.Framework.Cps.pinduoduo.json")))
                        data = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(reader.ReadToEnd());
                return data;
            }
        }

        /// <summary>
        /// Calls a platform method; a platform error is thrown with its message.
        /// </summary>
        public Dictionary<string, object> SendPinduoduo(string method, object param)
        {
            var args = param.GetType().GetProperties().ToDictionary(p => p.Name, p => p.GetValue(param, null));
            var ids = args["goods_id_list"].ToString().Trim('[', ']').Split(',').Select(s => s.Trim()).ToList();
            var goods = ((ArrayList)Data["goods"]).Cast<Dictionary<string, object>>().Where(g => ids.Contains(g["goods_id"].ToString())).ToList();
            if (goods.Count == 0)
                throw new Exception("商品不存在");
            object response;
            switch (method)
            {
                case "pdd.ddk.goods.detail":
                    response = new Dictionary<string, object> { { "goods_detail_response", new Dictionary<string, object> { { "goods_details", goods } } } };
                    break;
                case "pdd.ddk.goods.promotion.url.generate":
                    var pid = (string)args["p_id"];
                    var urls = goods.Select(g => Link(g["goods_id"].ToString(), pid, (bool)args["multi_group"])).ToList();
                    response = new Dictionary<string, object> { { "goods_promotion_url_generate_response", new Dictionary<string, object> { { "goods_promotion_url_list", urls } } } };
                    break;
                default:
                    throw new Exception("不支持的接口：" + method);
            }
            // The answer goes through JSON as the platform's would, so arrays come back as ArrayList.
            var serializer = new JavaScriptSerializer();
            return serializer.Deserialize<Dictionary<string, object>>(serializer.Serialize(response));
        }

        /// <summary>
        /// The promotion link of one goods for the pid, single or group buy, and its short form.
        /// </summary>
        private static Dictionary<string, object> Link(string goodsId, string pid, bool multiGroup)
        {
            var url = string.Format("https://mobile.yangkeduo.com/duo_coupon_landing.html?goods_id={0}&pid={1}&group={2}", goodsId, pid, multiGroup ? 1 : 0);
            return new Dictionary<string, object> { { "url", url }, { "short_url", "https://p.pinduoduo.com/" + Util.GetMd5_32byte(url).Substring(0, 8) } };
        }
    }
}
