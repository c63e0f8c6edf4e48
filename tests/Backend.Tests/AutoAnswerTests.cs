using Api.Framework;
using AutoAnswer;
using Microsoft.JScript;
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// Starts the stand-in chatbot on the port of the tests' App.config.
    /// </summary>
    public sealed class ChatbotFixture : IDisposable
    {
        /// <summary>
        /// The address has to agree with the chatbot address in the tests' App.config, or the
        /// plugin's requests would not reach this server.
        /// </summary>
        readonly ChatbotServer.ChatbotServer server = new ChatbotServer.ChatbotServer("http://127.0.0.1:18091/");
        public void Dispose() => server.Dispose();
    }

    public class AutoAnswerTests : IClassFixture<ChatbotFixture>
    {
        /// <summary>
        /// Inserts a library row through the shared session, with keyword and content passed
        /// through escape first. The tests below use pattern 0 as an exact match, 1 as a substring
        /// match and 2 as a regular expression. alert set to 1 asks for a staff alert after the
        /// reply.
        /// </summary>
        static void AddEntry(string keyword, int pattern, string content, int alert = 0)
        {
            ApiClient.GetSession().Insert(new AutoAnswer.Entitys.fl_plugin_autoanswer_userdefinedlibrary
            {
                antistop = GlobalObject.escape(keyword), match_pattern = pattern, chat_type = "1", content = GlobalObject.escape(content), is_alert_admin = alert,
            });
        }

        [Fact]
        public void ChatbotAnswersAndItsErrorCodeFallsBackToTheLibrary()
        {
            using (var host = new TestHost())
            {
                AutoAnswerPlugin.Config.TuLing_OnOff = true;
                AutoAnswerPlugin.Config.TuLing_apikey = "key1";
                AddEntry("天气", 1, "晴");
                Assert.Equal(new[] { "-> wxid_a: 收到：今天天气" }, host.Run("msg wxid_a #今天天气"));
                // An empty key makes the chatbot return an error code. The plugin then writes
                // 图灵响应异常 to the host output and answers from the library, where 天气 is a substring
                // of the message.
                AutoAnswerPlugin.Config.TuLing_apikey = "";
                Assert.Equal(new[] { "-> wxid_a: 晴" }, host.Run("msg wxid_a #今天天气"));
                Assert.Contains("[问答插件] 图灵响应异常", host.Host.Output);
            }
        }

        [Fact]
        public void ExactMatchGivesOneOfTheAlternatives()
        {
            using (var host = new TestHost())
            {
                // Alternatives in one entry are separated by a 分割线 line between \r\n pairs. The
                // test only checks that each of the three replies is one of the two.
                AddEntry("价格", 0, "回复A\r\n-----------分割线-----------\r\n回复B");
                var replies = host.Run("msg wxid_a 价格", "msg wxid_a 价格", "msg wxid_a 价格");
                Assert.Equal(3, replies.Count);
                Assert.All(replies, r => Assert.Contains(r, new[] { "-> wxid_a: 回复A", "-> wxid_a: 回复B" }));
            }
        }

        [Fact]
        public void SubstringAndRegexMatchFromTheCache()
        {
            using (var host = new TestHost())
            {
                AddEntry("退货", 1, "七天无理由");
                AddEntry(@"\d+号", 2, "收到编号");
                // 怎么退货呢 contains 退货, so mode 1 matches. 我的是12号 fits \d+号 as a regular expression,
                // so mode 2 matches although the keyword text itself is not in the message.
                Assert.Equal(new[] { "-> wxid_a: 七天无理由", "-> wxid_a: 收到编号" }, host.Run("msg wxid_a 怎么退货呢", "msg wxid_a 我的是12号"));
            }
        }

        [Fact]
        public void EachKeywordMatchesOnlyInItsOwnWay()
        {
            using (var host = new TestHost())
            {
                AutoAnswerPlugin.Config.Is_Auto_Answer = true;
                AutoAnswerPlugin.Config.DefaultContents.Add("亲，请稍等");
                AddEntry("价格", 0, "请看详情");
                AddEntry("c++", 1, "C加加");
                // 价格多少 is not exactly 价格, so mode 0 misses and the default reply answers. c++ is
                // found as plain text in mode 1, so its + signs are not read as regex. 你好 matches
                // nothing and also gets the default reply, which Is_Auto_Answer switched on.
                Assert.Equal(new[] { "-> wxid_a: 亲，请稍等", "-> wxid_b: C加加", "-> wxid_c: 亲，请稍等" }, host.Run("msg wxid_a 价格多少", "msg wxid_b 学c++", "msg wxid_c 你好"));
            }
        }

        [Fact]
        public void StoppedPluginIsSilentAndARestartAnswersOnce()
        {
            using (var host = new TestHost())
            {
                AddEntry("地址", 1, "杭州");
                // While the plugin is stopped, the message produces no line after the stop notice.
                // After a start, the same message gets exactly one reply.
                Assert.Equal(new[] { "stopped 问答插件" }, host.Run("stop 问答插件", "msg wxid_a 地址"));
                Assert.Equal(new[] { "started 问答插件", "-> wxid_a: 杭州" }, host.Run("start 问答插件", "msg wxid_a 地址"));
            }
        }

        [Fact]
        public void StaffAlertIsSentAfterTheReply()
        {
            using (var host = new TestHost())
            {
                AddEntry("人工", 1, "客服马上到", 1);
                // An entry with alert 1 gives three lines in order: the reply, a 钉钉 notice that
                // names the robot account and ends with the caller's text, and a mail notice.
                var output = host.Run("msg wxid_a 转人工");
                Assert.Equal("-> wxid_a: 客服马上到", output[0]);
                Assert.StartsWith("[钉钉] 呼叫客服\r\n————\r\n微信账号：wxid_robot", output[1]);
                Assert.EndsWith("呼叫内容：转人工", output[1]);
                Assert.StartsWith("[邮件 admin@localhost] 客户留言提醒\r\n呼叫客服", output[2]);
            }
        }

        [Fact]
        public void DefaultReplyIsMutedAfterTheOperatorWrites()
        {
            using (var host = new TestHost())
            {
                AutoAnswerPlugin.Config.Is_Auto_Answer = true;
                AutoAnswerPlugin.Config.DefaultContents.Add("亲，请稍等");
                Assert.Equal(new[] { "-> wxid_a: 亲，请稍等" }, host.Run("msg wxid_a 在吗"));
                // After the operator writes to wxid_b with the self command, that contact gets no
                // default reply. wxid_a, who got no operator message, still gets one, so the
                // muting applies to each contact separately.
                Assert.Empty(host.Run("self wxid_b 您好，我是客服", "msg wxid_b 在吗"));
                Assert.Equal(new[] { "-> wxid_a: 亲，请稍等" }, host.Run("msg wxid_a 在吗"));
            }
        }

        [Fact]
        public void UnmatchedMessageIsLoggedEscaped()
        {
            using (var host = new TestHost())
            {
                AutoAnswerPlugin.Config.Is_Log = true;
                host.Run("msg wxid_a 怎么退货");
                // With logging on, a message that matches no entry is stored with its content in
                // escaped form and status 1.
                Assert.Equal("content=%u600E%u4E48%u9000%u8D27 | useraccount=wxid_a | status=1", host.Run("sql select content, useraccount, status from fl_plugin_autoanswer_log")[0]);
            }
        }

        [Fact]
        public void SettingsWindowClearsLogsAndKeepsTheSwitchAndTheDefaultReply()
        {
            using (var host = new TestHost())
            {
                // Two log rows are inserted: a, dated long ago, and b, two days old.
                host.Run("sql insert into fl_plugin_autoanswer_log (content, datetime) values ('a', '2020-01-01 00:00:00'), ('b', '" + DateTime.Now.AddDays(-2).ToString("yyyy-MM-dd HH:mm:ss") + "')");
                host.Run("show 问答插件");
                var main = host.OpenForm<AutoAnswer.MainForm>();
                host.Click(TestHost.Find<LinkLabel>(main, "linkLabel_clear"));
                var clear = host.WaitForm<ClearForm>();
                host.OnUi(() => { TestHost.Find<NumericUpDown>(clear, "numericUpDown_Day1").Value = 7; return 0; });
                host.Click(TestHost.Find<LinkLabel>(clear, "linkLabel_clear"));
                // Each clear reports through a message box titled 友情提示, which the test closes
                // before querying.
                host.CloseMessageBox("友情提示");
                // With 7 days set, only rows older than seven days go, so a is removed and the
                // two-day-old b stays.
                Assert.Equal("content=b", host.Run("sql select content from fl_plugin_autoanswer_log")[0]);
                host.Click(TestHost.Find<LinkLabel>(clear, "linkLabel_allclear"));
                host.CloseMessageBox("友情提示");
                Assert.Equal("(0 rows)", host.Run("sql select content from fl_plugin_autoanswer_log")[0]);
                // Clicking the bck_Is_Log toggle changes the log switch. The assertion after the
                // restart shows the switch was saved as on.
                host.Click(TestHost.Find<Control>(clear, "bck_Is_Log"));
                host.OnUi(() => { clear.Close(); return 0; });
                host.SetInGrid(main, "Is_Auto_Answer", true);
                host.EditInGrid(main, "DefaultContents", "亲，请稍等\n");
                host.OnUi(() => { main.Close(); return 0; });
                // After the restart, the default reply answers 在吗, so both grid edits were kept.
                host.Restart();
                Assert.True(AutoAnswerPlugin.Config.Is_Log);
                Assert.Equal(new[] { "-> wxid_a: 亲，请稍等" }, host.Run("msg wxid_a 在吗"));
            }
        }

        [Fact]
        public void WindowAddsEditsAndDeletesALibraryEntry()
        {
            using (var host = new TestHost())
            {
                host.Run("show 问答插件");
                var form = host.OpenForm<AutoAnswer.MainForm>();
                host.OnUi(() =>
                {
                    TestHost.Find<TabControl>(form, "tabControl1").SelectedIndex = 1;
                    TestHost.Find<TextBox>(form, "textBox_antistop").Text = "地址";
                    TestHost.Find<TextBox>(form, "textBox_content").Text = "杭州";
                    return 0;
                });
                host.Click(TestHost.Find<Button>(form, "button_add"));
                // The entry added in the window answers at once, without a restart.
                Assert.Equal(new[] { "-> wxid_a: 杭州" }, host.Run("msg wxid_a 地址"));
                var list = TestHost.Find<ListView>(form, "listView_library");
                host.OnUi(() =>
                {
                    // Edit and delete act on the selected row of listView_library, so the row is
                    // selected before each click.
                    list.Items[0].Selected = true;
                    TestHost.Find<TextBox>(form, "textBox_content").Text = "上海";
                    return 0;
                });
                host.Click(TestHost.Find<Button>(form, "button_edit"));
                Assert.Equal(new[] { "-> wxid_a: 上海" }, host.Run("msg wxid_a 地址"));
                host.OnUi(() => { list.Items[0].Selected = true; return 0; });
                host.Click(TestHost.Find<Button>(form, "button_delete"));
                // After the delete, the message gets no reply at all and the list holds no rows.
                Assert.Empty(host.Run("msg wxid_a 地址"));
                Assert.Equal(0, host.OnUi(() => list.Items.Count));
            }
        }
    }
}
