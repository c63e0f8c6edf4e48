/*
 * Tests the rebate plug-in's order claims, goods-link answers, order notices, stop and start, and
 * its settings window. Start seeds two CPS accounts and one slot row for robot 1, and it
 * whitelists group 9 so group messages reach this plug-in. ShortLink rebuilds the short link an
 * answer should contain, so a test can check which pid and group were used.
 */
using Api.Framework.Enums;
using PDDRebate;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Backend.Tests
{
    public class PDDRebateTests
    {
        const string Order = "123456-123456789012345";
        const string CupLink = "https://mobile.yangkeduo.com/goods.html?goods_id=2000001";

        /// <summary>
        /// Two CPS accounts and the robot's slots: the main one for big buyers, the other for the
        /// rest; group 9 is on the interception plug-in's white list.
        /// </summary>
        static TestHost Start()
        {
            var host = new TestHost();
            MessageSupervises.MessageSupervisePlugin.Config.GroupWhiteList = new[] { "9@chatroom" };
            host.Run("sql insert into fl_cps_member (cpstype, username) values (2, 'pdd_main'), (2, 'pdd_small')",
                "sql insert into fl_plugin_pddrebate_pddtgw (robot_id, pid_chief_cps_name, pid_chief, pid_chief_name, pid_deputy_cps_name, pid_deputy, pid_deputy_name, onoff) values (1, 'pdd_main', '1001_100', '主店', 'pdd_small', '1001_200', '小店', 0)");
            return host;
        }

        static string ShortLink(string goodsId, string pid, int group)
        {
            // For goods 2000001, pid 1001_200 and group 0, this is the landing URL whose MD5 is
            // taken.
            var url = $"https://mobile.yangkeduo.com/duo_coupon_landing.html?goods_id={goodsId}&pid={pid}&group={group}";
            // BitConverter's hex has its dashes removed, and the first 8 characters, lower-cased,
            // become the link's path.
            using (var md5 = MD5.Create())
                return "https://p.pinduoduo.com/" + BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(url))).Replace("-", "").Substring(0, 8).ToLowerInvariant();
        }

        [Fact]
        public void OrderIsSyncedClaimedOnceAndGuarded()
        {
            using (var host = Start())
            {
                // The order is claimed from group 9, so the row checked below keeps that group id.
                var claimed = host.Run("group 9@chatroom wxid_a " + Order);
                Assert.Contains("【订单编号】123456-123456789012345\r\n【付款金额】16.9 元\r\n【返利积分】1.26 积分", claimed.Single());
                Assert.Equal("db_userid=1 | db_robotname=wxid_robot | db_robottype=1 | msg_groupid=9@chatroom | db_status=1001",
                    host.Run("sql select db_userid, db_robotname, db_robottype, msg_groupid, db_status from fl_order_pinduoduo")[0]);
                // The same member claiming again is told the order is already bound, and another
                // member is told it belongs to someone else.
                Assert.Contains("订单号已为绑定状态", host.Run("msg wxid_a " + Order).Single());
                Assert.Contains("已被其他用户绑定", host.Run("msg wxid_b " + Order).Single());
                // An unknown order number gets the not-found reply.
                Assert.Contains("找不到这个订单", host.Run("msg wxid_b 123456-999999999999999").Single());
            }
        }

        [Fact]
        public void GoodsLinkIsAnsweredWithCouponRebateAndLink()
        {
            using (var host = Start())
            {
                var output = host.Run("msg wxid_a " + CupLink);
                // The first reply is a holding line, and the answer follows it.
                Assert.Equal("-> wxid_a: 优惠信息查询中.....", output[0]);
                Assert.Contains("加厚保温杯 500ml\r\n【宝贝原价】29.9 积分\r\n【立即减免】3 积分\r\n【返利红包】2.02 积分", output[1]);
                // The answer for this member uses the deputy pid 1001_200 and group 0.
                Assert.Contains(ShortLink("2000001", "1001_200", 0), output[1]);
                Assert.Equal("itemid=2000001 | userid=1 | title=加厚保温杯 500ml", host.Run("sql select itemid, userid, title from fl_query_hist")[0]);
                // A goods item without a coupon shows the plain rebate with no discount line.
                var plain = host.Run("msg wxid_a https://mobile.yangkeduo.com/goods.html?goods_id=2000002").Last();
                Assert.Contains("纯棉毛巾 3条装\r\n【宝贝原价】15.9 积分\r\n【返利金额】1.59 积分", plain);
                // An unknown goods id gets the ended reply.
                Assert.Contains("活动已结束", host.Run("msg wxid_a https://mobile.yangkeduo.com/goods.html?goods_id=2999999").Last());
                // With the slot row gone and the host restarted, links get only the busy reply.
                host.Run("sql delete from fl_plugin_pddrebate_pddtgw");
                host.Restart();
                Assert.Equal("-> wxid_a: 系统繁忙，请稍后再试", host.Run("msg wxid_a " + CupLink).Last());
            }
        }

        [Fact]
        public void OrderNoticesReachBuyerInvitersAndGroupOwner()
        {
            using (var host = Start())
            {
                // The first three messages create members 1 to 3; the inviter ids and group
                // creator set below point at those members, giving wxid_a two levels of inviters
                // and a group owner.
                host.Run("msg wxid_top hi", "msg wxid_one hi", "msg wxid_owner hi", "group 9@chatroom wxid_a " + Order,
                    "sql update fl_member_info set inviter_id = 2 where username = 'wxid_a'",
                    "sql update fl_member_info set inviter_id = 1 where username = 'wxid_one'",
                    "sql insert into fl_create_info (groupid, robot_type, userid) values ('9@chatroom', 1, 3)");
                // The payment notice yields four lines: the group confirmation, then the
                // first-level, second-level and group-owner commissions.
                var paid = host.Run("notice pdd " + Order + " 付款提醒");
                Assert.StartsWith("-> 9@chatroom: 一一一一绑 定 成 功", paid[0]);
                Assert.Contains("【下级昵称】wxid_a\r\n【订单状态】付款订单\r\n【一级提成积分】0.25", paid[1]);
                Assert.Contains("【二级提成积分】0.13", paid[2]);
                Assert.Contains("【群负责人提成积分】0.13", paid[3]);
                Assert.Equal(4, paid.Count);
                // Settlement notices send nothing while the two commission switches are off.
                Assert.Empty(host.Run("notice pdd " + Order + " 订单结算"));
                RebatePlugin.Config.AgentReceivedCommissionSwitch = SwitchType.开启;
                RebatePlugin.Config.PrincipalReceivedCommissionSwitch = SwitchType.开启;
                // Once both switches are on, each settlement kind sends one line.
                Assert.Single(host.Run("notice pdd " + Order + " 订单结算"));
                Assert.Single(host.Run("notice pdd " + Order + " 直属团员结算"));
                Assert.Single(host.Run("notice pdd " + Order + " 群主结算"));
                // An empty first-level tip drops that line, leaving three.
                RebatePlugin.Config.OrderPaymentInform_OneLevelTip = "";
                paid = host.Run("notice pdd " + Order + " 付款提醒");
                Assert.Equal(3, paid.Count);
                Assert.Contains("【二级提成积分】0.13", paid[1]);
                Assert.Contains("【群负责人提成积分】0.13", paid[2]);
                // With the inviter cleared, [上级昵称] becomes empty, and only the group line is sent.
                RebatePlugin.Config.OrderPaymentTip = "上级：[上级昵称]|[订单号]";
                host.Run("sql update fl_member_info set inviter_id = 0 where username = 'wxid_a'");
                Assert.Equal(new[] { "-> 9@chatroom: 上级：|" + Order }, host.Run("notice pdd " + Order + " 付款提醒"));
            }
        }

        [Fact]
        public void StoppedPluginIsSilentAndARestartAnswersOnce()
        {
            using (var host = Start())
            {
                // While the plug-in is stopped the link gets no answer, and the only output is the
                // stop line.
                Assert.Equal(new[] { "stopped 拼多多返利" }, host.Run("stop 拼多多返利", "msg wxid_a " + CupLink));
                Assert.Single(host.Run("start 拼多多返利", "msg wxid_a " + CupLink), l => l.Contains("加厚保温杯"));
            }
        }

        [Fact]
        public void WindowSetsTheRobotsSlotsForTheNextLink()
        {
            using (var host = Start())
            {
                host.Run("show 拼多多返利");
                var form = host.OpenForm<MainForm>();
                // Selects the second tab and the first robot so the grid shows that robot's slots.
                host.OnUi(() => { TestHost.Find<TabControl>(form, "tabControl1").SelectedIndex = 1; TestHost.Find<ListBox>(form, "listBox_robot").SelectedIndex = 0; return 0; });
                // Changes the deputy pid, the one used for the goods link asked below.
                host.SetInGrid(form, "pid_deputy", "1001_300");
                host.Click(TestHost.Find<Button>(form, "button_save"));
                // Saving shows a prompt that has to be closed before the link is sent.
                host.CloseMessageBox("友情提示");
                Assert.Contains(ShortLink("2000001", "1001_300", 0), host.Run("msg wxid_a " + CupLink).Last());
            }
        }
    }
}
