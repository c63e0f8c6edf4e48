// Stand-in for the WeChat client's account record.
namespace Chat.Framework.DBA
{
    public class WXUser
    {
        public string Username { get; set; }
        public string Nick { get; set; }
        public string BigHeadImgUrl { get; set; } = "";
    }
}
