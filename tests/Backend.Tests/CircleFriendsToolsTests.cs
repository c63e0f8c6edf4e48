/*
 * Drives the moments plug-in end to end through a TestHost. Each test seeds tables with "sql"
 * commands, sets fields on the plug-in's static Config, and feeds moments and clock ticks through
 * Run. It then checks the "-> " lines the host prints or the rows read back. Start gives every
 * test the same CPS account and one pid row for robot 1, and it turns liking off so like lines
 * appear only where a test turns it back on. The window tests act on the UI thread through OnUi,
 * Click and the message-box helpers. They close forms with BeginInvoke so the test thread is free
 * to answer the box the close raises.
 */
using Api.Framework.Tools.TBHelper;
using CircleFriendsTools;
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Weixin.CircleTools;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The task counts one-second ticks, so `tick 60` passes one minute of them.
    /// </summary>
    public class CircleFriendsToolsTests
    {
        static TestHost Start()
        {
            var host = new TestHost();
            // The robot's own pid here differs from the pid in OthersTkl, which is what lets the
            // reposting test tell a rewritten 淘口令 from the original.
            host.Run("sql insert into fl_cps_member (cpstype, username) values (1, 'tb_main')",
                "sql insert into fl_plugin_circletools_tgw (robot_id, pid_cps_name, pid, pid_name, onoff) values (1, 'tb_main', 'mm_11_22_77', '圈', 0)");
            // Set after the host is built; the tests that count likes set it back to true.
            CircleFriendsToolsPlugin.Config.AutoPraise = false;
            return host;
        }

        /// <summary>
        /// A 淘口令 of another promoter's pid, as the platform makes it.
        /// </summary>
        static string OthersTkl()
        {
            // A freshly built account object; it only fills the api argument that both lookups
            // take.
            var api = new Api.Framework.Cps.AlimamaApi(new Api.Framework.Model.fl_cps_member());
            var tb = new TbAnalysis();
            // The coupon URL carries pid mm_9_9_9, so the 淘口令 returned belongs to another promoter
            // and has to be replaced when the moment is reposted.
            return tb.FindTKL(tb.FindShortUrlBySrcUrl("https://uland.taobao.com/coupon/edetail?itemId=610000000001&pid=mm_9_9_9", api), "", "", api);
        }

        [Fact]
        public void MonitoredMomentIsRepostedOnceWithOwnTkl()
        {
            using (var host = Start())
            {
                // Only moments from this account are picked up for reposting.
                CircleFriendsToolsPlugin.Config.MonitorCrowd = "wxid_m";
                // An interval of 1 lets the sixty ticks below reach a monitor pass.
                CircleFriendsToolsPlugin.Config.MonitorIntervalTime = 1;
                var tkl = OthersTkl();
                // The text before the bar comes back as the moment, and the text after it, with
                // its 淘口令, comes back as the comment, as the asserts below show.
                host.Run("moment wxid_m 好物推荐：羽绒服|复制" + tkl + "打开手淘", "tick 60");
                host.WaitFor("-> comment");
                // Only lines starting "-> " are what the robot sent; the first is the moment and
                // the second is its comment.
                var output = host.Host.Output.Where(l => l.StartsWith("-> ")).ToList();
                Assert.Equal("-> moment: 好物推荐：羽绒服", output[0]);
                // Takes the ￥-wrapped 11-character code at the end of the comment; if the comment
                // lacks it, the group is empty and the next asserts fail.
                var own = System.Text.RegularExpressions.Regex.Match(output[1], "复制(￥\\w{11}￥)打开手淘$").Groups[1].Value;
                Assert.NotEqual(tkl, own);
                // The code differs from the original but still resolves to item 610000000001, so
                // only the pid was swapped.
                Assert.Equal("610000000001", new TbAnalysis().FindItemIdByUrlAndTklAndMkl(own, null));
                // Another minute of ticks sends nothing, so the same moment is not reposted.
                Assert.Empty(host.Run("tick 60").Where(l => l.StartsWith("-> ")));
                // With this transmit style the second moment is still posted, but the final assert
                // shows no comment beyond the first one.
                CircleFriendsToolsPlugin.Config.TransmitStyle = Enums.TransmitStyleType.仅转发原文;
                host.Run("moment wxid_m 第二条|" + tkl, "tick 60");
                host.WaitFor("-> moment: 第二条");
                // The only comment line in all output must be the one made for the first moment.
                Assert.DoesNotContain(host.Host.Output, l => l.StartsWith("-> comment") && l != output[1]);
            }
        }

        [Fact]
        public void CustomWebApiTextIsPostedWhenItChanges()
        {
            // A local HttpListener on a fixed port plays the custom web API and answers each
            // request with the current value of page.
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:18092/");
            listener.Start();
            var page = "第一版文案";
            listener.BeginGetContext(Serve, null);
            // Serve is a local function that reads page when each request arrives, so it picks up
            // the change made later in the test.
            void Serve(IAsyncResult result)
            {
                try
                {
                    var context = listener.EndGetContext(result);
                    var body = Encoding.UTF8.GetBytes(page);
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                    // Re-arming after each response keeps the listener answering the plug-in's
                    // repeated polls.
                    listener.BeginGetContext(Serve, null);
                }
                catch (ObjectDisposedException) { }
                catch (HttpListenerException) { }
            }
            using (var host = Start())
            {
                // The prefix registered above covers every path on that port, so /text reaches
                // Serve.
                CircleFriendsToolsPlugin.Config.CustomWebApi = "http://127.0.0.1:18092/text";
                CircleFriendsToolsPlugin.Config.CustomWebApiIntervalTime = 1;
                // Two ticks at interval 1 reach one poll, giving exactly one moment with the first
                // text.
                Assert.Equal(new[] { "-> moment: 第一版文案" }, host.Run("tick 2").Where(l => l.StartsWith("-> ")));
                page = "第二版文案";
                // The changed page comes back as a new moment on the next two ticks.
                Assert.Equal(new[] { "-> moment: 第二版文案" }, host.Run("tick 2").Where(l => l.StartsWith("-> ")));
            }
            listener.Close();
        }

        [Fact]
        public void FriendsMomentsAreLikedOnce()
        {
            using (var host = Start())
            {
                CircleFriendsToolsPlugin.Config.AutoPraise = true;
                CircleFriendsToolsPlugin.Config.AutoPraiseInterval = 1;
                // Two friends' moments, then a minute of ticks to reach a liking pass.
                host.Run("moment wxid_a 今天天气好", "moment wxid_b 晚饭", "tick 60");
                host.WaitFor("-> like");
                // A second minute must add no like, so the count stays at one per moment: 2.
                host.Run("tick 60");
                Assert.Equal(2, host.Host.Output.Count(l => l.StartsWith("-> like ")));
            }
        }

        [Fact]
        public void MonitorTickWithoutANewMomentLeavesTheLikesToGoOn()
        {
            using (var host = Start())
            {
                CircleFriendsToolsPlugin.Config.AutoPraise = true;
                CircleFriendsToolsPlugin.Config.AutoPraiseInterval = 1;
                // Monitoring and liking both run on ticks here; the test shows that a monitor pass
                // finding nothing new does not stop liking.
                CircleFriendsToolsPlugin.Config.MonitorIntervalTime = 1;
                host.Run("moment wxid_a 早安", "tick 60");
                host.WaitFor("-> like");
                // The first like is for wxid_a's moment, before any account is monitored.
                Assert.Contains(host.Host.Output, l => l.StartsWith("-> like ") && l.EndsWith(" of wxid_a"));
                CircleFriendsToolsPlugin.Config.MonitorCrowd = "wxid_m";
                host.Run("moment wxid_m 文案", "tick 60");
                host.WaitFor("-> moment: 文案");
                // A later moment from wxid_b must still be liked after the monitor has reposted
                // and then found nothing new.
                host.Run("moment wxid_b 晚饭", "tick 60");
                host.WaitFor(l => l.StartsWith("-> like ") && l.EndsWith(" of wxid_b"));
                Assert.Contains(host.Host.Output, l => l.StartsWith("-> like ") && l.EndsWith(" of wxid_b"));
            }
        }

        [Fact]
        public void ScheduledTaskIsPostedOnceAndOneTimeDaysAreDropped()
        {
            using (var host = Start())
            {
                // DayOfWeek counts Sunday as 0, so the array starts with the Sunday name, and
                // today holds the name the task table uses for the current day.
                var today = new[] { "周末", "周一", "周二", "周三", "周四", "周五", "周六" }[(int)DateTime.Now.DayOfWeek];
                // Any day other than today, so the first task keeps a day after today's run.
                var other = today == "周三" ? "周四" : "周三";
                // Two minutes in the past, so both tasks are already due when the ticks run.
                var time = DateTime.Now.AddMinutes(-2).ToString("HH:mm");
                // Both tasks have is_circulate 0; the first lists today and another day, while the
                // second lists only today.
                host.Run($"sql insert into fl_plugin_circletools_taskinfos (task_name, task_working_day, task_time, task_sendtext, is_circulate) values ('早安', '{today},{other}', '{time}', '早安，今天也要加油', 0), ('一次', '{today}', '{time}', '只发一次', 0)", "tick 60");
                host.WaitFor("-> moment: 只发一次");
                host.Run("tick 60");
                // Two moments in all after a second minute: each task was posted once and none was
                // repeated.
                Assert.Equal(2, host.Host.Output.Count(l => l.StartsWith("-> moment: ")));
                // Today is dropped from the first task's days, and the second task, left with no
                // day, is deleted, so one row holding only other remains.
                Assert.Equal(new[] { "task_working_day=" + other, "(1 rows)" }, host.Run("sql select task_working_day from fl_plugin_circletools_taskinfos"));
            }
        }

        [Fact]
        public void WindowEditsTasksImagesAndChecksTheMonitoredAccount()
        {
            using (var host = Start())
            {
                CircleFriendsToolsPlugin.Config.MonitorCrowd = "wxid_m";
                // contact registers wxid_m with the robot, and show opens the plug-in's window.
                host.Run("contact wxid_m 团长", "show 朋友圈工具");
                var main = host.OpenForm<MainForm>();
                host.Click(TestHost.Find<Button>(main, "button_add"));
                var task = host.WaitForm<SendTaskForm>();
                // Closes the new task form while it is still empty; BeginInvoke queues Close on
                // the UI thread so this thread can answer the box it raises.
                task.BeginInvoke(new Action(task.Close));
                // Answering Yes leaves the form open, since it is filled and closed again below.
                host.AnswerMessageBox("系统提示", DialogResult.Yes);
                Fill(host, task);
                task.BeginInvoke(new Action(task.Close));
                host.WaitForm<MainForm>(f => host.OnUi(() => TestHost.Find<ListView>(main, "listView_task").Items.Count == 1));
                // The checked list's text is stored as typed, comma and space included.
                Assert.Equal("task_name=晚安 | task_working_day=周一, 周五 | task_sendtext=晚安文案", host.Run("sql select task_name, task_working_day, task_sendtext from fl_plugin_circletools_taskinfos")[0]);
                // The edit button acts on the selected item of the second tab.
                host.OnUi(() => { TestHost.Find<TabControl>(main, "tabControl1").SelectedIndex = 1; TestHost.Find<ListView>(main, "listView_task").Items[0].Selected = true; return 0; });
                host.Click(TestHost.Find<Button>(main, "button_edit"));
                var edit = host.WaitForm<SendTaskForm>();
                host.OnUi(() => { TestHost.Find<TextBox>(edit, "memoEdit1").Text = "晚安，明天见"; return 0; });
                edit.BeginInvoke(new Action(edit.Close));
                // Column 4 of the list item shows the send text, so the wait ends once the edit
                // appears there.
                host.WaitForm<MainForm>(f => host.OnUi(() => TestHost.Find<ListView>(main, "listView_task").Items[0].SubItems[4].Text == "晚安，明天见"));
                // Editing the text leaves the working days unchanged.
                Assert.Equal("task_working_day=周一, 周五 | task_sendtext=晚安，明天见", host.Run("sql select task_working_day, task_sendtext from fl_plugin_circletools_taskinfos")[0]);
                host.OnUi(() => { TestHost.Find<ListView>(main, "listView_task").Items[0].Selected = true; return 0; });
                host.Click(TestHost.Find<Button>(main, "button_delete"));
                // The selected task's row is gone right after the delete click.
                Assert.Equal("(0 rows)", host.Run("sql select * from fl_plugin_circletools_taskinfos")[0]);

                host.Click(TestHost.Find<Button>(main, "button_image"));
                var image = host.WaitForm<ImageForm>();
                host.OnUi(() => { TestHost.Find<TextBox>(image, "memoEdit1").Text = "https://img.example.test/1.jpg"; image.Close(); return 0; });
                // A second client of another kind is registered in the global client map with
                // wxid_m as a friend, so the check reports on more than the robot.
                var web = new WebClient("wxid_web", "网页号");
                web.Friends["wxid_m"] = new Chat.Framework.WXSdk.Friend { UserName = "wxid_m" };
                Chat.Framework.ChatClient.WXClient["wxid_web"] = web;
                host.Click(TestHost.Find<Button>(main, "button_check"));
                var check = host.WaitForm<CheckForm>();
                // Both the robot and the extra client report the monitored account as normal.
                Assert.Contains("小助手(wxid_robot) 正常", host.OnUi(() => TestHost.Find<RichTextBox>(check, "richTextBox1").Text));
                Assert.Contains("网页号(wxid_web) 正常", host.OnUi(() => TestHost.Find<RichTextBox>(check, "richTextBox1").Text));
                host.OnUi(() => { check.Close(); return 0; });
                host.OnUi(() => { main.Close(); return 0; });
                // The restart reloads the config, so NetworkUrl shows that the URL was saved when
                // the image form closed.
                host.Restart();
                Assert.Equal("https://img.example.test/1.jpg", CircleFriendsToolsPlugin.Config.NetworkUrl);
            }
        }

        /// <summary>
        /// Types a task into the task window as the user does.
        /// </summary>
        static void Fill(TestHost host, SendTaskForm task) => host.OnUi(() =>
        {
            TestHost.Find<TextBox>(task, "textEdit1").Text = "晚安";
            // The checked combo is reached as a plain Control and given the days as text.
            TestHost.Find<Control>(task, "checkedComboBoxEdit1").Text = "周一, 周五";
            TestHost.Find<TextBox>(task, "memoEdit1").Text = "晚安文案";
            return 0;
        });

        [Fact]
        public void TaskWindowStaysOpenWhenSavingFailsAndTheUserGoesOn()
        {
            using (var host = Start())
            {
                // The trigger aborts every insert into the task table, so saving fails.
                host.Run("show 朋友圈工具", "sql create trigger disk_full before insert on fl_plugin_circletools_taskinfos begin select raise(abort, '磁盘已满'); end");
                var main = host.OpenForm<MainForm>();
                host.Click(TestHost.Find<Button>(main, "button_add"));
                var task = host.WaitForm<SendTaskForm>();
                Fill(host, task);
                // Closes the form once it is filled; the save fails, and the Yes answer to the box
                // keeps the form open.
                task.BeginInvoke(new Action(task.Close));
                host.AnswerMessageBox("系统提示", DialogResult.Yes);
                Assert.True(host.OnUi(() => task.Visible));
                // Dropping the trigger lets the next close save the task.
                host.Run("sql drop trigger disk_full");
                task.BeginInvoke(new Action(task.Close));
                // Only the second save wrote a row, so the list shows one task.
                host.WaitForm<MainForm>(f => host.OnUi(() => TestHost.Find<ListView>(main, "listView_task").Items.Count == 1));
                Assert.Equal("task_name=晚安 | task_sendtext=晚安文案", host.Run("sql select task_name, task_sendtext from fl_plugin_circletools_taskinfos")[0]);
                host.OnUi(() => { main.Close(); return 0; });
            }
        }
    }
}
