// Stand-in for the host's order tables, one row per platform order, bound to a member by db_userid.
using Api.Framework.Enums;
using Api.Framework.SDK;
using Easy4net.Context;
using System;

namespace Api.Framework.Model
{
    public class fl_order_pinduoduo : base_model
    {
        public string order_sn { get; set; }
        public string goods_name { get; set; }
        public double order_amount { get; set; }
        public SystemOrderStatus db_status { get; set; }
        /// <summary>
        /// The member who claimed the order; 0 while unclaimed.
        /// </summary>
        public long db_userid { get; set; }
        public string db_robotname { get; set; }
        public ChatType db_robottype { get; set; }
        public string msg_groupid { get; set; }
        /// <summary>
        /// The ItemPoint of the order's commission, as JSON.
        /// </summary>
        public string db_point { get; set; }
        public double db_userpoint { get; set; }
        public DateTime db_endtime { get; set; }
    }

    /// <summary>
    /// One row per sub-order (trade_id) of a Taobao order (trade_parent_id).
    /// </summary>
    public class fl_order_alimama : base_model
    {
        public string trade_parent_id { get; set; }
        public string trade_id { get; set; }
        public string item_title { get; set; }
        public double alipay_total_price { get; set; }
        public SystemOrderStatus db_status { get; set; }
        public long db_userid { get; set; }
        public string db_robotname { get; set; }
        public ChatType db_robottype { get; set; }
        public string msg_groupid { get; set; }
        public string db_point { get; set; }
        public double db_userpoint { get; set; }
        public DateTime db_endtime { get; set; }
    }
}
