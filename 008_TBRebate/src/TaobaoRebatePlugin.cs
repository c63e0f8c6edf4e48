/*
 * Runs a chat-robot plugin for Taobao rebates: once started it listens for incoming chat messages
 * and for order notices raised by the host SDK. A message that is exactly an 18-digit order number
 * is looked up in the local order table and bound to the sender. Other messages go through
 * keyword, product-title, link or QR-code recognition, then Alimama API calls that build a reply
 * with coupon, rebate points and buy links. Order notices become templated messages to the buyer,
 * their inviters and the group leader. All text comes from the static Config read in Start, filled
 * in by _CommonReplace and _GetOrderStateMess, so Start must run before any event is handled.
 */
using Api.Framework;
using Api.Framework.Cps;
using Api.Framework.Enums;
using Api.Framework.Events;
using Api.Framework.Model;
using Api.Framework.SDK;
using Api.Framework.Tools;
using Api.Framework.Tools.TBHelper;
using CsharpHttpHelper;
using Easy4net.Context;
using Easy4net.DBUtility;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Chat.Framework.WXSdk;
using Chat.Framework.WXSdk.Implement;
using System.Drawing;
using Chat.Framework.WXSdk.Events;
using Chat.Framework.WXSdk.Events.Room;
using System.Windows.Forms;
using System;
using System.Threading;

namespace TBRebate
{
    public class TaobaoRebatePlugin : Plugin
    {
        /// <summary>
        /// Shared by both event handlers and both template helpers; it stays null until Start has
        /// read it, so it must not be used before Start.
        /// </summary>
        public static Config Config;
        /// <summary>
        /// Holds the one settings window; ShowForm reuses it while it is open and Stop closes it
        /// and clears it.
        /// </summary>
        private MainForm mainForm = null;
        public TaobaoRebatePlugin()
        {
            // Only sets the logo, name and note the host shows for the plugin; tables, config and
            // event subscriptions wait until Start.
            base.Logo = Properties.Resources.淘宝;
            base.Name = Properties.Resources.PluginName;
            base.Note = Properties.Resources.PluginNote;
        }

        public override void Start()
        {
            try
            {
                // The table must exist before any code queries it, so it is created on first start
                // and left alone when it is already there.
                Session dbsession = ApiClient.GetSession();
                if (!dbsession.TableExist<Entitys.fl_plugin_tbrebate_tbtgw>())
                {
                    dbsession.CreateTable<Entitys.fl_plugin_tbrebate_tbtgw>();
                }
                // Config is read before the handlers are attached, so a handler never runs against
                // a null Config.
                Config = this.ReadConfig<Config>();
                this.SDK.ReciveIMEvent += SDK_ReciveIMEvent;
                this.SDK.OrderNoticeEvent += SDK_OrderNoticeEvent;
            }
            catch (Exception ex)
            {
                // Errors are only logged; if the failure comes before the subscriptions, the
                // plugin stays loaded but handles no events.
                this.OnLog(ex.Message);
            }
        }

        public override void ShowForm()
        {
            try
            {
                // A window the user closed is disposed, so a new one is built; a window that is
                // still open is only brought forward.
                if (mainForm == null || mainForm.IsDisposed)
                {
                    mainForm = new MainForm();
                    mainForm.Show();
                }
                // Setting TopMost on and then off raises the window above others without leaving
                // it pinned on top.
                mainForm.TopMost = true;
                mainForm.TopMost = false;
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }
        }

        public override void Stop()
        {
            try
            {
                SessionExt.Clear();
                // Detaching the same handlers Start attached means a later Start does not add a
                // second copy of each handler, which would double every reply.
                this.SDK.ReciveIMEvent -= SDK_ReciveIMEvent;
                this.SDK.OrderNoticeEvent -= SDK_OrderNoticeEvent;
                if (mainForm != null)
                {
                    // Clearing the field after closing makes the next ShowForm build a fresh
                    // window.
                    mainForm.CloseForm();
                    mainForm = null;
                }
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }
        }

        /// <summary>
        /// Handles only Taobao-affiliate notices that carry a member. The robot that first took the
        /// order is looked up by the name and type stored on the order. The notice type then
        /// chooses who is told and which template is used.
        /// </summary>
        private void SDK_OrderNoticeEvent(object sender,OrderNoticeEvent e)
        {
            try
            {
                if (e.Member != null && e.ChatType == CpsType.淘宝客)
                {
                    Session session = ApiClient.GetSession();
                    var order = e.Order as fl_order_alimama;
                    // Notices whose order is not an fl_order_alimama are ignored without a
                    // message.
                    if (order == null) return;
                    // When no robot matches the stored name and type, nothing is sent for any
                    // notice type.
                    var robot = session.FindRobotInfo(order.db_robotname, order.db_robottype, false);
                    if (robot != null)
                    {
                        string str = string.Empty;
                        // The order keeps its point split as JSON; AwardOne, AwardTwo, AwardCreate
                        // and UserPoint from it feed the templates and the checks below.
                        var point = order.db_point.JsonToObject<ItemPoint>();
                        switch (e.OrderNoticeType)
                        {
                            case Api.Framework.Enums.OrderNoticeType.消费者通知:
                                if (Config.UserOrderChangeSwitch == SwitchType.开启)
                                {
                                    // The status picks the template; passing 未结算提示 means a
                                    // SettlementPaid order uses OrderSettlementTip rather than
                                    // OrderAlreadySettlementTip. A status with no template gives
                                    // an empty string, and no message is sent.
                                    str = _GetOrderStateMess(order.db_status, Enums.SettleType.未结算提示, new object[] { order, e.Member, robot, point });
                                    if (!string.IsNullOrEmpty(e.Member.username) && !string.IsNullOrEmpty(str))
                                        ApiClient.SendMessage(robot, e.Member.username, str, order.msg_groupid);

                                    // Only a newly paid, unsettled order whose buyer has an
                                    // inviter triggers the upline notices below: first-level
                                    // inviter, second-level inviter, then group leader.
                                    if (order.db_status == SystemOrderStatus.SettlementUnpaid && e.Member.inviter_id != 0)
                                    {
                                        // Declared outside both blocks so the second-level block
                                        // can reuse a lookup the first-level block already made.
                                        fl_member_info oneLevelMember = null;
                                        if (!string.IsNullOrWhiteSpace(Config.OrderPaymentInform_OneLevelTip) && point.AwardOne != 0)
                                        {
                                            oneLevelMember = session.FindMemberinfo(e.Member.inviter_id);
                                            if (oneLevelMember == null)
                                            {
                                                // This break leaves the whole switch, not just this
                                                // block, so the second-level and group-leader
                                                // notices are skipped as well.
                                                break;
                                            }
                                            // The order status is inserted through ToString, so
                                            // the recipient sees the enum member name, for example
                                            // SettlementUnpaid.
                                            str = Config.OrderPaymentInform_OneLevelTip
                                                    .Replace("[账号]", oneLevelMember.username)
                                                    .Replace("[昵称]", oneLevelMember.usernick)
                                                    .Replace("[下级昵称]", e.Member.usernick)
                                                    .Replace("[下级订单状态]", order.db_status.ToString())
                                                    .Replace("[一级提成积分]", point.AwardOne.ToString());
                                            if(!string.IsNullOrEmpty(str))
                                            {
                                                // Each outgoing notice waits 800 ms first, so
                                                // several messages for one order go out spaced
                                                // apart.
                                                Thread.Sleep(800);
                                                ApiClient.SendMessage(robot, oneLevelMember.username, str, order.msg_groupid);
                                            }
                                        }

                                        if (!string.IsNullOrWhiteSpace(Config.OrderPaymentInform_TwoLevelTip) && point.AwardTwo != 0)
                                        {
                                            // The first-level lookup happens here only when the
                                            // block above was skipped because its template was
                                            // blank or AwardOne was 0.
                                            if (oneLevelMember == null) oneLevelMember = session.FindMemberinfo(e.Member.inviter_id);
                                            if (oneLevelMember == null)
                                            {
                                                break;
                                            }
                                            // The second level is the inviter of the buyer's
                                            // inviter; if that member is missing, the break again
                                            // ends the whole switch and the leader notice is
                                            // skipped.
                                            fl_member_info twoLevelMember = session.FindMemberinfo(oneLevelMember.inviter_id);
                                            if (twoLevelMember == null)
                                            {
                                                break;
                                            }
                                           str = Config.OrderPaymentInform_TwoLevelTip
                                                    .Replace("[账号]", twoLevelMember.username)
                                                    .Replace("[昵称]", twoLevelMember.usernick)
                                                    .Replace("[下级昵称]", e.Member.usernick)
                                                    .Replace("[下级订单状态]", order.db_status.ToString())
                                                    .Replace("[二级提成积分]", point.AwardTwo.ToString());
                                            if(!string.IsNullOrEmpty(str))
                                            {
                                                Thread.Sleep(800);
                                                ApiClient.SendMessage(robot, twoLevelMember.username, str, order.msg_groupid);
                                            }
                                        }

                                        // The group leader is told only for orders placed from a
                                        // group chat (msg_groupid set) that carry a positive
                                        // leader award.
                                        if (point.AwardCreate > 0 &&
                                            !string.IsNullOrEmpty(order.msg_groupid))
                                        {
                                            if (!string.IsNullOrEmpty(order.db_robotname) &&
                                                !string.IsNullOrWhiteSpace(Config.OrderPaymentInform_LeaderTip))
                                            {
                                                // The group's creator record gives a user id, which
                                                // is resolved to the member who receives the leader
                                                // message.
                                                var groupinfo = session.FindCreateInfo(order.msg_groupid, order.db_robottype,false);
                                                var createinfo = session.FindMemberinfo(groupinfo.userid);
                                                str = Config.OrderPaymentInform_LeaderTip
                                                        .Replace("[账号]", createinfo.username)
                                                        .Replace("[昵称]", createinfo.usernick)
                                                        .Replace("[下级昵称]", e.Member.usernick)
                                                        .Replace("[下级订单状态]", order.db_status.ToString())
                                                        .Replace("[群负责人提成积分]", point.AwardCreate.ToString());

                                                if(!string.IsNullOrEmpty(str))
                                                {
                                                    Thread.Sleep(800);
                                                    ApiClient.SendMessage(robot, createinfo.username, str, order.msg_groupid);
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            // In the settlement notices e.Member is the recipient and e.Customer
                            // is the buyer, whose nickname fills [下级昵称].
                            case Api.Framework.Enums.OrderNoticeType.一级分销结算完成通知:
                                if (Config.AgentReceivedCommissionSwitch == SwitchType.开启)
                                {
                                    // A blank template gives an empty string and so no message.
                                    // The robot entry in the argument array matches no type in
                                    // _CommonReplace, so it adds nothing.
                                    str = string.IsNullOrWhiteSpace(Config.OrderSettlement_OneLevelTip) ? string.Empty : _CommonReplace(Config.OrderSettlement_OneLevelTip, new object[] { order, e.Member, robot, point }).Replace("[下级昵称]", e.Customer.usernick);
                                    if (!string.IsNullOrEmpty(e.Member.username) && !string.IsNullOrEmpty(str))
                                    {
                                        Thread.Sleep(800);
                                        ApiClient.SendMessage(robot, e.Member.username, str, order.msg_groupid);
                                    }
                                }
                                break;
                            case Api.Framework.Enums.OrderNoticeType.二级分销结算完成通知:
                                if (Config.AgentReceivedCommissionSwitch == SwitchType.开启)
                                {
                                    // Same flow as the first-level case, using the second-level
                                    // template and the same switch.
                                    str = string.IsNullOrWhiteSpace(Config.OrderSettlement_TwoLevelTip) ? string.Empty : _CommonReplace(Config.OrderSettlement_TwoLevelTip, new object[] { order, e.Member, robot, point }).Replace("[下级昵称]", e.Customer.usernick);
                                    if (!string.IsNullOrEmpty(e.Member.username) && !string.IsNullOrEmpty(str))
                                    {
                                        Thread.Sleep(800);
                                        ApiClient.SendMessage(robot, e.Member.username, str, order.msg_groupid);
                                    }
                                }
                                break;
                            case Api.Framework.Enums.OrderNoticeType.群负责人结算完成通知:
                                // Group-leader settlement has its own switch, separate from the
                                // one used for agent commission notices.
                                if (Config.PrincipalReceivedCommissionSwitch == SwitchType.开启)
                                {
                                    str = string.IsNullOrWhiteSpace(Config.OrderSettlement_LeaderTip) ? string.Empty : _CommonReplace(Config.OrderSettlement_LeaderTip, new object[] { order, e.Member, robot, point }).Replace("[下级昵称]", e.Customer.usernick);
                                    if (!string.IsNullOrEmpty(e.Member.username) && !string.IsNullOrEmpty(str))
                                    {
                                        Thread.Sleep(800);
                                        ApiClient.SendMessage(robot, e.Member.username, str, order.msg_groupid);
                                    }
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure ends the handling of this notice; messages already sent stay sent
                // and only the exception message is logged.
                this.OnLog(ex.Message);
            }
        }


        /// <summary>
        /// Handles every incoming chat message. Order numbers are bound or reported first. Other
        /// messages are searched when the robot has an active group entry, and most failures end
        /// with the generic error reply.
        /// </summary>
        private void SDK_ReciveIMEvent(object sender, ReciveIMEvent e)
        {
            try
            {
                // Rich app cards and emoji messages are dropped before any database or API work.
                if (e.Message.Contains("<appmsg appid=") || e.Message.Contains("<msg><emoji")) return;

                Session session = ApiClient.GetSession();
                // An order number must be the whole trimmed message and exactly 18 digits; a
                // number inside other text goes to the search path instead.
                if (System.Text.RegularExpressions.Regex.IsMatch(e.Message.Trim(), @"^\d{18}$"))
                {
                    int n = 0;
                    string tbk = string.Empty;
                    bool handled = false;
                    // Runs at most twice. Pass n=0 queries the local table; on a miss it pulls the
                    // last 30 minutes of orders for this number and sets n=1. Pass n=1 queries
                    // again, and on a second miss exits with handled still false.
                    while (true)
                    {
                        tbk = e.Message.Trim(); 
                        // Matching uses trade_parent_id, so one query returns every sub-order row
                        // of the same parent order.
                        var orders = session.Find<fl_order_alimama>("select * from fl_order_alimama where trade_parent_id = @trade_parent_id and (db_status != 1004 or db_status != 1002 or db_status != 1003)", new { trade_parent_id = @tbk });
                        if (orders != null && orders.Count != 0)
                        {
                            // has is a row nobody has claimed yet and has2 a row already bound to
                            // a member; both can exist for the same parent order.
                            var has = orders.FirstOrDefault(f => f.db_userid == 0);
                            var has2 = orders.FirstOrDefault(f => f.db_userid != 0);
                            if(has2 !=null)
                            {
                                // A parent order already bound to another member is refused with
                                // the occupied tip, and nothing is rebound.
                                if (has2.db_userid != e.GetMemberinfo(false).id)
                                {
                                    e.SendMessage(Config.OccupyOrderErrorTip.Replace("[订单号]", tbk), true);
                                    return;
                                }else
                                {
                                    if (has != null)
                                    {
                                        // The claimant is the sender, so their robot, group and
                                        // user id are copied onto every row of the parent order,
                                        // and unclaimed sibling rows become bound to them.
                                        session.ExcuteSQL("update fl_order_alimama set db_robotname = @robotname,db_robottype = @robottype,msg_groupid=@groupid,db_userid = @userid where trade_parent_id = @trade_parent_id", new
                                        {
                                            robotname = has2.db_robotname,
                                            robottype = has2.db_robottype,
                                            groupid = has2.msg_groupid,
                                            userid = has2.db_userid,
                                            trade_parent_id = tbk
                                        });
                                    }
                                    foreach (var order in orders)
                                    {
                                        var point = order.db_point.JsonToObject<ItemPoint>();
                                        // 已结算提示 makes a SettlementPaid row use
                                        // OrderAlreadySettlementTip. The point object is not in
                                        // the argument array, so [返利积分] is replaced here from
                                        // UserPoint.
                                        e.SendMessage(_GetOrderStateMess(order.db_status, Enums.SettleType.已结算提示, new object[] { order, e.GetMemberinfo(true), e.RobotInfo }).Replace("[返利积分]", point.UserPoint.ToString()), true);
                                        // One status message per sub-order row, 500 ms apart.
                                        Thread.Sleep(500);
                                    }
                                }
                                handled = true;
                                break;
                            }

                            // No row is bound yet, so every row is assigned to the sender's robot,
                            // chat type, group and member id, saved, and reported with the 未结算提示
                            // templates.
                            foreach (var order in orders)
                            {
                                order.db_robotname = e.RobotName;
                                order.db_robottype = e.ChatType;
                                order.msg_groupid = e.Groupid;
                                order.db_userid = e.GetMemberinfo(false).id;
                                session.Update(order);
                                var point = order.db_point.JsonToObject<ItemPoint>();
                                e.SendMessage(_GetOrderStateMess(order.db_status, Enums.SettleType.未结算提示, new object[] { order, e.GetMemberinfo(true), e.RobotInfo }).Replace("[返利积分]", point.UserPoint.ToString()), true);
                                Thread.Sleep(500);
                            }
                            handled = true;
                            break;
                        }
                        // Stops before a second order refresh; the refresh runs only after the
                        // first empty query.
                        if (n >= 1) break;
                        Api.Framework.CpsClient.UpdateOrder(CpsType.淘宝客, DateTime.Now.AddMinutes(-30), DateTime.Now, tbk);
                        n++;
                    }

                    // tbk holds the trimmed message, so the tip names exactly what the user sent.
                    if (!handled)
                    {
                        e.SendMessage(Config.NotFoundOrderErrorTip.Replace("[订单号]", tbk), true);
                        return;
                    }
                }

                // Reached by any message that did not return above, including an order number that
                // was handled.
                var groups = session.FindTbInfoTempGroups(false);
                // Searching needs a group entry named after this robot with onoff false; without
                // one, the message gets no search reply.
                var group = groups.FirstOrDefault(f => f.name == e.RobotInfo.name && !f.onoff);
                if (group != null)
                {
                    var member = e.GetMemberinfo(false);
                    // A member's private config, when it names a Taobao CPS account, takes
                    // priority over the group's accounts.
                    var private_config = ModelExtend.FindMemberPrivateConfigById(session, e.GetMemberinfo(false).id);
                    fl_cps_member cpsmember = null;
                    // Otherwise buy_point picks the account: with Config.Point 10, a member at 10
                    // gets the deputy account and one at 11 the chief account.
                    if (private_config != null && !string.IsNullOrEmpty(private_config.tb_cps_name))
                        cpsmember = CpsClient.Members.FirstOrDefault(f => f.cpstype == CpsType.淘宝客 && f.username == private_config.tb_cps_name);
                    else
                        cpsmember = CpsClient.Members.FirstOrDefault(f => f.cpstype == CpsType.淘宝客 && f.username == (member.buy_point <= Config.Point ? group.pid_deputy_cps_name : group.pid_chief_cps_name));
                    // Without a matching affiliate account only a log line is written and the user
                    // receives nothing.
                    if (cpsmember == null)
                        this.OnLog("阿里妈妈推广位异常,请检测后重试!");
                    else
                    {
                        string keyword = string.Empty;
                        bool istitle = false;
                        AlimamaApi alimamaRequest = CpsClient.CreateAlimamaRequest(cpsmember);
                        if (Config.SearchCustomSwitch == SwitchType.开启)
                        {
                            // Config.SearchPrefix is a regex that must define a group named 关键词;
                            // when that group is absent, the keyword is empty and this path does
                            // nothing.
                            var matchs = Regex.Match(e.Message.Trim(), Config.SearchPrefix);
                            if (matchs.Success)
                            {
                                keyword = matchs.Groups["关键词"].Value.Trim();
                                if (Config.SearchTitleSwitch == SwitchType.开启)
                                {
                                    // A keyword whose GetStringLength value is from 40 to 60 and
                                    // that holds no URL is treated as a product title and searched
                                    // through the item API below, not sent as a CMS link.
                                    int n = Tools.GetStringLength(keyword);
                                    if (n >= 40 && n <= 60 && !Regex.IsMatch(keyword, @"(?<链接>((ht|f)tps?):\/\/[\w\-]+(\.[\w\-]+)+([\w\-\.,@?^=%&:\/~\+#]*[\w\-\@?^=%&\/~\+#])?)"))
                                    {
                                        istitle = true;
                                    }
                                }

                                if (!istitle && !string.IsNullOrEmpty(keyword))
                                {
                                    // The pid follows the same rule as the account: private pid
                                    // first, else deputy or chief by buy_point.
                                    string pid = string.Empty;
                                    if (private_config != null && !string.IsNullOrEmpty(private_config.tb_cps_name))
                                       pid = private_config.tb_pid;
                                    else
                                       pid = member.buy_point <= Config.Point ? group.pid_deputy : group.pid_chief;

                                    // A plain keyword is answered with a shortened search-page
                                    // link, and handling ends here.
                                    string cmsUrl = alimamaRequest.ComposeTbCms(pid, keyword);
                                    e.SendMessage(Config.PreciseSearchSuccessTip
                                        .Replace("[关键词]", keyword)
                                        .Replace("[购买地址]", ApiClient.ShortURL(cmsUrl)), true);
                                    return;
                                }
                            }
                        }

                        if (string.IsNullOrEmpty(keyword) && Config.SearchTitleSwitch == SwitchType.开启)
                        {
                            // The raw message is taken as a title only when it has none of these
                            // punctuation characters.
                            var isText = Regex.Match(e.Message, @"[!,\.<>!@#\$%\^&*()_+~>·@#￥%……&*（）——+，。、！？\?]").Success;
                            if(!isText)
                            {
                                var wcsdk_IPAD = sender as WXClientImpl_IPAD;
                                var wxfriend = e.Event as WXReiceveFriendMsg;
                                // Title recognition without a prefix applies only to friend
                                // messages, not sent by a robot, arriving through the
                                // WXClientImpl_IPAD client.
                                if (wcsdk_IPAD != null && wxfriend != null && !wxfriend.IsRobot)
                                {
                                    int n = Tools.GetStringLength(e.Message.Trim());
                                    if (n >= 40 && n <= 60 && !Regex.IsMatch(e.Message.Trim(), @"(?<链接>((ht|f)tps?):\/\/[\w\-]+(\.[\w\-]+)+([\w\-\.,@?^=%&:\/~\+#]*[\w\-\@?^=%&\/~\+#])?)"))
                                    {
                                        keyword = e.Message.Trim();
                                        istitle = true;
                                    }
                                }
                            }
                        }
                        string qrurl = string.Empty;
                        if(Config.QRCodeSearchSwitch == SwitchType.开启)
                        {
                            // An image shows up in the text as a [图片=...] marker; the decoded QR
                            // content then replaces the message as the source for the item id.
                            var matchs = Regex.Match(e.Message, @"\[图片=(?<二维码图片>.+?)\]");
                            if (matchs.Success)
                            {
                                qrurl = Util.DecodeQRCode(matchs.Groups["二维码图片"].Value);
                            }
                        }
                        var tb = new TbAnalysis();
                        // The item id is pulled from the QR content or the message, whether it
                        // holds a link or a code; an empty result with no keyword means no reply.
                        var itemid = tb.FindItemIdByUrlAndTklAndMkl(!string.IsNullOrEmpty(qrurl) ? qrurl : e.Message, alimamaRequest);
                        Dictionary<string, object> dictionary = null;
                        if (!string.IsNullOrEmpty(keyword) || !string.IsNullOrEmpty(itemid))
                        {
                            e.SendMessage(Config.SearchingTip, true);
                            try
                            {
                                // A title search takes precedence over an item id when both exist;
                                // an empty dictionary from either call leads to the no-commission
                                // tip.
                                if (!string.IsNullOrEmpty(keyword) && istitle)
                                {
                                    //不指定排序方式
                                    dictionary = alimamaRequest.SendTaobao("taobao.tbk.item.get", new { fields = "num_iid,title,pict_url,small_images,reserve_price,zk_final_price,user_type,provcity,item_url,seller_id,volume,nick", q = keyword });
                                }
                                else if (!string.IsNullOrEmpty(itemid))
                                {
                                    dictionary = alimamaRequest.SendTaobao("taobao.tbk.item.info.get", new { num_iids = itemid });
                                }
                                if (dictionary != null && dictionary.Count != 0)
                                {
                                    // Only the first returned item is used, so a title search
                                    // answers with the top match.
                                    object firstItem = (dictionary["n_tbk_item"] as ArrayList)[0];
                                    Dictionary<string, object> itemInfo = firstItem as Dictionary<string, object>;
                                    var itemurl = itemInfo["item_url"].ToString();
                                    var ali_nick = itemInfo["nick"].ToString();
                                    var itempic = itemInfo["pict_url"].ToString();
                                    var itemNumIid = itemInfo["num_iid"].ToString();
                                    var itemtitle = itemInfo["title"].ToString();
                                    var itemprice = Double.Parse(itemInfo["zk_final_price"].ToString());
                                    var itemsale = itemInfo["volume"].ToString();
                                    string pid = string.Empty;
                                    if (private_config != null && !string.IsNullOrEmpty(private_config.tb_cps_name))
                                        pid = private_config.tb_pid;
                                    else
                                       pid = member.buy_point <= Config.Point ? group.pid_deputy : group.pid_chief;

                                    // The pid is split on '_' and segments 2 and 3 become site_id
                                    // and adzone_id, so it needs at least four parts; for a
                                    // made-up pid a_b_c_d they are c and d. A shorter pid throws
                                    // and ends in the generic error reply.
                                    string[] pids = pid.Split('_');
                                    var coupon_ori_dic = alimamaRequest.SendTaobao("taobao.tbk.privilege.get", new { item_id = itemNumIid, site_id = pids[2], adzone_id = pids[3] });
                                    var coupon_dic = coupon_ori_dic["data"] as Dictionary<string, object>;
                                    var max_commission_rate = Double.Parse(coupon_dic["max_commission_rate"].ToString());
                                    var urlcoupon = string.Empty;
                                    var coupon = 0.00d;
                                    if (coupon_dic.ContainsKey("coupon_info"))
                                    {
                                        // The coupon value is the reduction in a "满X元减Y元" text:
                                        // "满100元减20元" gives 20. Text in any other form leaves the
                                        // coupon at 0.
                                        var matchs = Regex.Match(coupon_dic["coupon_info"].ToString(), @"满\d+元减(\d+)元");
                                        if (matchs.Success) coupon = Double.Parse(matchs.Groups[1].Value);
                                    }
                                    else
                                        coupon = 0.00d;

                                    // coupon_click_url is read even when there is no coupon and
                                    // serves as the buy link.
                                    urlcoupon = coupon_dic["coupon_click_url"].ToString();
                                    var hasCoupon = alimamaRequest.CheckCoupon(urlcoupon);
                                    // A null check result sends the no-commission tip; the query
                                    // history below is still recorded.
                                    if (hasCoupon == null)
                                        e.SendMessage(Config.SearchNoCommissionTip.Replace("[关键词]", keyword), true);
                                    else
                                    {
                                        // A nonzero retStatus means the coupon link is replaced by
                                        // the plain click link and the coupon counts as 0, which
                                        // selects the no-coupon template.
                                        if (hasCoupon.retStatus != 0)
                                        {
                                            urlcoupon = hasCoupon.clickUrl;
                                            coupon = 0.00d;
                                        }

                                        // Commission after the coupon: price 59.9, coupon 10 and
                                        // rate 20 give (49.9 × 0.2) = 9.98. sumprice2 ignores the
                                        // coupon: 59.9 × 0.2 = 11.98. FindItemPoint turns each
                                        // amount into the member's points.
                                        var sumprice = Math.Round((itemprice - coupon) * (max_commission_rate / 100), 2);
                                        var sumpoint = ModelExtend.FindItemPoint(session, member, sumprice, CpsType.淘宝客);
                                        var sumprice2 = Math.Round(itemprice * (max_commission_rate / 100), 2);
                                        var sumpoint2 = ModelExtend.FindItemPoint(session, member, sumprice2, CpsType.淘宝客);
                                        // Both the short link and the Taobao password are
                                        // required; if either is missing, the error reply is sent
                                        // and no history is written.
                                        var shorturl = tb.FindShortUrlBySrcUrl(urlcoupon, alimamaRequest);
                                        if (string.IsNullOrEmpty(shorturl))
                                        {
                                            e.SendMessage(ApiClient.Setting.SystemConfig.msg_error, true);
                                            return;
                                        }
                                        var tkl = tb.FindTKL(shorturl, itemtitle, itempic, alimamaRequest);
                                        if (string.IsNullOrEmpty(tkl))
                                        {
                                            e.SendMessage(ApiClient.Setting.SystemConfig.msg_error, true);
                                            return;
                                        }

                                        // When both a prefix and a suffix list are set, the ￥
                                        // marks are removed and the password is wrapped with one
                                        // entry picked from each '|'-separated list.
                                        if (!string.IsNullOrWhiteSpace(ApiClient.Setting.SystemConfig.TklStr_First) && !string.IsNullOrWhiteSpace(ApiClient.Setting.SystemConfig.TKLStr_End))
                                        {
                                            tkl = tkl.Replace("￥","");
                                            tkl = Util.FindTKlRandomModifier(ApiClient.Setting.SystemConfig.TklStr_First, '|') + tkl + Util.FindTKlRandomModifier(ApiClient.Setting.SystemConfig.TKLStr_End, '|');
                                        }
                                        // zj is the shortened landing-page link built from the
                                        // item, its picture, the password and the buy link.
                                        var zj = ApiClient.ShortURL(alimamaRequest.ComposeTbClick(itemNumIid, itempic, tkl, urlcoupon));
                                        if (coupon != 0)
                                        {
                                            // Short link, password and QR image are only built
                                            // when the template contains their placeholders. [共节省]
                                            // is the coupon plus user points, for example 10 + 5 =
                                            // 15.
                                            e.SendMessage(Config.SearchSuccessWithCouponTip
                                                .Replace("[商品标题]", itemtitle)
                                                .Replace("[商品原价]", itemprice.ToString())
                                                .Replace("[商品主图]", "[图片=" + itempic + "]")
                                                .Replace("[图片地址]", itempic)
                                                .Replace("[月销量]", itemsale)
                                                .Replace("[店铺名称]", ali_nick)
                                                .Replace("[券后返利]", sumpoint.UserPoint.ToString())
                                                .Replace("[弃券返利]", sumpoint2.UserPoint.ToString())
                                                .Replace("[券后价]", (itemprice - coupon).ToString())
                                                .Replace("[优惠券金额]", coupon.ToString())
                                                .Replace("[购买地址]", urlcoupon)
                                                .Replace("[购买中间页地址]", zj)
                                                .Replace("[购买短地址]", Config.SearchSuccessWithCouponTip.Contains("[购买短地址]") ? shorturl : string.Empty)
                                                .Replace("[购买淘口令]", Config.SearchSuccessWithCouponTip.Contains("[购买淘口令]") ? tkl : string.Empty)
                                                .Replace("[共节省]", (coupon + sumpoint.UserPoint).ToString())
                                                .Replace("[商品图片]", Config.SearchSuccessWithCouponTip.Contains("[商品图片]") ? "[图片=" + ApiClient.GetQRImage(itemtitle, "", itemprice.ToString(), coupon.ToString(), (itemprice - coupon).ToString(), itempic, zj, "") + "]" : string.Empty)
                                                , true);
                                        }
                                        else
                                        {
                                            // With no coupon, sumprice equals sumprice2, so [返利积分]
                                            // and [共节省] show the same point value.
                                            e.SendMessage(Config.SearchSuccessWithoutCouponTip
                                                .Replace("[商品标题]", itemtitle)
                                                .Replace("[商品原价]", itemprice.ToString())
                                                .Replace("[商品主图]", "[图片=" + itempic + "]")
                                                .Replace("[图片地址]", itempic)
                                                .Replace("[月销量]", itemsale)
                                                .Replace("[店铺名称]", ali_nick)
                                                .Replace("[返利积分]", sumpoint2.UserPoint.ToString())
                                                .Replace("[购买地址]", urlcoupon)
                                                .Replace("[购买中间页地址]", zj)
                                                .Replace("[购买短地址]", Config.SearchSuccessWithoutCouponTip.Contains("[购买短地址]") ? shorturl : string.Empty)
                                                .Replace("[购买淘口令]", Config.SearchSuccessWithoutCouponTip.Contains("[购买淘口令]") ? tkl : string.Empty)
                                                .Replace("[共节省]", (sumpoint.UserPoint).ToString())
                                                .Replace("[商品图片]", Config.SearchSuccessWithoutCouponTip.Contains("[商品图片]") ? "[图片=" + ApiClient.GetQRImage(itemtitle, "", itemprice.ToString(), coupon.ToString(), (itemprice - coupon).ToString(), itempic, zj, "") + "]" : string.Empty)
                                                , true);
                                        }
                                    }
                                    // One history row is written per looked-up item, whether the
                                    // reply carried a link or the no-commission tip.
                                    session.Insert(new fl_query_hist
                                    {
                                        crt_time = DateTime.Now,
                                        type = CpsType.淘宝客,
                                        itemid = itemNumIid,
                                        groupid = e.Groupid,
                                        robot_name = e.RobotName,
                                        robot_type = e.ChatType,
                                        userid = e.GetMemberinfo(false).id,
                                        title = itemtitle
                                    });
                                }
                                else
                                    e.SendMessage(Config.SearchNoCommissionTip.Replace("[关键词]", keyword), true);
                            }
                            catch (Exception ex)
                            {
                                // An API error whose text contains the "无结果" sub_msg means no
                                // match and gets the no-commission tip; any other error goes on to
                                // the outer handler.
                                if (System.Text.RegularExpressions.Regex.IsMatch(ex.Message, "sub_msg\\\":\\\"无结果"))
                                    e.SendMessage(Config.SearchNoCommissionTip.Replace("[关键词]", keyword), true);
                                else
                                    throw ex;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the message with its stack trace and sends the system's generic error reply
                // to the same chat.
                this.OnLog("E:" + ex.Message+","+ex.StackTrace);
                e.SendMessage(ApiClient.Setting.SystemConfig.msg_error, true);
            }
        }

        /// <summary>
        /// Fills placeholders by the exact runtime type of each argument: order, member or
        /// ItemPoint. Any other type, such as a robot, adds nothing, and a null argument throws on
        /// GetType. A later argument can only fill placeholders that earlier ones left.
        /// </summary>
        private string _CommonReplace(string str, params object[] objs)
        {
            foreach (var obj in objs)
            {
                var type = obj.GetType();
                if (type == typeof(fl_order_alimama))
                {
                    var order = obj as fl_order_alimama;
                    // The settle time is always written as yyyy-MM-dd HH:mm:ss, whatever the
                    // template around it.
                    str = str.Replace("[订单号]", order.trade_parent_id)
                            .Replace("[商品标题]", order.item_title)
                            .Replace("[子订单号]", order.trade_id)
                            .Replace("[付款金额]", order.alipay_total_price.ToString())
                            .Replace("[结算时间]", order.db_endtime.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                else if (type == typeof(fl_member_info))
                {
                    var member = obj as fl_member_info;
                    // The database is queried only when the template uses the placeholder. A
                    // missing inviter yields null, and String.Replace with null removes the
                    // placeholder.
                    if (str.Contains("[上级昵称]"))
                    {
                        Session session = ApiClient.GetSession();
                        str = str.Replace("[上级昵称]", session.FindMemberinfo(member.inviter_id)?.usernick);
                    }
                    if (str.Contains("[待结算积分]"))
                    {
                        Session session = ApiClient.GetSession();
                        // Adds up the member's points on unpaid orders; COALESCE makes a member
                        // with no such orders show 0 instead of an empty value.
                        str = str.Replace("[待结算积分]", session.FindRow("select COALESCE(SUM(db_userpoint),0) as num from fl_order_alimama where db_userid = @userid and db_status = @status", new { userid = member.id, status = (int)SystemOrderStatus.SettlementUnpaid })["num"].ToString());
                    }
                    // [剩余积分] and [可兑换积分] both show cur_point.
                    str = str.Replace("[消费者昵称]", member.usernick)
                             .Replace("[剩余积分]", member.cur_point.ToString())
                             .Replace("[可兑换积分]", member.cur_point.ToString());
                }
                else if (type == typeof(ItemPoint))
                {
                    var point = obj as ItemPoint;
                    // These placeholders read the split stored on the order, not a fresh
                    // calculation.
                    str = str.Replace("[返利积分]", point.UserPoint.ToString())
                            .Replace("[总积分]", point.SumPoint.ToString())
                            .Replace("[总佣金]", point.Commission.ToString())
                            .Replace("[二级提成积分]", point.AwardTwo.ToString())
                            .Replace("[一级提成积分]", point.AwardOne.ToString())
                            .Replace("[群负责人提成积分]", point.AwardCreate.ToString());
                }
            }
            return str;
        }

        /// <summary>
        /// Maps each order status to its template. Only SettlementPaid looks at settle, choosing
        /// between the not-yet-told and already-settled texts. Any unlisted status returns an empty
        /// string, which the order-notice handler treats as nothing to send.
        /// </summary>
        private string _GetOrderStateMess(SystemOrderStatus status, Enums.SettleType settle, params object[] objs)
        {
            string str = string.Empty;
            switch (status)
            {
                case SystemOrderStatus.SettlementUnpaid:
                    str = _CommonReplace(Config.OrderPaymentTip, objs);
                    break;
                case SystemOrderStatus.ExpireRefund:
                    str = _CommonReplace(Config.OrderFailureTip, objs);
                    break;
                case SystemOrderStatus.CompleteRefund:
                    str = _CommonReplace(Config.OrderRefundTip, objs);
                    break;
                case SystemOrderStatus.SettlementPaid:
                    str = _CommonReplace(settle == Enums.SettleType.未结算提示 ? Config.OrderSettlementTip : Config.OrderAlreadySettlementTip, objs);
                    break;
                case SystemOrderStatus.WaitingSettlementPaid:
                    str = _CommonReplace(Config.OrderFreezeTip, objs);
                    break;
            }
            return str;
        }
    }
}
