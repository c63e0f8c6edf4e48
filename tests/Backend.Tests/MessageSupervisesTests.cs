/*
 * Tests the interception plug-in by sending a video link and checking whether a later plug-in's
 * answer comes back; no answer means the message was cancelled. Each test sets fields on the
 * static Config and sometimes seeds member rows. It then sends private messages with "msg" and
 * group messages with "group" through Run.
 */
using Chat.Framework.WXSdk;
using MessageSupervises;
using System.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 005 runs first; 010's answer to a video link shows that a message got past it.
    /// </summary>
    public class MessageSupervisesTests
    {
        const string Link = "https://v.youku.com/v_show/id_XNDA2NjQ4.html";

        /// <summary>
        /// True when any output line carries the later plug-in's reply text.
        /// </summary>
        static bool Answered(TestHost host, string command) => host.Run(command).Any(l => l.Contains("播放链接"));

        [Fact]
        public void PrivateAndGroupBansCancelMessages()
        {
            using (var host = new TestHost())
            {
                // Group 1 is on the white list, so with private messages banned the group message
                // still gets through.
                MessageSupervisePlugin.Config.GroupWhiteList = new[] { "1@chatroom" };
                MessageSupervisePlugin.Config.ProhibitSL = true;
                Assert.False(Answered(host, "msg wxid_a " + Link));
                Assert.True(Answered(host, "group 1@chatroom wxid_a " + Link));
                MessageSupervisePlugin.Config.ProhibitSL = false;
                // The bans are swapped here: groups are banned and private messages are allowed.
                MessageSupervisePlugin.Config.ProhibitQL = true;
                Assert.False(Answered(host, "group 1@chatroom wxid_a " + Link));
                Assert.True(Answered(host, "msg wxid_a " + Link));
            }
        }

        [Fact]
        public void AdministratorPassesAndBlacklistIsCancelled()
        {
            using (var host = new TestHost())
            {
                // The first two messages create the member rows; status 1 marks the administrator
                // and status 2 the blacklist.
                host.Run("msg wxid_admin hi", "msg wxid_bad hi",
                    "sql update fl_member_info set status = 1 where username = 'wxid_admin'",
                    "sql update fl_member_info set status = 2 where username = 'wxid_bad'");
                // The administrator's message passes even from a group that was never put on the
                // white list.
                Assert.True(Answered(host, "group 9@chatroom wxid_admin " + Link));
                Assert.False(Answered(host, "msg wxid_bad " + Link));
            }
        }

        [Fact]
        public void GroupWhiteListAppliesWhenSwitchIsOn()
        {
            using (var host = new TestHost())
            {
                MessageSupervisePlugin.Config.GroupWhiteList = new[] { "1@chatroom" };
                Assert.True(Answered(host, "group 1@chatroom wxid_a " + Link));
                // With the switch on by default, a group off the list is cancelled.
                Assert.False(Answered(host, "group 2@chatroom wxid_a " + Link));
                MessageSupervisePlugin.Config.WhiteListSwitch = false;
                Assert.True(Answered(host, "group 2@chatroom wxid_a " + Link));
            }
        }

        [Fact]
        public void NicknameHoldingAListedWordIsCancelled()
        {
            using (var host = new TestHost())
            {
                MessageSupervisePlugin.Config.ProhibitNick = true;
                MessageSupervisePlugin.Config.ProhibitNickList = new[] { "微商" };
                // Only the nickname decides here, and wxid_w's nickname contains the listed word.
                host.Host.Robot.Friends["wxid_w"] = new Friend { UserName = "wxid_w", NickName = "微商小王" };
                host.Host.Robot.Friends["wxid_l"] = new Friend { UserName = "wxid_l", NickName = "小李" };
                Assert.False(Answered(host, "msg wxid_w " + Link));
                Assert.True(Answered(host, "msg wxid_l " + Link));
            }
        }

        [Fact]
        public void NinthMessageInsideTenSecondsBlacklistsTheSender()
        {
            using (var host = new TestHost())
            {
                // Eight messages in a row are stored, and none of them gets a reply.
                for (int i = 1; i <= 8; i++) Assert.Empty(host.Run("msg wxid_f 消息" + i));
                // The count comes back as "n=8", and Substring(2) drops the "n=".
                Assert.Equal("8", host.Run("sql select count(*) as n from fl_plugin_messagesupervises_messinfo")[0].Substring(2));
                // The ninth message inside ten seconds gets a single warning line, and the
                // sender's status becomes 2, the blacklist value.
                var output = host.Run("msg wxid_f 消息9");
                Assert.Single(output);
                Assert.Contains("发 言 过 快", output[0]);
                Assert.Equal("status=2", host.Run("sql select status from fl_member_info where username = 'wxid_f'")[0]);
                // After that, even the sender's link is cancelled.
                Assert.False(Answered(host, "msg wxid_f " + Link));
            }
        }

        [Fact]
        public void FrequencyCheckIsSkippedWhenItsSwitchIsOff()
        {
            using (var host = new TestHost())
            {
                MessageSupervisePlugin.Config.FrequencySwitch = false;
                for (int i = 1; i <= 9; i++) host.Run("msg wxid_f 消息" + i);
                // Nine quick messages leave status 0 when the frequency check is off.
                Assert.Equal("status=0", host.Run("sql select status from fl_member_info where username = 'wxid_f'")[0]);
            }
        }

        [Fact]
        public void StoppedPluginLetsMessagesThroughAndARestartChecksOnce()
        {
            using (var host = new TestHost())
            {
                // While the plug-in is stopped, the private-message ban has no effect.
                host.Run("stop 智能拦截");
                MessageSupervisePlugin.Config.ProhibitSL = true;
                Assert.True(Answered(host, "msg wxid_a " + Link));
                host.Run("start 智能拦截");
                host.Run("msg wxid_f 消息1", "msg wxid_f 消息2");
                // After the restart each message is stored once, so two messages make two rows.
                Assert.Equal("2", host.Run("sql select count(*) as n from fl_plugin_messagesupervises_messinfo")[0].Substring(2));
            }
        }
    }
}
