/*
 * Runs a Pinduoduo rebate service inside a chat-robot host by handling two host events. Incoming
 * chat messages are either an order number, which the sender claims, or a goods link, which gets
 * goods, coupon, rebate and purchase-link details. Order notices send templated messages to the
 * buyer, their inviters and the group owner. Start must run first: it reads the static Config that
 * both handlers and the two private helpers use, and only then attaches the handlers. Stop
 * detaches them. _GetOrderStateMess picks a status template and _CommonReplace fills its
 * placeholders from orders, members and points.
 */
using Api.Framework;
using Api.Framework.Cps;
using Api.Framework.Events;
using Api.Framework.Model;
using Api.Framework.SDK;
using CsharpHttpHelper;
using Easy4net.Context;
using PDDRebate.Entitys;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace PDDRebate
{
    /// <summary>
    /// Config is static, so every instance of the plugin shares it. It is assigned only in Start,
    /// before any event handler is attached.
    /// </summary>
    public class RebatePlugin : Plugin
    {
        /// <summary>
        /// 插件配置
        /// </summary>
        public static Config Config;

        /// <summary>
        /// Holds the single window that ShowForm reuses until it is disposed. Stop closes it and
        /// resets this field to null.
        /// </summary>
        private MainForm mainForm = null;

        /// <summary>
        /// Sets only the display name, note and logo from resources. All runtime setup waits for
        /// Start.
        /// </summary>
        public RebatePlugin()
        {
            Name = Properties.Resources.PluginName;
            Note = Properties.Resources.PluginNote;
            Logo = Properties.Resources.拼多多;
        }

        /// <summary>
        /// 插件启动执行
        /// </summary>
        public override void Start()
        {
            try
            {
                // Creates the plugin's table on first run, so later sessions can rely on it
                // existing.
                Session session = ApiClient.GetSession();
                if (!session.TableExist<fl_plugin_pddrebate_pddtgw>())
                    session.CreateTable<fl_plugin_pddrebate_pddtgw>();
                // Config is read before the handlers are subscribed, so a handler never runs with
                // a null Config. If this read or the table setup throws, the catch only logs the
                // error and no handler is attached, which leaves the plugin inactive.
                Config = this.ReadConfig<Config>();
                SDK.ReciveIMEvent += SDK_ReciveIMEvent;
                SDK.OrderNoticeEvent += SDK_OrderNoticeEvent;
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }
        }

        /// <summary>
        /// 显示插件窗体
        /// </summary>
        public override void ShowForm()
        {
            try
            {
                // A user who closes the window disposes it, so a new one is built here instead of
                // showing a disposed form.
                if (mainForm == null || mainForm.IsDisposed)
                {
                    mainForm = new MainForm();
                    mainForm.Show();
                }
                // Setting TopMost and then clearing it brings the window to the front without
                // pinning it above other windows.
                mainForm.TopMost = true;
                mainForm.TopMost = false;
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }
        }

        /// <summary>
        /// 插件被关闭前调用方法
        /// </summary>
        public override void Stop()
        {
            try
            {
                // The shared session cache is cleared and the handlers detached when the plugin
                // stops, before the form is closed.
                SessionExt.Clear();
                // Removing a handler that was never added is a no-op in C#, so Stop also works
                // after a Start that failed.
                SDK.ReciveIMEvent -= SDK_ReciveIMEvent;
                SDK.OrderNoticeEvent -= SDK_OrderNoticeEvent;
                if (mainForm != null)
                {
                    mainForm.CloseForm();
                    // Clearing the field makes the next ShowForm build a fresh window.
                    mainForm = null;
                }
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }
        }

        /// <summary>
        /// Acts only on Pinduoduo notices that carry a member and a fl_order_pinduoduo order. The
        /// robot is looked up from the robot name and type stored on the order, which
        /// SDK_ReciveIMEvent sets when a buyer claims the order. Without those values no message is
        /// sent. Every exception is caught and only logged.
        /// </summary>
        private void SDK_OrderNoticeEvent(object sender, OrderNoticeEvent e)
        {
            try
            {
                if (e.Member != null && e.ChatType == Api.Framework.Enums.CpsType.拼多多)
                {
                    Session session = ApiClient.GetSession();
                    fl_order_pinduoduo order = e.Order as fl_order_pinduoduo;
                    if (order == null) return;
                    fl_robot_info robot = ModelExtend.FindRobotInfo(session, order.db_robotname, order.db_robottype);
                    if (robot != null)
                    {
                        string mess = string.Empty;
                        // db_point holds the order's point split as JSON. Its award fields decide
                        // which inviter and group-owner notices are sent.
                        ItemPoint rebate = HttpHelper.JsonToObject<ItemPoint>(order.db_point);
                        switch (e.OrderNoticeType)
                        {
                            case Api.Framework.Enums.OrderNoticeType.付款提醒:
                                // The buyer's message depends on the order's current status. For a
                                // status that _GetOrderStateMess does not handle, mess is empty
                                // and nothing is sent to the buyer.
                                if (Config.UserOrderChangeSwitch == Api.Framework.Enums.SwitchType.开启)
                                {
                                    //消费者，订单状态提醒
                                    mess = this._GetOrderStateMess(order.db_status, order, e.Member, robot, rebate);
                                    if (!string.IsNullOrEmpty(e.Member.username) && !string.IsNullOrEmpty(mess))
                                        ApiClient.SendMessage(robot, e.Member.username, mess, order.msg_groupid);

                                    //上级奖励通知
                                    if (order.db_status == Api.Framework.Enums.SystemOrderStatus.付款订单 && e.Member.inviter_id != 0)
                                    {
                                        // Holds the first-level inviter so that the second-level
                                        // branch can reuse it instead of loading it again.
                                        fl_member_info on = null;
                                        if (!string.IsNullOrWhiteSpace(Config.OrderPaymentInform_OneLevelTip) && rebate.AwardOne != 0)
                                        {
                                            on = session.FindMemberinfo(e.Member.inviter_id);
                                            // This break leaves the whole switch case, so a
                                            // missing first-level inviter also skips the
                                            // second-level and group-owner notices.
                                            if (on == null) break;
                                            // Each enum value is rendered by its member name, so
                                            // [下级订单状态] shows the status name and not its number.
                                            mess = Config.OrderPaymentInform_OneLevelTip.Replace("[账号]", on.username).Replace("[昵称]", on.usernick)
                                        .Replace("[下级昵称]", e.Member.usernick).Replace("[下级订单状态]", order.db_status.ToString()).Replace("[一级提成积分]", rebate.AwardOne.ToString());
                                            if (!string.IsNullOrEmpty(mess))
                                            {
                                                // Blocks the event thread for 800 ms before each
                                                // send, so consecutive messages for one notice are
                                                // spaced apart.
                                                System.Threading.Thread.Sleep(800);
                                                ApiClient.SendMessage(robot, on.username, mess, order.msg_groupid);
                                            }
                                        }
                                        if (!string.IsNullOrWhiteSpace(Config.OrderPaymentInform_TwoLevelTip) && rebate.AwardTwo != 0)
                                        {
                                            // The second-level inviter is reached through the
                                            // first-level one, loaded here if the first-level notice
                                            // was skipped because its tip was empty or its award was
                                            // zero.
                                            if (on == null) on = session.FindMemberinfo(e.Member.inviter_id);
                                            if (on == null)
                                            {
                                                break;
                                            }
                                            // The second-level recipient is the inviter of the
                                            // first-level inviter. If no member is found, the
                                            // break skips the group-owner notice as well.
                                            var toponmember = session.FindMemberinfo(on.inviter_id);
                                            if (toponmember == null) break;
                                            mess = Config.OrderPaymentInform_TwoLevelTip.Replace("[账号]", toponmember.username).Replace("[昵称]", toponmember.usernick)
                                                .Replace("[下级昵称]", e.Member.usernick).Replace("[下级订单状态]", order.db_status.ToString()).Replace("[二级提成积分]", rebate.AwardTwo.ToString());
                                            if (!string.IsNullOrEmpty(mess))
                                            {
                                                System.Threading.Thread.Sleep(800);
                                                ApiClient.SendMessage(robot, toponmember.username, mess, order.msg_groupid);
                                            }
                                        }

                                        //群主奖励
                                        if (rebate.AwardCreate > 0 && !string.IsNullOrEmpty(order.msg_groupid) && !string.IsNullOrEmpty(order.db_robotname) && !string.IsNullOrWhiteSpace(Config.OrderPaymentInform_LeaderTip))
                                        {
                                            // Runs only for group orders with a positive
                                            // AwardCreate, a stored robot name and a leader
                                            // template. The owner comes from the group id and
                                            // robot type on the order. A missing owner record ends
                                            // the case through the break.
                                            var create_info = ModelExtend.FindCreateInfo(session, order.msg_groupid, order.db_robottype);
                                            var promember = create_info == null ? null : session.FindMemberinfo(create_info.userid);
                                            if (promember == null) break;
                                            mess = Config.OrderPaymentInform_LeaderTip.Replace("[账号]", promember.username).Replace("[昵称]", promember.usernick)
                                                .Replace("[下级昵称]", e.Member.usernick).Replace("[下级订单状态]", order.db_status.ToString()).Replace("[群负责人提成积分]", rebate.AwardCreate.ToString());
                                            if (!string.IsNullOrEmpty(mess))
                                            {
                                                System.Threading.Thread.Sleep(800);
                                                ApiClient.SendMessage(robot, promember.username, mess, order.msg_groupid);
                                            }
                                        }
                                    }
                                }
                                break;
                            // In settlement notices, e.Member receives the message and e.Customer
                            // supplies [下级昵称]. The robot passed to _CommonReplace has a type that
                            // the helper does not handle, so it adds nothing to the message.
                            case Api.Framework.Enums.OrderNoticeType.订单结算:
                                if (Config.AgentReceivedCommissionSwitch == Api.Framework.Enums.SwitchType.开启)
                                {
                                    // A blank template yields an empty message, which the next
                                    // check suppresses. [下级昵称] is replaced after _CommonReplace
                                    // because that helper has no rule for it.
                                    mess = string.IsNullOrWhiteSpace(Config.OrderSettlement_OneLevelTip) ? string.Empty : this._CommonReplace(Config.OrderSettlement_OneLevelTip, order, e.Member, robot, rebate).Replace("[下级昵称]", e.Customer.usernick);
                                    if (!string.IsNullOrEmpty(e.Member.username) && !string.IsNullOrEmpty(mess))
                                    {
                                        System.Threading.Thread.Sleep(800);
                                        ApiClient.SendMessage(robot, e.Member.username, mess, order.msg_groupid);
                                    }
                                }
                                break;
                            case Api.Framework.Enums.OrderNoticeType.直属团员结算:
                                // Uses the same agent switch as 订单结算 but the second-level
                                // settlement template.
                                if (Config.AgentReceivedCommissionSwitch == Api.Framework.Enums.SwitchType.开启)
                                {
                                    mess = string.IsNullOrWhiteSpace(Config.OrderSettlement_TwoLevelTip) ? string.Empty : this._CommonReplace(Config.OrderSettlement_TwoLevelTip, order, e.Member, robot, rebate).Replace("[下级昵称]", e.Customer.usernick);
                                    if (!string.IsNullOrEmpty(e.Member.username) && !string.IsNullOrEmpty(mess))
                                    {
                                        System.Threading.Thread.Sleep(800);
                                        ApiClient.SendMessage(robot, e.Member.username, mess, order.msg_groupid);
                                    }
                                }
                                break;
                            case Api.Framework.Enums.OrderNoticeType.群主结算:
                                // Group-owner settlements have their own switch and template.
                                // Otherwise the flow is the same as the two cases above.
                                if (Config.PrincipalReceivedCommissionSwitch == Api.Framework.Enums.SwitchType.开启)
                                {
                                    mess = string.IsNullOrWhiteSpace(Config.OrderSettlement_LeaderTip) ? string.Empty : this._CommonReplace(Config.OrderSettlement_LeaderTip, order, e.Member, robot, rebate).Replace("[下级昵称]", e.Customer.usernick);
                                    if (!string.IsNullOrEmpty(e.Member.username) && !string.IsNullOrEmpty(mess))
                                    {
                                        System.Threading.Thread.Sleep(800);
                                        ApiClient.SendMessage(robot, e.Member.username, mess, order.msg_groupid);
                                    }
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }
        }

        /// <summary>
        /// Handles two independent requests on the same text. The order-claim part leaves its retry
        /// loop with break rather than return after a successful claim, so the goods lookup below
        /// still runs. One catch covers both parts.
        /// </summary>
        private void SDK_ReciveIMEvent(object sender, ReciveIMEvent e)
        {
            try
            {
                // Messages containing emoji markup are ignored entirely.
                if (e.Message.Contains("<msg><emoji")) return;
                #region 查单
                // Matches a trimmed text of six digits, a dash and fifteen digits, for example
                // "123456-123456789012345". Any other text goes straight to the goods lookup.
                var matches = Regex.IsMatch(e.Message.Trim(), @"^\d{6}-\d{15}$");
                if (matches)
                {
                    // Makes at most two passes. If the first database lookup misses, the order is
                    // refreshed from the CPS source for the last 30 minutes and the database is
                    // read again. A miss on the second pass sends the not-found tip.
                    for (int i = 0; i < 2; i++)
                    {
                        string order_sn = e.Message.Trim();
                        Session session = ApiClient.GetSession();
                        // Rows whose db_status is 1002, 1003 or 1004 are treated as not found, so
                        // they can neither be claimed nor reported.
                        var order = session.Find<fl_order_pinduoduo>("select * from fl_order_pinduoduo where order_sn = @order_sn  and (db_status != 1004 and db_status != 1002 and db_status != 1003)", new
                        {
                            order_sn = order_sn,
                        }).FirstOrDefault();
                        if (order != null)
                        {
                            // A non-zero db_userid means the order is already claimed. Another
                            // member's claim gets the occupied tip and the sender's own claim gets
                            // the repeat tip. Both return, which also skips the goods lookup.
                            if (order.db_userid != 0)
                            {
                                if (order.db_userid != e.GetMemberinfo(false).id)
                                {
                                    e.SendMessage(Config.OccupyOrderErrorTip.Replace("[订单号]", order_sn), true);
                                    return;
                                }
                                else
                                {
                                    e.SendMessage(Config.RepeatOrderErrorTip.Replace("[订单号]", order_sn), true);
                                    return;
                                }
                            }
                            // Stores the robot, chat type and group on the order.
                            // SDK_OrderNoticeEvent later uses these to find the robot and the
                            // group to reply in.
                            order.db_robotname = e.RobotName;
                            order.db_robottype = e.ChatType;
                            order.msg_groupid = e.Groupid;
                            order.db_userid = e.GetMemberinfo(false).id;    //认领买单
                            session.Update(order);
                            var point = HttpHelper.JsonToObject<ItemPoint>(order.db_point);
                            // The reply depends on the order's status. For a status that
                            // _GetOrderStateMess does not handle, the message is an empty string.
                            var mess = this._GetOrderStateMess(order.db_status, order, e.GetMemberinfo(true), e.RobotInfo, point);
                            e.SendMessage(mess, true);
                            // Exits only the retry loop, not the method.
                            break;
                        }
                        else if (i == 1)
                        {
                            e.SendMessage(Config.NotFoundOrderErrorTip.Replace("[订单号]", order_sn), true);
                        }
                        else
                        {
                            // Runs only on the first pass, after a miss, so that the second pass
                            // can find an order that has not been synced yet.
                            CpsClient.UpdateOrder(Api.Framework.Enums.CpsType.拼多多, DateTime.Now.AddMinutes(-30), DateTime.Now, order_sn);
                        }
                    }
                }
                #endregion
                #region 查券
                // The goods lookup runs only when an item id can be taken from the message.
                var itemid = Tools.GetPddGoodsID(e.Message.Trim());
                if (!string.IsNullOrEmpty(itemid))
                {
                    Session session = ApiClient.GetSession();
                    // Uses the template whose name equals this robot's name and whose onoff is
                    // false. With none, the request gets no reply.
                    List<pddinfo_temp> pddInfoTemp_groups = session.FindPddInfoTempGroups(false);
                    //选择pddinfo_temp对象
                    pddinfo_temp pddInfoTemp = pddInfoTemp_groups.FirstOrDefault(f => f.name == e.RobotInfo.name && !f.onoff);
                    if (pddInfoTemp != null)
                    {
                        //选择会员cps账号
                        var member = session.FindMemberinfo(e);
                        //查询会员的私用账号，如果有就用会员自己的
                        fl_cps_member cps = null;
                        // A member with their own pdd_pid uses the CPS account named in their
                        // private config. Otherwise buy_point picks the account: at or below
                        // Config.Point it is the deputy account, above it the chief. With
                        // Config.Point = 100, a buy_point of 100 uses deputy and 101 uses chief.
                        // The same rule picks p_id for every link below.
                        fl_member_private_config private_cfg = ModelExtend.FindMemberPrivateConfigById(session, e.GetMemberinfo(false).id);
                        if (private_cfg != null && !string.IsNullOrEmpty(private_cfg.pdd_pid))
                            cps = CpsClient.Members.FirstOrDefault(f => f.cpstype == Api.Framework.Enums.CpsType.拼多多 && f.username == private_cfg.pdd_cps_name);
                        else
                            cps = CpsClient.Members.FirstOrDefault(f => f.cpstype == Api.Framework.Enums.CpsType.拼多多 && f.username == (member.buy_point <= Config.Point ? pddInfoTemp.pid_deputy_cps_name : pddInfoTemp.pid_chief_cps_name));
                        // A missing account throws. The catch then logs it with the "D:" prefix
                        // and sends the generic system error.
                        if (cps == null)
                        {
                            throw new Exception("拼多多推广位设置异常,请检测后重试!");
                        }
                        // The searching tip is sent before the remote call, so the user gets
                        // feedback while the call is in progress.
                        e.SendMessage(Config.SearchingTip, true);
                        PinduoduoApi api = CpsClient.CreatePinduoduoRequest(cps);
                        // The id is sent as a one-element bracketed list, for example "[12345]".
                        Dictionary<string, object> values = api.SendPinduoduo("pdd.ddk.goods.detail", new { goods_id_list = string.Format("[{0}]", itemid) });
                        var result = values["goods_detail_response"] as Dictionary<string, object>;
                        var goods_info = result["goods_details"] as ArrayList;

                        // An empty detail list ends the request with the search-error tip.
                        if (goods_info.Count == 0)
                        {
                            e.SendMessage(Config.SearchErrorTip, true);
                            return;
                        }
                        if (goods_info.Count != 0)
                        {
                            // Each returned detail produces its own reply and its own
                            // query-history row.
                            foreach (var item in goods_info)
                            {
                                var item_info = item as Dictionary<string, object>;
                                var name = (item_info["goods_name"] ?? string.Empty).ToString();
                                var goods_desc = (item_info["goods_desc"] ?? string.Empty).ToString();
                                var url = (item_info["goods_thumbnail_url"] ?? string.Empty).ToString();
                                var sold = (item_info["sold_quantity"] ?? string.Empty).ToString();
                                // Prices come in cents and become yuan rounded to two places, so
                                // 1990 becomes 19.9. The group price feeds the 拼团 fields and the
                                // normal price the 单买 fields.
                                var price_group = Math.Round((item_info["min_group_price"] == null ? 0 : double.Parse(item_info["min_group_price"].ToString()) / 100), 2);
                                var price_single = Math.Round((item_info["min_normal_price"] == null ? 0 : double.Parse(item_info["min_normal_price"].ToString()) / 100), 2);
                                var mall_name = (item_info["mall_name"] ?? string.Empty).ToString();
                                var coupon_min_order_amount = item_info["coupon_min_order_amount"] == null ? 0 : double.Parse(item_info["coupon_min_order_amount"].ToString());
                                // The coupon threshold is also converted from cents but is not
                                // rounded, so 1500 becomes 15.
                                var coupon_min_order_amount_ = coupon_min_order_amount == 0 ? 0 : coupon_min_order_amount / 100;

                                // The raw discount, in cents, decides below between the coupon
                                // template and the template without a coupon. A missing value
                                // counts as 0.
                                var coupon_discount = double.Parse((item_info["coupon_discount"] ?? 0).ToString());

                                var coupon_discount_ = coupon_discount == 0 ? 0 : Math.Round(coupon_discount / 100, 2);
                                var coupon_total_quantity = (item_info["coupon_total_quantity"] ?? "0").ToString();
                                // Coupon times are Unix seconds added to the 1970 epoch converted
                                // to local time. A missing value gives DateTime's default, which
                                // prints as 0001-01-01 00:00:00.
                                var coupon_start_time = item_info["coupon_start_time"] == null ? new DateTime() : TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(double.Parse(item_info["coupon_start_time"].ToString()));
                                var coupon_end_time = item_info["coupon_end_time"] == null ? new DateTime() : TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(double.Parse(item_info["coupon_end_time"].ToString()));
                                var promotion_rate = 0d;
                                // The rate comes in thousandths and becomes a fraction rounded to
                                // three places, so 450 becomes 0.45.
                                if (item_info["promotion_rate"] != null) promotion_rate = double.Parse(item_info["promotion_rate"].ToString()) / 1000;
                                promotion_rate = Math.Round(promotion_rate, 3);
                                // The estimated commission is the post-coupon price times the
                                // rate. For example, (19.9 − 5) × 0.45 = 6.705, which
                                // FindItemPoint turns into the member's points. The group price
                                // and the single price each get their own result.
                                var grouprebate = ModelExtend.FindItemPoint(session, member, (price_group - coupon_discount_) * promotion_rate, Api.Framework.Enums.CpsType.拼多多);
                                var rebate = ModelExtend.FindItemPoint(session, member, (price_single - coupon_discount_) * promotion_rate, Api.Framework.Enums.CpsType.拼多多);

                                //生成购买地址
                                PddApi pddapi = new PddApi();
                                // Tags the purchase links with the robot name, the chat type as a
                                // number and the username, for example "robot=R type=1 user=U".
                                string custompara = string.Format("robot={0} type={1} user={2}", e.RobotName, (int)e.ChatType, e.Username);
                                if (coupon_discount != 0)
                                {
                                    // Robot info has no rule in _CommonReplace, so this call fills
                                    // only the member placeholders. The goods placeholders are
                                    // filled below.
                                    var templ = this._CommonReplace(Config.SearchSuccessWithCouponTip, e.RobotInfo, e.GetMemberinfo(false));
                                    var url_one = string.Empty;
                                    var url_pin = string.Empty;
                                    // A link is requested only when the template uses its
                                    // placeholder, which saves an API call per unused link.
                                    // multi_group false gives the single-purchase link and true
                                    // gives the group link.
                                    if (templ.Contains("[单买地址]"))
                                    {
                                        url_one = pddapi.GetShoppingUrl(api, new { p_id = (private_cfg != null && !string.IsNullOrEmpty(private_cfg.pdd_pid)) ? private_cfg.pdd_pid : member.buy_point <= Config.Point ? pddInfoTemp.pid_deputy : pddInfoTemp.pid_chief, custom_parameters = custompara, goods_id_list = $"[{itemid}]", multi_group = false, generate_short_url = true, generate_weapp_webview = true });
                                    }
                                    if (templ.Contains("[拼团地址]"))
                                    {
                                        url_pin = pddapi.GetShoppingUrl(api, new { p_id = (private_cfg != null && !string.IsNullOrEmpty(private_cfg.pdd_pid)) ? private_cfg.pdd_pid : member.buy_point <= Config.Point ? pddInfoTemp.pid_deputy : pddInfoTemp.pid_chief, custom_parameters = custompara, goods_id_list = $"[{itemid}]", multi_group = true, generate_short_url = true, generate_weapp_webview = true });
                                    }
                                    // [共节省] is the coupon plus the single-purchase rebate, for
                                    // example 5 + 3 = 8. The QR image is generated only when the
                                    // configured coupon template contains [商品图片], and it encodes
                                    // the single-purchase link.
                                    e.SendMessage(
                                        templ
                                    .Replace("[商品标题]", name)
                                    .Replace("[商品描述]", goods_desc)
                                    .Replace("[商品主图]", $"[图片={url}]")
                                    .Replace("[图片地址]", url)
                                    .Replace("[已售数量]", sold)
                                    .Replace("[店铺名称]", mall_name)
                                    .Replace("[优惠券门槛金额]", coupon_min_order_amount_.ToString())
                                    .Replace("[优惠券金额]", coupon_discount_.ToString())
                                    .Replace("[优惠券数量]", coupon_total_quantity)
                                    .Replace("[优惠券生效日]", coupon_start_time.ToString("yyyy-MM-dd HH:mm:ss"))
                                    .Replace("[优惠券失效日]", coupon_end_time.ToString("yyyy-MM-dd HH:mm:ss"))
                                    .Replace("[商品单买价]", price_single.ToString())
                                    .Replace("[单买返利]", rebate.UserPoint.ToString())
                                    .Replace("[券后单买价]", (price_single - coupon_discount_).ToString())
                                    .Replace("[单买地址]", url_one)
                                    .Replace("[商品拼团价]", price_group.ToString())
                                    .Replace("[拼团返利]", grouprebate.UserPoint.ToString())
                                    .Replace("[券后拼团价]", (price_group - coupon_discount_).ToString())
                                    .Replace("[拼团地址]", url_pin)
                                    .Replace("[共节省]", (coupon_discount_ + rebate.UserPoint).ToString())
                                    .Replace("[商品图片]", Config.SearchSuccessWithCouponTip.Contains("[商品图片]") ? $"[图片={ApiClient.GetQRImage(name, goods_desc, price_single.ToString(), coupon_discount_.ToString(), (price_single - coupon_discount_).ToString(), url, url_one, "")}]" : string.Empty)
                                    , true);
                                }
                                else
                                {
                                    // Without a coupon, both purchase links are always requested,
                                    // even when the template does not use them, and [共节省] is just
                                    // the single-purchase rebate.
                                    e.SendMessage(Config.SearchSuccessWithoutCouponTip
                                        .Replace("[商品标题]", name)
                                        .Replace("[商品描述]", goods_desc)
                                        .Replace("[商品主图]", $"[图片={url}]")
                                        .Replace("[图片地址]", url)
                                        .Replace("[已售数量]", sold)
                                        .Replace("[店铺名称]", mall_name)
                                        .Replace("[商品单买价]", price_single.ToString())
                                        .Replace("[单买返利]", rebate.UserPoint.ToString())
                                        .Replace("[单买地址]", pddapi.GetShoppingUrl(api, new { p_id = (private_cfg != null && !string.IsNullOrEmpty(private_cfg.pdd_pid)) ? private_cfg.pdd_pid : member.buy_point <= Config.Point ? pddInfoTemp.pid_deputy : pddInfoTemp.pid_chief, custom_parameters = custompara, goods_id_list = $"[{itemid}]", multi_group = false, generate_short_url = true, generate_weapp_webview = true }))
                                        .Replace("[商品拼团价]", price_group.ToString())
                                        .Replace("[拼团返利]", grouprebate.UserPoint.ToString())
                                        .Replace("[拼团地址]", pddapi.GetShoppingUrl(api, new { p_id = (private_cfg != null && !string.IsNullOrEmpty(private_cfg.pdd_pid)) ? private_cfg.pdd_pid : member.buy_point <= Config.Point ? pddInfoTemp.pid_deputy : pddInfoTemp.pid_chief, custom_parameters = custompara, goods_id_list = $"[{itemid}]", multi_group = true, generate_short_url = true, generate_weapp_webview = true }))
                                        .Replace("[共节省]", rebate.UserPoint.ToString())
                                    , true);
                                }

                                // Logs the query after the reply. An exception while sending means
                                // no history row is written for that item.
                                session.Insert(new fl_query_hist()
                                {
                                    crt_time = DateTime.Now,
                                    type = Api.Framework.Enums.CpsType.拼多多,
                                    itemid = itemid,
                                    groupid = e.Groupid,
                                    robot_name = e.RobotName,
                                    robot_type = e.ChatType,
                                    userid = e.GetMemberinfo(false).id,
                                    title = name
                                });
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Errors whose message reports a missing or non-promotable product get the
                // search-error tip. Any other error is logged with a "D:" prefix and answered with
                // the system's generic error text.
                if (ex.Message.Contains("商品不存在") || ex.Message.Contains("商品非多多进宝商品"))
                    e.SendMessage(Config.SearchErrorTip, true);
                else
                {
                    this.OnLog("D:" + ex.Message);
                    e.SendMessage(ApiClient.Setting.SystemConfig.msg_error, true);
                }
            }
        }

        #region 方法
        /// <summary>
        /// Applies the placeholders of each argument in turn, chosen by its exact runtime type.
        /// Arguments of any other type are skipped, and a null argument makes GetType throw.
        /// Placeholders that none of the arguments fill are left in the text.
        /// </summary>
        private string _CommonReplace(string str, params object[] objs)
        {
            foreach (var item in objs)
            {
                var t = item.GetType();
                if (t == typeof(fl_order_pinduoduo))
                {
                    var o = item as fl_order_pinduoduo;
                    // Fills the order number, title, amount and settlement time. The time uses
                    // yyyy-MM-dd HH:mm:ss, for example 2020-01-02 03:04:05.
                    str = str.Replace("[订单号]", o.order_sn).Replace("[商品标题]", o.goods_name).Replace("[付款金额]", o.order_amount.ToString()).Replace("[结算时间]", o.db_endtime.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                else if (t == typeof(fl_member_info))
                {
                    var member = item as fl_member_info;
                    if (str.Contains("[上级昵称]"))
                    {
                        Session session = ApiClient.GetSession();
                        // [上级昵称] is left empty for a member without an inviter.
                        str = str.Replace("[上级昵称]", session.FindMemberinfo(member.inviter_id)?.usernick);
                    }
                    // Queries the database only when the template uses this placeholder.
                    if (str.Contains("[待结算积分]"))
                    {
                        Session session = ApiClient.GetSession();
                        // Sums db_userpoint over this member's orders in the frozen status.
                        // COALESCE makes the result 0, not null, when there are no such orders.
                        str = str.Replace("[待结算积分]", session.FindRow("select COALESCE(SUM(db_userpoint),0) as num from fl_order_pinduoduo where db_userid = @userid and db_status = @status", new { userid = member.id, status = (int)Api.Framework.Enums.SystemOrderStatus.冻结中 })["num"].ToString());
                    }
                    // [剩余积分] and [可兑换积分] both show cur_point.
                    str = str.Replace("[消费者昵称]", member.usernick).Replace("[剩余积分]", member.cur_point.ToString()).Replace("[可兑换积分]", member.cur_point.ToString());
                }
                else if (t == typeof(ItemPoint))
                {
                    var o = item as ItemPoint;
                    // Fills the buyer's points, total points, commission and the first-level,
                    // second-level and group-owner awards from one point split.
                    str = str.Replace("[返利积分]", o.UserPoint.ToString()).Replace("[总积分]", o.SumPoint.ToString()).Replace("[总佣金]", o.Commission.ToString()).Replace("[二级提成积分]", o.AwardTwo.ToString()).Replace("[一级提成积分]", o.AwardOne.ToString()).Replace("[群负责人提成积分]", o.AwardCreate.ToString());
                }
            }
            return str;
        }

        /// <summary>
        /// Picks the template for five statuses and forwards objs to _CommonReplace. Any other
        /// status yields an empty string. The payment-notice path skips sending on empty, but the
        /// order-claim reply still sends it.
        /// </summary>
        private string _GetOrderStateMess(Api.Framework.Enums.SystemOrderStatus status, params object[] objs)
        {
            var mess = string.Empty;
            switch (status)
            {
                case Api.Framework.Enums.SystemOrderStatus.付款订单:
                    mess = this._CommonReplace(Config.OrderPaymentTip, objs);
                    break;
                case Api.Framework.Enums.SystemOrderStatus.付款失败:
                    mess = this._CommonReplace(Config.OrderFailureTip, objs);
                    break;
                case Api.Framework.Enums.SystemOrderStatus.已退款:
                    mess = this._CommonReplace(Config.OrderRefundTip, objs);
                    break;
                case Api.Framework.Enums.SystemOrderStatus.已成功:
                    mess = this._CommonReplace(Config.OrderSettlementTip, objs);
                    break;
                case Api.Framework.Enums.SystemOrderStatus.冻结中:
                    mess = this._CommonReplace(Config.OrderFreezeTip, objs);
                    break;
            }
            return mess;
        }
        #endregion
    }
}
