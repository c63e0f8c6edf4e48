// Stand-in for the WeChat client's raw event of a private message.
namespace Chat.Framework.WXSdk.Events
{
    public class WXReiceveFriendMsg
    {
        /// <summary>
        /// True when the robot's own account wrote the message (the operator typing to a contact).
        /// </summary>
        public bool IsRobot { get; set; }
    }
}
