using Api.Framework;
using Api.Framework.Cps;
using Api.Framework.Enums;
using Api.Framework.Model;
using Easy4net.Context;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Weixin.TBCirclePromotion.Entitys;

namespace Weixin.TBCirclePromotion
{
    /// <summary>
    /// Goods from the Alimama platform: refreshed one by one before a post, and gathered into the
    /// goods table when few are pending.
    /// </summary>
    class AnalyzeGoods
    {
        /// <summary>
        /// Refreshes one stored goods row (details, coupon, buy link for the pid) and returns it;
        /// null when the platform no longer has the goods.
        /// </summary>
        public fl_plugin_tbcirclepromotion_goodsinfos FindGoodsInfoToGoodsId(string goodsId, Enums.GoodsSourceType source, string cpsName, string pid)
        {
            var session = ApiClient.GetSession();
            var api = Request(cpsName);
            var goods = session.Find<fl_plugin_tbcirclepromotion_goodsinfos>("select * from fl_plugin_tbcirclepromotion_goodsinfos where goods_id = @goodsId", new { goodsId }).FirstOrDefault()
                ?? new fl_plugin_tbcirclepromotion_goodsinfos { goods_id = goodsId, state = Enums.StateType.待推广, cur_time = DateTime.Now, goods_source = source };
            try
            {
                var item = (api.SendTaobao("taobao.tbk.item.info.get", new { num_iids = goodsId })["n_tbk_item"] as ArrayList)[0] as Dictionary<string, object>;
                Fill(goods, item, api, pid);
            }
            catch (Exception ex) when (ex.Message.Contains("无结果"))
            {
                return null;
            }
            session.SaveOrUpdate(goods);
            return goods;
        }

        /// <summary>
        /// Adds the platform's list goods that are not stored yet as pending, through the first
        /// robot slot that is set.
        /// </summary>
        public void GatherFactory()
        {
            var session = ApiClient.GetSession();
            var slot = session.Find<fl_plugin_tbcirclepromotion_tbtgw>("select * from fl_plugin_tbcirclepromotion_tbtgw where onoff = 0").FirstOrDefault();
            if (slot == null) return;
            var api = Request(slot.pid_cps_name);
            var items = api.SendTaobao("taobao.tbk.item.get", new { fields = "num_iid,title,pict_url,zk_final_price,volume,nick", q = "" })["n_tbk_item"] as ArrayList;
            foreach (Dictionary<string, object> item in items)
            {
                var goodsId = item["num_iid"].ToString();
                if (session.FindRow("select id from fl_plugin_tbcirclepromotion_goodsinfos where goods_id = @goodsId", new { goodsId }) != null) continue;
                var goods = new fl_plugin_tbcirclepromotion_goodsinfos { goods_id = goodsId, state = Enums.StateType.待推广, cur_time = DateTime.Now, goods_source = Enums.GoodsSourceType.淘榜单 };
                Fill(goods, item, api, slot.pid);
                session.Insert(goods);
            }
        }

        private static AlimamaApi Request(string cpsName)
        {
            var member = CpsClient.Members.FirstOrDefault(f => f.cpstype == CpsType.淘宝 && f.username == cpsName);
            if (member == null) throw new Exception("阿里妈妈推广位异常:" + cpsName);
            return CpsClient.CreateAlimamaRequest(member);
        }

        /// <summary>
        /// The goods' details from the platform, and its coupon and buy link for the pid
        /// (mm_x_site_adzone).
        /// </summary>
        private static void Fill(fl_plugin_tbcirclepromotion_goodsinfos goods, Dictionary<string, object> item, AlimamaApi api, string pid)
        {
            var pids = pid.Split('_');
            var coupon = api.SendTaobao("taobao.tbk.privilege.get", new { item_id = goods.goods_id, site_id = pids[2], adzone_id = pids[3] })["data"] as Dictionary<string, object>;
            var discount = coupon.ContainsKey("coupon_info") ? Regex.Match(coupon["coupon_info"].ToString(), @"减(\d+)元").Groups[1].Value : "";
            goods.goods_name = item["title"].ToString();
            goods.goods_desc = item["title"].ToString();
            goods.goods_thumbnail_url = item["pict_url"].ToString();
            goods.sold_quantity = Convert.ToInt32(item["volume"]);
            goods.normal_price = double.Parse(item["zk_final_price"].ToString());
            goods.mall_name = item["nick"].ToString();
            goods.coupon_discount = discount.Length == 0 ? 0 : double.Parse(discount);
            goods.coupon_remain_quantity = coupon.ContainsKey("coupon_remain_count") ? coupon["coupon_remain_count"].ToString() : "0";
            goods.promotion_rate = double.Parse(coupon["max_commission_rate"].ToString());
            goods.shopping_url = coupon["coupon_click_url"].ToString();
        }
    }
}
