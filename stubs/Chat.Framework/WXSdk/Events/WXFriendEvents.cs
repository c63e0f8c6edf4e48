// Stand-in for the WeChat client's friend events.
using System;

namespace Chat.Framework.WXSdk.Events
{
    /// <summary>
    /// Someone asks to become the robot's friend, perhaps through a friend's card.
    /// </summary>
    public class WXApplyFriend : EventArgs
    {
        public WeixinBase Client { get; set; }
        public string NewFriendWxid { get; set; }
        public string NewFriendNick { get; set; }
        /// <summary>
        /// The friend whose card brought the applicant; empty when none did.
        /// </summary>
        public string OldFriendWxid { get; set; }
        public string OldFriendNick { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// What AgreeAddMe needs to accept the application.
        /// </summary>
        public string Token { get; set; }
        public DateTime CrtTime { get; set; }
    }

    /// <summary>
    /// The robot has a new friend.
    /// </summary>
    public class WXNewFriend : EventArgs
    {
        public WeixinBase Client { get; set; }
        public Friend Friend { get; set; }
    }
}
