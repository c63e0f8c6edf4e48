// Stand-in for the WeChat client library's registry of logged-in robots.
using Chat.Framework.WXSdk;
using System.Collections.Generic;

namespace Chat.Framework
{
    /// <summary>
    /// The robots that are logged in, keyed by WeixinHao.
    /// </summary>
    public static class ChatClient
    {
        public static Dictionary<string, WeixinBase> WXClient { get; } = new Dictionary<string, WeixinBase>();
    }
}
