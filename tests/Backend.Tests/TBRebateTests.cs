/*
 * The tests drive the Taobao rebate plug-in through a TestHost. Start whitelists a group for
 * message supervision, then seeds a CPS member and a robot row with a chief slot ending 33 and a
 * deputy slot ending 44. Tests then send "msg", "group" and "notice" commands and check the
 * replies, the order, query and short-link tables, and the plug-in's static Config. Several checks
 * follow a short link back to its stored long URL with LongUrl.
 */
using Api.Framework.Enums;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TBRebate;
using Xunit;

namespace Backend.Tests
{
    public class TBRebateTests
    {
        /// <summary>
        /// The platform answers this goods id with the coat title below, a price of 299 and a
        /// coupon of 50, as the later assertions expect.
        /// </summary>
        const string CoatLink = "https://detail.tmall.com/item.htm?id=610000000001";
        const string CoatTitle = "冬季加厚保暖羽绒服男士中长款连帽外套韩版潮流宽松大码冬装";

        static TestHost Start()
        {
            var host = new TestHost();
            // The order-notice test uses this group, so its messages must pass supervision.
            MessageSupervises.MessageSupervisePlugin.Config.GroupWhiteList = new[] { "9@chatroom" };
            host.Run("sql insert into fl_cps_member (cpstype, username) values (1, 'tb_main')",
                "sql insert into fl_plugin_tbrebate_tbtgw (robot_id, pid_chief_cps_name, pid_chief, pid_chief_name, pid_deputy_cps_name, pid_deputy, pid_deputy_name, onoff) values (1, 'tb_main', 'mm_11_22_33', '主', 'tb_main', 'mm_11_22_44', '副', 0)");
            return host;
        }

        /// <summary>
        /// The long URL behind the host's short link at the end of a reply line.
        /// </summary>
        static string LongUrl(TestHost host, string reply)
        {
            // Takes the six-character code after "/s/" in the reply's short link.
            var code = System.Text.RegularExpressions.Regex.Match(reply, @"/s/(\w{6})").Groups[1].Value;
            // The first printed row has the form "url=<long url>", as the keyword test compares
            // it.
            return host.Run("sql select url from fl_short_url where code = '" + code + "'")[0];
        }

        [Fact]
        public void OrderIsSyncedBoundPerSubOrderAndGuarded()
        {
            using (var host = Start())
            {
                // Order 100000000000000002 has two sub-orders, and each gets its own reply line:
                // the lunch box first, then the coat.
                var bound = host.Run("msg wxid_a 100000000000000002");
                Assert.Equal(2, bound.Count);
                Assert.Contains("不锈钢保温饭盒", bound[0]);
                Assert.Contains("羽绒服", bound[1]);
                // One fl_order_alimama row is bound to member 1 for each of the two sub-orders.
                Assert.Equal("(2 rows)", host.Run("sql select * from fl_order_alimama where db_userid = 1").Last());
                // Once an order is bound, another user is refused it.
                Assert.Contains("已被其他用户绑定", host.Run("msg wxid_b 100000000000000002").Single());
                // The user who holds the order can send it again and gets both lines again.
                Assert.Equal(2, host.Run("msg wxid_a 100000000000000002").Count);
                // An order number the platform does not know is answered with "not found".
                Assert.Contains("找不到这个订单", host.Run("msg wxid_b 100000000000000009").Single());
            }
        }

        [Fact]
        public void GoodsLinkAndItsTklAreAnsweredFromThePlatform()
        {
            using (var host = Start())
            {
                // The template joins seven placeholders with '|' so the reply can be split into
                // fields.
                TaobaoRebatePlugin.Config.SearchSuccessWithCouponTip = "[商品标题]|[商品原价]|[优惠券金额]|[券后价]|[券后返利]|[购买淘口令]|[购买中间页地址]";
                var reply = host.Run("msg wxid_a " + CoatLink).Last().Substring("-> wxid_a: ".Length).Split('|');
                // The coupon price is 299 - 50 = 249, and the rebate on it is 25.52.
                Assert.Equal(new[] { CoatTitle, "299", "50", "249", "25.52" }, reply.Take(5));
                // The tkl field is eleven word characters between two '￥' signs.
                Assert.Matches("^￥\\w{11}￥$", reply[5]);
                // The middle-page field is a short link whose long URL carries the item id.
                Assert.Contains("itemId=610000000001", LongUrl(host, reply[6]));
                Assert.Equal("(1 rows)", host.Run("sql select * from fl_query_hist where itemid = '610000000001'").Last());
                // A different user who pastes the tkl inside other text gets the same goods back.
                Assert.StartsWith("-> wxid_b: " + CoatTitle + "|299|50", host.Run("msg wxid_b 复制这条" + reply[5] + "打开手淘").Last());
                // A goods id with no active offer is answered with "activity ended".
                Assert.Contains("活动已结束", host.Run("msg wxid_a https://item.taobao.com/item.htm?id=619999999999").Last());
            }
        }

        [Fact]
        public void KeywordAndTitleSearch()
        {
            using (var host = Start())
            {
                // A message starting with "找" triggers a keyword search.
                var found = host.Run("msg wxid_a 找羽绒服").Single();
                Assert.Contains("找到【羽绒服】相关宝贝", found);
                // The search URL uses the deputy slot and the URL-encoded keyword.
                Assert.Equal("url=https://ai.taobao.com/search/index.htm?pid=mm_11_22_44&key=%e7%be%bd%e7%bb%92%e6%9c%8d", LongUrl(host, found));
                // The coat's full title is answered as a goods search.
                Assert.Contains("【宝贝原价】299 积分", host.Run("msg wxid_c " + CoatTitle).Last());
                // Only part of the title gets no reply at all.
                Assert.Empty(host.Run("msg wxid_c 冬季加厚保暖羽绒服"));
            }
        }

        [Fact]
        public void QrImageOfAGoodsLinkIsSearched()
        {
            using (var host = Start())
            {
                // The file sits in the host's data folder, and TestHost.Dispose deletes that
                // folder.
                var path = Path.Combine(host.DataFolder, "qr.png");
                using (var generator = new QRCoder.QRCodeGenerator())
                using (var data = generator.CreateQrCode("https://item.taobao.com/item.htm?id=610000000002", QRCoder.QRCodeGenerator.ECCLevel.Q))
                using (var image = new QRCoder.QRCode(data).GetGraphic(4))
                    image.Save(path);
                // An image message has the form "[图片=<path>]"; the goods id read from its QR code
                // is answered like a pasted link.
                Assert.Contains("不锈钢保温饭盒\r\n【宝贝原价】49.9 积分", host.Run("msg wxid_a [图片=" + path + "]").Last());
            }
        }

        [Fact]
        public void OrderNoticesReachBuyerInvitersOwnerAndSettlements()
        {
            using (var host = Start())
            {
                // The updates make member 2 wxid_a's inviter and member 1 wxid_one's, and the
                // group record names member 3 as its owner. With ids given in first-contact order,
                // that is wxid_one, wxid_top and wxid_owner.
                host.Run("msg wxid_top hi", "msg wxid_one hi", "msg wxid_owner hi", "group 9@chatroom wxid_a 100000000000000001",
                    "sql update fl_member_info set inviter_id = 2 where username = 'wxid_a'",
                    "sql update fl_member_info set inviter_id = 1 where username = 'wxid_one'",
                    "sql insert into fl_create_info (groupid, robot_type, userid) values ('9@chatroom', 1, 3)");
                var paid = host.Run("notice taobao 100000000000000001 消费者通知");
                // A payment notice sends four messages: to the buyer, the first-level inviter, the
                // second-level inviter and the group owner.
                Assert.Equal(4, paid.Count);
                Assert.Contains("【一级提成积分】5.11", paid[1]);
                Assert.Contains("【二级提成积分】2.55", paid[2]);
                Assert.Contains("【群负责人提成积分】2.55", paid[3]);
                // With the settlement switches off, a settlement notice sends nothing.
                Assert.Empty(host.Run("notice taobao 100000000000000001 一级分销结算完成通知"));
                TaobaoRebatePlugin.Config.AgentReceivedCommissionSwitch = SwitchType.开启;
                TaobaoRebatePlugin.Config.PrincipalReceivedCommissionSwitch = SwitchType.开启;
                // With both switches on, each kind of settlement notice sends exactly one message.
                Assert.Single(host.Run("notice taobao 100000000000000001 一级分销结算完成通知"));
                Assert.Single(host.Run("notice taobao 100000000000000001 二级分销结算完成通知"));
                Assert.Single(host.Run("notice taobao 100000000000000001 群负责人结算完成通知"));
                // An empty first-level tip drops only that message, so three remain.
                TaobaoRebatePlugin.Config.OrderPaymentInform_OneLevelTip = "";
                paid = host.Run("notice taobao 100000000000000001 消费者通知");
                Assert.Equal(3, paid.Count);
                Assert.Contains("【二级提成积分】2.55", paid[1]);
                Assert.Contains("【群负责人提成积分】2.55", paid[2]);
            }
        }

        [Fact]
        public void StoppedPluginIsSilentAndARestartAnswersOnce()
        {
            using (var host = Start())
            {
                // While the plug-in is stopped, the only output is the stop line; the link gets no
                // answer.
                Assert.Equal(new[] { "stopped 淘宝返利" }, host.Run("stop 淘宝返利", "msg wxid_a " + CoatLink));
                // After a restart the link is answered by exactly one line, not once per start.
                Assert.Single(host.Run("start 淘宝返利", "msg wxid_a " + CoatLink), l => l.Contains(CoatTitle));
            }
        }

        [Fact]
        public void WindowSetsTheRobotsSlotsForTheNextSearch()
        {
            using (var host = Start())
            {
                host.Run("show 淘宝返利");
                var form = host.OpenForm<MainForm>();
                // Selects the second tab and the first robot, so the grid shows that robot's
                // slots.
                host.OnUi(() => { TestHost.Find<TabControl>(form, "tabControl1").SelectedIndex = 1; TestHost.Find<ListBox>(form, "listBox_robot").SelectedIndex = 0; return 0; });
                host.SetInGrid(form, "pid_deputy", "mm_11_22_55");
                // Saving shows a "友情提示" box, which must be closed before the test goes on.
                host.Click(TestHost.Find<Button>(form, "button_save"));
                host.CloseMessageBox("友情提示");
                // The next keyword search already uses the deputy slot just saved.
                Assert.Contains("pid=mm_11_22_55", LongUrl(host, host.Run("msg wxid_a 找羽绒服").Single()));
            }
        }
    }
}
