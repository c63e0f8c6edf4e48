// Stand-in for the host program: it does the host's part for the plug-ins and no more.
using Api.Framework;
using Api.Framework.Enums;
using Api.Framework.Events;
using Api.Framework.Model;
using Api.Framework.SDK;
using Chat.Framework;
using Chat.Framework.ChatLinq;
using Chat.Framework.WXSdk;
using Chat.Framework.WXSdk.Events;
using Chat.Framework.WXSdk.Implement;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Host
{
    public class BotHost : IDisposable
    {
        private readonly TextWriter writer;
        private readonly List<string> output = new List<string>();
        // One window thread for the process: the X11 driver of Mono takes no second one.
        private static Control ui;
        private static Thread uiThread;

        public string BaseDirectory { get; }
        public Dictionary<string, string> Settings { get; } = new Dictionary<string, string>();
        public List<Plugin> Plugins { get; } = new List<Plugin>();
        public WXClientImpl_IPAD Robot { get; private set; }
        public fl_robot_info RobotInfo { get; private set; }
        public bool Stopped { get; private set; }

        /// <param name="settings">Values that take the place of those in host.settings.</param>
        public BotHost(TextWriter writer, Dictionary<string, string> settings = null)
        {
            this.writer = writer;
            BaseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            foreach (var line in File.ReadAllLines(Path.Combine(BaseDirectory, "host.settings")))
            {
                var i = line.IndexOf('=');
                if (!line.TrimStart().StartsWith("#") && i > 0)
                    Settings[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
            }
            foreach (var pair in settings ?? new Dictionary<string, string>())
                Settings[pair.Key] = pair.Value;
            Plugin.Log += OnPluginLog;
            WeixinBase.Record += OnRecord;
            EventClient.Event += OnEvent;
            ApiClient.Outgoing += Print;
        }

        /// <summary>
        /// Every line printed since the host started.
        /// </summary>
        public List<string> Output
        {
            get { lock (output) return output.ToList(); }
        }

        public void Print(string line)
        {
            lock (output)
            {
                output.Add(line);
                writer?.WriteLine(line);
                writer?.Flush();
            }
        }

        private void OnPluginLog(Plugin plugin, string text)
        {
            Print(string.Format("[{0}] {1}", plugin.Name, text));
        }

        /// <summary>
        /// An event line is printed with the name of the plug-in whose code raised it.
        /// </summary>
        private void OnEvent(object sender, string text)
        {
            var plugin = Plugins.FirstOrDefault(p => sender != null && p.GetType().Assembly == sender.GetType().Assembly);
            Print(string.Format("[{0}] {1}", plugin?.Name ?? "event", text));
        }

        private void OnRecord(WeixinBase client, string line)
        {
            Print(line);
        }

        public void Start()
        {
            StartUi();
            OnUi(() =>
            {
                ApiClient.Open(BaseDirectory, Path.Combine(BaseDirectory, Settings["data"]), Settings);
                LogRobotIn();
                foreach (var name in Settings["plugins"].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var assembly = Assembly.LoadFrom(Path.Combine(BaseDirectory, name.Trim() + ".dll"));
                    foreach (var type in assembly.GetTypes().Where(t => typeof(Plugin).IsAssignableFrom(t) && !t.IsAbstract))
                    {
                        var plugin = (Plugin)Activator.CreateInstance(type);
                        plugin.Start();
                        Plugins.Add(plugin);
                        Print(string.Format("started {0}", plugin.Name));
                    }
                }
                return 0;
            });
        }

        /// <summary>
        /// No account signs in here: the robot is built from the robot and robot_head_img settings
        /// and registered as the only client, whereas the host signs its robot in to the chat
        /// service.
        /// </summary>
        private void LogRobotIn()
        {
            var robot = Settings["robot"].Split(new[] { ' ' }, 2);
            Robot = new WXClientImpl_IPAD(robot[0], robot.Length > 1 ? robot[1] : robot[0]);
            Robot.User.BigHeadImgUrl = Settings["robot_head_img"];
            ChatClient.WXClient.Clear();
            ChatClient.WXClient[Robot.WeixinHao] = Robot;
            var session = ApiClient.GetSession();
            RobotInfo = session.Find<fl_robot_info>("select * from fl_robot_info where name = @name", new { name = Robot.WeixinHao }).FirstOrDefault();
            if (RobotInfo == null)
            {
                RobotInfo = new fl_robot_info { name = Robot.WeixinHao, nick = Robot.User.Nick, type = ChatType.微信 };
                session.Insert(RobotInfo);
            }
        }

        /// <summary>
        /// Windows run on one thread with a message loop; without a display the commands run on
        /// the caller's thread and no window can open.
        /// </summary>
        private void StartUi()
        {
            if (uiThread != null) return;
            var ready = new ManualResetEvent(false);
            uiThread = new Thread(() =>
            {
                try
                {
                    // An error in a window's handler is printed instead of stopping the host.
                    Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                    Application.ThreadException += (s, e) => Console.Error.WriteLine("error: " + e.Exception.Message);
                    ui = new Control();
                    ui.CreateControl();
                    var handle = ui.Handle;
                }
                catch (Exception ex)
                {
                    ui = null;
                    Console.Error.WriteLine("no window can open: " + ex.Message);
                }
                ready.Set();
                if (ui != null) Application.Run();
            });
            uiThread.IsBackground = true;
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.Start();
            ready.WaitOne();
        }

        /// <summary>
        /// Runs a function on the window thread.
        /// </summary>
        public T OnUi<T>(Func<T> func)
        {
            if (ui == null || !ui.InvokeRequired) return func();
            return (T)ui.Invoke(func);
        }

        /// <summary>
        /// Runs one command line; false once the host has quit.
        /// </summary>
        public bool Execute(string line)
        {
            var parts = (line ?? "").Trim().Split(new[] { ' ' }, 2);
            var rest = parts.Length > 1 ? parts[1] : "";
            try
            {
                return OnUi(() => Run(parts[0], rest));
            }
            catch (Exception ex)
            {
                Print("error: " + (ex.InnerException ?? ex).Message);
                return true;
            }
        }

        private bool Run(string command, string rest)
        {
            string[] args;
            switch (command)
            {
                case "":
                    return true;
                case "msg":
                    args = Split(rest, 2);
                    Deliver(args[0], null, args[1], new WXReiceveFriendMsg());
                    return true;
                case "self":
                    args = Split(rest, 2);
                    Deliver(args[0], null, args[1], new WXReiceveFriendMsg { IsRobot = true });
                    return true;
                case "group":
                    args = Split(rest, 3);
                    Deliver(args[1], args[0], args[2], new Chat.Framework.WXSdk.Events.Room.WXReiceveRoomMsg { RoomId = args[0] });
                    return true;
                case "show":
                    Named(rest).ShowForm();
                    return true;
                case "stop":
                    Named(rest).Stop();
                    Print("stopped " + rest.Trim());
                    return true;
                case "start":
                    Named(rest).Start();
                    Print("started " + rest.Trim());
                    return true;
                case "contact":
                    args = Split(rest, 2);
                    var contact = args[1].Split(new[] { ' ' }, 2);
                    lock (Robot.Friends)
                        Robot.Friends[args[0]] = new Friend
                        {
                            UserName = args[0],
                            NickName = contact[0],
                            ChatRoomOwner = args[0].EndsWith("@chatroom") ? Robot.WeixinHao : null,
                            ExtInfo = args[0].EndsWith("@chatroom") ? Robot.WeixinHao : null,
                            Ticket = contact.Length > 1 ? contact[1] : null,
                        };
                    return true;
                case "moment":
                    args = Split(rest, 2);
                    var parts = args[1].Split(new[] { '|' }, 2);
                    var circle = Chat.Framework.ChatLinq.Circle.Create(args[0], parts[0]);
                    if (parts.Length > 1) circle.Comment(args[0], parts[1]);
                    lock (Robot.Circles) Robot.Circles.Add(circle);
                    return true;
                case "tick":
                    for (int i = rest.Trim().Length > 0 ? int.Parse(rest) : 1; i > 0; i--) TimerTask.RunAll();
                    return true;
                case "apply":
                    args = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (args.Length < 3) throw new ArgumentException("missing arguments");
                    var token = Guid.NewGuid().ToString("N");
                    lock (Robot.Applications) Robot.Applications[token] = new Friend { UserName = args[0], NickName = args[1] };
                    var apply = new WXApplyFriend
                    {
                        Client = Robot, NewFriendWxid = args[0], NewFriendNick = args[1], Message = args[2], Token = token, CrtTime = DateTime.Now,
                        OldFriendWxid = args.Length > 3 ? args[3] : "", OldFriendNick = args.Length > 4 ? args[4] : "",
                    };
                    foreach (var p in Plugins) p.SDK.OnWXApplyFriendEvent(Robot, apply);
                    return true;
                case "friend":
                    args = Split(rest, 2);
                    Friend added;
                    lock (Robot.Friends)
                    {
                        if (!Robot.Friends.TryGetValue(args[0], out added)) Robot.Friends[args[0]] = added = new Friend { UserName = args[0], NickName = args[1] };
                    }
                    foreach (var p in Plugins) p.SDK.OnWXNewFriendEvent(Robot, new WXNewFriend { Client = Robot, Friend = added });
                    return true;
                case "notice":
                    args = Split(rest, 3);
                    Notice(args[0], args[1], (OrderNoticeType)Enum.Parse(typeof(OrderNoticeType), args[2]));
                    return true;
                case "sql":
                    Sql(rest);
                    return true;
                case "quit":
                    foreach (var p in Plugins) p.Stop();
                    Stopped = true;
                    Print("bye");
                    return false;
                default:
                    throw new ArgumentException("unknown command " + command);
            }
        }

        private Plugin Named(string name)
        {
            var plugin = Plugins.FirstOrDefault(p => p.Name == name.Trim());
            if (plugin == null) throw new ArgumentException("no plug-in named " + name);
            return plugin;
        }

        private static string[] Split(string text, int count)
        {
            var args = text.Split(new[] { ' ' }, count, StringSplitOptions.RemoveEmptyEntries);
            if (args.Length < count) throw new ArgumentException("missing arguments");
            return args;
        }

        /// <summary>
        /// Hands a message to each started plug-in in turn until one cancels it; it reaches the
        /// logged-in robot unless another client is given.
        /// </summary>
        public ReciveIMEvent Deliver(string wxid, string groupId, string text, object evt, WeixinBase client = null)
        {
            // Messages arrive only through the msg, self and group commands, not from a chat
            // connection.
            client = client ?? Robot;
            Friend friend;
            var nick = client.Friends.TryGetValue(wxid, out friend) ? friend.NickName : wxid;
            var e = new ReciveIMEvent(client, RobotInfo, wxid, nick, groupId, text, evt);
            foreach (var plugin in Plugins)
            {
                if (e.Cancel) break;
                plugin.SDK.OnReciveIMEvent(client, e);
            }
            return e;
        }

        /// <summary>
        /// Raises an order notice as the host does: to the buyer, the buyer's inviter, the
        /// inviter's inviter or the group owner by its type.
        /// </summary>
        private void Notice(string platform, string orderId, OrderNoticeType type)
        {
            var session = ApiClient.GetSession();
            if (platform == "pdd")
                foreach (var order in session.Find<fl_order_pinduoduo>("select * from fl_order_pinduoduo where order_sn = @orderId", new { orderId }))
                    Notice(CpsType.拼多多, order, order.db_userid, order.msg_groupid, type);
            else if (platform == "taobao")
                foreach (var order in session.Find<fl_order_alimama>("select * from fl_order_alimama where trade_parent_id = @orderId", new { orderId }))
                    Notice(CpsType.淘宝客, order, order.db_userid, order.msg_groupid, type);
            else throw new ArgumentException("unknown platform " + platform);
        }

        private void Notice(CpsType cps, object order, long buyerId, string groupId, OrderNoticeType type)
        {
            var session = ApiClient.GetSession();
            var customer = session.FindMemberinfo(buyerId);
            fl_member_info member = customer;
            if (type == OrderNoticeType.订单结算 || type == OrderNoticeType.直属团员结算)
                member = customer == null ? null : session.FindMemberinfo(customer.inviter_id);
            if (type == OrderNoticeType.直属团员结算)
                member = member == null ? null : session.FindMemberinfo(member.inviter_id);
            if (type == OrderNoticeType.群主结算)
            {
                var owner = session.FindCreateInfo(groupId, ChatType.微信);
                member = owner == null ? null : session.FindMemberinfo(owner.userid);
            }
            var e = new OrderNoticeEvent { ChatType = cps, OrderNoticeType = type, Order = order, Member = member, Customer = customer };
            foreach (var plugin in Plugins) plugin.SDK.OnOrderNoticeEvent(Robot, e);
        }

        private void Sql(string statement)
        {
            var session = ApiClient.GetSession();
            var verb = statement.TrimStart().Split(' ')[0].ToLowerInvariant();
            if (verb == "select" || verb == "pragma" || verb == "with")
            {
                var table = session.FindTable(statement);
                foreach (DataRow row in table.Rows)
                    Print(string.Join(" | ", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName + "=" + row[c])));
                Print(string.Format("({0} rows)", table.Rows.Count));
            }
            else
                Print(string.Format("({0} rows changed)", session.ExcuteSQL(statement)));
        }

        public void Dispose()
        {
            Plugin.Log -= OnPluginLog;
            WeixinBase.Record -= OnRecord;
            EventClient.Event -= OnEvent;
            ApiClient.Outgoing -= Print;
            ApiClient.GetSession()?.Close();
        }
    }
}
