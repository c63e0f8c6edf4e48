/*
 * Runs a WeChat referral plugin. It records friend requests and accepts them automatically, and
 * binds each new member to the friend who referred them or to the owner of a six-character
 * invitation code. It pays randomised point or red-packet rewards to both sides, pulls members
 * into configured groups, and answers poster and referral-statistics commands in private chat.
 * Start creates the plugin's tables if missing, loads the shared static Config and subscribes four
 * SDK handlers that Stop removes again, so every handler relies on Start having run first.
 * Config.InvitegroupWay chooses whether group invitation follows a member's orders or their
 * becoming a friend, and each handler catches and logs its own exceptions.
 */
using Api.Framework;
using Api.Framework.Control;
using Api.Framework.Enums;
using Api.Framework.Events;
using Api.Framework.Model;
using Api.Framework.SDK;
using Api.Framework.Tools;
using Api.Framework.Utils;
using static Chat.Framework.ChatClient;
using Chat.Framework.WXSdk;
using Chat.Framework.WXSdk.Events;
using Chat.Framework.WXSdk.Implement;
using CsharpHttpHelper;
using Easy4net.Common;
using Easy4net.Context;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using UI.Framework.Tools;
using UserFission.Entitys;
namespace UserFission
{
    /// <summary>
    /// 插件类
    /// </summary>
    public class UserFissionPlugin : Plugin
    {
        /// <summary>
        /// Shared by every handler below and assigned by Start from the stored plugin
        /// configuration, so it is null until Start has run.
        /// </summary>
        public static Config Config;
        /// <summary>
        /// Replaced with a new PickBox on every Start.
        /// </summary>
        public static PickBox pick;
        /// <summary>
        /// 插件类，程序加载插件时会调用此方法
        /// </summary>
        public UserFissionPlugin()
            : base()
        {
            Logo = Properties.Resources.用户分裂;//设置显示logo
            Name = Properties.Resources.PluginName;//插件的名称
            Note = Properties.Resources.PluginNote;//插件的说明文字
        }

        /// <summary>
        /// 开始执行插件实现的功能  
        /// </summary>
        public override void Start()
        {
            try
            {
                // Schema setup runs on each Start but only creates a table when it is absent, so
                // existing rows survive restarts.
                Session session = ApiClient.GetSession();
                if (!session.TableExist<fl_plugin_userfission_applyfriend_info>())
                {
                    session.CreateTable<fl_plugin_userfission_applyfriend_info>();
                    session.AddIndex<fl_plugin_userfission_applyfriend_info>("robot_name", "new_friend_wxid");
                    // The unique pair of robot and new friend id allows one request row per friend
                    // per robot, which is why the friend-request handler deletes any old row
                    // before inserting.
                    session.AddUnique<fl_plugin_userfission_applyfriend_info>("robot_name", "new_friend_wxid");
                }
                // Maps invitation codes to member ids; the message handler joins it against
                // fl_member_info to find a code's owner and counts rows in it to spot codes that
                // exist.
                if (!session.TableExist<fl_plugin_userfission_user_invitation_code>()) session.CreateTable<fl_plugin_userfission_user_invitation_code>();
                if (!session.TableExist<fl_plugin_userfission_leadgroup_info>())
                {
                    session.CreateTable<fl_plugin_userfission_leadgroup_info>();
                    session.AddIndex<fl_plugin_userfission_leadgroup_info>("rid");
                    // Unique on rid, so the table holds at most one row per rid value.
                    session.AddUnique<fl_plugin_userfission_leadgroup_info>("rid");
                }
                // Config is read before the handlers are subscribed, so no event sees it unset; if
                // any earlier step throws, the catch logs it and no handler is attached.
                Config = this.ReadConfig<Config>();
                Tools.GetBaseIco();
                pick = new PickBox();
                // These four subscriptions mirror the four removals in Stop; a handler added here
                // but not removed there would stay attached after the plugin stops.
                SDK.ReciveIMEvent += SDK_ReciveIMEvent;
                SDK.WXApplyFriendEvent += SDK_WXApplyFriendEvent;
                SDK.WXNewFriendEvent += SDK_WXNewFriendEvent;
                SDK.OrderNoticeEvent += SDK_OrderNoticeEvent;
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }
        }

        /// <summary>
        /// Handles an order notice: pays the inviter a first-order reward when that reward mode is
        /// set, then, if group invitation follows orders, invites the member into the first
        /// configured group with room.
        /// </summary>
        private void SDK_OrderNoticeEvent(object sender, OrderNoticeEvent e)
        {
            try
            {
                if (e.Member != null)
                {
                    Session session = ApiClient.GetSession();
                    // Only the first-order mode pays here; the immediate mode pays when the
                    // referral is bound in the new-friend or message handler instead.
                    if (Config.SuperiorSumSwitch == SwitchType.打开 && Config.SuperiorRewardWay == ReferralJackpotType.新人完成首单奖励)
                    {
                        //上级首单奖励
                        if (e.Member.inviter_id != 0 && e.Member.finish_order == 1)
                        {
                            // The check rejects an inverted range, and equal bounds also fall
                            // through to the log.
                            if (Config.SuperiorSum2 > Config.SuperiorSum1)
                            {
                                // Random.Next excludes its upper bound, so adding 0.01 makes the
                                // maximum reachable: bounds 0.50 and 1.20 give Next(50, 121), a
                                // whole number from 50 to 120, divided back to 0.50 through 1.20.
                                // Bounds are expected to have at most two decimals, since a
                                // fraction left in the string makes int.Parse throw, which the
                                // outer catch logs.
                                double reward = Math.Round(new Random().Next(int.Parse(Math.Round(Config.SuperiorSum1 * 100, 2).ToString()), int.Parse(Math.Round((Config.SuperiorSum2 + 0.01) * 100, 2).ToString())) / 100.0, 2);
                                // The inviter is looked up by id; if no member has that id, no
                                // reward is given.
                                fl_member_info inviter = session.Find<fl_member_info>("select * from fl_member_info where id = @uid", new { uid = e.Member.inviter_id }).FirstOrDefault();
                                if (inviter != null) ModelExtend.ChangePoint(session, PointType.程序, reward, inviter, $"首单奖励:推荐新人{e.Member.usernick}-{e.Member.username}，获赠积分{reward}", "");
                            }
                            else this.OnLog("上级奖励积分设置数据异常,最大奖励值应大于最小值");
                        }
                    }
                    // Group invitation on orders runs only when InvitegroupWay is set; when it is
                    // not, the new-friend handler invites instead.
                    if (!Config.InvitegroupWay) return;
                    // Example: with FinishOrder_Rule 3, a member at 2 finished orders returns here
                    // and is invited on a notice where the count is 3 or more.
                    if (e.Member.finish_order < Config.FinishOrder_Rule) return;
                    // Group invitation needs the iPad client; notices raised by any other sender
                    // stop here.
                    WXClientImpl_IPAD self = sender as WXClientImpl_IPAD;
                    if (self == null) return;
                    // Only a robot whose entry is switched on and lists groups goes on to invite.
                    var dic = Config.InviteGroupInfo.Where(f => (f.Key == self.WeixinHao && !f.Value.onoff && f.Value.groupIds.Count > 0));
                    if (dic.Any())
                    {
                        //获取运行中的机器人
                        WeixinBase client = WXClient.Values.FirstOrDefault(f => f.WeixinHao == self.WeixinHao && f.WeixinType == WeixinType.iPad && f.Status == WxStatus.正常);
                        if (client != null)
                        {
                            // An empty friend list means contacts have not been loaded, and the
                            // group list below is built from it.
                            if (self.Friends.Count == 0)
                            {
                                self.RefreshContact();
                                // Polls once a second while the refresh runs and gives up after
                                // about 700 seconds; the thrown exception ends the handler through
                                // the outer catch without inviting.
                                var num = 700;
                                while (self.IsRefreshContact)
                                {
                                    this.Sleep(1000);
                                    num--;
                                    if (!(num > 0)) throw new Exception("获取好友列表超时");
                                }
                            }
                            // Chat rooms appear among the contacts with @chatroom in their user
                            // name.
                            var groups = self.Friends.Values.Where(f => f.UserName.Contains("@chatroom")).ToList();
                            for (int i = 0; i < groups.Count; i++)
                            {
                                // The group must be listed for this robot, and its ExtInfo, with
                                // full-width commas turned into ASCII ones, must split into fewer
                                // than 500 parts; the first group passing both gets the invite and
                                // the loop stops, so each notice invites into at most one group.
                                if (Config.InviteGroupInfo[self.WeixinHao].groupIds.Contains(groups[i].UserName) && groups[i].ExtInfo.Replace("，", ",").Split(',').Length < 500)
                                {
                                    self.InviteIntoGroup(e.Member.username, groups[i].UserName);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }
        }

        //用户申请好友
        private void SDK_WXApplyFriendEvent(object sender, WXApplyFriend e)
        {
            try
            {
                // With Accept off, requests are neither recorded nor accepted, which also leaves
                // the new-friend handler without a request row to bind from.
                if (Config.Accept== SwitchType.打开)
                {
                    Session session = ApiClient.GetSession();
                    // Any earlier request from the same person to the same robot is deleted first,
                    // keeping the unique index intact and leaving only the latest referrer
                    // details.
                    var firs = session.Find<fl_plugin_userfission_applyfriend_info>("select * from fl_plugin_userfission_applyfriend_info where new_friend_wxid = @wxid and robot_name = @robot_name", new { wxid = e.NewFriendWxid, robot_name = e.Client.WeixinHao }).FirstOrDefault();
                    if (firs != null) session.Delete(firs);
                    // OldFriendWxid and OldFriendNick identify the friend who referred the
                    // requester, if any; the new-friend handler turns them into the inviter
                    // binding. The token is stored URL-encoded and decoded again before use.
                    fl_plugin_userfission_applyfriend_info friendInfo = new fl_plugin_userfission_applyfriend_info()
                    {
                        state = "待审核",
                        crt_time = e.CrtTime,
                        message = e.Message.Trim(),
                        robot_name = e.Client.WeixinHao,
                        user_nick = e.Client.User.Nick,
                        new_friend_nick = e.NewFriendNick,
                        new_friend_wxid = e.NewFriendWxid,
                        old_friend_nick = e.OldFriendNick,
                        old_friend_wxid = e.OldFriendWxid,
                        token = HttpHelper.URLEncode(e.Token),
                    };
                    session.Insert(friendInfo);
                    WeixinBase client = e.Client;
                    // The accept runs on a task so the event thread is not held for the delay;
                    // exceptions inside it are logged by the task's own catch, since the outer try
                    // has already finished.
                    Task.Factory.StartNew(() =>//异步
                    {
                        // Retardation is in seconds: a value of 5 sleeps 5000 ms before accepting.
                        Thread.Sleep(Config.Retardation * 1000);
                        try
                        {
                            string u = client.AgreeAddMe(HttpHelper.URLDecode(friendInfo.token));
                            // An empty reply from AgreeAddMe counts as success; any other text is
                            // kept as the state on the row object.
                            if (string.IsNullOrEmpty(u)) friendInfo.state = "已接受";
                            else friendInfo.state = u;
                        }
                        catch (Exception ex)
                        {
                            this.OnLog(ex.Message);
                        }
                    });
                }
               
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }
        }
        //新的好友添加成功后触发本方法
        private void SDK_WXNewFriendEvent(object sender, WXNewFriend e)
        {
            // Runs after a friend is added. With binding on, it links the friend to the referrer
            // from their latest request row and pays the configured rewards. It then greets them
            // and, when group invitation does not follow orders, invites them into a configured
            // group.
            try
            {
                Session session = ApiClient.GetSession();
                fl_robot_info robotInfo = ModelExtend.FindRobotInfo(session, e.Client.WeixinHao, ChatType.微信, false);
                // Without a robot record no reply can be sent, so nothing else runs.
                if (robotInfo == null) return;
                if (Config.Bind == SwitchType.打开)
                {
                    // Ordered by id descending, so the first row is the newest request.
                    var firs = session.Find<fl_plugin_userfission_applyfriend_info>("select * from fl_plugin_userfission_applyfriend_info where new_friend_wxid = @wxid and robot_name = @robot_name order by id desc", new { wxid = e.Friend.UserName, robot_name = e.Client.WeixinHao });
                    if (firs.FirstOrDefault() != null)
                    {
                        fl_member_info member = session.Find<fl_member_info>("select * from fl_member_info where username = @username and robot_type = @robotType", new { username = e.Friend.UserName, robotType = (int)ChatType.微信 }).FirstOrDefault();
                        // A friend not yet known as a member is built in memory here and only
                        // written by the SaveOrUpdate below.
                        if (member == null) member = new fl_member_info() { crt_time = DateTime.Now, usernick = e.Friend.NickName, robot_name = e.Client.WeixinHao, robot_type = Api.Framework.SDK.ChatType.微信, username = e.Friend.UserName };
                        // Returning here also skips the welcome message and group invite, so an
                        // already-bound friend is neither greeted nor invited by this handler.
                        if (member != null && member.inviter_id != 0L) return;//新人不允许绑定,有绑定数据的用户不允许绑定
                        fl_plugin_userfission_applyfriend_info friendDetail = firs.FirstOrDefault();
                        // A request with neither referrer id nor nickname leaves the member
                        // without an inviter, though the new-member reward below still applies.
                        if (!string.IsNullOrEmpty(friendDetail.old_friend_wxid) || !string.IsNullOrEmpty(friendDetail.old_friend_nick))
                        {
                            var old_member = session.Find<fl_member_info>("select * from fl_member_info where username = @username and robot_type = @robotType", new { username = friendDetail.old_friend_wxid, robotType = (int)ChatType.微信 }).FirstOrDefault();
                            // An unknown referrer is inserted as a new member before its id is
                            // copied into member.inviter_id.
                            if (old_member == null)
                            {
                                old_member = new fl_member_info()
                                {
                                    crt_time = DateTime.Now,
                                    usernick = friendDetail.old_friend_nick,
                                    robot_name = e.Client.WeixinHao,
                                    robot_type = ChatType.微信,
                                    username = friendDetail.old_friend_wxid
                                };
                                session.Insert(old_member);
                            }
                            member.inviter_id = old_member.id;//新人添加推荐人
                            double sum = 0;
                            // Immediate mode pays the referrer as soon as the binding is made;
                            // otherwise sum stays 0 and the notice below reports 0.
                            if (Config.SuperiorSumSwitch == SwitchType.打开 && Config.SuperiorRewardWay == ReferralJackpotType.推荐新人立马奖励)
                            {
                                //给推荐人奖励积分
                                if (Config.SuperiorSum2 > Config.SuperiorSum1)
                                {
                                    // Same inclusive two-decimal draw as in the order handler:
                                    // bounds 0.10 and 0.30 give Next(10, 31), so 0.10 to 0.30.
                                    sum = Math.Round(new Random().Next(int.Parse(Math.Round(Config.SuperiorSum1 * 100, 2).ToString()), int.Parse(Math.Round((Config.SuperiorSum2 + 0.01) * 100, 2).ToString())) / 100.0, 2);
                                    ModelExtend.ChangePoint(session, PointType.程序, sum, old_member, $"推荐新人{member.usernick}-{member.username}，获赠积分{sum}", "");
                                }
                                else this.OnLog("上级奖励积分设置数据异常,最大奖励值应大于最小值");
                            }
                            // The referrer is told about the new member whenever a referrer was
                            // found, even when no reward was paid.
                            ApiClient.SendMessage(robotInfo, old_member.username, Config.AddANewSubordinateTip.Replace("[使用者昵称]", member.usernick).Replace("[推荐奖励金额]", sum.ToString()).Replace("[剩余积分]", old_member.cur_point.ToString()));
                        }
                        // Persists the member together with its inviter_id before the reward step
                        // credits it.
                        session.SaveOrUpdate(member);
                        //兑换新会员积分
                        double reward = 0;
                        // The new member's reward does not depend on a referrer being found; it
                        // runs whenever a request row existed and the member had no inviter.
                        if (Config.SubordinateSumSwitch == SwitchType.打开)
                        {
                            if (Config.SubordinateSum2 > Config.SubordinateSum1)
                            {
                                reward = Math.Round(new Random().Next(int.Parse(Math.Round(Config.SubordinateSum1 * 100, 2).ToString()), int.Parse(Math.Round((Config.SubordinateSum2 + 0.01) * 100, 2).ToString())) / 100.0, 2);
                                // Red-packet mode pays through WeChat Pay and needs the robot's
                                // stored pay password; without one the reward is credited as
                                // points.
                                if (Config.Subordinate_RechargeType == RechargeType.发送红包)
                                {
                                    fl_weixin_password password = ModelExtend.FindWeixinpassword(session, ModelExtend.FindRobotInfo(session, e.Client.WeixinHao, ChatType.微信, false).id, false);
                                    if (password != null && !string.IsNullOrEmpty(password.password))
                                    {
                                        // SendPay takes the amount in cents, so a reward of 1.23
                                        // sends 123. An empty result means the packet went out and
                                        // no points are added; any returned text is logged and the
                                        // reward is credited as points instead.
                                        string payResult = e.Client.SendPay(member.username, Config.ExchangePacketTitle.Replace("[积分名称]", ApiClient.Setting.SystemConfig.PointName).Replace("[兑换金额]", reward.ToString()), (int)(reward * 100), password.password, payType: Chat.Framework.WXSdk.IPAD.PayType.发红包);
                                        if (!string.IsNullOrEmpty(payResult))
                                        {
                                            this.OnLog($"微信支付推荐人奖励失败:{payResult},已添加积分到用户余额!");
                                            ModelExtend.ChangePoint(session, PointType.程序, reward, member, $"新人赠送积分{reward}", "");
                                        }
                                    }
                                    else
                                    {
                                        this.OnLog("微信支付推荐人奖励失败:未设置支付密码,已添加积分到用户余额!");
                                        ModelExtend.ChangePoint(session, PointType.程序, reward, member, $"新人赠送积分{reward}", "");
                                    }
                                }
                                else
                                {
                                    ModelExtend.ChangePoint(session, PointType.程序, reward, member, $"新人赠送积分{reward}", "");
                                }
                            }
                            else this.OnLog("新用户奖励积分设置数据异常,最大奖励值应大于最小值");
                        }
                    }
                }

                // The short pause precedes the welcome, which is sent whether or not binding ran.
                Thread.Sleep(500);
                ApiClient.SendMessage(robotInfo, e.Friend.UserName, Config.WelcomeTip);
                // When InvitegroupWay is set, invitation waits for the order handler, so the new
                // friend is only greeted here.
                if (Config.InvitegroupWay) return;
                var dic = Config.InviteGroupInfo.Where(f => (f.Key == e.Client.WeixinHao && !f.Value.onoff && f.Value.groupIds.Count > 0));
                if (dic.Any())
                {
                    // Only a running iPad client of this robot can invite; if none is found
                    // nothing further happens.
                    WeixinBase client = WXClient.Values.FirstOrDefault(f => f.WeixinHao == e.Client.WeixinHao && f.WeixinType == WeixinType.iPad && f.Status == WxStatus.正常);
                    if (client != null)
                    {
                        WXClientImpl_IPAD ipad = client as WXClientImpl_IPAD;
                        if (ipad == null) return;
                        if (ipad.Friends.Count == 0)
                        {
                            // Same contact refresh and roughly 700-second wait as in the order
                            // handler.
                            ipad.RefreshContact();
                            var num = 700;
                            while (ipad.IsRefreshContact)
                            {
                                this.Sleep(1000);
                                num--;
                                if (!(num > 0)) throw new Exception("获取好友列表超时");
                            }
                        }
                        var groups = ipad.Friends.Values.Where(f => f.UserName.Contains("@chatroom")).ToList();
                        for (int i = 0; i < groups.Count; i++)
                        {
                            // Same selection rule as the order handler: the first configured group
                            // with fewer than 500 ExtInfo parts gets the invite.
                            if (Config.InviteGroupInfo[e.Client.WeixinHao].groupIds.Contains(groups[i].UserName) && groups[i].ExtInfo.Replace("，", ",").Split(',').Length < 500)
                            {
                                e.Client.InviteIntoGroup(e.Friend.UserName, groups[i].UserName);
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }
        }
        //消息处理方法
        private void SDK_ReciveIMEvent(object sender, ReciveIMEvent e)
        {

            // Handles private WeChat messages. It binds an invitation code sent by an unbound
            // member and rejects existing codes sent by bound members. For members allowed to use
            // commands, it answers the poster and referral-statistics commands.
            try
            {
                if (e.ChatType == Api.Framework.SDK.ChatType.微信)
                {
                    // Group messages are ignored; only one-to-one chats reach the logic below.
                    if (!string.IsNullOrEmpty(e.Groupid)) return;
                    Session session = ApiClient.GetSession();
                    // client is null for non-iPad senders; in red-packet mode the payment then
                    // gets a non-empty result and falls back to points.
                    WXClientImpl_IPAD client = sender as WXClientImpl_IPAD;
                    //查找发消息的用户
                    fl_member_info memberinfo = e.GetMemberinfo();
                    // Only members without an inviter may bind a code, whether binding is forced or
                    // not; the regex accepts exactly six ASCII letters or digits.
                    if (memberinfo != null && memberinfo.inviter_id == 0)//用户没有上级,且不允许自己邀请
                    {
                        if (Regex.IsMatch(e.Message.Trim(), "^([A-Za-z0-9]{6})$"))
                        {
                            // The whole trimmed message is the match, so Groups[0] is the code
                            // itself, for example "a1B2c3".
                            Match match = Regex.Match(e.Message.Trim(), "^([A-Za-z0-9]{6})$");
                            if (match.Success)
                            {
                                // The owner is found by joining the code table to members, limited
                                // to WeChat members; an unknown code leaves the sender unbound and
                                // gets no reply here.
                                fl_member_info inviter = session.Find<fl_member_info>("select m.* from fl_member_info m join fl_plugin_userfission_user_invitation_code ic on m.id = ic.member_info_id where ic.code = @code and robot_type = @robotType", new { code = match.Groups[0].Value, robotType = (int)ChatType.微信 }).FirstOrDefault();
                                if (inviter !=null)
                                {
                                    // A member sending their own code gets the self-binding tip
                                    // and no reward.
                                    if (memberinfo.id == inviter.id)
                                    {
                                        e.SendMessage(Config.BindTheInvitationCodeOneselfTip, true);
                                        return;
                                    }
                                    // Stays 0 unless immediate mode pays; the inviter's notice
                                    // reports this value.
                                    double reward = 0;
                                    //给上级记卡
                                    if (Config.SuperiorSumSwitch == SwitchType.打开 && Config.SuperiorRewardWay == ReferralJackpotType.推荐新人立马奖励)
                                    {
                                        if (Config.SuperiorSum2 > Config.SuperiorSum1)
                                        {
                                            reward = Math.Round(new Random().Next(int.Parse(Math.Round(Config.SuperiorSum1 * 100, 2).ToString()), int.Parse(Math.Round((Config.SuperiorSum2 + 0.01) * 100, 2).ToString())) / 100.0, 2);
                                            ModelExtend.ChangePoint(session, PointType.程序, reward, inviter, $"推荐新人:{memberinfo.usernick}-{memberinfo.username}，获赠积分:{reward}", "");
                                            fl_plugin_userfission_applyfriend_info friendDetail = session.Find<fl_plugin_userfission_applyfriend_info>("select * from fl_plugin_userfission_applyfriend_info where new_friend_wxid = @wxid and robot_name = @robot_name order by id desc", new { wxid = e.Username, robot_name = e.RobotInfo.name }).FirstOrDefault();
                                            // The inviter is notified only when the sender has a
                                            // friend-request row with this robot, so members who
                                            // reached the robot another way are bound and rewarded
                                            // without that notice.
                                            if (friendDetail != null) ApiClient.SendMessage(e.RobotInfo, inviter.username, Config.AddANewSubordinateTip.Replace("[使用者昵称]", memberinfo.usernick).Replace("[推荐奖励金额]", reward.ToString()).Replace("[剩余积分]", inviter.cur_point.ToString()), "");
                                        }
                                        else this.OnLog("上级奖励积分设置数据异常,最大奖励值应大于最小值");
                                    }
                                    
                                    //兑换新会员积分
                                    double sum = 0;
                                    if (Config.SubordinateSumSwitch == SwitchType.打开)
                                    {
                                        if (Config.SubordinateSum2 > Config.SubordinateSum1)
                                        {
                                            sum = Math.Round(new Random().Next(int.Parse(Math.Round(Config.SubordinateSum1 * 100, 2).ToString()), int.Parse(Math.Round((Config.SubordinateSum2 + 0.01) * 100, 2).ToString())) / 100.0, 2);
                                            if (Config.Subordinate_RechargeType == RechargeType.发送红包)
                                            {
                                                fl_weixin_password password = ModelExtend.FindWeixinpassword(session, e.RobotInfo.id, false);
                                                if (password != null && !string.IsNullOrEmpty(password.password))
                                                {
                                                    // Without an iPad client payResult is a fixed
                                                    // non-empty text, so the reward goes to points;
                                                    // otherwise SendPay sends sum in cents along with
                                                    // the bank card taken from the stored password
                                                    // record.
                                                    string payResult = client == null ? "非iPad协议" : client.SendPay(memberinfo.username, Config.ExchangePacketTitle.Replace("[积分名称]", ApiClient.Setting.SystemConfig.PointName).Replace("[兑换金额]", sum.ToString()), (int)(sum * 100), password.password, payType: Chat.Framework.WXSdk.IPAD.PayType.发红包, bankCar: password.GetBank());
                                                    if (!string.IsNullOrEmpty(payResult))
                                                    {
                                                        this.OnLog($"微信支付推荐人奖励失败:{payResult},已添加积分到用户余额!");
                                                        ModelExtend.ChangePoint(session, PointType.程序, sum, memberinfo, $"新人赠送积分:{sum}", "");
                                                    }
                                                }
                                                else
                                                {
                                                    this.OnLog("微信支付推荐人奖励失败:未设置支付密码,已添加积分到用户余额!");
                                                    ModelExtend.ChangePoint(session, PointType.程序, sum, memberinfo, $"新人赠送积分:{sum}", "");
                                                }
                                            }
                                            else ModelExtend.ChangePoint(session, PointType.程序, sum, memberinfo, $"新人赠送积分:{sum}", "");
                                            
                                        }
                                        else this.OnLog("新用户奖励积分设置数据异常,最大奖励值应大于最小值");
                                    }
                                    //绑定用户关系
                                    memberinfo.inviter_id = inviter.id;//绑定有效的推荐人
                                    // The binding is written only after the reward steps, so an
                                    // exception while paying leaves the member unbound.
                                    session.Update(memberinfo);
                                    e.SendMessage(Config.BindTheInvitationCodeSuccessfully.Replace("[邀请人昵称]", inviter.usernick), true);
                                }
                            }
                        }
                        else if ((Config.ForcedBind == SwitchType.打开) && !Regex.IsMatch(e.Message.Trim(), "^([A-Za-z0-9]{6})$"))
                        {
                            // Reached only by an unbound member with forced binding on who sent
                            // something other than a code; they are asked for one and get no other
                            // reply.
                            e.SendMessage(Config.EnterInvitationCodeTip, true);
                            return;
                        }
                    }
                    else if (memberinfo != null && memberinfo.inviter_id != 0)//有上级，不允许二次绑定
                    {
                        if (Regex.IsMatch(e.Message.Trim(), "^([A-Za-z0-9]{6})$"))
                        {
                            // A bound member whose six-character text matches an existing code is
                            // told codes cannot be bound twice; text matching no code falls
                            // through to the commands below.
                            int count = int.Parse(session.FindRow("select count(*) as num from fl_plugin_userfission_user_invitation_code where code = @code", new { code = e.Message.Trim() })["num"].ToString());
                            if (count != 0)
                            {
                                e.SendMessage(Config.BindTheInvitationCodeRepeatTip, true);
                                return;
                            }
                        }
                    }

                    //查找有无分裂用户
                    if (memberinfo != null && (Config.ForcedBind != SwitchType.打开 || memberinfo.inviter_id != 0))
                    {

                        //获取会员对象
                        fl_member_info member = session.FindMemberinfo(e);
                        // Commands are open to any known member unless forced binding is on, in
                        // which case only members with an inviter reach them. InviteCmd is used as
                        // a regular expression against the trimmed message, so it can match part
                        // of a longer text.
                        if (Config.ImageDesign == SwitchType.打开 && Regex.IsMatch(e.Message.Trim(), Config.InviteCmd.ToString()))//回复邀请码并发送邀请海报
                        {
                            e.SendMessage(Config.PleaseWaitTip, true);
                            UserFission.Entitys.Controls PanelPlot = null;
                            // The sender's invitation code; the placeholders below look it up
                            // again each time.
                            string invitationCode = Tools.FindInvitationCode(member.id);
                            //邀请码生成推广海报
                            try
                            {
                                // Controlsdic is JSON mapping control names to saved layouts:
                                // panel_Plot gives the poster size, pBox_QRcode the QR area, and
                                // lbltxt1 and lbltxt2 the two optional text lines. A missing key
                                // throws and is logged by the catch below.
                                var panels = JsonConvert.DeserializeObject<Dictionary<string, UserFission.Entitys.Controls>>(Config.Controlsdic);
                                PanelPlot = panels["panel_Plot"];
                                string outPath = string.Empty;
                                // The template is scaled to the panel size, and all drawing
                                // happens on the scaled bitmap.
                                using (Image template = Image.FromFile(Tools.PosterPathImgUrl))
                                using (Bitmap bitmap = new Bitmap(template, PanelPlot.C_Size))
                                {
                                    using (Graphics gph = Graphics.FromImage(bitmap))
                                    {
                                        PanelPlot = panels["pBox_QRcode"];
                                        string QRcode = string.Empty;
                                        // With AutoQrCode off, the QR text is the tag saved on the
                                        // QR control; with it on, the robot's own QR is decoded.
                                        if (Config.AutoQrCode)
                                        {
                                            // The decoded QR text is cached per robot user name,
                                            // with 60 passed as the Set lifetime argument, so
                                            // repeated poster requests can reuse it.
                                            string key = $"qrcode_wx_{client.User.Username}";
                                            QRcode = ApiClient.Cache.Get<string>(key);
                                            if (string.IsNullOrEmpty(QRcode))
                                            {
                                                for (int i = 0; i < 3; i++)
                                                {
                                                    // Up to three tries: the first asks for the stored
                                                    // code and the next two force a refresh, stopping at
                                                    // the first bitmap that decodes to text.
                                                    Bitmap b = client.GetRobotQRcode(i == 0 ? false : true);//获取机器人二维码，第一次使用缓存读取，第二次会自动刷新
                                                    if (b != null)
                                                    {
                                                        QRcode = Util.DecodeQRCode(b);
                                                        if (!string.IsNullOrEmpty(QRcode))
                                                        {
                                                            ApiClient.Cache.Set(key, QRcode, 60); break;
                                                        }
                                                    }
                                                }
                                                if (string.IsNullOrEmpty(QRcode))
                                                {
                                                    e.SendMessage("合成推广海报失败,请稍后重试!", true);
                                                    // The user is told before the throw; the catch below
                                                    // logs it and the poster step ends.
                                                    throw new Exception($"合成推广码失败,解析机器人二维码异常.");
                                                }
                                            }
                                        }
                                        else QRcode = PanelPlot.C_Tag;
                                        string iconUrl = string.Empty;
                                        if (Config.AutoPicture)
                                        {
                                            // The robot's own contact is read, and read again with
                                            // the second argument set when the first result has no
                                            // large avatar URL.
                                            Friend finfo = client.GetContact(client.User.Username);
                                            if (string.IsNullOrEmpty(finfo.BigHeadImgUrl)) finfo = client.GetContact(client.User.Username, true);
                                            iconUrl = finfo.BigHeadImgUrl;
                                        }
                                        else if (!Config.AutoPicture && !string.IsNullOrEmpty(Config.LogoUrl))
                                        {
                                            iconUrl = Config.LogoUrl.Trim();
                                        }
                                        // Keeps iconUrl from being null when it is passed to
                                        // CreateQRCode.
                                        if (string.IsNullOrEmpty(iconUrl)) iconUrl = string.Empty;
                                        // The QR is built with the configured logo size, resized
                                        // to the QR control's size and drawn at its point.
                                        using (Bitmap qrcode = Tools.CreateQRCode(QRcode, iconUrl, Config.LogoSize, 5))
                                        using (Bitmap qrcodebitmap = new Bitmap(qrcode, PanelPlot.C_Size))
                                            gph.DrawImage(qrcodebitmap, PanelPlot.C_Point);
                                        //文本
                                        PanelPlot = panels["lbltxt1"];
                                        // Each text line is drawn only if its control is visible,
                                        // with the robot account, robot name and invitation-code
                                        // placeholders replaced, and with font and colour taken
                                        // from the saved control.
                                        if (PanelPlot.C_Visible) gph.DrawString(PanelPlot.C_Tag.ToString().Replace("[微信账号]", e.RobotName).Replace("[微信名称]", e.RobotNick).Replace("[邀请码]", Tools.FindInvitationCode(member.id)), JsonConvert.DeserializeObject<Font>(PanelPlot.T_FontJson), new SolidBrush(PanelPlot.T_ForeColor), PanelPlot.C_Point);
                                        //文本
                                        PanelPlot = panels["lbltxt2"];
                                        if (PanelPlot.C_Visible) gph.DrawString(PanelPlot.C_Tag.ToString().Replace("[微信账号]", e.RobotName).Replace("[微信名称]", e.RobotNick).Replace("[邀请码]", Tools.FindInvitationCode(member.id)), JsonConvert.DeserializeObject<Font>(PanelPlot.T_FontJson), new SolidBrush(PanelPlot.T_ForeColor), PanelPlot.C_Point);

                                    }
                                    // Each poster is saved under a new GUID file name in the image
                                    // cache folder, so separate requests write separate files.
                                    outPath = Util.MapFile(Guid.NewGuid().ToString() + ".jpg", @"Cache\Image");
                                    bitmap.Save(outPath);
                                }
                                // The reply template embeds the poster by turning [推广海报] into an
                                // image tag with the saved path; the return after sending stops
                                // the statistics check from also running on this message.
                                string statistics = Config.ReplyToTheInvitationCodePrompt.Replace("[推广海报]", "[图片=" + outPath + "]")
                                    .Replace("[邀请码]", Tools.FindInvitationCode(member.id))
                                    .Replace("[微信号]", client.WeixinHao);
                                e.SendMessage(statistics, true);
                                return;
                            }
                            catch (Exception ex)
                            {
                                this.OnLog(ex.Message);
                            }
                        }
                        // The statistics command is also checked after a failed poster, and is
                        // also matched as a regular expression.
                        if (Regex.IsMatch(e.Message.Trim(), Config.RecommendedAmountCmd))
                        {
                            // Counts direct subordinates only: WeChat members whose inviter_id is
                            // the sender.
                            DataRow row = session.FindRow("select count(id) as num from fl_member_info where inviter_id = @id and robot_type = @robotType", new { id = memberinfo.id, robotType = (int)ChatType.微信 });
                            //直属下级  下级


                            //推荐人昵称列表
                            //下级昵称包含表情，可能出现异常
                            StringBuilder strSB = new StringBuilder();
                            // Each list or count is queried only when the template contains its
                            // placeholder; missing ones stay empty or "0".
                            if (Config.ObtainRecommendationStatistics.Contains("[下级列表]"))
                            {
                                // At most ten subordinate nicknames, numbered from 1, one per
                                // line.
                                List<Subordinate> data = session.Find<Subordinate>("select usernick from fl_member_info where inviter_id = @id limit 10", new { id = memberinfo.id });
                                for (int i = 0; i < data.Count; i++)
                                {
                                    strSB.AppendLine(string.Format("{0}.{1}", i + 1, data[i].Usernick));
                                }
                            }
                            //回复信息
                            string oneJob = "0";
                            if (Config.ObtainRecommendationStatistics.Contains("[完成首单人数]"))
                            {
                                // A finish_order other than 0 counts as a completed first order; 0
                                // counts as not yet.
                                oneJob = session.FindRow("select count(id) as num from fl_member_info where inviter_id = @id and finish_order != @finish_order and robot_type = @robotType", new { id = memberinfo.id, finish_order = 0, robotType = (int)ChatType.微信 })["num"].ToString();
                            }
                            string noOneJob = "0";
                            if (Config.ObtainRecommendationStatistics.Contains("[未完成首单人数]"))
                            {
                                noOneJob = session.FindRow("select count(id) as num from fl_member_info where inviter_id = @id and finish_order = @finish_order and robot_type = @robotType", new { id = memberinfo.id, finish_order = 0, robotType = (int)ChatType.微信 })["num"].ToString();
                            }

                            string statistics = Config.ObtainRecommendationStatistics
                               .Replace("[下级人数]", row["num"].ToString())
                               .Replace("[下级列表]", strSB.ToString())
                               .Replace("[完成首单人数]", oneJob)
                               .Replace("[未完成首单人数]", noOneJob);
                            e.SendMessage(statistics, true);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure here is logged with a B: prefix, and the user gets the system's
                // generic error reply.
                this.OnLog("B:" + ex.Message);
                e.SendMessage(ApiClient.Setting.SystemConfig.msg_error, true);
            }
        }

        /// <summary>
        /// 显示插件窗口,程序会创建一个窗口容器，把插件的界面显示在程序的内部窗口
        /// </summary>
        MainForm mainForm = null;
        /// <summary>
        /// Reuses one window while it is open and creates a new one once it has been closed;
        /// switching TopMost on and off brings it to the front without pinning it above other
        /// windows.
        /// </summary>
        public override void ShowForm()
        {
            try
            {
                if (mainForm == null || mainForm.IsDisposed)
                {
                    mainForm = new MainForm();
                    mainForm.Show();
                }
                mainForm.TopMost = true;
                mainForm.TopMost = false;
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }
        }

        /// <summary>
        /// 程序停止执行插件时调用本方法
        /// </summary>
        public override void Stop()
        {
            try
            {
                // Removes the four handlers Start attached, so events stop reaching the plugin
                // once it is stopped.
                SDK.ReciveIMEvent -= SDK_ReciveIMEvent;
                SDK.WXApplyFriendEvent -= SDK_WXApplyFriendEvent;
                SDK.WXNewFriendEvent -= SDK_WXNewFriendEvent;
                SDK.OrderNoticeEvent -= SDK_OrderNoticeEvent;
                if (mainForm != null)
                {
                    // Clearing the reference makes the next ShowForm build a new window.
                    mainForm.CloseForm();
                    mainForm = null;
                }
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }
        }
    }
}
