/*
 * Runs a periodic plugin job that drives logged-in web-protocol WeChat clients through four
 * moments tasks, plus a small form that checks whether a given contact is a friend of each client.
 * MonitorThread.Run increments a call counter and tests it against each configured interval to
 * decide which tasks run on that call: reposting the newest moment of a monitored user with
 * optional Taobao token conversion, posting text fetched from a web endpoint when its MD5 changes,
 * liking moments not yet liked, and sending scheduled task texts. State that must persist, such as
 * the last seen create time and the last web text hash, is written to
 * CircleFriendsToolsPlugin.Config through Util.Save. Recently sent task ids are kept in
 * ApiClient.Cache instead. CheckForm prints its per-client results through the
 * MethodExt.AppendTextColorful extension.
 */
using Api.Framework;
using Api.Framework.Cps;
using Api.Framework.Model;
using Api.Framework.SDK;
using Api.Framework.Tools;
using Chat.Framework;
using Chat.Framework.WXSdk;
using Chat.Framework.WXSdk.Implement;
using CsharpHttpHelper;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Easy4net.Context;
using Easy4net.expression;
using Easy4net.Factory;
using Easy4net.Helper;
using Easy4net.Utils;
using Weixin.CircleTools;
using Weixin.CircleTools.Entitys;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CircleFriendsTools
{
    /// <summary>
    /// Extension methods used by the forms in this file.
    /// </summary>
    public static class MethodExt
    {
        #region RichTextBox追加彩色文字方法
        /// <summary>
        /// Appends text to the end of a RichTextBox in the given colour. With addNewLine true (the
        /// default) a line break is added after the text, so each call writes one line.
        /// </summary>
        public static void AppendTextColorful(this RichTextBox rtBox, string text, Color color, bool addNewLine = true)
        {
            if (addNewLine)
            {
                text += Environment.NewLine;
            }

            // Moving the caret to the end with an empty selection makes the colour set next apply
            // only to the appended text and not to any existing selection.
            rtBox.SelectionStart = rtBox.TextLength;
            rtBox.SelectionLength = 0;
            rtBox.SelectionColor = color;
            rtBox.AppendText(text);
            // Restoring the control's ForeColor keeps later appends or typing from inheriting the
            // temporary colour.
            rtBox.SelectionColor = rtBox.ForeColor;
        }
        #endregion
    }

    #region 朋友圈线程


    /// <summary>
    /// 朋友圈线程
    /// </summary>
    class MonitorThread : TimerTask
    {
        #region 私有变量
        /// <summary>
        /// Indexed by the numeric value of DateTime.DayOfWeek, which is 0 for Sunday, so entry 0 is
        /// the Sunday label. The labels must match the strings stored in task_working_day for
        /// scheduled tasks to match.
        /// </summary>
        private string[] Day = new string[] { "周末", "周一", "周二", "周三", "周四", "周五", "周六" };
        /// <summary>
        /// 计数
        /// </summary>
        long count = 0;
        /// <summary>
        /// Reset once before each pass over the scheduled tasks and set when any client posts. It
        /// therefore reflects whether any post has gone out so far in that pass, not only for the
        /// current task.
        /// </summary>
        bool isSend = false;
        /// <summary>
        /// Cache key under which the ids of recently sent scheduled tasks are stored, so a task is
        /// not sent twice inside its time window.
        /// </summary>
        string cache_key = "cache_key";
        #endregion
        #region 重写计时器运行方法
        /// <summary>
        /// One TbApi instance shared across calls; it converts matched tokens into tokens for the
        /// robot's own promotion id.
        /// </summary>
        TbApi tbApi = new TbApi();
        /// <summary>
        /// Each call advances count by one, and each task block fires when count is a multiple of
        /// its interval. For example, with MonitorIntervalTime = 5 the monitor block runs on calls
        /// 300, 600 and so on, while the scheduled-task block runs every 60 calls. Each block
        /// catches its own errors, so a failure in one does not stop the blocks after it.
        /// </summary>
        public override void Run(object state, bool timedOut)
        {
            try
            {
                #region 加载 朋友圈检测转发
                count++;
                // The monitor runs only when a monitored username is configured, on every
                // (MonitorIntervalTime × 60)th call.
                if (count % (CircleFriendsToolsPlugin.Config.MonitorIntervalTime * 60) == 0 && !string.IsNullOrWhiteSpace(CircleFriendsToolsPlugin.Config.MonitorCrowd))
                {
                    #region 朋友圈转发
                    // These locals are filled by the collection loop and read by the forwarding
                    // loop. Only the collection step can set isPost, so forwarding happens only
                    // when a new moment was found.
                    Dictionary<string, WeixinBase> weixinClient = ChatClient.WXClient;
                    List<Dictionary<string, object>> circles = null;
                    string objectDesc = string.Empty;
                    string commentContent = string.Empty;
                    string username = string.Empty;
                    bool isPost = false;
                    var session = ApiClient.GetSession();

                    // Collection stops at the first logged-in web client that returns moments for
                    // the monitored user. Clients that return none are skipped.
                    foreach (var item in weixinClient.Values)
                    {
                        try
                        {
                            if (item.WeixinType == WeixinType.WXClientImpl_WebWXProtocol && item.Status == WxStatus.LOGINED)
                            {
                                username = CircleFriendsToolsPlugin.Config.MonitorCrowd.Trim();
                                circles = item.FindCircle(username);
                                if (circles != null && circles.Count > 0)
                                {
                                    // The first returned moment is treated as the newest. If its
                                    // CreateTime equals the stored value, the loop breaks with
                                    // isPost still false and nothing is reposted.
                                    int createTime = int.Parse(circles[0]["CreateTime"].ToString());
                                    if (CircleFriendsToolsPlugin.Config.MonitorInfoCreateTime == createTime)
                                        break;
                                    objectDesc = circles[0]["ObjectDesc"].ToString();
                                    // The new create time is saved before any repost is attempted,
                                    // so a repost that fails later is not retried on the next
                                    // call.
                                    CircleFriendsToolsPlugin.Config.MonitorInfoCreateTime = createTime;
                                    Util.Save(CircleFriendsToolsPlugin.Config);
                                    isPost = true;
                                    // In the original-text-only style the comment is not needed,
                                    // so collection ends here.
                                    if (CircleFriendsToolsPlugin.Config.TransmitStyle == Enums.TransmitStyleType.仅转发原文)
                                    {
                                        break;
                                    }
                                    // Picks the first comment written by the monitored user,
                                    // compared against both the trimmed and the raw configured
                                    // name. That comment's text is what gets converted and posted
                                    // as a comment under the repost.
                                    var commentUserList = circles[0]["CommentUserList"] as ArrayList;
                                    if (commentUserList != null && commentUserList.Count > 0)
                                    {
                                        for (int i = 0; i < commentUserList.Count; i++)
                                        {
                                            try
                                            {
                                                var commentItem = commentUserList[i] as Dictionary<string, object>;
                                                if (commentItem != null && commentItem.Count > 0)
                                                {
                                                    if (username == commentItem["Username"].ToString() || CircleFriendsToolsPlugin.Config.MonitorCrowd == commentItem["Username"].ToString())
                                                    {
                                                        commentContent = commentItem["Content"].ToString();
                                                        break;
                                                    }

                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                // Rethrown errors leave the comment search and are
                                                // logged by the per-client catch below, ending
                                                // collection for that client.
                                                throw ex;
                                            }
                                        }
                                    }
                                    break;
                                }

                            }

                        }
                        catch (Exception ex)
                        {
                            EventClient.OnEvent(this, "朋友圈工具 - 朋友圈检测 - 采集：" + ex.Message);
                        }
                    }
                    #endregion
                    #region 传递转发
                    // Each logged-in web client that has a robot record matching its WeixinHao
                    // reposts the moment. Clients without a record, or whose record has onoff set,
                    // are skipped.
                    if (isPost)
                    {
                        foreach (var item in weixinClient.Values)
                        {
                            try
                            {
                                if (item.WeixinType == WeixinType.WXClientImpl_WebWXProtocol && item.Status == WxStatus.LOGINED)
                                {
                                    // Robot records come from the session lookup on every client
                                    // iteration. A record is matched by its name equal to the
                                    // client's WeixinHao.
                                    var weixins = session.FindTbInfoTempGroups(false);
                                    var robotname = weixins.FirstOrDefault(f => f.name == item.WeixinHao);
                                    if (robotname != null)
                                    {
                                        if (robotname.onoff)
                                        {
                                            continue;
                                        }
                                        //如果是只转发原文
                                        if (CircleFriendsToolsPlugin.Config.TransmitStyle == Enums.TransmitStyleType.仅转发原文)
                                            item.SendCircle(objectDesc);
                                        else
                                        {
                                            // Declared per client, so a conversion for one robot
                                            // never leaks into the next robot's comment.
                                            string Okstr = string.Empty;
                                            string cps_username_str = string.Empty;
                                            //如果是改淘口令的话，那么就会转换淘口令
                                            if (CircleFriendsToolsPlugin.Config.AutoTurn)
                                            {
                                                // Conversion needs the Alimama promotion member
                                                // named by the robot's pid_cps_name. If it is
                                                // missing, the thrown exception is logged by the
                                                // per-client catch and this client does not repost.
                                                var member = CpsClient.Members.FirstOrDefault(f => f.cpstype == Api.Framework.Enums.CpsType.阿里妈妈 && f.username == robotname.pid_cps_name);
                                                if (member == null)
                                                    throw new Exception("阿里妈妈推广位异常,请检测后重试!");
                                                AlimamaApi api = CpsClient.CreateAlimamaRequest(member);
                                                // Matches 11 alphanumeric characters with at most
                                                // one non-alphanumeric character on each side. For
                                                // example, in "buy ￥AbCdEfGhIjK￥ now" the 淘口令 group
                                                // is AbCdEfGhIjK and the 原生淘口令 group is
                                                // ￥AbCdEfGhIjK￥, including the surrounding symbols.
                                                MatchCollection mc = Regex.Matches(commentContent, @"(?<原生淘口令>[^A-Za-z0-9]?(?<淘口令>[A-Za-z0-9]{11})[^A-Za-z0-9]?)");
                                                foreach (Match match in mc)
                                                {
                                                    try
                                                    {
                                                        if (match.Success)
                                                        {
                                                            // Matches are tried in order. The first one that
                                                            // converts to a non-empty token is used, and the
                                                            // loop stops there.
                                                            Okstr = tbApi.TKLToOwnTKL(match.Groups["淘口令"].Value, CircleFriendsToolsPlugin.Config.TurnTitle, robotname.pid, api);
                                                            if (!string.IsNullOrEmpty(Okstr))
                                                            {
                                                                // The full original text, surrounding symbols
                                                                // included, is remembered so it can be swapped for
                                                                // the new token in the comment.
                                                                cps_username_str = match.Groups["原生淘口令"].Value;
                                                                // When both a prefix and a suffix setting are
                                                                // present, the ￥ symbols are stripped from the new
                                                                // token. It is then wrapped with values
                                                                // Util.FindTKlRandomModifier derives from the
                                                                // '|'-separated prefix and suffix settings.
                                                                if (!string.IsNullOrWhiteSpace(ApiClient.Setting.SystemConfig.TklStr_First) && !string.IsNullOrWhiteSpace(ApiClient.Setting.SystemConfig.TKLStr_End))
                                                                {
                                                                    Okstr = Okstr.Replace("￥", "");
                                                                    Okstr = Util.FindTKlRandomModifier(ApiClient.Setting.SystemConfig.TklStr_First, '|') + Okstr + Util.FindTKlRandomModifier(ApiClient.Setting.SystemConfig.TKLStr_End, '|');
                                                                }
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        throw ex;
                                                    }
                                                }
                                            }

                                            // Reposts when a token was converted, or when
                                            // Turn_Obstinate is set regardless of conversion. With
                                            // AutoTurn off, Okstr stays empty, so this client
                                            // reposts only if Turn_Obstinate is set.
                                            if (CircleFriendsToolsPlugin.Config.Turn_Obstinate || !string.IsNullOrEmpty(Okstr))
                                            {
                                                //开始发圈
                                                string circleStr = item.SendCircle(objectDesc);
                                                // The id of the new moment is read from the send
                                                // result after removing CDATA markers. It must be an
                                                // <id> element holding at least 15 digits; if none
                                                // is found, the repost stands without a comment.
                                                Match ma = Regex.Match(circleStr.Replace("<![CDATA[", "").Replace("]]>", ""), @"<id>(?<id>\d{15,})</id>");
                                                if (ma.Success)
                                                {
                                                    // Comments on the robot's own new moment. The
                                                    // original token text is replaced by the converted
                                                    // one when a conversion happened; otherwise the
                                                    // comment text is used unchanged.
                                                    item.SendCircleComment(item.User.Username, ma.Groups["id"].Value, string.IsNullOrEmpty(cps_username_str) ? commentContent : commentContent.Replace(cps_username_str, Okstr));
                                                }

                                            }
                                        }

                                    }
                                }

                            }
                            catch (Exception ex)
                            {
                                EventClient.OnEvent(this, "朋友圈工具 - 朋友圈检测 - 转发：" + ex.Message);
                            }

                        }

                    }
                    #endregion
                }
                #endregion


                #region 上传web接口 拉取朋友圈

                // The web-endpoint step uses CustomWebApiIntervalTime directly, without the ×60
                // factor used by the other intervals.
                if (count % CircleFriendsToolsPlugin.Config.CustomWebApiIntervalTime == 0)
                {
                    if (!string.IsNullOrWhiteSpace(CircleFriendsToolsPlugin.Config.CustomWebApi))
                    {
                        try
                        {
                            CsharpHttpHelper.HttpHelper http = new CsharpHttpHelper.HttpHelper();
                            string circleStr = http.GetHtml(http.GetItem(CircleFriendsToolsPlugin.Config.CustomWebApi)).Html;
                            // The hash of the fetched text is compared with the stored one, so the
                            // same text is posted only once. The new hash is saved before posting,
                            // so a failed post is not retried until the endpoint's text changes.
                            string md5 = Util.GetMd5_32byte(circleStr);
                            if (CircleFriendsToolsPlugin.Config.CustomWebApiTextMD5 != md5)
                            {
                                CircleFriendsToolsPlugin.Config.CustomWebApiTextMD5 = md5;
                                Util.Save(CircleFriendsToolsPlugin.Config);
                                Dictionary<string, WeixinBase> weixinClient = ChatClient.WXClient;
                                foreach (var item in weixinClient.Values)
                                {
                                    // Every logged-in web client posts the fetched text as it is.
                                    if (item.WeixinType == WeixinType.WXClientImpl_WebWXProtocol && item.Status == WxStatus.LOGINED)
                                        item.SendCircle(circleStr);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            EventClient.OnEvent(this, "朋友圈工具 - web接口：" + ex.Message);
                        }
                    }
                }

                #endregion

                #region 朋友圈工具 - 自动点赞
                // Runs every (AutoPraiseInterval × 60)th call, and only when AutoPraise is on.
                if (CircleFriendsToolsPlugin.Config.AutoPraise && count % (CircleFriendsToolsPlugin.Config.AutoPraiseInterval * 60) == 0)
                {
                    //获取所有微信
                    IEnumerable<KeyValuePair<string, WeixinBase>> robots = from item in ChatClient.WXClient
                                                                           where item.Value.WeixinType == WeixinType.WXClientImpl_WebWXProtocol && item.Value.Status == WxStatus.LOGINED
                                                                           select item;
                    // Each robot fetches its latest moments and likes every one it has not liked
                    // yet. Errors are caught per moment and per robot, so one failure skips only
                    // that item.
                    foreach (KeyValuePair<string, WeixinBase> kv in robots)
                    {
                        try
                        {
                            WeixinBase robot = kv.Value;
                            //拉取最新朋友圈
                            List<Dictionary<string, object>> circles = robot.FindCircles();
                            foreach (Dictionary<string, object> circle in circles)
                            {
                                try
                                {
                                    // A moment with no like list, or an empty one, is liked
                                    // straight away. Otherwise it is liked only if the robot's own
                                    // username is absent from the list.
                                    ArrayList likeUserList = circle["LikeUserList"] as ArrayList;
                                    if (likeUserList != null && likeUserList.Count > 0)
                                    {
                                        IEnumerable<Dictionary<string, object>> likeUser = from Dictionary<string, object> item in likeUserList where item["Username"].ToString() == robot.User.Username select item;
                                        if (!likeUser.Any())
                                            robot.SendCirclePraise(circle["Username"].ToString(), circle["Id"].ToString());
                                    }
                                    else robot.SendCirclePraise(circle["Username"].ToString(), circle["Id"].ToString());
                                }
                                catch (Exception ex)
                                {
                                    //写入错误日志
                                    EventClient.OnEvent(this, "朋友圈工具 - 自动点赞：" + ex.Message);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            //写入错误日志
                            EventClient.OnEvent(this, "朋友圈工具 - 自动点赞：" + ex.Message);
                        }
                    }
                }
                #endregion

                #region 定时发送任务
                // Scheduled tasks are checked every 60 calls.
                if (count % 60 == 0)
                {
                    Session session = ApiClient.GetSession();
                    List<fl_plugin_circletools_taskinfos> taskInfos = session.FindTaskInfosTempGroups(false);
                    if (taskInfos != null && taskInfos.Count > 0)
                    {
                        // ToString("d") gives the numeric day value. For example, on Wednesday it
                        // is "3", which selects 周三.
                        string Week = Day[Convert.ToInt32(DateTime.Now.DayOfWeek.ToString("d"))];
                        isSend = false;
                        foreach (fl_plugin_circletools_taskinfos taskInfo in taskInfos)
                        {
                            try
                            {
                                // A plain substring test against the task's working-day text.
                                if (taskInfo.task_working_day.Contains(Week))
                                {
                                    // Tasks whose id is already in the cached list were sent
                                    // within the current window and are skipped.
                                    List<long> ids_cache_key = ApiClient.Cache.Get<List<long>>(cache_key);
                                    if (ids_cache_key != null && ids_cache_key.Contains(taskInfo.id))
                                        continue;
                                    // task_time is parsed as a date and time. A time-only string
                                    // parses to today's date, so the task is due when the current
                                    // time is strictly between 0 and 5 minutes after it. For
                                    // example, a 09:00 task fires at a check around 09:02 but not
                                    // at 09:00 exactly.
                                    DateTime taskDateTime = DateTime.Parse(taskInfo.task_time);
                                    DateTime nowDateTime = DateTime.Now;
                                    var t2 = (nowDateTime - taskDateTime).TotalMinutes;
                                    if (0 < t2 && t2 < 5)
                                    {
                                        // The id is cached before sending, so a task whose sends
                                        // fail is still not retried within the window. The whole
                                        // list is stored again with a lifetime of 5.
                                        if (ids_cache_key == null) ids_cache_key = new List<long>();
                                        ids_cache_key.Add(taskInfo.id);
                                        ApiClient.Cache.Set(cache_key, ids_cache_key, 5);
                                        Dictionary<string, WeixinBase> weixinClient = ChatClient.WXClient;
                                        foreach (var item in weixinClient.Values)
                                        {
                                            try
                                            {
                                                if (item.WeixinType == WeixinType.WXClientImpl_WebWXProtocol && item.Status == WxStatus.LOGINED)
                                                {
                                                    //发送朋友圈
                                                    item.SendCircle(taskInfo.task_sendtext);
                                                    // Any successful post sets the flag, and the flag is
                                                    // what lets a one-off task be retired below.
                                                    isSend = true;
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                EventClient.OnEvent(this, "朋友圈工具 - 定时发送任务：" + ex.Message);
                                            }
                                        }

                                        // For a task with is_circulate set to 否, today's label is
                                        // removed from its comma-separated day list. The task is
                                        // deleted when no days remain and updated otherwise. For
                                        // example, "周一,周三" sent on 周三 becomes "周一".
                                        if (isSend && taskInfo.is_circulate == Enums.ChooseType.否)
                                        {
                                            List<string> arWeek = taskInfo.task_working_day.Replace(" ", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                            arWeek.Remove(Week);
                                            if (arWeek.Count == 0)
                                                session.Delete(taskInfo);
                                            else
                                            {
                                                string newWeekStr = string.Join(",", arWeek);
                                                taskInfo.task_working_day = newWeekStr;
                                                session.Update(taskInfo);
                                            }
                                            // The lookup is called again with true after the
                                            // change, while the read above passes false.
                                            session.FindTaskInfosTempGroups(true);
                                        }

                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                EventClient.OnEvent(this, "朋友圈工具 - 定时发送任务：" + ex.Message);
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any error that escapes a block clears the session state through SessionExt.Clear
                // and is logged with its stack trace.
                SessionExt.Clear();
                //写入错误日志
                EventClient.OnEvent(this, "朋友圈工具：" + ex.Message + "\r\n" + ex.StackTrace);
            }
        }
        #endregion
    }
    #endregion

    #region 检测机器人是否存在窗体
    /// <summary>
    /// A dialog listing, for each logged-in web client, whether the contact passed to the
    /// constructor is among that client's friends.
    /// </summary>
    public class CheckForm : UI.Framework.Forms.BaseForm
    {
        /// <summary>
        /// The contact to look for, matched either as a key of the client's friend dictionary or as
        /// a friend's Alias.
        /// </summary>
        string name;
        private RichTextBox richTextBox1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent sets Text to "CheckForm", so the resource title must be assigned
        /// after it to show up.
        /// </summary>
        public CheckForm(string name)
        {
            InitializeComponent();
            this.Text = Weixin.CircleTools.Properties.Resources.CheckFormTitle;
            this.name = name;

        }

        #region 窗体加载方法
        /// <summary>
        /// Runs on Load. If name is blank, only the start and finish lines are written.
        /// </summary>
        private void CheckForm_Load(object sender, EventArgs e)
        {
            try
            {
                richTextBox1.AppendTextColorful("正在检测....", Color.Black);
                var ar = ChatClient.WXClient;
                bool isOk = false;
                foreach (var item in ar.Values)
                {
                    try
                    {
                        if (item.WeixinType == WeixinType.WXClientImpl_WebWXProtocol && item.Status == WxStatus.LOGINED)
                        {
                            if (!string.IsNullOrWhiteSpace(name))
                            {
                                // The flag is reset for every client, so one client's result never
                                // carries over to the next.
                                isOk = false;
                                var friends = item.Friends;
                                // A key match is tried first. Otherwise the first friend whose
                                // Alias equals the name counts as found.
                                if (friends.ContainsKey(name))
                                    isOk = true;
                                else
                                {
                                    var friend = friends.Values.FirstOrDefault(f => f.Alias == name);
                                    if (friend != null)
                                        isOk = true;
                                }
                                if (isOk)
                                    richTextBox1.AppendTextColorful(item.User.Nick + "(" + item.WeixinHao + ") 正常", Color.Green);
                                else
                                    richTextBox1.AppendTextColorful(item.User.Nick + "(" + item.WeixinHao + ") 异常", Color.Red);

                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure for one client is shown in yellow and the check continues with
                        // the remaining clients.
                        richTextBox1.AppendTextColorful("检测异常：" + ex.Message, Color.Yellow);
                    }

                }
                richTextBox1.AppendTextColorful("检测完毕....", Color.Black);
            }
            catch (Exception ex)
            {
                // Errors outside the per-client loop are shown through the base form's ShowError.
                ShowError(ex, "系统错误");
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer container when disposing managed resources, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a single RichTextBox filling the client area and wires CheckForm_Load to the Load
        /// event.
        /// </summary>
        private void InitializeComponent()
        {
            this.richTextBox1 = new RichTextBox();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.Dock = DockStyle.Fill;
            this.richTextBox1.Location = new Point(0, 0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new Size(462, 402);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "";
            // 
            // CheckForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(462, 402);
            this.Controls.Add(this.richTextBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CheckForm";
            this.Text = "CheckForm";
            this.Load += new EventHandler(this.CheckForm_Load);
            this.ResumeLayout(false);
        }
    }
    #endregion
}
