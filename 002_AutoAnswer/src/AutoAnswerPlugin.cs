/*
 * Answers incoming chat messages for the plugin. Start creates the two tables if needed, loads
 * Config and attaches SDK_ReciveIMEvent, and Stop detaches it and closes the window. When
 * TuLing_OnOff is set, each message first goes to the TuLing path through Tools.GetHtml. If that
 * gives no reply, MessageFactory looks for a keyword reply: an exact match in the database, then
 * substring and regex matches in Tools.wordbanck_cache, and otherwise a random default. A matched
 * reply can also alert an administrator through ApiClient's Dingding and email calls, and
 * unmatched messages can be logged through AddAutoanswerLog.
 */
using Api.Framework;
using Api.Framework.SDK;
using Chat.Framework.WXSdk;
using Chat.Framework.WXSdk.Events;
using CsharpHttpHelper;
using Easy4net.Context;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;


namespace AutoAnswer
{
    public class AutoAnswerPlugin : Plugin
    {
        /// <summary>
        /// Shared with ClearForm, which reads and writes Is_Log. It is null until Start reaches
        /// ReadConfig, and the message handler reads it on every message.
        /// </summary>
        public static Config Config;

        /// <summary>
        /// Holds the single settings window. ShowForm reuses it unless it has been disposed, and
        /// Stop closes and clears it.
        /// </summary>
        private MainForm mainForm = null;

        /// <summary>
        /// Cache key for the list of member ids whose private messages get no default reply; see
        /// MessageFactory.
        /// </summary>
        private String cache_autoanswer_key = "cache_autoanswer_key";

        public AutoAnswerPlugin()
        {
            this.Logo = Properties.Resources.问答;
            this.Name = Properties.Resources.PluginName;
            this.Note = Properties.Resources.PluginNote;
        }

        /// <summary>
        /// Tables are ensured before the config is read, and the handler is attached last, so no
        /// message is handled before Config is loaded. If any step throws, the remaining steps are
        /// skipped and only a log line is left.
        /// </summary>
        public override void Start()
        {
            try
            {
                var session = Api.Framework.ApiClient.GetSession();
                //第一次运行自动创建数据库
                if (!session.TableExist<Entitys.fl_plugin_autoanswer_userdefinedlibrary>())
                    session.CreateTable<Entitys.fl_plugin_autoanswer_userdefinedlibrary>();
                if (!session.TableExist<Entitys.fl_plugin_autoanswer_log>())
                    session.CreateTable<Entitys.fl_plugin_autoanswer_log>();
                //从数据库读取配置信息
                Config = this.ReadConfig<Config>();
                //处理事件
                this.SDK.ReciveIMEvent += SDK_ReciveIMEvent;
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }
        }

        public override void ShowForm()
        {
            try
            {
                if (mainForm == null || mainForm.IsDisposed)
                {
                    mainForm = new MainForm();
                    mainForm.Show();
                }
                // Setting TopMost on and then off raises the window above others without keeping
                // it pinned there.
                mainForm.TopMost = true;
                mainForm.TopMost = false;
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }
        }

        public override void Stop()
        {
            try
            {
                // Detached first, so no message is handled while the window is being closed.
                this.SDK.ReciveIMEvent -= SDK_ReciveIMEvent;
                if (mainForm != null)
                {
                    mainForm.CloseForm();
                    mainForm = null;
                }
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }
        }

        /// <summary>
        /// 回复消息事件
        /// </summary>
        private void SDK_ReciveIMEvent(object sender, ReciveIMEvent e)
        {
            try
            {
                //图灵处理
                if (Config.TuLing_OnOff)
                {
                    // With the TuLing path on, app-card messages get no reply at all, not even
                    // from the keyword library.
                    if (e.Message.Contains("<appmsg appid=")) return;
                    //取得指定字符,处理特殊字符
                    var message_pattern = string.IsNullOrEmpty(Config.TuLing_prefix) ? "(?<text>[\\w\\W]+)" : "^(" + Config.TuLing_prefix.Replace("$", "\\$").Replace("^", "\\^") + ")(?<text>[\\w\\W]+)";
                    var result = Regex.Match(e.Message.Trim(), message_pattern);
                    if (result.Success)
                    {
                        // reststr is read as JSON. A response carrying any listed intent code is
                        // logged, and the message then falls through to the keyword library.
                        var reststr = Tools.GetHtml(result.Groups["text"].Value, e.Username, "");
                        if (!Regex.IsMatch(reststr, "\"intent\":{\"code\":(5000|6000|4000|4001|4002|4003|4004|4005|4007|4100|4200|4300|4400|4500|4600|4602|7002|8008)}"))
                        {
                            // Reads results[0].values.text. A missing key or an empty results list
                            // throws, and the outer catch then sends the generic error reply.
                            var dic = reststr.JsonToDictionary();
                            var results = dic["results"] as System.Collections.ArrayList;
                            var resultsF = results[0] as Dictionary<string, object>;
                            var values = resultsF["values"] as Dictionary<string, object>;
                            e.SendMessage(values["text"].ToString(), true);
                            return;
                        }
                        else
                        {
                            this.OnLog("图灵响应异常");
                        }
                    }
                }
                bool IsAdminAlert;
                // An empty reply means nothing is sent and no alert is raised.
                var rsmg = MessageFactory(e, out IsAdminAlert);
                if (!String.IsNullOrEmpty(rsmg))
                {
                    e.SendMessage(rsmg, true);
                    // Only library entries with is_alert_admin = 1 set this. The notice repeats
                    // the bot and customer identities along with the original message.
                    if (IsAdminAlert)
                    {
                        var notifiStr = "呼叫客服\r\n————" +
                            "\r\n微信账号：" + e.RobotName +
                            "\r\n微信昵称：" + e.RobotNick +
                            "\r\n客户账号：" + e.Username +
                            "\r\n客户昵称：" + e.NickName +
                            "\r\n呼叫时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
                            "\r\n呼叫内容：" + e.Message;

                        try
                        {
                            ApiClient.SendDingdingMessage(notifiStr, "");
                            ApiClient.SendAdminEmail(ApiClient.Setting.SystemConfig.account_admin_email, "客户留言提醒", notifiStr, false, true);
                        }
                        catch (Exception ex)
                        {
                            this.OnLog(ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.OnLog("C:" + ex.Message);

                // Any failure before the reply sends the generic error reply to the customer; a
                // failed alert is only logged.
                e.SendMessage(ApiClient.Setting.SystemConfig.msg_error, true);
            }
        }

        /// <summary>
        /// 处理消息
        /// </summary>
        private String MessageFactory(ReciveIMEvent e, out bool isAlertAdmin)
        {
            try
            {
                var session = ApiClient.GetSession();
                // Exact match: the message is escaped the same way antistop is stored, and
                // chat_type is matched as a substring holding the chat type's number.
                var model = session.Find<Entitys.fl_plugin_autoanswer_userdefinedlibrary>("select * from fl_plugin_autoanswer_userdefinedlibrary where antistop = @antistop and match_pattern = '0' and chat_type like @chattype [随机排序]",
                    new { antistop = Microsoft.JScript.GlobalObject.escape(e.Message), chattype = "%" + (int)e.ChatType + "%" }).FirstOrDefault();//完全匹配
                if (model == null)
                {
                    // Substring and regex matching run over the in-memory word bank, not the
                    // database, filtered by the same chat type substring test.
                    var chatTypedatas = Tools.wordbanck_cache.Where(f => f.chat_type.Contains(((int)e.ChatType).ToString())).ToList();
                    // Matching order is exact (0), then contains (1), then regex (2), and the
                    // first cached entry of a given pattern wins.
                    model = chatTypedatas.FirstOrDefault(f => f.match_pattern == 1 && e.Message.Trim().Contains(Microsoft.JScript.GlobalObject.unescape(f.antistop)));//模糊匹配
                    // Only pattern-match keywords are tried as a regex; an invalid one throws and
                    // makes the whole lookup return an empty reply.
                    if (model == null) model = chatTypedatas.FirstOrDefault(f => f.match_pattern == 2 && f.chat_type.Contains(((int)e.ChatType).ToString()) && Regex.IsMatch(e.Message.Trim(), Microsoft.JScript.GlobalObject.unescape(f.antistop)));//正则匹配
                }
                if (model == null)
                {
                    isAlertAdmin = false;
                    var defaulrsmg = string.Empty;
                    if (Config.Is_Auto_Answer && Config.DefaultContents.Count != 0)
                    {
                        // The suppression list applies only to private chats; when defaults are
                        // enabled, group messages always get a default reply.
                        if (string.IsNullOrEmpty(e.Groupid))
                        {
                            var db = Api.Framework.ApiClient.Cache.Get<List<Int64>>(cache_autoanswer_key);
                            {
                                var result = e.Event as WXReiceveFriendMsg;
                                // A friend message flagged IsRobot adds the sender's member id to
                                // the cached list, stores the list again with expiry argument 5,
                                // and gets no reply. Later private messages from any listed id
                                // also get none until the entry lapses.
                                if (result != null && result.IsRobot)
                                {
                                    if (db == null) db = new List<long>();
                                    db.Add(e.GetMemberinfo().id);
                                    Api.Framework.ApiClient.Cache.Set(cache_autoanswer_key, db, 5);
                                    return string.Empty;
                                }
                            }
                            if (db != null && db.Contains(e.GetMemberinfo().id))
                            {
                                return string.Empty;
                            }
                        }
                        // Next's upper bound is exclusive, so with three defaults the index is 0,
                        // 1 or 2. Seeding from a fresh Guid keeps quick successive calls from
                        // sharing a seed.
                        defaulrsmg = Tools.UrlEncodFactory(Config.DefaultContents[new Random(Guid.NewGuid().GetHashCode()).Next(0, Config.DefaultContents.Count)], false);
                    }

                    // Unmatched messages are logged only here, so the early returns above skip the
                    // log. A log row is written whether or not a default reply exists.
                    if (Config.Is_Log)
                        AddAutoanswerLog(e.Message.Trim(), e.ChatType, e.Username, e.NickName, true);

                    return defaulrsmg;
                }
                else
                {
                    // Separators are listed longest first, so one with line breaks on both sides
                    // is removed whole. "A\r\n-----------分割线-----------\r\nB" yields "A" and "B",
                    // and one is chosen at random. Content that splits to nothing makes the index
                    // throw, and the catch returns an empty reply.
                    var contents = Tools.UrlEncodFactory(Microsoft.JScript.GlobalObject.unescape(model.content), false).Split(new[] { "\r\n-----------分割线-----------\r\n", "\r\n-----------分割线-----------", "-----------分割线-----------\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    isAlertAdmin = model.is_alert_admin == 1;
                    return contents[new Random(Guid.NewGuid().GetHashCode()).Next(0, contents.Length)];
                }
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }

            // Reached only after an exception, so errors give an empty reply and no alert.
            isAlertAdmin = false;
            return string.Empty;
        }

        /// <summary>
        /// 添加问答日志
        /// </summary>
        private void AddAutoanswerLog(String mess, ChatType chatType, String username, String nicknname, bool status)
        {
            // Content and nickname are escaped before insert, the same encoding used for stored
            // keywords; failures are only logged.
            try
            {
                var model = new Entitys.fl_plugin_autoanswer_log
                {
                    content = Microsoft.JScript.GlobalObject.escape(mess),
                    chatType = chatType,
                    useraccount = username,
                    username = Microsoft.JScript.GlobalObject.escape(nicknname),
                    status = status,
                    datetime = DateTime.Now
                };

                var session = Api.Framework.ApiClient.GetSession();
                session.Insert(model);
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }
        }
    }
}
