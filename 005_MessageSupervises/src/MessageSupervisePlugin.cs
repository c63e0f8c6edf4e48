namespace MessageSupervises
{
    using Api.Framework;
    using Api.Framework.Data;
    using Api.Framework.Enums;
    using Api.Framework.Events;
    using Api.Framework.Model;
    using Api.Framework.SDK;
    using Easy4net.Context;
    using Easy4net.DBUtility;
    using MessageSupervises.Entitys;
    using System;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// 智能拦截插件
    /// </summary>
    public class MessageSupervisePlugin : Plugin
    {
        /// <summary>
        /// 消息中心窗体对象
        /// </summary>
        MainForm mainForm = null;

        /// <summary>
        /// 配置对象
        /// </summary>
        public static Config Config = null;

        /// <summary>
        /// 构造智能拦截插件
        /// </summary>
        public MessageSupervisePlugin()
        {
            this.Logo = Properties.Resources.智能拦截;
            this.Name = Properties.Resources.PluginName;
            this.Note = Properties.Resources.PluginNote;
        }

        #region 重写框架事件

        /// <summary>
        /// 启动
        /// </summary>
        public override void Start()
        {
            try
            {
                #region 创表

                var dbContext = ApiClient.GetSession();

                // The table and the member_id index are created only on first start. member_id is
                // what the frequency query filters on.
                if (!dbContext.TableExist<fl_plugin_messagesupervises_messinfo>())
                {
                    dbContext.CreateTable<fl_plugin_messagesupervises_messinfo>();
                    dbContext.AddIndex<fl_plugin_messagesupervises_messinfo>("member_id");
                }

                #endregion

                // Config is static and set here. The event handler reads it without a null check,
                // so the handler must stay subscribed after this line.
                Config = this.ReadConfig<Config>();

                // The subscription is made on every Start and removed in Stop.
                this.SDK.ReciveIMEvent += new EventHandler<ReciveIMEvent>(SDK_ReciveIMEvent);
            }
            catch (Exception error)
            {
                this.OnLog(error.Message);
            }
        }

        /// <summary>
        /// 显示窗体
        /// </summary>
        public override void ShowForm()
        {
            try
            {
                // A closed form is disposed, so a new one is built. Show is called only for a new
                // form.
                if (mainForm == null || mainForm.IsDisposed)
                {
                    mainForm = new MainForm();
                    mainForm.Show();
                }

                // Setting TopMost on and then off brings an already open form to the front without
                // leaving it pinned above other windows.
                mainForm.TopMost = true;
                mainForm.TopMost = false;
            }
            catch (Exception error)
            {
                this.OnLog(error.Message);
            }
        }

        /// <summary>
        /// 停止
        /// </summary>
        public override void Stop()
        {
            try
            {
                this.SDK.ReciveIMEvent -= new EventHandler<ReciveIMEvent>(SDK_ReciveIMEvent);

                if (mainForm != null)
                {
                    // The reference is cleared so that ShowForm builds a new form after a restart.
                    mainForm.CloseForm();

                    mainForm = null;
                }
            }
            catch (Exception error)
            {
                this.OnLog(error.Message);
            }
        }

        #endregion

        #region About 事件

        /// <summary>
        /// 收到插件消息事件
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">消息</param>
        void SDK_ReciveIMEvent(object sender, ReciveIMEvent e)
        {
            try
            {
                // The member is read before the private and group bans, so a failure here lets the
                // message through even when all chats are banned, because the catch only logs.
                var sender_member = e.GetMemberinfo(false);

                //禁说私聊
                if (Config.ProhibitSL && string.IsNullOrEmpty(e.Groupid))
                {
                    e.Cancel = true;
                    return;
                }

                //禁说群聊
                if (Config.ProhibitQL && !string.IsNullOrEmpty(e.Groupid))
                {
                    e.Cancel = true;
                    return;
                }

                //直接放过管理员
                if (sender_member.status == MemberType.Administrator)
                {
                    //什么都不做
                    return;
                }

                //屏蔽黑名单成员
                if (sender_member.status == MemberType.blacklist)
                {
                    e.Cancel = true;
                    return;
                }

                #region 群消息验证

                if (!string.IsNullOrEmpty(e.Groupid))
                {
                    // The group check runs only when WhiteListSwitch is on, which is the default;
                    // with the default empty list, every group message is then dropped.
                    if (Config.WhiteListSwitch && !Config.GroupWhiteList.Contains(e.Groupid))
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                #endregion

                #region 私聊消息验证

                if (string.IsNullOrEmpty(e.Groupid))
                {
                    #region 屏蔽含有特定字符的昵称

                    if (Config.ProhibitNick && Config.ProhibitNickList.Length > 0)
                    {
                        // Any list entry found in the nickname blocks the message. An empty string
                        // in the list matches every nickname, and a null NickName makes Contains
                        // throw, which the catch below only logs.
                        var item = Config.ProhibitNickList.FirstOrDefault(s => e.NickName.Contains(s));

                        if (!string.IsNullOrEmpty(item))
                        {
                            e.Cancel = true;
                            return;
                        }
                    }

                    #endregion

                    #region 发言频繁检测

                    if (!Config.FrequencySwitch) return;

                    //打开数据库上下文
                    var dbContext = ApiClient.GetSession();

                    //默认发言检测次数为1
                    var num = 1;

                    //如果默认发言检测次数不大于配置参数的指定发言次数,则进行以[次数]为单位的数据查询
                    if (num <= Config.FrequencyIntervalSendNum)
                    {
                        // The count covers earlier rows for this member within the last
                        // FrequencyIntervalSecs, and the +1 adds the current message. With the
                        // defaults of 10 seconds and 8 messages, eight stored rows give num = 9
                        // and the sender is blacklisted; seven rows give 8, and the message is
                        // stored.
                        num = int.Parse(dbContext.FindRow("select count(*) as num from fl_plugin_messagesupervises_messinfo where member_id = @id and send_time >= @time ", new { id = sender_member.id, time = DateTime.Now.AddSeconds(-Config.FrequencyIntervalSecs) })["num"].ToString()) + 1;

                        //不大于给定数据时,则直接入库
                        if (num <= Config.FrequencyIntervalSendNum)
                        {
                            //插入新消息记录
                            dbContext.Insert(new fl_plugin_messagesupervises_messinfo
                            {
                                member_id = sender_member.id,
                                send_time = DateTime.Now,
                            });
                        }
                        else
                        {
                            //否则,触发发言频率过快拦截
                            e.SendMessage(Config.FrequencyDetentionTip, true);
                            // Blacklisting does not set e.Cancel, so the message that triggers it
                            // still goes on to the host. Later messages are dropped by the
                            // blacklist check above.
                            sender_member.status = MemberType.blacklist;
                            dbContext.Update(sender_member);
                        }
                    }
                    else
                    {
                        //否则,触发发言频率过快拦截
                        e.SendMessage(Config.FrequencyDetentionTip, true);
                        // When FrequencyIntervalSendNum is 0 or less, the count is never queried,
                        // so every private sender who is not an administrator or on the blacklist
                        // is blacklisted on the first message.
                        sender_member.status = MemberType.blacklist;
                        dbContext.Update(sender_member);
                    }

                    #endregion
                }

                #endregion
            }
            catch (Exception error)
            {
                this.OnLog(error.Message);
            }
        }

        #endregion
    }
    /// <summary>
    /// 配置对象
    /// </summary>
    [ConfigAttribute(Name = "插件-智能拦截-配置")]
    public class Config
    {
        /// <summary>
        /// 发言频率验证开关
        /// </summary>
        public bool FrequencySwitch
        {
            set;
            get;
        }

        /// <summary>
        /// 发言频率检测时间间隔
        /// </summary>
        public int FrequencyIntervalSecs
        {
            set;
            get;
        }

        /// <summary>
        /// 规定时间间隔内允许发送的次数
        /// </summary>
        public int FrequencyIntervalSendNum
        {
            get;
            set;
        }

        /// <summary>
        /// 发言异常时的拦截提示
        /// </summary>
        public string FrequencyDetentionTip
        {
            get;
            set;
        }

        /// <summary>
        /// 是否禁止私聊功能
        /// </summary>
        public bool ProhibitSL
        {
            get;
            set;
        }

        /// <summary>
        /// 是否禁止群聊功能
        /// </summary>
        public bool ProhibitQL
        {
            get;
            set;
        }

        /// <summary>
        /// 是否开启群聊消息验证
        /// </summary>
        public bool WhiteListSwitch
        {
            get;
            set;
        }

        /// <summary>
        /// 允许的群白名单
        /// </summary>
        public string[] GroupWhiteList
        {
            get;
            set;
        }

        /// <summary>
        /// 是否禁止接收带有特定字符的昵称消息
        /// </summary>
        public bool ProhibitNick
        {
            get;
            set;
        }

        /// <summary>
        /// 屏蔽含有特定字符的昵称
        /// </summary>
        public string[] ProhibitNickList
        {
            get;
            set;
        }

        /// <summary>
        /// 构造配置对象
        /// </summary>
        public Config()
        {
            // With FrequencySwitch off, the frequency check is skipped.
            this.FrequencySwitch = true;
            this.FrequencyIntervalSecs = 10;
            this.FrequencyIntervalSendNum = 8;
            this.ProhibitSL = false;
            this.ProhibitQL = false;
            // This tip is sent back through e.SendMessage to the private sender when the message
            // count exceeds FrequencyIntervalSendNum.
            this.FrequencyDetentionTip = "一一一一发 言 过 快一一一一\r\n由于您的发言过快,已被列入黑名单,请联系管理员解除!";
            this.WhiteListSwitch = true;
            // The empty arrays keep Contains and Length from meeting null when a saved config does
            // not set the lists.
            this.GroupWhiteList = new string[] { };
            this.ProhibitNick = false;
            this.ProhibitNickList = new string[] { };
        }
    }
}
