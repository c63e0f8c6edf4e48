/*
 * Tests the points plug-in through chat commands and its window. It covers check-in streaks,
 * binding a payout account, the points query template, the rules an exchange request must pass,
 * automatic transfers, and reviewing requests. Members are created by their first message, so
 * wxid_a, wxid_b and so on take ids 1, 2 and onward in the order they first write. Tests then set
 * points, orders and requests with sql and read the resulting rows back.
 */
using PointManage;
using PointManage.Entitys;
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Backend.Tests
{
    public class PointManageTests
    {
        /// <summary>
        /// Returns the current time minus the given number of days, so Yesterday(0) is now.
        /// </summary>
        static string Yesterday(int days) => DateTime.Now.AddDays(-days).ToString("yyyy-MM-dd HH:mm:ss");

        [Fact]
        public void CheckinKeepsTheStreakOnlyDayByDay()
        {
            using (var host = new TestHost())
            {
                var first = host.Run("msg wxid_a 签到")[0];
                // Any reward from 0.01 to 0.04 matches.
                Assert.Matches(@"【获得奖励】0\.0[1-4] 积分\r\n【连续签到】1 次\r\n【签到次数】1 次", first);
                Assert.Matches("【每日语录】.+。$", first);
                // A second check-in on the same day, under the other keyword, is refused.
                Assert.Contains("不要重复签到", host.Run("msg wxid_a 打卡")[0]);
                // Moving the last check-in back one day makes the next one consecutive: streak 2,
                // total 2.
                host.Run("sql update fl_plugin_pointmanage_checkin_info set time = '" + Yesterday(1) + "'");
                Assert.Contains("【连续签到】2 次\r\n【签到次数】2 次", host.Run("msg wxid_a 签到")[0]);
                // Three days back breaks the streak, so it restarts at 1 while the total reaches
                // 3.
                host.Run("sql update fl_plugin_pointmanage_checkin_info set time = '" + Yesterday(3) + "'");
                Assert.Contains("【连续签到】1 次\r\n【签到次数】3 次", host.Run("msg wxid_a 签到")[0]);
                // Each of the three check-ins logged one point row of type 2.
                Assert.Equal("(3 rows)", host.Run("sql select * from fl_point_log where type = 2").Last());
            }
        }

        [Fact]
        public void AlipayBindingIsStoredAndConfirmed()
        {
            using (var host = new TestHost())
            {
                Assert.Contains("【姓名】张三\r\n【账号】pay@x.cn", host.Run("msg wxid_a 绑定 pay@x.cn 张三")[0]);
                Assert.Equal("alipay_num=pay@x.cn | alipay_name=张三", host.Run("sql select alipay_num, alipay_name from fl_member_info")[0]);
            }
        }

        [Fact]
        public void PointsQueryCountsTheMembersOrders()
        {
            using (var host = new TestHost())
            {
                // Each bracketed field is filled in, so the reply is a bar-separated list of the
                // values.
                PointManagePlugin.Config.CheckPointSuccessTip = "[剩余积分]|[拼多多待结算数量]/[拼多多待结算金额]|[淘宝待结算数量]/[淘宝待结算金额]|[待结算总数金额]|[订单总数]|[待收货订单数]|[已退款订单数]|[推荐人数]";
                // wxid_b is member 2 with 12.5 points, invited by member 1, wxid_a.
                host.Run("msg wxid_a hi", "msg wxid_b hi", "sql update fl_member_info set cur_point = 12.5, inviter_id = 1 where id = 2",
                    "sql insert into fl_order_pinduoduo (db_userid, db_status, db_userpoint, db_endtime) values (2, 1001, 1.5, '2026-01-01 00:00:00'), (2, 1005, 2, '2026-01-01 00:00:00'), (2, 1002, 9, '2026-01-01 00:00:00'), (1, 1001, 7, '2026-01-01 00:00:00')",
                    "sql insert into fl_order_alimama (db_userid, db_status, db_userpoint, db_endtime) values (2, 1001, 0.25, '2026-01-01 00:00:00')");
                // Member 2's fl_order_pinduoduo rows with status 1001 and 1005 give 2/3.50 (1.5 +
                // 2), while the 1002 row is left out. Adding the 0.25 from the other table gives
                // 3.75, and all four orders are counted. Member 1 shows one invitee, member 2.
                Assert.Equal(new[] { "-> wxid_b: 12.5|2/3.50|1/0.25|3.75|4|2|1|0", "-> wxid_a: 0|1/7.00|0/0.00|7.00|1|1|0|1" }, host.Run("msg wxid_b 积分", "msg wxid_a 余额"));
            }
        }

        [Fact]
        public void ExchangeChecksEachRuleBeforeQueuingARequest()
        {
            using (var host = new TestHost())
            {
                host.Run("msg wxid_a hi", "msg wxid_b hi", "sql update fl_member_info set cur_point = 30");
                // Half a point is below the one-point minimum.
                Assert.Contains("最低1积分才可以提现", host.Run("sql update fl_member_info set cur_point = 0.5 where id = 1", "msg wxid_a 兑换").Last());
                // With this switch on, a member with no bound account is first asked for one.
                PointManagePlugin.Config.AlipaySwitch = Api.Framework.Enums.SwitchType.开启;
                Assert.Contains("请告诉我们您的支付宝收款账号", host.Run("msg wxid_b 兑换").Last());
                host.Run("msg wxid_b 绑定 pay@x.cn 张三");
                // The request takes all 30 points, prints two notice lines and queues a row in
                // state 1.
                var output = host.Run("msg wxid_b 提现");
                Assert.Contains("【申请金额】30积分\r\n【剩余金额】0积分", output.Single(l => l.StartsWith("-> wxid_b")));
                Assert.StartsWith("[钉钉] 审核通知", output.Single(l => l.StartsWith("[钉钉]")));
                Assert.Single(output, l => l.StartsWith("[邮件 admin@localhost] 兑换审核提醒"));
                Assert.Equal("uid=2 | point=30 | state=1", host.Run("sql select uid, point, state from fl_plugin_pointmanage_exchange_list")[0]);
                host.Run("sql update fl_member_info set cur_point = 20 where id = 2");
                // One request today already reaches the default daily limit.
                Assert.Contains("您今日已兑换1次", host.Run("msg wxid_b 兑换").Last());
                // With a limit of 5 the next rule applies, and the request under review blocks a
                // new one.
                PointManagePlugin.Config.Exchange_Num = 5;
                Assert.Contains("您有30积分正在审核", host.Run("msg wxid_b 兑换").Last());
            }
        }

        [Fact]
        public void TransferWithinTheCapIsPaidByTheRobot()
        {
            using (var host = new TestHost())
            {
                PointManagePlugin.Config.Exchange_PayType = PayType.转账;
                // The password row lets robot 1 make the payment.
                host.Run("msg wxid_a hi", "sql update fl_member_info set cur_point = 30", "sql insert into fl_weixin_password (robot_id, password) values (1, '123456')");
                var output = host.Run("msg wxid_a 兑换");
                // The robot pays the 30 points out as 30.00 by transfer, marks the row as paid
                // automatically and empties the balance.
                Assert.Contains("-> pay wxid_a: 30.00元 面对面转账 兑换成功：30 (零钱)", output);
                Assert.Contains("已发放,请注意查收", output.Last());
                Assert.Equal("state=2 | IsTransmatic=1 | remark=微信自动转账", host.Run("sql select state, IsTransmatic, remark from fl_plugin_pointmanage_exchange_list")[0]);
                Assert.Equal("cur_point=0", host.Run("sql select cur_point from fl_member_info")[0]);
            }
        }

        [Fact]
        public void FailedTransferWithARequestUnderReviewKeepsThePoints()
        {
            using (var host = new TestHost())
            {
                // Pay type 3, with a 5-point request already pending today.
                PointManagePlugin.Config.Exchange_PayType = (PayType)3;
                PointManagePlugin.Config.Exchange_Num = 5;
                host.Run("msg wxid_a hi", "sql update fl_member_info set cur_point = 30", "sql insert into fl_weixin_password (robot_id, password) values (1, '123456')",
                    "sql insert into fl_plugin_pointmanage_exchange_list (uid, point, state, time, robot_name) values (1, 5, 1, '" + Yesterday(0) + "', 'wxid_robot')");
                // The pending request stops the exchange before any payment, and the balance stays
                // at 30.
                Assert.Contains("您有5积分正在审核", host.Run("msg wxid_a 兑换").Last());
                Assert.Equal("cur_point=30", host.Run("sql select cur_point from fl_member_info")[0]);
            }
        }

        [Fact]
        public void TransferAskedThroughAnotherKindOfClientIsQueuedForReview()
        {
            using (var host = new TestHost())
            {
                PointManagePlugin.Config.Exchange_PayType = PayType.转账;
                host.Run("msg wxid_a hi", "sql update fl_member_info set cur_point = 30", "sql insert into fl_weixin_password (robot_id, password) values (1, '123456')");
                // Delivering through a client of another kind queues the request in state 1
                // instead of paying it.
                host.OnUi(() => host.Host.Deliver("wxid_a", null, "兑换", new Chat.Framework.WXSdk.Events.WXReiceveFriendMsg(), new WebClient("wxid_robot", "小助手")));
                Assert.Equal("uid=1 | point=30 | state=1", host.Run("sql select uid, point, state from fl_plugin_pointmanage_exchange_list")[0]);
            }
        }

        [Fact]
        public void StoppedPluginIsSilentAndARestartAnswersAgain()
        {
            using (var host = new TestHost())
            {
                // While the plug-in is stopped, the command gets no reply.
                Assert.Equal(new[] { "stopped 积分管理" }, host.Run("stop 积分管理", "msg wxid_a 余额"));
                Assert.Single(host.Run("start 积分管理", "msg wxid_a 余额"), l => l.StartsWith("-> wxid_a: "));
            }
        }

        /// <summary>
        /// Opens a listed request (newest first) in ExchangeStateForm, as a click on 审核 does.
        /// </summary>
        static ExchangeStateForm OpenReview(TestHost host, MainForm main, int index)
        {
            host.OnUi(() =>
            {
                TestHost.Find<TabControl>(main, "tabControl1").SelectedIndex = 1;
                TestHost.Find<ListView>(main, "listView_exchange").Items[index].Selected = true;
                return 0;
            });
            // The review button acts on the item selected above.
            host.Click(TestHost.Find<Button>(main, "button_review"));
            return host.WaitForm<ExchangeStateForm>();
        }

        /// <summary>
        /// Sets the chosen state and remark, closes the form, confirms the prompt and waits for the
        /// member's notice, so each decision is finished before the next one starts.
        /// </summary>
        static void Decide(TestHost host, MainForm main, int index, string member, StateType state)
        {
            var form = OpenReview(host, main, index);
            host.SetInGrid(form, "状态", state);
            host.SetInGrid(form, "备注", "核对完毕");
            // BeginInvoke queues Close so this thread is free to answer the prompt it raises.
            form.BeginInvoke(new Action(form.Close));
            host.AnswerMessageBox("温馨提示", DialogResult.OK);
            host.WaitFor("-> " + member + ": 一一一一兑 换");
        }

        [Fact]
        public void ReviewWindowApprovesReturnsConfiscatesAndPays()
        {
            using (var host = new TestHost())
            {
                // Four pending requests of 5 to 8 points, for members 1 to 4, all with the same
                // time.
                host.Run("msg wxid_a hi", "msg wxid_b hi", "msg wxid_c hi", "msg wxid_d hi",
                    "sql insert into fl_plugin_pointmanage_exchange_list (uid, point, state, time, robot_name) values (1, 5, 1, '2026-12-01 10:00:00', 'wxid_robot'), (2, 6, 1, '2026-12-01 10:00:00', 'wxid_robot'), (3, 7, 1, '2026-12-01 10:00:00', 'wxid_robot'), (4, 8, 1, '2026-12-01 10:00:00', 'wxid_robot')",
                    "sql insert into fl_weixin_password (robot_id, password) values (1, '123456')");
                host.Run("show 积分管理");
                var main = host.OpenForm<MainForm>();
                // Output from before this point is skipped when the notices are gathered.
                var before = host.Host.Output.Count;
                // Listed newest first, index 3 is member 1's request, which is approved; indexes 2
                // and 1 are then returned and confiscated.
                Decide(host, main, 3, "wxid_a", StateType.已审核);
                Decide(host, main, 2, "wxid_b", StateType.审核未过退回);
                Decide(host, main, 1, "wxid_c", StateType.审核未过没收);
                // The last request is paid by transfer from its review form.
                PointManagePlugin.Config.Exchange_PayType = PayType.转账;
                var pay = OpenReview(host, main, 0);
                host.Click(TestHost.Find<Button>(pay, "simpleButton1"));
                host.WaitFor("-> wxid_d: 一一一一兑 换");
                var sent = host.Host.Output.Skip(before).ToList();
                Assert.Contains("-> wxid_a: 一一一一兑 换 成 功一一一一\r\n您申请的5.00积分已发放,请注意查收!\r\n\r\nPs:如未收到,请及时给我们留言!", sent);
                Assert.Contains("-> wxid_b: 一一一一兑 换 失 败一一一一\r\n您申请的6.00积分已退回!\r\n原因:核对完毕", sent);
                Assert.Contains("-> wxid_c: 一一一一兑 换 失 败一一一一\r\n您申请的7.00积分已没收!\r\n原因:核对完毕", sent);
                Assert.Contains("-> pay wxid_d: 8.00元 面对面转账 兑换成功：8.00 (零钱)", sent);
                Assert.Contains("-> wxid_d: 一一一一兑 换 成 功一一一一\r\n您申请的8.00积分已发放,请注意查收!\r\n\r\nPs:如未收到,请及时给我们留言!", sent);
                // Only the returned request gave points back, so member 2 holds 6 and the others
                // hold 0; states 2, 3, 4 and 2 match approve, return, confiscate and pay.
                Assert.Equal(new[] { "uid=1 | state=2 | cur_point=0 | sum_point=0", "uid=2 | state=3 | cur_point=6 | sum_point=0", "uid=3 | state=4 | cur_point=0 | sum_point=0", "uid=4 | state=2 | cur_point=0 | sum_point=0", "(4 rows)" },
                    host.Run("sql select e.uid, e.state, m.cur_point, m.sum_point from fl_plugin_pointmanage_exchange_list e join fl_member_info m on m.id = e.uid order by e.id"));
            }
        }
    }
}
