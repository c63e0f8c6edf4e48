/*
 * Each test drives the plugin through a TestHost by feeding it scripted command lines (messages,
 * start/stop/show, SQL queries) and checking the reply lines it returns. The tests cover answering
 * a supported video link with a six-character short code whose stored target is checked, silence
 * after a stop, a per-member trial countdown, ignoring unsupported links, and a settings change
 * that persists through a restart.
 */
using Api.Framework.Enums;
using System.Linq;
using VideoFission;
using Xunit;

namespace Backend.Tests
{
    public class VideoFissionTests
    {
        const string Link = "https://v.youku.com/v_show/id_XNDA2NjQ4.html";

        [Fact]
        public void SupportedLinkIsAnsweredWithAShortPlayLink()
        {
            using (var host = new TestHost())
            {
                // Each message gets its own reply, the plain text and the app-message XML carrying
                // the link in its url element, so two lines are expected.
                var output = host.Run("msg wxid_a 看看这个 " + Link, "msg wxid_a <appmsg appid=\"wx1\"><title>片</title><url>" + Link + "</url></appmsg>");
                Assert.Equal(2, output.Count);
                Assert.All(output, line => Assert.Matches(@"^-> wxid_a: 播放链接：http://127\.0\.0\.1:8090/s/\w{6}$", line));
                // The short code is the text after the last slash of the first reply.
                var code = output[0].Substring(output[0].LastIndexOf('/') + 1);
                var url = host.Run("sql select url from fl_short_url where code = '" + code + "'")[0];
                // The stored target must be one of the two parser prefixes followed by the escaped
                // original link.
                Assert.Matches(@"^url=(http://a\.parser-one\.example/\?url=|https://cdn\.parser-two\.example/k/\?url=)" + System.Text.RegularExpressions.Regex.Escape(Link) + "$", url);
            }
        }

        [Fact]
        public void StoppedPluginIsSilentAndARestartAnswersOnce()
        {
            using (var host = new TestHost())
            {
                // While the plugin is stopped, only the stop acknowledgement appears and the
                // message gets nothing.
                Assert.Equal(new[] { "stopped 视频裂变" }, host.Run("stop 视频裂变", "msg wxid_a " + Link));
                Assert.Single(host.Run("start 视频裂变", "msg wxid_a " + Link), l => l.Contains("播放链接"));
            }
        }

        [Fact]
        public void TrialUsesAreCountedDownPerMember()
        {
            using (var host = new TestHost())
            {
                VideoFissionPlugin.Config._Unlimited = SwitchType.关;
                VideoFissionPlugin.Config._Experience = SwitchType.开;
                VideoFissionPlugin.Config.ExperienceCount = 2;
                // The registered friend's nickname heads each reply; the settings test's reply
                // shows the raw id instead.
                host.Host.Robot.Friends["wxid_b"] = new Chat.Framework.WXSdk.Friend { UserName = "wxid_b", NickName = "小李" };
                var output = host.Run("msg wxid_b " + Link, "msg wxid_b " + Link, "msg wxid_b " + Link);
                Assert.StartsWith("-> wxid_b: 小李\r\n播放链接：http://127.0.0.1:8090/s/", output[0]);
                Assert.EndsWith("\r\n剩余次数：1次", output[0]);
                Assert.EndsWith("\r\n剩余次数：0次", output[1]);
                // With two trial uses, the third message gets the count of zero but no play link.
                Assert.Equal("-> wxid_b: 小李\r\n剩余次数：0次", output[2]);
                Assert.Equal("uid=1 | surplus=0", host.Run("sql select uid, surplus from fl_plugin_videofission_recorded_info")[0]);
            }
        }

        [Fact]
        public void MessageWithoutSupportedLinkGetsNoReply()
        {
            using (var host = new TestHost())
            {
                // Neither plain text nor a link on an unsupported host produces output.
                Assert.Empty(host.Run("msg wxid_a 你好", "msg wxid_a https://www.example.com/v/1.html"));
            }
        }

        [Fact]
        public void SettingsWindowSavesChangeThatSurvivesRestart()
        {
            using (var host = new TestHost())
            {
                host.Run("show 视频裂变");
                var form = host.OpenForm<MainForm>();
                Assert.Equal("视频裂变", host.OnUi(() => form.Text));
                // After Restart the switch still reads off, so the change saved from the grid was
                // persisted.
                host.SetInGrid(form, "01.无限制开关", SwitchType.关);
                host.OnUi(() => { form.Close(); return 0; });
                host.Restart();
                Assert.Equal(SwitchType.关, VideoFissionPlugin.Config._Unlimited);
                Assert.Equal(new[] { "-> wxid_a: wxid_a\r\n剩余次数：0次" }, host.Run("msg wxid_a " + Link));
            }
        }
    }
}
