/*
 * Chat plugin that watches incoming messages for links to supported video sites and replies with a
 * shortened parser link built by Tools. Start creates the per-member quota table, loads Config
 * into a static field shared with the form and Tools, and subscribes the message handler; Stop
 * unsubscribes it and closes the form. When unlimited mode is off, each reply spends one unit of
 * the sender's stored surplus, and new members can be granted a trial count on first use. Config's
 * attributes drive how the settings grid shows and labels each option.
 */
using Api.Framework;
using Api.Framework.Enums;
using Api.Framework.SDK;
using Api.Framework.Tools;
using Easy4net.Context;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace VideoFission
{
    public class VideoFissionPlugin:Plugin
    {
        public VideoFissionPlugin()
        {
            Logo = Properties.Resources.视频裂变;
            Name = Properties.Resources.PluginName;
            Note = Properties.Resources.PluginNote;
        }
        private MainForm mainForm = null;
        /// <summary>
        /// The settings form and Tools read this same instance. It stays null until Start has read
        /// it.
        /// </summary>
        public static Config Config;

        public override void Start()
        {
            try
            {
                Session session = ApiClient.GetSession();
                // Creates the quota table on first run so the message handler's Find, Insert and
                // Update have a table to work on.
                if (!session.TableExist<Entitys.fl_plugin_videofission_recorded_info>())
                    session.CreateTable<Entitys.fl_plugin_videofission_recorded_info>();
                // If the table step or this read throws, the handler is never subscribed and only
                // the exception message is logged.
                Config = this.ReadConfig<Config>();
                SDK.ReciveIMEvent += SDK_ReciveIMEvent;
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
                // Reuses an open window; a new one is built only when there is none or the
                // previous one was disposed by closing.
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
        public override void Stop()
        {
            try
            {
                // Unsubscribes before closing the form so no further messages are handled during
                // shutdown.
                SDK.ReciveIMEvent -= SDK_ReciveIMEvent;
                if (mainForm != null)
                {
                    mainForm.CloseForm();
                    // Clearing the reference makes the next ShowForm build a fresh window.
                    mainForm = null;
                }
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }
        }

        private void SDK_ReciveIMEvent(object sender, ReciveIMEvent e)
        {
            try
            {
                // For app-message XML the text is replaced by the contents of the first url
                // element, so shared cards are handled like pasted links.
                string msg = e.Message;
                if (e.Message.Contains("<appmsg appid="))
                {
                    var match = Regex.Match(e.Message, @"<url>(?<链接>.*?)</url>");
                    if (match.Success)
                    {
                        msg = match.Groups["链接"].Value;
                    }
                }
                Match mt = Regex.Match(msg, @"(?<链接>(((ht|f)tps?):\/\/)?[\w\-]+(\.[\w\-]+)+([\w\-\.,@?^=%&!:\/~\+#]*[\w\-\@?^=%&!\/~\+#])?)");
                if (mt.Success)
                {

                    Match mc = Regex.Match(mt.Groups["链接"].Value.Trim(), @"(?<url>(http[s]?://m.v.qq.com)|(http[s]?://m.iqiyi.com)|(http[s]?://v.qq.com/x/page)|(http[s]?://v.qq.com/x/cover)|(http[s]?://www.iqiyi.com/(.*?).html)|(http[s]?://www.le.com/ptv/vplay/(.*?).html)|(http[s]?://www.fun.tv/vplay)|(http[s]?://v.youku.com/v_show/id_)|(http[s]?://www.mgtv.com/(.+?).html)|(http[s]?://tv.sohu.com/)|(http[s]?://film.sohu.com/album)|(http[s]?://v.pptv.com/show/)|(http[s]?://www.wasu.cn/Play/show/id/)|(http[s]?://new-play.tudou.com/v/)|(www.youku.com\?sharekey))");
                    if (mc.Success)
                    {
                        if (Config._Unlimited == SwitchType.关)
                        {
                            var session = ApiClient.GetSession();
                            // FirstOrDefault yields null for a sender with no stored row.
                            Entitys.fl_plugin_videofission_recorded_info fl_Videofission_Recorded_Info = session.Find<Entitys.fl_plugin_videofission_recorded_info>(string.Format("select * from fl_plugin_videofission_recorded_info where uid = '{0}'", e.GetMemberinfo().id)).FirstOrDefault();
                            // A first-time sender gets a row only when trial mode is on. The row
                            // is inserted with ExperienceCount before the decrement below, so with
                            // the default 10 the first reply reports 9 remaining.
                            if (fl_Videofission_Recorded_Info == null && Config._Experience == SwitchType.开)
                            {
                                fl_Videofission_Recorded_Info = new Entitys.fl_plugin_videofission_recorded_info()
                                {
                                    uid = e.GetMemberinfo().id,
                                    surplus = Config.ExperienceCount
                                };
                                session.Insert(fl_Videofission_Recorded_Info);
                            }
                            // With trial mode off, an unknown sender stays null and reaches the
                            // insufficient branch. A row whose surplus is 0 or less goes there
                            // too.
                            if (fl_Videofission_Recorded_Info != null && fl_Videofission_Recorded_Info.surplus > 0)
                            {
                                fl_Videofission_Recorded_Info.surplus = fl_Videofission_Recorded_Info.surplus - 1;
                                // The message is sent before the row is updated, so if sending
                                // throws, the catch logs it and the decrement is not saved. When
                                // FindAnalysisUrlFulfill returns empty, the reply carries an empty
                                // link and the unit is still spent.
                                e.SendMessage(Config.LinkResolvedSuccessfully.Replace("[剩余次数]", fl_Videofission_Recorded_Info.surplus.ToString()).Replace("[播放链接]", Tools.FindAnalysisUrlFulfill(mt.Groups["链接"].Value.Trim())), true);
                                session.Update(fl_Videofission_Recorded_Info);
                            }
                            else
                            {
                                // A sender without a row is shown 0.
                                int surplus = fl_Videofission_Recorded_Info == null ? 0 : fl_Videofission_Recorded_Info.surplus;
                                e.SendMessage(Config.PromptOfInsufficientBalance.Replace("[剩余次数]", surplus.ToString()), true);
                            }
                        }
                        else
                            e.SendMessage(Config.LinkResolvedSuccessfully_Unlimited.Replace("[播放链接]", Tools.FindAnalysisUrlFulfill(mt.Groups["链接"].Value.Trim())), true);
                    }
                }
            }
            catch (Exception ex)
            {
                // Database, send and regex failures all end here; only the message is logged and
                // the chat event is otherwise left alone.
                this.OnLog(ex.Message);
            }
        }

    }

    /// <summary>
    /// The constructor values equal the DefaultValue attributes, so the property grid treats these
    /// starting values as defaults and can reset to them.
    /// </summary>
    [ConfigAttribute(Name = "插件-视频裂变-配置")]
    public class Config
    {
        public Config()
        {
            // Parser prefixes, one per line and separated by CRLF to match the split in Tools.
            // Each ends in "url=" so the video link can be appended as the query value.
            AnalysisLink = "http://a.parser-one.example/?url=\r\nhttps://cdn.parser-two.example/k/?url=";

            // Unlimited mode starts on, so the quota table is consulted only after it is switched
            // off.
            _Unlimited = SwitchType.开;
            _Experience = SwitchType.关;
            // Units granted once to a member whose first supported link arrives while the trial
            // switch is on.
            ExperienceCount = 10;
            LinkResolvedSuccessfully_Unlimited = "播放链接：[播放链接]";
            LinkResolvedSuccessfully = "[昵称]\r\n播放链接：[播放链接]\r\n剩余次数：[剩余次数]次";
            PromptOfInsufficientBalance = "[昵称]\r\n剩余次数：[剩余次数]次";
        }

        [CategoryAttribute("1）、解析链接设置")]
        [System.ComponentModel.DisplayName("01.解析链接")]
        [System.ComponentModel.DefaultValue("http://a.parser-one.example/?url=\r\nhttps://cdn.parser-two.example/k/?url=")]
        [System.ComponentModel.Description("每一行一个视频解析地址,解析时随机获取")]
        [Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        public string AnalysisLink { get; set; }


        [CategoryAttribute("2）、无限制设置")]
        [System.ComponentModel.DisplayName("01.无限制开关")]
        [System.ComponentModel.DefaultValue(SwitchType.开)]
        [System.ComponentModel.Description("用户无限制使用视频解析")]
        public SwitchType _Unlimited { get; set; }


        [CategoryAttribute("3）、新用户试用设置")]
        [System.ComponentModel.DisplayName("01.新用户试用开关")]
        [System.ComponentModel.DefaultValue(SwitchType.关)]
        [System.ComponentModel.Description("开启本功能,新用户将能获得试用次数")]
        public SwitchType _Experience { get; set; }

        [CategoryAttribute("3）、新用户试用设置")]
        [System.ComponentModel.DisplayName("02.新用户试用次数")]
        [System.ComponentModel.DefaultValue(10)]
        [System.ComponentModel.Description("新用户将能获得的试用次数")]
        public int ExperienceCount { get; set; }





        /// <summary>
        /// The handler fills only [播放链接] in this template; the other listed variables reach
        /// SendMessage unchanged.
        /// </summary>
        [CategoryAttribute("7）、提示语设置")]
        [System.ComponentModel.DisplayName("01.视频解析成功提示语(无限制)")]
        [System.ComponentModel.DefaultValue("播放链接：[播放链接]")]
        [System.ComponentModel.Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[播放链接]")]
        [Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        public string LinkResolvedSuccessfully_Unlimited { get; set; }
        /// <summary>
        /// The handler fills [播放链接] and [剩余次数], the latter with the count left after this reply's
        /// decrement.
        /// </summary>
        [CategoryAttribute("7）、提示语设置")]
        [System.ComponentModel.DisplayName("02.视频解析成功提示语")]
        [System.ComponentModel.DefaultValue("[昵称]\r\n播放链接：[播放链接]\r\n剩余次数：[剩余次数]次")]
        [System.ComponentModel.Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[播放链接]、[剩余次数]")]
        [Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        public string LinkResolvedSuccessfully { get; set; }
        /// <summary>
        /// Used when the sender has no row or no remaining units; [剩余次数] is filled with the stored
        /// surplus, or 0 when there is no row.
        /// </summary>
        [CategoryAttribute("7）、提示语设置")]
        [System.ComponentModel.DisplayName("03.解析次数不足提示语")]
        [System.ComponentModel.DefaultValue("[昵称]\r\n剩余次数：[剩余次数]次")]
        [System.ComponentModel.Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[剩余次数]")]
        [Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        public string PromptOfInsufficientBalance { get; set; }
    }
    /// <summary>
    /// Pairs a rule node value (Sum) with a count to add (Increase), each labelled for display in a
    /// property grid.
    /// </summary>
    public class VideoRules
    {
        [System.ComponentModel.DisplayName("1.规则节点")]
        public int Sum
        {
            set; get;
        }
        [System.ComponentModel.DisplayName("2.增加次数")]
        public int Increase
        {
            set; get;
        }
    }


}
