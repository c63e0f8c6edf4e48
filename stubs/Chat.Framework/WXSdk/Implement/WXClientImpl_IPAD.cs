// Stand-in for the WeChat client library's iPad-protocol robot.
using Chat.Framework.DBA;

namespace Chat.Framework.WXSdk.Implement
{
    public class WXClientImpl_IPAD : WeixinBase
    {
        public WXClientImpl_IPAD(string weixinHao, string nick)
        {
            WeixinHao = weixinHao;
            User = new WXUser { Username = weixinHao, Nick = nick };
        }
    }

    /// <summary>
    /// The plug-ins name the one protocol the stand-in robot speaks in several ways.
    /// </summary>
    public enum WeixinType
    {
        iPad = 1,
        IPAD = 1,
        WeChat = 1,
        WXClientImpl_WebWXProtocol = 1,
    }
}
