// Stand-in for the host's chat-message event: one message that reached a robot.
using Api.Framework.Model;
using Chat.Framework.WXSdk;
using System;
using System.Linq;

namespace Api.Framework.SDK
{
    public class ReciveIMEvent : EventArgs
    {
        private readonly WeixinBase client;
        private fl_member_info member;

        public ReciveIMEvent(WeixinBase client, fl_robot_info robot, string username, string nickName, string groupid, string message, object evt)
        {
            this.client = client;
            RobotInfo = robot;
            RobotName = client.WeixinHao;
            RobotNick = client.User.Nick;
            Username = username;
            NickName = nickName;
            Groupid = groupid;
            Message = message;
            Event = evt;
            ChatType = ChatType.微信;
        }

        public string Message { get; set; }
        public string Username { get; set; }
        public string NickName { get; set; }
        public string RobotName { get; set; }
        public string RobotNick { get; set; }
        public string Groupid { get; set; }
        public ChatType ChatType { get; set; }
        public fl_robot_info RobotInfo { get; set; }
        public object Event { get; set; }
        /// <summary>
        /// Once set, the host hands the message to no further plug-in.
        /// </summary>
        public bool Cancel { get; set; }

        /// <summary>
        /// The sender's member row, created on first contact; refresh reads it again from the
        /// database.
        /// </summary>
        public fl_member_info GetMemberinfo(bool refresh = false)
        {
            if (member != null && !refresh) return member;
            var session = ApiClient.GetSession();
            member = session.Find<fl_member_info>("select * from fl_member_info where username = @username and robot_type = @type", new { username = Username, type = ChatType }).FirstOrDefault();
            if (member == null)
            {
                member = new fl_member_info { username = Username, usernick = NickName, robot_name = RobotName, robot_type = ChatType, crt_time = DateTime.Now };
                session.Insert(member);
            }
            return member;
        }

        /// <summary>
        /// Replies into the chat the message came from; fill replaces the sender's and robot's
        /// placeholders.
        /// </summary>
        public void SendMessage(string text, bool fill)
        {
            if (fill) text = Fill(text);
            client.SendMessage(string.IsNullOrEmpty(Groupid) ? Username : Groupid, text);
        }

        public string Fill(string text)
        {
            return (text ?? "").Replace("[机器人账号]", RobotName).Replace("[机器人昵称]", RobotNick)
                .Replace("[账号]", Username).Replace("[昵称]", NickName)
                .Replace("[积分名称]", ApiClient.Setting.SystemConfig.PointName);
        }
    }

    public enum ChatType
    {
        微信 = 1,
        WeChat = 1,
    }
}
