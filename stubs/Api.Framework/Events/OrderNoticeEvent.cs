// Stand-in for the host's order notice: an order of a CPS platform changed.
using Api.Framework.Enums;
using Api.Framework.Model;
using System;

namespace Api.Framework.Events
{
    public class OrderNoticeEvent : EventArgs
    {
        /// <summary>
        /// The platform of the order.
        /// </summary>
        public CpsType ChatType { get; set; }
        public OrderNoticeType OrderNoticeType { get; set; }
        /// <summary>
        /// The order row (fl_order_pinduoduo or fl_order_alimama).
        /// </summary>
        public object Order { get; set; }
        /// <summary>
        /// The member to tell.
        /// </summary>
        public fl_member_info Member { get; set; }
        /// <summary>
        /// The buyer.
        /// </summary>
        public fl_member_info Customer { get; set; }
    }
}
