// Stand-in for the host's member table: one row per chat user of a robot.
using Api.Framework.Enums;
using Api.Framework.SDK;
using Easy4net.Context;
using System;

namespace Api.Framework.Model
{
    public class fl_member_info : base_model
    {
        public string username { get; set; }
        public string usernick { get; set; }
        public string robot_name { get; set; }
        public ChatType robot_type { get; set; }
        public DateTime crt_time { get; set; }
        public MemberType status { get; set; }
        /// <summary>
        /// The id of the member who invited this one; 0 for none.
        /// </summary>
        public long inviter_id { get; set; }
        public double cur_point { get; set; }
        public double sum_point { get; set; }
        public double ext_point { get; set; }
        public double buy_point { get; set; }
        public int finish_order { get; set; }
        public string alipay_num { get; set; }
        public string alipay_name { get; set; }
    }
}
