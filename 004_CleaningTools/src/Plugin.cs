/*
 * Runs a host plugin that, once started, loads its settings and starts a recurring CleaningThread
 * task; it also opens a settings window and shuts both down on Stop. On each tick the task may do
 * two jobs. In a nightly window it deletes a cache folder and old rows from several database
 * tables. Every autocleanday days it deletes non-friend contacts from each online iPad client. The
 * shared static Config must be loaded in Start before any tick reads it, and the friend-cleanup
 * schedule is saved back through Util.Save.
 */
using Api.Framework;
using Api.Framework.SDK;
using Api.Framework.Tools;
using Chat.Framework;
using Chat.Framework.WXSdk;
using Chat.Framework.WXSdk.Implement;
using Easy4net.Context;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace CleaningTools
{
    /// <summary>
    /// Host entry point: Start loads config and starts the timer, ShowForm manages a single window,
    /// and Stop tears both down.
    /// </summary>
    public class CleaningPlugin : Plugin
    {

        #region 构造函数
        public CleaningPlugin() : base()
        {

            // Display name, note and logo all come from the assembly resources.
            this.Name = Properties.Resources.PluginName;
            this.Note = Properties.Resources.PluginNote;
            this.Logo = Properties.Resources.清理专家;

        }
        #endregion


        #region 变量
        /// <summary>
        /// Shared with CleaningThread, which reads it on every tick; it stays null until Start has
        /// read it.
        /// </summary>
        public static Config Config = null;
        private MainForm mainForm = null;
        #endregion



        #region 创建插件
        /// <summary>
        /// 启动插件
        /// </summary>
        public override void Start()
        {
            try
            {

                // Loaded before the timer is created so that the first Run never sees a null
                // Config.
                Config = this.ReadConfig<Config>();


                CleaningThread.NewTimer<CleaningThread>(60, null);





            }
            catch (Exception ex)
            {
                // A failure here is only logged, so the plugin stays loaded with no timer running.
                this.OnLog(ex.Message);
            }
        }

        /// <summary>
        /// 显示窗口
        /// </summary>
        public override void ShowForm()
        {
            try
            {
                // A window is created only when none exists or the user closed the old one;
                // otherwise the existing window is reused.
                if (mainForm == null || mainForm.IsDisposed)
                {
                    mainForm = new MainForm();
                    mainForm.Show();
                }

                // Setting TopMost on and then off brings the window to the front without leaving
                // it pinned above other windows.
                mainForm.TopMost = true;
                mainForm.TopMost = false;
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }
        }

        /// <summary>
        /// 结束插件
        /// </summary>
        public override void Stop()
        {
            try
            {
                // The timer is stopped before the window is closed, so no further ticks run during
                // teardown.
                CleaningThread.Close<CleaningThread>();

                if (mainForm != null)
                {
                    mainForm.CloseForm();
                    // Cleared so that a later ShowForm builds a new window instead of touching a
                    // closed one.
                    mainForm = null;
                }

            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }
        }

        #endregion


    }


    /// <summary>
    /// Timer task that runs the nightly cache cleanup and the periodic removal of non-friends.
    /// </summary>
    internal class CleaningThread : Api.Framework.SDK.TimerTask
    {

        /// <summary>
        /// Time the cache cleanup last ran; the check compares only its day-of-month with today's.
        /// </summary>
        private DateTime delete_cache_time = DateTime.MinValue;


        public bool delete_friend_ing = false;

        /// <summary>
        /// 步骤：
        /// 循环所有在线的客户端，刷新联系人后取得所有的非好友列表！
        /// 产生一个循环，每次取非好友列表的第一个，发送删除动作，无论成功与否都移除此非好友！
        /// 执行下一个非好友列表的第一个！
        /// </summary>
        /// <param name="state"></param>
        /// <param name="timedOut"></param>
        public override void Run(object state, bool timedOut)
        {
            try
            {



                #region 定时清理
                // The cache cleanup runs only when the timing switch is on.
                if (CleaningPlugin.Config.timing)
                {
                    // Runs in the 02:30–02:59 window, once per day: a tick at 02:45 runs it, and
                    // later ticks that day are skipped because delete_cache_time now carries
                    // today's day.
                    if (delete_cache_time.Day != DateTime.Now.Day && (DateTime.Now.Hour >= 2 && DateTime.Now.Hour < 3 && DateTime.Now.Minute >= 30))
                    {
                        try
                        {
                            //=============================开始清理缓存1=================================
                            var path = Util.MapPath(Util.MapPath("Cache", true));
                            // The cache directory is deleted only if it exists, so a missing
                            // folder is not treated as an error.
                            if (System.IO.Directory.Exists(path))
                            {
                                Tools ts = new Tools();
                                ts.DelectDir(path);
                            }

                            //=============================开始清理缓存2================================= = = =

                            var session = ApiClient.GetSession();

                            // Each delete is guarded by TableExist because these tables may not
                            // exist in every database; rows older than seven days are removed,
                            // using a formatted timestamp string as the cutoff.
                            if (session.TableExist("fl_plugin_userfission_applyfriend_info"))
                                session.ExcuteSQL("delete from fl_plugin_userfission_applyfriend_info where crt_time<@crttime", new { crttime = DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd HH:mm:ss") });


                            if (session.TableExist("fl_plugin_autoanswer_log"))
                                session.ExcuteSQL("delete from fl_plugin_autoanswer_log where datetime<@crttime", new { crttime = DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd HH:mm:ss") });


                            // This table keeps only three days of rows, and its cutoff is passed
                            // as a DateTime rather than a string.
                            if (session.TableExist("fl_plugin_messagesupervises_messinfo"))
                                session.ExcuteSQL("delete from  fl_plugin_messagesupervises_messinfo where send_time < @time", new { time = DateTime.Now.AddDays(-3) });



                            EventClient.OnEvent(this, "清理管家：定时清理执行完毕!");
                        }
                        catch (Exception ex)
                        {
                            EventClient.OnEvent(this, "清理管家：" + ex.Message);
                        }
                        finally
                        {
                            // Set in finally, so a failed cleanup is not retried until the next
                            // day's window.
                            delete_cache_time = DateTime.Now;
                        }
                    }
                }


                #endregion





                if (CleaningPlugin.Config.switch_delete_friend)
                {
                    // Hours 2 through 4 inclusive, so from 02:00 to 04:59.
                    if (DateTime.Now.Hour >= 2 && DateTime.Now.Hour <= 4)
                    {

                        // A malformed stored time makes Parse throw; the outer catch reports it
                        // and the tick ends.
                        DateTime lastTime = DateTime.Parse(CleaningPlugin.Config.delete_friend_lastTime);
                        // For example, a last run at 02:37 with autocleanday 7 allows the next run
                        // only after 02:37 seven days later.
                        DateTime tt = lastTime.AddDays(CleaningPlugin.Config.autocleanday);



                        if (DateTime.Now > tt)
                        {
                            // The next reference time is today at 02:00 plus a random 0–119
                            // minutes. It is saved before any deletions start, so a crash or a
                            // long run does not cause a repeat inside the same window.
                            CleaningPlugin.Config.delete_friend_lastTime = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd 02:00:00")).AddMinutes(new Random().Next(0, 120)).ToString("yyyy-MM-dd HH:mm:ss");
                            Util.Save(CleaningPlugin.Config);

                            // Only iPad clients that are currently online take part.
                            var clients = Chat.Framework.ChatClient.WXClient.Values.Where(f => f.WeixinType == WeixinType.iPad && f.Status == WxStatus.ONLINE).ToList();

                            if (clients != null && clients.Count > 0)
                            {

                                for (var i = 0; i < clients.Count; i++)
                                {
                                    // DeleteFriend is passed as the callback that RefreshContact
                                    // receives for this client.
                                    clients[i].RefreshContact(DeleteFriend);


                                    // Waits three minutes between clients but not after the last
                                    // one, and does not wait once IsRunning is false.
                                    if (IsRunning && clients.Count != i + 1)
                                        Thread.Sleep(3 * 60 * 1000);

                                }

                            }





                        }


                    }




                }












            }
            catch (Exception ex)
            {
                // Any error in the tick is reported as an event, so the timer keeps running.
                EventClient.OnEvent(this, "清理专家：" + ex.Message);
            }
        }


        /// <summary>
        /// 取得一台机器上的所有非好友
        /// </summary>
        /// <param name="clients"></param>
        /// <returns></returns>
        public static List<Entity.UnFriends> GetUnFriend(List<KeyValuePair<string, WeixinBase>> clients)
        {
            // Builds one entry for each contact to remove, paired with the client that owns it.
            var result = new List<Entity.UnFriends>();

            // These reserved user names are never returned for deletion.
            string[] not_delete = { "fmessage", "floatbottle", "qmessage", "medianote", "qqmail" };

            foreach (var item in clients)
            {
                var client = item.Value as WXClientImpl_IPAD;

                // Clients that are not the iPad implementation, or that have no contact list, are
                // skipped.
                if (client == null || client.Friends == null)
                {
                    continue;
                }


                // A contact is kept only if its ChatRoomOwner is empty, its UserName is not
                // reserved and it has a non-empty Ticket.
                var friends = client.Friends.Values.Where(f => string.IsNullOrEmpty(f.ChatRoomOwner) && !not_delete.Contains(f.UserName) && !string.IsNullOrEmpty(f.Ticket)).ToList();

                foreach (var friend in friends)
                {
                    result.Add(new Entity.UnFriends(client, friend));
                }
            }


            return result;
        }


        /// <summary>
        /// Looks up the online iPad entry whose key matches the robot's WeixinHao and deletes its
        /// non-friends on a separate thread.
        /// </summary>
        private void DeleteFriend(WXClientImpl_IPAD robot)
        {


            var clients = Chat.Framework.ChatClient.WXClient.Where(f => f.Value.WeixinType == WeixinType.iPad && f.Key == robot.WeixinHao && f.Value.Status == WxStatus.ONLINE).ToList();

            if (clients != null && clients.Count > 0)
            {
                // The deletions run on their own thread, since the per-contact sleeps would
                // otherwise block the caller.
                var dt = new Thread(() =>
                {
                    try
                    {



                        var unFriends = GetUnFriend(clients);



                        // Works like a queue: it takes the first entry each time and removes it,
                        // so every contact is tried exactly once.
                        while (true)
                        {



                            //取出列表中的第一个
                            var unFriend = unFriends.FirstOrDefault();

                            //全部检查完毕
                            if (unFriend == null)
                            {
                                break;
                            }

                            try
                            {
                                //取得执行对象
                                var client = unFriend.Client;

                                // Contacts whose client has gone offline are skipped without a
                                // pause.
                                if (client.Status == WxStatus.ONLINE)
                                {
                                    client.DeleteFriend(unFriend.Friend.UserName);
                                    // Pauses cleansleep seconds between deletions; the default of
                                    // 3 gives 3000 ms.
                                    System.Threading.Thread.Sleep(CleaningPlugin.Config.cleansleep * 1000);
                                }



                            }
                            catch (Exception ex)
                            {
                                EventClient.OnEvent(this, "清理专家：" + ex.Message);
                                // The same pause also applies after a failure.
                                System.Threading.Thread.Sleep(CleaningPlugin.Config.cleansleep * 1000);
                            }



                            //即使执行失败，也要移除
                            unFriends.Remove(unFriend);





                        }


                    }
                    catch (Exception)
                    {

                    }

                });

                // As a background thread, it does not keep the process alive at shutdown.
                dt.IsBackground = true;
                dt.Start();

            }



        }





    }


    /// <summary>
    /// 插件配置
    /// </summary>
    [Config(Name = "插件-清理专家-配置")]
    public class Config
    {
        /// <summary>
        /// 定时执行
        /// </summary>
        public bool timing { get; set; }

        /// <summary>
        /// 定时执行
        /// </summary>
        public string timing_time { get; set; }


        /// <summary>
        /// 开关-自动化清理僵尸号
        /// </summary>
        public bool switch_delete_friend { get; set; }

        /// <summary>
        /// 僵尸粉休息时间
        /// </summary>
        public int cleansleep { get; set; }

        /// <summary>
        /// 每autocleanday天一次清理
        /// </summary>
        public int autocleanday { get; set; }


        /// <summary>
        /// 清理僵尸粉上一次时间
        /// </summary>
        public string delete_friend_lastTime { get; set; }



  

        /// <summary>
        /// Defaults used when no saved config exists.
        /// </summary>
        public Config()
        {
            timing = true;
            timing_time = "01:30";

            cleansleep = 3;

            autocleanday = 7;

            // The first reference time is today at 02:00 plus a random offset, so with
            // autocleanday 7 the first friend cleanup comes about a week later.
            delete_friend_lastTime = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd 02:00:00")).AddMinutes(new Random().Next(0, 120)).ToString("yyyy-MM-dd HH:mm:ss");


        }
    }
}
