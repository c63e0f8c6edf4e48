/*
 * Timer callback that posts pending goods to the WeChat Moments of each logged-in robot. Run first
 * checks the configured time windows and a minimum interval since the last successful send. It
 * then prunes stale goods and takes the newest pending rows. For each robot with a pid binding and
 * a matching Taobao CPS member, it re-resolves each goods, builds a short link, a tao password and
 * a QR image, and posts them all in one entry. After any robot posts, the touched rows are marked
 * promoted and the send time is saved, and the pending pool may then be refilled by gathering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Api.Framework;
using Api.Framework.Cps;
using Api.Framework.Enums;
using Api.Framework.Model;
using Api.Framework.SDK;
using Api.Framework.Tools;
using Api.Framework.Tools.TBHelper;
using Chat.Framework;
using Chat.Framework.ChatLinq;
using Chat.Framework.DBA;
using Chat.Framework.WXSdk;
using Chat.Framework.WXSdk.Implement;
using Easy4net.Context;
using Weixin.TBCirclePromotion.Entitys;

namespace Weixin.TBCirclePromotion
{
    class SendCircleFriendThread : TimerTask
    {
        TbAnalysis tbAnalysis = new TbAnalysis();
        AnalyzeGoods analyzeGoods = new AnalyzeGoods();
        StringBuilder strb = new StringBuilder();
        /// <summary>
        /// Set true once any robot posts in this run; it decides whether goods get marked and the
        /// send time saved.
        /// </summary>
        bool isSend = false;
        bool isSendTime = false;

        public override void Run(object state, bool timedOut)
        {
            // Each window is one "start-end" entry. DateTime.Parse on a bare time gives today at
            // that time, so "09:00-11:30" matches at 10:15. An entry without exactly one '-' is
            // skipped, and one whose start is later than its end matches nothing.
            isSendTime = false;
            DateTime now = DateTime.Now;
            for (int i = 0; i < TBCirclePromotionPlugin.Config.SendTaskTimes.Length; i++)
            {
                if (!string.IsNullOrWhiteSpace(TBCirclePromotionPlugin.Config.SendTaskTimes[i]))
                {
                    string[] arrTime = TBCirclePromotionPlugin.Config.SendTaskTimes[i].Trim().Split('-');
                    if (arrTime.Length == 2)
                    {
                        DateTime startTime = DateTime.Parse(arrTime[0].Trim());
                        DateTime endTime = DateTime.Parse(arrTime[1].Trim());
                        if (startTime <= now && now <= endTime)
                        {
                            isSendTime = true;
                            break;
                        }
                    }
                }
            }
            if (!isSendTime)
                return;
            // Example: with Interval_Circle 30 and RecordSendTime 10:00, nothing is posted before
            // 10:30.
            if ((DateTime.Now - TBCirclePromotionPlugin.Config.RecordSendTime).TotalMinutes < TBCirclePromotionPlugin.Config.Interval_Circle)
                return;
            try
            {
                Session session = ApiClient.GetSession();

                // Rows recorded at or before midnight fifteen days ago are deleted, whatever their
                // state.
                session.ExcuteSQL("Delete from fl_plugin_tbcirclepromotion_goodsinfos where cur_time <= @time", new { time = DateTime.Today.AddDays(-15) });

                isSend = false;
                List<fl_plugin_tbcirclepromotion_goodsinfos> lstGoods = new List<fl_plugin_tbcirclepromotion_goodsinfos>();
                // The state = 1 rows are the ones still to promote; a SendGoodsImageNum of zero or
                // less still fetches one row.
                var list = session.Find<fl_plugin_tbcirclepromotion_goodsinfos>(string.Format("select * from fl_plugin_tbcirclepromotion_goodsinfos where state = 1 order by cur_time desc limit {0}", TBCirclePromotionPlugin.Config.SendGoodsImageNum <= 0 ? 1 : TBCirclePromotionPlugin.Config.SendGoodsImageNum));
                if (list != null && list.Count > 0)
                {
                    var robots = ChatClient.WXClient;
                    foreach (var client in robots.Values)
                    {
                        try
                        {
                            // A robot is passed over silently unless it has a robot record, a pid
                            // binding row and a Taobao CPS member whose username equals that
                            // binding's pid_cps_name.
                            if (client.WeixinType == WeixinType.WeChat && client.Status == WxStatus.Login)
                            {
                                fl_robot_info info = session.FindRobotInfo(client.WeixinHao, ChatType.WeChat);
                                if (info != null)
                                {
                                    fl_plugin_tbcirclepromotion_tbtgw tbtgw = session.Find<fl_plugin_tbcirclepromotion_tbtgw>("select * from fl_plugin_tbcirclepromotion_tbtgw where robot_id = @robot_id", new { robot_id = info.id }).FirstOrDefault();
                                    if (tbtgw != null)
                                    {
                                        fl_cps_member member = CpsClient.Members.FirstOrDefault(f => f.cpstype == CpsType.淘宝 && f.username == tbtgw.pid_cps_name);
                                        if (member != null)
                                        {
                                            AlimamaApi request = CpsClient.CreateAlimamaRequest(member);
                                            if (request == null)
                                                continue;

                                            // The text is Content_Circle on its own line plus one
                                            // image tag per goods that survives; if every goods is
                                            // skipped, the text alone is posted.
                                            strb.Length = 0;
                                            strb.AppendLine(TBCirclePromotionPlugin.Config.Content_Circle);
                                            for (int i = 0; i < list.Count; i++)
                                            {
                                                try
                                                {
                                                    // lstGoods is not cleared per robot, so each robot
                                                    // that reaches this loop adds every listed row
                                                    // again, and each copy is updated later.
                                                    lstGoods.Add(list[i]);

                                                    fl_plugin_tbcirclepromotion_goodsinfos goods = list[i];
                                                    int num = 0;
                                                    // The goods is re-resolved with this robot's pid. On
                                                    // failure the oldest pending row replaces it and is
                                                    // tried next, giving at most six lookups and five
                                                    // replacements. Each replacement is added to
                                                    // lstGoods even if it also fails.
                                                    while (true)
                                                    {
                                                        goods = analyzeGoods.FindGoodsInfoToGoodsId(goods.goods_id, Enums.GoodsSourceType.对象, tbtgw.pid_cps_name, tbtgw.pid);

                                                        if (goods != null)
                                                            break;

                                                        num++;
                                                        if (num > 5) break;

                                                        goods = session.Find<fl_plugin_tbcirclepromotion_goodsinfos>("select * from fl_plugin_tbcirclepromotion_goodsinfos where state = 1 order by cur_time asc limit 1").FirstOrDefault();
                                                        lstGoods.Add(goods);
                                                    }

                                                    if (goods == null)
                                                        continue;

                                                    // A goods is dropped if the short link or the tao
                                                    // password comes back empty, or if any step throws.
                                                    string pageUrl = tbAnalysis.FindShortUrlBySrcUrl(goods.shopping_url, request);
                                                    if (string.IsNullOrEmpty(pageUrl)) continue;

                                                    string tkl = tbAnalysis.FindTKL(pageUrl, goods.goods_name, goods.goods_thumbnail_url, request);
                                                    if (string.IsNullOrEmpty(tkl)) continue;

                                                    string url = ApiClient.ShortURL(request.ComposeTbClick(goods.goods_id, goods.goods_thumbnail_url, tkl, goods.shopping_url));
                                                    // Example: normal_price 99 and coupon_discount 20
                                                    // give "79", which fills [劵后价] and the QR image.
                                                    string colprice = (goods.normal_price - goods.coupon_discount).ToString();
                                                    // With no Goods_Desc template the raw goods_desc is
                                                    // used; otherwise each placeholder is replaced by
                                                    // the matching goods value or the final link.
                                                    string freepick = string.IsNullOrWhiteSpace(TBCirclePromotionPlugin.Config.Goods_Desc) ? goods.goods_desc :
                                                        TBCirclePromotionPlugin.Config.Goods_Desc.Replace("[商品标题]", goods.goods_name)
                                                                .Replace("[商品描述]", goods.goods_desc)
                                                                .Replace("[已售数量]", goods.sold_quantity.ToString())
                                                                .Replace("[店铺名称]", goods.mall_name)
                                                                .Replace("[优惠券金额]", goods.coupon_discount.ToString())
                                                                .Replace("[优惠券数量]", goods.coupon_remain_quantity.ToString())
                                                                .Replace("[商品单价]", goods.normal_price.ToString())
                                                                .Replace("[劵后价]", colprice)
                                                                .Replace("[购买地址]", url);

                                                    string img = ApiClient.GetQRImage(goods.goods_name, freepick, goods.normal_price.ToString(), goods.coupon_discount.ToString(), colprice, goods.goods_thumbnail_url, url, "");

                                                    strb.Append("[图片=" + img + "]");
                                                }
                                                catch
                                                {
                                                    continue;
                                                }
                                            }
                                            string reback = client.SendCircle(strb.ToString());

                                            #region 评论回复

                                            if (!string.IsNullOrWhiteSpace(TBCirclePromotionPlugin.Config.AdditionalComment))
                                            {
                                                // The reply is stripped of CDATA markers and
                                                // searched for an <id> of at least 15 digits, taken
                                                // as the new post's id. The extra comment goes under
                                                // it as the robot's own user, and is skipped when no
                                                // id is found.
                                                Match match = Regex.Match(reback.Replace("<![CDATA[", "").Replace("]]>", ""), @"<id>(?<id>\d{15,})</id>");
                                                if (match.Success)
                                                    client.SendCircleComment(client.User.Username, match.Groups["id"].Value, TBCirclePromotionPlugin.Config.AdditionalComment);
                                            }

                                            #endregion

                                            isSend = true;
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A robot's failure is reported with its account and does not stop the
                            // other robots.
                            EventClient.OnEvent(this, "淘宝推广：" + client.WeixinHao + ",朋友圈推广失败," + ex.Message);
                        }
                    }

                    // Every row in lstGoods is marked promoted, including replacements that failed
                    // lookup, so each leaves the pending pool even if no robot posted it.
                    if (isSend && list.Count > 0)
                    {
                        for (int i = 0; i < lstGoods.Count; i++)
                        {
                            lstGoods[i].state = Enums.StateType.已推广;
                            session.Update(lstGoods[i]);
                        }
                        TBCirclePromotionPlugin.Config.RecordSendTime = DateTime.Now;
                        TBCirclePromotionPlugin.Config.Save();
                    }
                }

                #region 自动采集

                // Gathering is reached only inside a send window after the interval check, whether
                // or not anything was posted. It starts when the pending rows number
                // GatherTouchNum or fewer.
                if (TBCirclePromotionPlugin.Config.Switch == SwitchType.开启)
                {
                    int num = int.Parse(session.FindRow("select count(*) as num from fl_plugin_tbcirclepromotion_goodsinfos where state = 1", new { })[0].ToString());
                    if (num <= TBCirclePromotionPlugin.Config.GatherTouchNum)
                    {
                        analyzeGoods.GatherFactory();
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                EventClient.OnEvent(this, "淘宝推广：" + ex.Message);
            }
        }
    }
}
