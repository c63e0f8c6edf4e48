/*
 * Runs a chat plugin that answers member commands: a daily check-in with a random reward and a
 * streak count, binding an Alipay account, a balance and pending-order report, and a withdrawal
 * that either pays out by automatic WeChat transfer or records a request for manual review. Start
 * creates the two plugin tables if needed, loads the static Config and subscribes
 * SDK_ReciveIMEvent; Stop unsubscribes it. Each incoming message is tested against the configured
 * regex commands in a fixed order, and the check-in and withdrawal blocks run under one lock.
 * Replies come from configured templates whose bracketed placeholders are filled first by
 * _CommonReplace from member fields, then by FindValue from database queries.
 */
using Api.Framework;
using Api.Framework.Enums;
using Api.Framework.Events;
using Api.Framework.SDK;
using Chat.Framework.WXSdk.Implement;
using Easy4net.Context;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using PointManage.Entitys;
using Api.Framework.Model;

namespace PointManage
{
    public class PointManagePlugin : Api.Framework.SDK.Plugin
    {
        /// <summary>
        /// Static and only assigned in Start, so it stays null until Start has run; the message
        /// handler and SigninReward read it through the class name with no null check, so Start
        /// must finish before any message is handled.
        /// </summary>
        public static PointManage.Config Config;
        /// <summary>
        /// Passed as Enckey on the endpoint built in FindYuLu; no other code shown here reads it.
        /// </summary>
        internal const string _key = "<RSAKeyValue><Modulus>YOUR_PUBLIC_KEY_MODULUS</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        /// <summary>
        /// The one settings window, reused by ShowForm while it is open and cleared by Stop so a
        /// later ShowForm builds a fresh one.
        /// </summary>
        private MainForm mainForm = null;
        /// <summary>
        /// Taken around the check-in and withdrawal blocks so that the lookup, the decision and the
        /// save for one message finish before another message starts them; being an instance field,
        /// it only serialises messages handled by this plugin instance.
        /// </summary>
        private object MyLock = new object();
        /// <summary>
        /// Fills the logo, name and note the host shows for the plugin, all read from embedded
        /// resources.
        /// </summary>
        public PointManagePlugin()
        {
            this.Logo = PointManage.Properties.Resources.积分管理;
            this.Name = PointManage.Properties.Resources.PluginName;
            this.Note = PointManage.Properties.Resources.PluginNote;
        }

        /// <summary>
        /// Table creation is guarded by TableExist, so restarting the plugin keeps existing
        /// check-in and exchange rows. Any exception is only logged, so a failure before the
        /// subscription leaves the plugin running with no message handler and possibly a null
        /// Config.
        /// </summary>
        public override void Start()
        {
            try
            {
                Session session = ApiClient.GetSession();
                if (!session.TableExist<fl_plugin_pointmanage_checkin_info>())
                {
                    session.CreateTable<fl_plugin_pointmanage_checkin_info>();
                    // The uid index is added only when the table is first created; the check-in
                    // query in the handler looks rows up by uid.
                    session.AddIndex<fl_plugin_pointmanage_checkin_info>("uid");
                }
                if (!session.TableExist<fl_plugin_pointmanage_exchange_list>())
                {
                    session.CreateTable<fl_plugin_pointmanage_exchange_list>();
                }

                // Config is loaded before the handler is attached, so a message arriving right
                // after subscription already sees the settings.
                PointManage.PointManagePlugin.Config = this.ReadConfig<PointManage.Config>();
                //绑定收到消息的事件
                base.SDK.ReciveIMEvent += this.SDK_ReciveIMEvent;
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }


        }

        /// <summary>
        /// Shows the window, creating a new one when none exists or the previous one was closed and
        /// disposed; an open window is just brought to the front.
        /// </summary>
        public override void ShowForm()
        {
            try
            {
                if (this.mainForm == null || this.mainForm.IsDisposed)
                {
                    this.mainForm = new PointManage.MainForm();
                    this.mainForm.Show();
                }
                this.mainForm.Activate();
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }
        }

        /// <summary>
        /// The message handler attached in Start is detached, and the form is closed.
        /// </summary>
        public override void Stop()
        {
            try
            {
                base.SDK.ReciveIMEvent -= this.SDK_ReciveIMEvent;
                // Setting the field to null after CloseForm makes the next ShowForm create a new
                // window instead of activating a closed one.
                if (this.mainForm != null)
                {
                    this.mainForm.CloseForm();
                    this.mainForm = null;
                }
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }
        }
        /// <summary>
        /// 处理收到的消息指令
        /// </summary>
        private void SDK_ReciveIMEvent(object sender, ReciveIMEvent e)
        {
            // Every command below shares this one try, so an exception in any of them stops the
            // rest and ends in the catch at the bottom, which logs and sends the generic error
            // reply.
            try
            {

                //==============签到功能================
                if (PointManagePlugin.Config.Checkin_Switch == SwitchType.开启 && Regex.IsMatch(e.Message.Trim(), PointManage.PointManagePlugin.Config.Checkin_CMD))
                {
                    // The whole check-in, from reading the member's row to saving it, runs under
                    // the lock, so two quick check-in messages cannot both pass the same-day test
                    // and both be paid.
                    lock (MyLock)
                    {
                        string msg = string.Empty;
                        Session session = ApiClient.GetSession();
                        // There is one check-in row per member id; FirstOrDefault yields null for
                        // a member who has never checked in, which selects the insert branch
                        // below.
                        fl_plugin_pointmanage_checkin_info new_huoqu = session.Find<PointManage.Entitys.fl_plugin_pointmanage_checkin_info>("select * from fl_plugin_pointmanage_checkin_info where uid = @uid", new { uid = e.GetMemberinfo().id }).FirstOrDefault();
                        // First check-in: the streak (days) and the total (sumday) both start at
                        // 1, and the row is written by the SaveOrUpdate after the branches.
                        if (new_huoqu == null)
                        {
                            //如果没查到信息，则新增
                            new_huoqu = new fl_plugin_pointmanage_checkin_info()
                            {
                                uid = e.GetMemberinfo().id,
                                days = 1,
                                time = DateTime.Now,
                                chatType = e.ChatType,
                                sumday = 1
                            };

                            // The reward is paid before the row is saved; if saving later fails,
                            // the points stay credited and the handler's catch sends the error
                            // reply.
                            var point = SigninReward();
                            //用户积分处理
                            session.ChangePoint(PointType.签到积分, point, e.GetMemberinfo(true), "签到积分奖励");
                            // The quote placeholder is filled only when the configured template
                            // contains it, so the HTTP call in FindYuLu is skipped otherwise; an
                            // empty result from FindYuLu simply removes the placeholder.
                            msg = this._CommonReplace(Config.CheckinSuccessTip, e.GetMemberinfo()).Replace("[签到奖励]", point.ToString())
                                .Replace("[连续签到次数]", "1").Replace("[总共签到次数]", "1")
                                .Replace("[每日语录]", PointManage.PointManagePlugin.Config.CheckinSuccessTip.Contains("[每日语录]") ? FindYuLu() : string.Empty);
                        }
                        else
                        {
                            //关联用户有信息
                            if (new_huoqu.time.ToString("D") == DateTime.Now.ToString("D"))
                            {
                                // Same-day test compares the long-date strings of the stored time
                                // and now, i.e. calendar days in the current culture; a repeat
                                // sends the repeat tip and returns without saving the row or
                                // changing points.
                                e.SendMessage(PointManage.PointManagePlugin.Config.CheckinRepeatTip, true);
                                return;
                            }

                            // Difference of the two dates with the time of day dropped, made
                            // positive by Duration. Example: last check-in yesterday 23:50, now
                            // 00:10 today gives ts.Days 1, so the streak continues even though
                            // only 20 minutes passed.
                            TimeSpan ts = new_huoqu.time.Date.Subtract(DateTime.Now.Date);
                            ts = ts.Duration();

                            // Exactly one day between the dates extends the streak; any other gap,
                            // e.g. last check-in three days ago, goes to the else branch, which
                            // resets days to 1 while sumday still grows by one.
                            if (ts.Days == 1)
                            {
                                new_huoqu.time = DateTime.Now;
                                new_huoqu.days = new_huoqu.days + 1;
                                new_huoqu.sumday = new_huoqu.sumday + 1;

                                var point = SigninReward();
                                //用户积分处理
                                session.ChangePoint(PointType.签到积分, point, e.GetMemberinfo(true), "签到积分奖励");
                                msg = this._CommonReplace(Config.CheckinSuccessTip, e.GetMemberinfo()).Replace("[签到奖励]", point.ToString())
                                        .Replace("[连续签到次数]", new_huoqu.days.ToString()).Replace("[总共签到次数]", new_huoqu.sumday.ToString())
                                        .Replace("[每日语录]", PointManage.PointManagePlugin.Config.CheckinSuccessTip.Contains("[每日语录]") ? FindYuLu() : string.Empty);
                            }
                            else
                            {
                                // Broken streak: the row keeps its total count but days restarts
                                // at 1, and the reply also reports 1 as the streak.
                                new_huoqu.time = DateTime.Now;
                                new_huoqu.days = 1;
                                new_huoqu.sumday = new_huoqu.sumday + 1;

                                var point = SigninReward();
                                //用户积分处理
                                session.ChangePoint(PointType.签到积分, point, e.GetMemberinfo(true), "签到积分奖励");
                                msg = this._CommonReplace(Config.CheckinSuccessTip, e.GetMemberinfo()).Replace("[签到奖励]", point.ToString())
                                        .Replace("[连续签到次数]", "1").Replace("[总共签到次数]", new_huoqu.sumday.ToString())
                                        .Replace("[每日语录]", PointManage.PointManagePlugin.Config.CheckinSuccessTip.Contains("[每日语录]") ? FindYuLu() : string.Empty);
                            }
                        }
                        //修改签到信息
                        session.SaveOrUpdate(new_huoqu);
                        // The reply is sent, the message marked handled and the method left only
                        // when the filled template is non-empty; with an empty success template
                        // the row is still saved but the same text goes on to the Alipay, balance
                        // and withdrawal checks.
                        if (!string.IsNullOrEmpty(msg))
                        {
                            //发送完成
                            e.SendMessage(msg, true);
                            e.Cancel = true;
                            return;
                        }
                    }
                }
            //==============签到功能================

            //==============支付宝绑定=================
            Match match;
                // Alipay binding is not tied to any switch and runs for every message that reached
                // this point; the command regex is expected to define named groups 账号 and 名称, and
                // a group that did not match gives an empty string here.
                match = Regex.Match(e.Message.Trim(), Config.Alipay_Bind_CMD);
                if (match.Success)
                {
                    Session session = ApiClient.GetSession();
                    // The account and name are written onto the member object, persisted with
                    // session.Update, then echoed back through the success template; e.Cancel is
                    // not set and processing continues to the next commands.
                    e.GetMemberinfo().alipay_num = match.Groups["账号"].ToString().Trim();
                    e.GetMemberinfo().alipay_name = match.Groups["名称"].ToString().Trim();
                    session.Update(e.GetMemberinfo());
                    e.SendMessage(this._CommonReplace(Config.AlipayBindSuccessTip, e.GetMemberinfo()).Replace("[支付宝账号]", e.GetMemberinfo().alipay_num).Replace("[支付宝姓名]", e.GetMemberinfo().alipay_name), true);
                }
            //==============支付宝绑定=================

            //==============查询积分功能================
            if (Regex.IsMatch(e.Message.Trim(), Config.CheckUserPoint_CMD))
            {
                // The member is looked up from the event; when none is found the balance command
                // sends nothing at all.
                Session session = ApiClient.GetSession();
                fl_member_info member = session.FindMemberinfo(e);
                if (member != null)
                {
                    // All amounts and counts start at zero and are filled only when the balance
                    // template contains one of their placeholders, so unused queries are skipped.
                    double Total_price = 0;
                    double PDD_price = 0;
                    double TB_price = 0;
                    double JD_price = 0;
                    int Total_num = 0;
                    int PDD_num = 0;
                    int TB_num = 0;
                    int JD_num = 0;

                    if (Config.CheckPointSuccessTip.Contains("[拼多多待结算数量]") || Config.CheckPointSuccessTip.Contains("[拼多多待结算金额]"))
                    {
                        // Pending orders are those with db_status 1005 or 1001; SUM over no rows
                        // yields NULL, which reads back as an empty string and is mapped to 0,
                        // while count(*) always yields a number.
                        var PDD_Table = session.FindRow("select round(sum(db_userpoint),2) as sum ,count(*) as count from fl_order_pinduoduo where db_userid = @id and (db_status = 1005 or db_status = 1001)", new { id = e.GetMemberinfo().id });
                        PDD_price = string.IsNullOrEmpty(PDD_Table["sum"].ToString()) ? 0 : double.Parse(PDD_Table["sum"].ToString());
                        PDD_num = int.Parse(PDD_Table["count"].ToString());
                    }
                    if (Config.CheckPointSuccessTip.Contains("[淘宝待结算数量]") || Config.CheckPointSuccessTip.Contains("[淘宝待结算金额]"))
                    {
                        var TB_Table = session.FindRow("select round(sum(db_userpoint),2) as sum,count(*) as count from fl_order_alimama where db_userid = @id and (db_status = 1005 or db_status = 1001)", new { id = e.GetMemberinfo().id });
                        TB_price = string.IsNullOrEmpty(TB_Table["sum"].ToString()) ? 0 : double.Parse(TB_Table["sum"].ToString());
                        TB_num = int.Parse(TB_Table["count"].ToString());
                    }
                    if (Config.CheckPointSuccessTip.Contains("[京东待结算数量]") || Config.CheckPointSuccessTip.Contains("[京东待结算金额]"))
                    {
                        // JD values are fixed at zero; no JD table is queried.
                        JD_price = Math.Round(0.0, 2);
                        JD_num = 0;
                    }
                    if (Config.CheckPointSuccessTip.Contains("[待结算总数数量]") || Config.CheckPointSuccessTip.Contains("[待结算总数金额]"))
                    {
                        // The totals add the platform values exactly as they stand after the
                        // blocks above.
                        Total_price = PDD_price + TB_price + JD_price;
                        Total_num = PDD_num + TB_num + JD_num;
                    }
                    // Amounts are printed with two decimals ("0.00") and counts as plain integers;
                    // FindValue then fills any further placeholders with its own queries.
                    string byyue = this._CommonReplace(Config.CheckPointSuccessTip, e.GetMemberinfo()).Replace("[拼多多待结算数量]", PDD_num.ToString())
                        .Replace("[拼多多待结算金额]", PDD_price.ToString("0.00"))
                        .Replace("[淘宝待结算数量]", TB_num.ToString()).Replace("[淘宝待结算金额]", TB_price.ToString("0.00"))
                        .Replace("[京东待结算数量]", JD_num.ToString()).Replace("[京东待结算金额]", JD_price.ToString("0.00"))
                        .Replace("[待结算总数数量]", Total_num.ToString()).Replace("[待结算总数金额]", Total_price.ToString("0.00"));
                    byyue = FindValue(byyue, e.GetMemberinfo());
                    e.SendMessage(byyue, true);
                    // The message is marked handled, but the method does not return here, so the
                    // same text is still tested against the withdrawal command.
                    e.Cancel = true;
                }
            }
            //============查询积分功能================

            //==============提现功能===============
            if (Regex.IsMatch(e.Message.Trim(), Config.Exchange_CMD))
            {
                // Withdrawal runs under the same lock as check-in, so a member's balance check,
                // today's counters and the deduction are not interleaved with another withdrawal
                // handled here.
                lock (MyLock)
                {
                    fl_member_info member = e.GetMemberinfo(true);
                    this.OnLog("用户余额：" + member.cur_point);
                    // With Unsettled_Forbid_Exchange set to 开启, a member whose finish_order is 0
                    // is refused with its tip before any balance check.
                    if (Config.Unsettled_Forbid_Exchange == SwitchType.开启 && member.finish_order == 0)
                    {
                        e.SendMessage(Config.Unsettled_Forbid_Exchange_Tip, true);
                        return;
                    }
                    // Below Exchange_Min_Point the request ends in the ExchangeErrorTip branch at
                    // the bottom, which shows the minimum.
                    if (member.cur_point >= Config.Exchange_Min_Point)
                    {
                        Session session = ApiClient.GetSession();
                        // Counts today's exchange rows of any state for this member, using the
                        // half-open window [today 00:00:00, tomorrow 00:00:00). Example:
                        // Exchange_Num 1 and one row already today gives todaycount 1 >= 1, so the
                        // member is refused.
                        long todaycount = long.Parse(session.FindTable("select count(id) as num from fl_plugin_pointmanage_exchange_list where uid = @uid and time < @end and time >= @begin", new
                        {
                            uid = member.id,
                            end = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss"),
                            begin = DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss")
                        }).Rows[0]["num"].ToString());
                        if (todaycount >= Config.Exchange_Num)
                        {
                            e.SendMessage(Config.ExchangeInsufficientNumTip.Replace("[兑换次数]", Config.Exchange_Num.ToString()), true);
                            return;
                        }
                        // Automatic transfer is tried only when the pay type is not 人工兑换 and the
                        // whole balance is within the per-transfer maximum. Example: maximum 50,
                        // balance 30 is eligible; balance 60 goes straight to the manual request
                        // path below.
                        if (Config.Exchange_PayType != PayType.人工兑换 && Config.Exchange_Transmatic_Maxpoint >= member.cur_point)
                        {
                            // Sums today's automatic transfers across all members (no uid filter);
                            // COALESCE turns the no-row case into 0, so the parse does not fail.
                            double todaypoint = double.Parse(session.FindTable("select COALESCE(sum(point),0) as sumpoint from fl_plugin_pointmanage_exchange_list where @end > time and time >= @begin and IsTransmatic = 1", new
                            {
                                end = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss"),
                                begin = DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss")
                            }).Rows[0]["sumpoint"].ToString());
                            // Only the amount already sent today is compared with the daily cap;
                            // the amount of this transfer is not added before the comparison.
                            if (Config.Exchange_Transmatic_SumPoint >= todaypoint)
                            {
                                // The payment password belongs to the robot account that received
                                // the message, looked up by its id.
                                fl_weixin_password pwd = session.FindWeixinpassword(e.RobotInfo.id);
                                //微信自动转账
                                var WeixinIpad = sender as WXClientImpl_IPAD;
                                // Automatic transfer needs the sender to be the iPad client;
                                // otherwise, like a missing password or a reached cap, the code
                                // only logs and falls through to the manual request path after
                                // these branches.
                                if (WeixinIpad == null)
                                {
                                    this.OnLog(string.Format("微信支付积分兑换失败:ipad = {0}。已转至人工兑换", WeixinIpad));
                                }
                                else if (pwd != null && !string.IsNullOrEmpty(pwd.password))
                                {
                                    // The title fills the point name and amount; the amount is
                                    // sent in integer cents by truncating cur_point * 100, e.g.
                                    // 12.34 becomes 1234. Private chats use the configured pay
                                    // type cast to the SDK enum, group chats always use 面对面转账.
                                    var resultpay = WeixinIpad.SendPay(e.Username, Config.ExchangePacketTitle.Replace("[积分名称]", ApiClient.Setting.SystemConfig.PointName).Replace("[兑换金额]", member.cur_point.ToString())
                                        , (int)(member.cur_point * 100), pwd.password, 1, string.IsNullOrEmpty(e.Groupid) ? (Chat.Framework.WXSdk.IPAD.PayType)Config.Exchange_PayType : Chat.Framework.WXSdk.IPAD.PayType.面对面转账, pwd.GetBank());
                                    double point = member.cur_point;
                                    // The whole balance is deducted once the result is known. An
                                    // empty result counts as a completed transfer and is stored as
                                    // 已审核 with IsTransmatic set. Any other result falls through
                                    // to a pending manual record for the same amount, deducted
                                    // when that record is saved.
                                    this.OnLog("自动转账：" + resultpay);
                                    if (string.IsNullOrEmpty(resultpay))
                                    {
                                        session.ChangePoint(PointType.提现捡回, point, member, ".提现扣除");
                                        session.SaveOrUpdate(new fl_plugin_pointmanage_exchange_list()
                                        {
                                            point = point,
                                            state = StateType.已审核,
                                            time = DateTime.Now,
                                            uid = member.id,
                                            remark = "微信自动转账",
                                            robot_name = e.RobotInfo.name,
                                            IsTransmatic = true
                                        });
                                        e.SendMessage(Config.ExchangeTransmaticTip.Replace("[兑换金额]", point.ToString()), true);
                                        return;
                                    }
                                    // Before recording the failed transfer as a manual request, an
                                    // existing state = 1 row for today blocks it, and the member
                                    // is told that pending amount without any deduction.
                                    List<fl_plugin_pointmanage_exchange_list> list = session.Find<PointManage.Entitys.fl_plugin_pointmanage_exchange_list>("select * from fl_plugin_pointmanage_exchange_list where uid = @uid and @end > time and time >= @begin and state = 1", new
                                    {
                                        uid = member.id,
                                        end = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss"),
                                        begin = DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss")
                                    });
                                    if (list.Count != 0)
                                    {
                                        e.SendMessage(Config.ExchangeUntreatedTip.Replace("[提现金额]", list[0].point.ToString()), true);
                                        return;
                                    }
                                    fl_plugin_pointmanage_exchange_list model = new fl_plugin_pointmanage_exchange_list()
                                    {
                                        point = point,
                                        state = StateType.未审核,
                                        time = DateTime.Now,
                                        uid = member.id,
                                        robot_name = e.RobotInfo.name
                                    };
                                    // The pending row is saved before the balance is deducted, and
                                    // the admins are then notified by DingTalk and email with the
                                    // robot, user and creation time filled in.
                                    session.SaveOrUpdate(model);
                                    session.ChangePoint(PointType.提现捡回, point, member, ".提现扣除");
                                    e.SendMessage(this._CommonReplace(Config.ExchangeSuccessTip, member).Replace("[提现金额]", point.ToString()), true);
                                    string temp = this._CommonReplace(Config.ExchangeSuccessDingdingTip, member).Replace("[提现金额]", point.ToString()).Replace("[机器人账号]", e.RobotName).Replace("[机器人昵称]", e.RobotNick).Replace("[账号]", e.Username).Replace("[昵称]", e.NickName);
                                    temp = temp.Replace("[创建时间]", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                    ApiClient.SendDingdingMessage(temp, "");
                                    ApiClient.SendAdminEmail(ApiClient.Setting.SystemConfig.account_admin_email, "兑换审核提醒", temp);
                                    return;
                                }
                                else
                                {
                                    // No stored payment password for this robot: logged, then
                                    // handled as a manual request below.
                                    this.OnLog("微信支付积分兑换失败:未设置支付密码。已转至人工兑换");
                                }
                            }
                            else
                            {
                                this.OnLog(string.Format("今日微信自动转账金额已达上限({0}元),已转至人工兑换", Config.Exchange_Transmatic_SumPoint));
                            }
                        }
                        //检测是否含有未处理的兑换记录
                        List<fl_plugin_pointmanage_exchange_list> list2 = session.Find<PointManage.Entitys.fl_plugin_pointmanage_exchange_list>("select * from fl_plugin_pointmanage_exchange_list where uid = @uid and @end > time and time >= @begin and state = 1", new
                        {
                            uid = member.id,
                            end = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss"),
                            begin = DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss")
                        });
                        // Only one state = 1 request per member per day is allowed; a second
                        // withdrawal reports the amount of the first one and stops.
                        if (list2.Count != 0)
                        {
                            e.SendMessage(Config.ExchangeUntreatedTip.Replace("[提现金额]", list2[0].point.ToString()), true);
                            return;
                        }

                        // With AlipaySwitch set to 开启, both a bound Alipay name and account are
                        // needed before a manual request is recorded.
                        if (Config.AlipaySwitch == SwitchType.开启)
                        {
                            if (string.IsNullOrWhiteSpace(member.alipay_name) || string.IsNullOrWhiteSpace(member.alipay_num))
                            {
                                e.SendMessage(Config.ExchangeUnBindAlipayTip, true);
                                return;
                            }
                        }

                        // Manual requests are capped at Exchange_Max_Point. Example: balance 80
                        // and maximum 50 requests 50 and leaves 30 on the account.
                        double pt = (Config.Exchange_Max_Point >= member.cur_point) ? member.cur_point : Config.Exchange_Max_Point;
                        fl_plugin_pointmanage_exchange_list model2 = new fl_plugin_pointmanage_exchange_list()
                        {
                            point = pt,
                            state = StateType.未审核,
                            time = DateTime.Now,
                            uid = member.id,
                            robot_name = e.RobotInfo.name
                        };
                        session.SaveOrUpdate(model2);
                        // The deduction remark differs only by the Alipay switch ("提现扣除.." when
                        // on, "提现扣除." when off).
                        session.ChangePoint(PointType.提现捡回, pt, member, Config.AlipaySwitch == SwitchType.开启 ? "提现扣除.." : "提现扣除.");
                        e.SendMessage(this._CommonReplace(Config.ExchangeSuccessTip, member).Replace("[提现金额]", pt.ToString()), true);
                        string temp2 = this._CommonReplace(Config.ExchangeSuccessDingdingTip, member).Replace("[提现金额]", pt.ToString()).Replace("[机器人账号]", e.RobotName).Replace("[机器人昵称]", e.RobotNick).Replace("[账号]", e.Username).Replace("[昵称]", e.NickName);
                        temp2 = temp2.Replace("[创建时间]", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        ApiClient.SendDingdingMessage(temp2, "");
                        ApiClient.SendAdminEmail(ApiClient.Setting.SystemConfig.account_admin_email, "兑换审核提醒", temp2);
                    }
                    else
                    {
                        // Balance below the minimum: the member gets the error template with the
                        // configured minimum; nothing is written.
                        e.SendMessage(this._CommonReplace(Config.ExchangeErrorTip, member).Replace("[最低提现额度]", Config.Exchange_Min_Point.ToString()), true);
                    }
                }
            }
            //==============提现功能===============
            }
            catch (Exception ex)
            {
                // The "A:" prefix marks errors from this handler in the log; the member always
                // receives the system's generic error message.
                this.OnLog("A:" + ex.Message);
                e.SendMessage(ApiClient.Setting.SystemConfig.msg_error, true);
            }
        }
        /// <summary>
        /// 计算签到奖励
        /// </summary>
        private double SigninReward()
        {
            // Seeding from a fresh Guid's hash gives each call its own seed, so Randoms created in
            // quick succession do not repeat the same sequence.
            Random RD = new Random(Guid.NewGuid().GetHashCode());
            // Bounds are scaled to hundredths and Next excludes its upper bound. Example: min
            // 0.10, max 0.50 gives Next(10, 50), so the reward is 0.10 to 0.49 in steps of 0.01;
            // equal bounds always return the minimum.
            double value = Math.Round(RD.Next((int)(PointManagePlugin.Config.Checkin_Reward_Min * 100), (int)(PointManagePlugin.Config.Checkin_Reward_Max * 100)) / 100.00, 2);
            return value;
        }
        /// <summary>
        /// Only arguments of type fl_member_info change the text; other types are skipped, and a
        /// null argument throws on GetType.
        /// </summary>
        private string _CommonReplace(string str, params object[] objs)
        {
            foreach (object obj in objs)
            {
                Type t = obj.GetType();
                if (t == typeof(fl_member_info))
                {
                    fl_member_info member = obj as fl_member_info;
                    // Point values use default double formatting; the Alipay fields are inserted
                    // as stored.
                    str = str.Replace("[剩余积分]", member.cur_point.ToString()).Replace("[累计积分]", member.sum_point.ToString()).Replace("[提成积分]", member.ext_point.ToString())
                        .Replace("[支付宝账号]", member.alipay_num).Replace("[支付宝姓名]", member.alipay_name);
                }
            }

            return str;
        }
        /// <summary>
        /// Each placeholder triggers its queries only when it appears in the text, and order counts
        /// and points add the Alimama and Pinduoduo tables. On any exception the text is returned
        /// with whatever replacements were already made, the rest left as is.
        /// </summary>
        private string FindValue(string str, fl_member_info member)
        {
            try
            {
                long userid = member.id;
                Session session = ApiClient.GetSession();
                if (str.Contains("[订单总数]"))
                {
                    DataRow alimamaRow = session.FindRow("select count(*) as num from fl_order_alimama where db_userid = @userid", new
                    {
                        userid
                    });
                    DataRow pinduoduoRow = session.FindRow("select count(*) as num from fl_order_pinduoduo where db_userid = @userid", new
                    {
                        userid
                    });
                    int alimamaNum = int.Parse(alimamaRow["num"].ToString());
                    int pinduoduoNum = int.Parse(pinduoduoRow["num"].ToString());
                    str = str.Replace("[订单总数]", (alimamaNum + pinduoduoNum).ToString());
                }
                if (str.Contains("[今日总订单]"))
                {
                    // Today's window compares db_endtime with an exclusive start of yesterday
                    // 23:59:59 and an inclusive end of today 23:59:59, which covers every second
                    // of today.
                    DataRow alimamaRow = session.FindRow("select count(*) as num from fl_order_alimama where db_userid = @userid and @begin < db_endtime and db_endtime <= @end", new
                    {
                        userid,
                        begin = DateTime.Today.AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss"),
                        end = DateTime.Today.AddDays(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss")
                    });
                    DataRow pinduoduoRow = session.FindRow("select count(*) as num from fl_order_pinduoduo where db_userid = @userid and @begin < db_endtime and db_endtime <= @end", new
                    {
                        userid,
                        begin = DateTime.Today.AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss"),
                        end = DateTime.Today.AddDays(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss")
                    });
                    int alimamaNum = int.Parse(alimamaRow["num"].ToString());
                    int pinduoduoNum = int.Parse(pinduoduoRow["num"].ToString());
                    str = str.Replace("[今日总订单]", (alimamaNum + pinduoduoNum).ToString());
                }
                // Per-state counts are delegated to FindOrderNumByState, which yields "0" instead
                // of throwing when its queries fail.
                if (str.Contains("[待收货订单数]")) str = str.Replace("[待收货订单数]", FindOrderNumByState((int)OrderStateType.待收货, userid));
                if (str.Contains("[已退款订单数]")) str = str.Replace("[已退款订单数]", FindOrderNumByState((int)OrderStateType.订单失效, userid));
                if (str.Contains("[待结算订单数]")) str = str.Replace("[待结算订单数]", FindOrderNumByState((int)OrderStateType.待结算, userid));

                if (str.Contains("[今日总积分]"))
                {
                    DataRow alimamaLine = session.FindRow("select COALESCE(SUM(db_userpoint),0) as num from fl_order_alimama where db_userid = @userid and @begin < db_endtime and db_endtime <= @end", new
                    {
                        userid,
                        begin = DateTime.Today.AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss"),
                        end = DateTime.Today.AddDays(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss")
                    });
                    DataRow pinduoduoLine = session.FindRow("select COALESCE(SUM(db_userpoint),0) as num from fl_order_pinduoduo where db_userid = @userid and @begin < db_endtime and db_endtime <= @end", new
                    {
                        userid,
                        begin = DateTime.Today.AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss"),
                        end = DateTime.Today.AddDays(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss")
                    });
                    double alimamaNum = double.Parse(alimamaLine["num"].ToString());
                    double pinduoduoNum = double.Parse(pinduoduoLine["num"].ToString());
                    str = str.Replace("[今日总积分]", (alimamaNum + pinduoduoNum).ToString());
                }
                // Per-state sums come from FindOrderPointByState and, like the counts, fall back
                // to "0" on failure.
                if (str.Contains("[待收货积分]")) str = str.Replace("[待收货积分]", FindOrderPointByState((int)OrderStateType.待收货, userid));
                if (str.Contains("[已退款积分]")) str = str.Replace("[已退款积分]", FindOrderPointByState((int)OrderStateType.订单失效, userid));
                if (str.Contains("[待结算积分]")) str = str.Replace("[待结算积分]", FindOrderPointByState((int)OrderStateType.待结算, userid));

                // Exchange rows with state 2 are summed as exchanged and rows with state 1 as
                // pending; COALESCE gives 0 when the member has none.
                if (str.Contains("[已兑换积分]")) str = str.Replace("[已兑换积分]", session.FindRow("select COALESCE(SUM(point),0) as num from fl_plugin_pointmanage_exchange_list where state = 2 and uid = @uid", new { uid = userid })["num"].ToString());
                if (str.Contains("[兑换中积分]")) str = str.Replace("[兑换中积分]", session.FindRow("select COALESCE(SUM(point),0) as num from fl_plugin_pointmanage_exchange_list where state = 1 and uid = @uid", new { uid = userid })["num"].ToString());
                // Referral count is the number of members whose inviter_id is this member's id.
                if (str.Contains("[推荐人数]")) str = str.Replace("[推荐人数]", session.FindRow("select count(*) as num from fl_member_info where inviter_id = @uid", new { uid = userid })["num"].ToString());
                // Commission is taken from the member object already loaded, so no query is made
                // for it.
                if (str.Contains("[下级总提成]")) str = str.Replace("[下级总提成]", member.ext_point.ToString("0.00"));
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }
            return str;
        }
        /// <summary>
        /// Counts orders with the given db_status in both order tables and adds them, returning
        /// text ready for a placeholder; any failure is logged and yields "0".
        /// </summary>
        private string FindOrderNumByState(int status_id, long uid)
        {
            try
            {
                Session session = ApiClient.GetSession();
                DataRow alimamaLine = session.FindRow("select count(*) as num from fl_order_alimama where db_userid = @userid and db_status = @status", new
                {
                    userid = uid,
                    status = status_id
                });
                DataRow pinduoduoLine = session.FindRow("select count(*) as num from fl_order_pinduoduo where db_userid = @userid and db_status = @status", new
                {
                    userid = uid,
                    status = status_id
                });
                int alimamaNum = int.Parse(alimamaLine["num"].ToString());
                int pinduoduoNum = int.Parse(pinduoduoLine["num"].ToString());
                int sumNum = alimamaNum + pinduoduoNum;
                return sumNum.ToString();
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
                return "0";
            }
        }
        /// <summary>
        /// Sums db_userpoint of orders with the given db_status in both tables; COALESCE makes a
        /// state with no orders 0 rather than NULL, and any failure is logged and yields "0".
        /// </summary>
        private string FindOrderPointByState(int status_id, long uid)
        {
            try
            {
                Session session = ApiClient.GetSession();
                DataRow alimamaLine = session.FindRow("select COALESCE(SUM(db_userpoint),0) as num from fl_order_alimama where db_userid = @userid and db_status = @status", new
                {
                    userid = uid,
                    status = status_id
                });
                DataRow pinduoduoLine = session.FindRow("select COALESCE(SUM(db_userpoint),0) as num from fl_order_pinduoduo where db_userid = @userid and db_status = @status", new
                {
                    userid = uid,
                    status = status_id
                });
                double alimamaNum = double.Parse(alimamaLine["num"].ToString());
                double pinduoduoNum = double.Parse(pinduoduoLine["num"].ToString());
                double sumNum = alimamaNum + pinduoduoNum;
                // The sum uses default double formatting in the current culture, unlike the fixed
                // "0.00" used for amounts in the balance reply.
                return sumNum.ToString();
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
                return "0";
            }
        }

        /// <summary>
        /// Fetches the daily quote from the remote service, signing the request with the embedded
        /// key; a reply that is not ok gives an empty string, which removes the placeholder, while
        /// exceptions are not caught here and reach the handler's catch.
        /// </summary>
        private string FindYuLu()
        {
            CsharpHttpHelper.AuthEndpoint point = new CsharpHttpHelper.AuthEndpoint
            {
                Appid = 0,
                Enckey = _key,
                Host = "https://cps.api.example/api/webtool.asmx/send_data",
                Method = "find_yulu"
            };
            CsharpHttpHelper.HttpHelper http = new CsharpHttpHelper.HttpHelper();
            var j_data = CsharpHttpHelper.HttpExtend.SendData(http, point, false);
            if (j_data.ok)
                return j_data.message.ToString();
            else
                return string.Empty;
        }
    }
}
