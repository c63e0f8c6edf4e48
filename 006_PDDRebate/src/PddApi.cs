using Api.Framework.Cps;
using System.Collections;
using System.Collections.Generic;

namespace PDDRebate
{
    public class PddApi
    {
        /// <summary>
        /// Asks the platform for the goods' promotion link and returns its short form.
        /// </summary>
        public string GetShoppingUrl(PinduoduoApi api, object param)
        {
            var values = api.SendPinduoduo("pdd.ddk.goods.promotion.url.generate", param);
            var response = values["goods_promotion_url_generate_response"] as Dictionary<string, object>;
            var url = (response["goods_promotion_url_list"] as ArrayList)[0] as Dictionary<string, object>;
            return url["short_url"].ToString();
        }
    }
}
