// Stand-in for the WeChat client's raw event of a group (chat room) message.
namespace Chat.Framework.WXSdk.Events.Room
{
    public class WXReiceveRoomMsg
    {
        public string RoomId { get; set; }
        public bool IsRobot { get; set; }
    }
}
