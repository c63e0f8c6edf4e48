// Stand-in for the events the host raises on a started plug-in.
using Api.Framework.Events;
using Api.Framework.SDK;
using Chat.Framework.WXSdk.Events;
using System;

namespace Api.Framework.Control
{
    public class SDKClient
    {
        public event EventHandler<ReciveIMEvent> ReciveIMEvent;
        public event EventHandler<OrderNoticeEvent> OrderNoticeEvent;
        public event EventHandler<WXApplyFriend> WXApplyFriendEvent;
        public event EventHandler<WXNewFriend> WXNewFriendEvent;

        public void OnWXApplyFriendEvent(object sender, WXApplyFriend e)
        {
            WXApplyFriendEvent?.Invoke(sender, e);
        }

        public void OnWXNewFriendEvent(object sender, WXNewFriend e)
        {
            WXNewFriendEvent?.Invoke(sender, e);
        }

        public void OnOrderNoticeEvent(object sender, OrderNoticeEvent e)
        {
            OrderNoticeEvent?.Invoke(sender, e);
        }

        /// <summary>
        /// Hands a message to the plug-in's handlers until one cancels it.
        /// </summary>
        public void OnReciveIMEvent(object sender, ReciveIMEvent e)
        {
            if (ReciveIMEvent == null) return;
            foreach (EventHandler<ReciveIMEvent> handler in ReciveIMEvent.GetInvocationList())
            {
                if (e.Cancel) return;
                handler(sender, e);
            }
        }
    }
}
