// Stand-in for the events the host raises on a started plug-in.
using Api.Framework.SDK;
using System;

namespace Api.Framework.Events
{
    public class SDKClient
    {
        public event EventHandler<ReciveIMEvent> ReciveIMEvent;
        public event EventHandler<OrderNoticeEvent> OrderNoticeEvent;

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
