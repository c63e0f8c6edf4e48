/*
 * Pairs a client with one friend and exposes two strings from each, read from them again on every
 * access.
 */
using Chat.Framework.WXSdk;
using Chat.Framework.WXSdk.Implement;

namespace CleaningTools.Entity
{
    class UnFriends
    {
        public WXClientImpl_IPAD Client { get; private set; }

        public Friend Friend { get; private set; }

        /// <summary>
        /// Arguments are stored unchecked, so a null one fails only when one of its properties is
        /// read.
        /// </summary>
        public UnFriends(WXClientImpl_IPAD Client, Friend Friend)
        {
            this.Client = Client;
            this.Friend = Friend;
        }

        public string weixinhao => Client.WeixinHao;

        public string robotnick => Client.User.Nick;

        public string weixinid => Friend.UserName;

        public string weixinnice => Friend.NickName;
    }
}
