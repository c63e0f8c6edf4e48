/*
 * The tests drive the user-fission plug-in through a TestHost that can take extra host settings.
 * Start turns on the inviter and invitee rewards and makes the inviter reward immediate; each test
 * then adjusts the static Config. Tests send friend applications, friend-added events, messages
 * and order notices, then check the printed replies, payment lines and the member, point-log and
 * application tables. Several tests read the generated invitation poster back as a bitmap. They
 * decode its QR code from a 175-pixel square at a fixed position and sample pixels for colour.
 */
using Api.Framework.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using UserFission;
using UserFission.Entitys;
using Xunit;

namespace Backend.Tests
{
    public class UserFissionTests
    {
        static TestHost Start(Dictionary<string, string> settings = null)
        {
            var host = new TestHost(null, settings);
            // The reward switches are set after the host has started, so they take effect on its
            // live Config.
            UserFissionPlugin.Config.SuperiorSumSwitch = SwitchType.打开;
            UserFissionPlugin.Config.SuperiorRewardWay = ReferralJackpotType.推荐新人立马奖励;
            UserFissionPlugin.Config.SubordinateSumSwitch = SwitchType.打开;
            return host;
        }

        [Fact]
        public void ApplicationIsStoredAndAcceptedAfterTheDelay()
        {
            using (var host = Start())
            {
                // A one-second delay before accepting lets the test see the stored application
                // before the acceptance.
                UserFissionPlugin.Config.Retardation = 1;
                // An application prints nothing at once; its acceptance comes later.
                Assert.Empty(host.Run("apply wxid_new 新人 你好"));
                // The application is stored as waiting for review, together with its greeting.
                Assert.Equal("state=待审核 | message=你好", host.Run("sql select state, message from fl_plugin_userfission_applyfriend_info")[0]);
                // WaitFor polls for about ten seconds and returns without failing, so the next
                // assertion is what checks that acceptance happened.
                host.WaitFor("-> agree friend wxid_new");
                Assert.Contains("-> agree friend wxid_new", host.Host.Output);
                // Accepting also adds the applicant to the robot's friend list.
                Assert.True(host.Host.Robot.Friends.ContainsKey("wxid_new"));
            }
        }

        [Fact]
        public void NewFriendFromACardIsBoundAndRewarded()
        {
            using (var host = Start())
            {
                // The invitee's reward is paid as a red packet instead of points.
                UserFissionPlugin.Config.Subordinate_RechargeType = RechargeType.发送红包;
                UserFissionPlugin.Config.Retardation = 0;
                // wxid_ref becomes member 1 first, and robot 1 gets a payment password row. The
                // application carries wxid_ref as the referrer from a shared card.
                host.Run("msg wxid_ref hi", "sql insert into fl_weixin_password (robot_id, password) values (1, '123456')", "apply wxid_new 新人 你好 wxid_ref 老王");
                host.WaitFor("-> agree friend wxid_new");
                // The friend-added event is what binds the newcomer and pays both rewards.
                var output = host.Run("friend wxid_new 新人");
                // The inviter's reward is random; the pattern accepts 0.05 to 0.09, 0.1, and 0.10
                // to 0.15.
                Assert.Matches(@"^-> wxid_ref: 一一一一推 荐 成 功一一一一\r\n【使用者】新人\r\n【奖励额】0\.(0[5-9]|1[0-5]?) 积分", output[0]);
                // The red packet accepts 0.08 to 0.09, 0.1 and 0.10 to 0.18 yuan.
                Assert.Matches(@"^-> pay wxid_new: 0\.(0[89]|1[0-8])元 发红包 获得奖励", output[1]);
                Assert.Equal("-> wxid_new: 新人\r\n我是自动查券+返利的机器人,赶紧分享宝贝给我试试吧!", output[2]);
                // The newcomer's points stay at 0 because the reward went out as a red packet.
                Assert.Equal("inviter_id=1 | cur_point=0", host.Run("sql select inviter_id, cur_point from fl_member_info where username = 'wxid_new'")[0]);
            }
        }

        [Fact]
        public void InvitationCodeBindsOnceAndNotToOneself()
        {
            using (var host = Start())
            {
                host.Run("msg wxid_ref hi");
                // The code belongs to member 1, wxid_ref.
                var code = Tools.FindInvitationCode(1);
                // A member sending their own code is refused.
                Assert.Contains("自己的邀请码", host.Run("msg wxid_ref " + code).Single());
                var bound = host.Run("msg wxid_b " + code).Single();
                Assert.Equal("-> wxid_b: 一一一一激 活 成 功一一一一\r\n【使用者】wxid_b\r\n【邀请人】wxid_ref\r\n\r\n已获得查优惠特权,赶紧试试吧!", bound);
                // Binding pays member 1 an inviter reward in the same 0.05 to 0.15 range.
                Assert.Matches(@"^cur_point=0\.(0[5-9]|1[0-5]?)$", host.Run("sql select cur_point from fl_member_info where id = 1")[0]);
                // A second binding by the same member is refused.
                Assert.Contains("请勿重复绑定", host.Run("msg wxid_b " + code).Single());
            }
        }

        [Fact]
        public void ForcedBindingAsksForACodeAndBindsAValidOne()
        {
            using (var host = Start())
            {
                // With forced binding on, an unbound member's ordinary message is answered only
                // with a request for a code.
                UserFissionPlugin.Config.ForcedBind = SwitchType.打开;
                host.Run("msg wxid_ref hi");
                var code = Tools.FindInvitationCode(1);
                Assert.Equal(new[] { "-> wxid_b: 请输入邀请码" }, host.Run("msg wxid_b 你好"));
                Assert.Contains("激 活 成 功", host.Run("msg wxid_b " + code).Single());
                // A valid code then binds the member to its owner, member 1.
                Assert.Equal("inviter_id=1", host.Run("sql select inviter_id from fl_member_info where username = 'wxid_b'")[0]);
            }
        }

        [Fact]
        public void CodeSentThroughAnotherKindOfClientIsBoundWithTheRedPacketAsPoints()
        {
            using (var host = Start())
            {
                UserFissionPlugin.Config.Subordinate_RechargeType = RechargeType.发送红包;
                host.Run("msg wxid_ref hi", "sql insert into fl_weixin_password (robot_id, password) values (1, '123456')");
                var code = Tools.FindInvitationCode(1);
                // The code comes in through a WebClient robot of another protocol, delivered on
                // the UI thread through OnUi.
                host.OnUi(() => host.Host.Deliver("wxid_b", null, code, new Chat.Framework.WXSdk.Events.WXReiceveFriendMsg(), new WebClient("wxid_robot", "小助手")));
                // A client that cannot send red packets gets the red-packet reward credited as
                // points instead, in the 0.08 to 0.18 range.
                Assert.Matches(@"^inviter_id=1 \| cur_point=0\.(0[89]|1[0-8]?)$", host.Run("sql select inviter_id, cur_point from fl_member_info where username = 'wxid_b'")[0]);
            }
        }

        [Fact]
        public void StoppedPluginIsSilentAndARestartWelcomesOnce()
        {
            using (var host = Start())
            {
                // While stopped, a new friend gets no welcome; only the stop line is printed.
                Assert.Equal(new[] { "stopped 用户裂变" }, host.Run("stop 用户裂变", "friend wxid_new 新人"));
                // After a restart the new friend is welcomed by exactly one line.
                Assert.Single(host.Run("start 用户裂变", "friend wxid_new2 新人二"), l => l.StartsWith("-> wxid_new2: "));
            }
        }

        [Fact]
        public void InvitationPosterIsMadeWithTheCode()
        {
            using (var host = Start())
            {
                var output = host.Run("msg wxid_a 生成邀请码");
                // A "please wait" line comes before the poster.
                Assert.Equal("-> wxid_a: 生成中,请稍等....", output[0]);
                // The second line has the form "-> wxid_a: (image <path>)"; this strips the frame
                // and keeps the file path.
                var poster = output[1].Substring("-> wxid_a: (image ".Length).TrimEnd(')');
                // The default QR code links to the robot's contact profile.
                Assert.Equal("weixin://contacts/profile/wxid_robot", DecodeQR(poster));
                // The third line repeats the member's invitation code and the robot's id.
                Assert.Contains("【邀请码】" + Tools.FindInvitationCode(1) + "\r\n【微信号】wxid_robot", output[2]);
            }
        }

        [Fact]
        public void PosterQRCodeHasTheRobotHeadImageFromItsAddressInTheMiddle()
        {
            // A local listener answers the first request only, with a red 40×40 PNG that stands
            // for the robot's head image.
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:18093/");
            listener.Start();
            listener.BeginGetContext(result =>
            {
                var context = listener.EndGetContext(result);
                using (var logo = new Bitmap(40, 40))
                using (var png = new MemoryStream())
                {
                    using (var g = Graphics.FromImage(logo)) g.Clear(Color.Red);
                    logo.Save(png, ImageFormat.Png);
                    context.Response.OutputStream.Write(png.ToArray(), 0, (int)png.Length);
                }
                context.Response.Close();
            }, null);
            // The robot_head_img setting points the host at the listener, so the poster can fetch
            // the head image from it.
            using (var host = Start(new Dictionary<string, string> { { "robot_head_img", "http://127.0.0.1:18093/head.png" } }))
            {
                // AutoPicture is on without being set, so the poster uses the automatic QR code
                // with the head image.
                Assert.True(UserFissionPlugin.Config.AutoPicture);
                var poster = host.Run("msg wxid_a 生成邀请码")[1].Substring("-> wxid_a: (image ".Length).TrimEnd(')');
                using (var image = new Bitmap(poster))
                {
                    // The QR square starts at (80, 45) and is 175 pixels wide, so (167, 132) is
                    // its middle, where the head image should be drawn in red.
                    var middle = image.GetPixel(80 + 87, 45 + 87);
                    Assert.True(middle.R > 200 && middle.G < 60 && middle.B < 60, middle.ToString());
                }
            }
            // The listener is closed only after the host is disposed, since the poster fetches the
            // image while the host is running.
            listener.Close();
        }

        /// <summary>
        /// Reads the QR code at the poster's QR position.
        /// </summary>
        static string DecodeQR(string path, int x = 80, int y = 45)
        {
            // Crops the 175-pixel square at (x, y) and decodes it; the defaults are the automatic
            // QR code's place on the poster.
            using (var poster = new System.Drawing.Bitmap(path))
            using (var part = poster.Clone(new System.Drawing.Rectangle(x, y, 175, 175), poster.PixelFormat))
                return Api.Framework.Tools.Util.DecodeQRCode(part);
        }

        [Fact]
        public void InvitationStatisticsListsTheInvited()
        {
            using (var host = Start())
            {
                // The template joins four placeholders with '|' so the reply can be compared
                // whole.
                UserFissionPlugin.Config.ObtainRecommendationStatistics = "[下级人数]|[完成首单人数]|[未完成首单人数]|[下级列表]";
                // Members 2 and 3 become member 1's invitees, and only member 2 gets a
                // finish_order of 2.
                host.Run("msg wxid_ref hi", "msg wxid_b hi", "msg wxid_c hi", "sql update fl_member_info set inviter_id = 1 where id > 1", "sql update fl_member_info set finish_order = 2 where id = 2");
                // The counts are 2 invited, 1 finished and 1 not; the list numbers each invitee
                // and joins them with Environment.NewLine.
                Assert.Equal("-> wxid_ref: 2|1|1|1.wxid_b" + System.Environment.NewLine + "2.wxid_c", host.Run("msg wxid_ref 邀请统计").Single());
            }
        }

        [Fact]
        public void FirstOrderRewardsTheInviter()
        {
            using (var host = Start())
            {
                // The inviter is rewarded only when the invitee's first order comes in, not when
                // the invitee is bound.
                UserFissionPlugin.Config.SuperiorRewardWay = ReferralJackpotType.新人完成首单奖励;
                // wxid_b sends a Pinduoduo order number, which binds that order to wxid_b; wxid_b
                // is then made member 1's invitee with finish_order 1.
                host.Run("msg wxid_ref hi", "msg wxid_b 123456-123456789012345", "sql update fl_member_info set inviter_id = 1, finish_order = 1 where id = 2");
                // The payment notice for that order is the first order, and it writes the
                // inviter's reward to the point log.
                host.Run("notice pdd 123456-123456789012345 付款提醒");
                Assert.Matches(@"^member_id=1 \| point=0\.(0[5-9]|1[0-5]?) \| remark=首单奖励:推荐新人wxid_b-wxid_b", host.Run("sql select member_id, point, remark from fl_point_log")[0]);
            }
        }

        [Fact]
        public void NewFriendIsInvitedIntoAListedGroup()
        {
            using (var host = Start())
            {
                // The robot's invite list holds only group 5; group 4 is also a contact and must
                // not be used.
                UserFissionPlugin.Config.InviteGroupInfo["wxid_robot"] = new wx_info { groupIds = { "5@chatroom" } };
                host.Run("contact 4@chatroom 别的群", "contact 5@chatroom 福利群");
                // A new friend is invited into the listed group.
                Assert.Contains("-> invite wxid_new into 5@chatroom", host.Run("friend wxid_new 新人"));
                // With onoff set true, the next new friend gets no invite.
                UserFissionPlugin.Config.InviteGroupInfo["wxid_robot"].onoff = true;
                Assert.DoesNotContain("-> invite wxid_b into 5@chatroom", host.Run("friend wxid_b 小白"));
                // With no entry for the robot, a new friend makes the plug-in print no log line of
                // its own in the host's whole output.
                UserFissionPlugin.Config.InviteGroupInfo.Clear();
                host.Run("friend wxid_c 小陈");
                Assert.DoesNotContain(host.Host.Output, l => l.StartsWith("[用户裂变]"));
            }
        }

        [Fact]
        public void OrderNoticeInvitesIntoAGroupOnceEnoughOrdersAreFinished()
        {
            using (var host = Start())
            {
                // Group invites are triggered by an order count, with a threshold of 2 finished
                // orders.
                UserFissionPlugin.Config.InvitegroupWay = true;
                UserFissionPlugin.Config.FinishOrder_Rule = 2;
                UserFissionPlugin.Config.InviteGroupInfo["wxid_robot"] = new wx_info { groupIds = { "5@chatroom" } };
                host.Run("contact 5@chatroom 福利群", "msg wxid_b 123456-123456789012345", "sql update fl_member_info set finish_order = 1 where username = 'wxid_b'");
                // At finish_order 1 the notice is below the threshold, so nobody is invited.
                Assert.DoesNotContain("-> invite wxid_b into 5@chatroom", host.Run("notice pdd 123456-123456789012345 付款提醒"));
                host.Run("sql update fl_member_info set finish_order = 2 where username = 'wxid_b'");
                // At finish_order 2 the same notice invites the member.
                Assert.Contains("-> invite wxid_b into 5@chatroom", host.Run("notice pdd 123456-123456789012345 付款提醒"));
            }
        }

        [Fact]
        public void SettingsWindowChangeSurvivesRestart()
        {
            using (var host = Start())
            {
                host.Run("show 用户裂变");
                var form = host.OpenForm<MainForm>();
                // The value is changed while the window is open, and the window is closed before
                // the restart; the assertion shows that the value was stored.
                host.OnUi(() => { UserFissionPlugin.Config.Retardation = 3; form.Close(); return 0; });
                host.Restart();
                Assert.Equal(3, UserFissionPlugin.Config.Retardation);
            }
        }

        [Fact]
        public void WindowKeepsGroupInvitesForTheTickedGroups()
        {
            using (var host = Start())
            {
                host.Run("contact 5@chatroom 福利群", "contact 6@chatroom 闲聊群", "show 用户裂变");
                var form = host.OpenForm<MainForm>();
                host.OnUi(() =>
                {
                    // The tree holds one node per robot, keyed by robot id, with a child per group
                    // keyed by group id and labelled with the group's name.
                    var robot = TestHost.Find<TreeView>(form, "treeView_group").Nodes["wxid_robot"];
                    Assert.Equal(new[] { "福利群", "闲聊群" }, robot.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    // Ticks group 5 only, switches on inviting by order count, and sets the
                    // threshold to 2.
                    robot.Nodes["5@chatroom"].Checked = true;
                    TestHost.Find<CheckBox>(form, "checkBox_invitegroupWay").Checked = true;
                    TestHost.Find<TextBox>(form, "textBox_finishOrder").Text = "2";
                    form.Close();
                    return 0;
                });
                host.Restart();
                // After the restart the groups are not among the contacts; closing keeps them.
                host.Run("show 用户裂变");
                form = host.OpenForm<MainForm>();
                host.OnUi(() => { form.Close(); return 0; });
                // The entry kept only group 5, and its onoff stays false.
                var info = UserFissionPlugin.Config.InviteGroupInfo["wxid_robot"];
                Assert.False(info.onoff);
                Assert.Equal(new[] { "5@chatroom" }, info.groupIds);
                Assert.True(UserFissionPlugin.Config.InvitegroupWay);
                Assert.Equal(2, UserFissionPlugin.Config.FinishOrder_Rule);
            }
        }

        [Fact]
        public void PosterDesignerMovesTheQRCodeAndSetsItsText()
        {
            using (var host = Start())
            {
                // A plain blue 100×100 image is used as the background, so a blue pixel on the
                // poster shows that the background was applied.
                var background = System.IO.Path.Combine(host.DataFolder, "bg.png");
                using (var image = new Bitmap(100, 100))
                {
                    using (var g = Graphics.FromImage(image)) g.Clear(Color.Blue);
                    image.Save(background);
                }
                host.Run("show 用户裂变");
                var form = host.OpenForm<MainForm>();
                // The background button opens a file dialog titled "选择背景图". The path is typed into
                // its editable combo box, and Open is clicked.
                host.Click(TestHost.Find<Button>(form, "button_background"));
                var dialog = host.WaitForm<Form>(f => f.Text == "选择背景图");
                host.OnUi(() => { TestHost.All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = background; return 0; });
                host.Click(TestHost.All(dialog).OfType<Button>().First(b => b.Text == "Open"));
                host.OnUi(() =>
                {
                    var qrcode = TestHost.Find<PictureBox>(form, "pBox_QRcode");
                    // A press at (5, 5) then a move to (25, 45) with the left button held drags
                    // the QR box 20 pixels right and 40 down.
                    Mouse(qrcode, "OnMouseDown", 5, 5);
                    Mouse(qrcode, "OnMouseMove", 25, 45);
                    // Turns off the automatic QR code so the poster encodes the typed text, and
                    // hides the second text label.
                    TestHost.Find<CheckBox>(form, "checkBox_autoQrCode").Checked = false;
                    TestHost.Find<TextBox>(form, "textBox_qrcode").Text = "https://example.com/join";
                    TestHost.Find<CheckBox>(form, "checkBox_txt2").Checked = false;
                    form.Close();
                    return 0;
                });
                host.Restart();
                // Controlsdic holds each designer control's settings as JSON, keyed by control
                // name.
                var panels = JsonConvert.DeserializeObject<Dictionary<string, Controls>>(UserFissionPlugin.Config.Controlsdic);
                // The stored QR position reflects the drag.
                Assert.Equal(new Point(119, 105), panels["pBox_QRcode"].C_Point);
                Assert.False(panels["lbltxt2"].C_Visible);
                // lbltxt1 keeps its default font and colour, as the designer stored them.
                Assert.Equal("\"宋体, 16pt\"", panels["lbltxt1"].T_FontJson);
                Assert.Equal(Color.FromArgb(51, 255, 33), panels["lbltxt1"].T_ForeColor);
                var poster = host.Run("msg wxid_a 生成邀请码")[1].Substring("-> wxid_a: (image ".Length).TrimEnd(')');
                // The poster's QR code now sits at (100, 85) and encodes the typed text.
                Assert.Equal("https://example.com/join", DecodeQR(poster, 100, 85));
                // The poster's top-left pixel comes from the blue background.
                using (var image = new Bitmap(poster)) Assert.True(image.GetPixel(5, 5).B > 200 && image.GetPixel(5, 5).R < 50);
            }
        }

        /// <summary>
        /// A mouse event on the control with the left button held, as the user's drag makes it.
        /// </summary>
        static void Mouse(Control control, string method, int x, int y) =>
            typeof(Control).GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
    }
}
