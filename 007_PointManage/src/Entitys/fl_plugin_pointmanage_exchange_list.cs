using Easy4net.Context;
using System;

namespace PointManage.Entitys
{
    /// <summary>
    /// 兑换记录
    /// </summary>
    public class fl_plugin_pointmanage_exchange_list : base_model
    {
        /// <summary>
        /// 会员编号
        /// </summary>
        public long uid { get; set; }

        /// <summary>
        /// 兑换金额
        /// </summary>
        public double point { get; set; }

        public StateType state { get; set; }

        public DateTime time { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }

        public string robot_name { get; set; }

        /// <summary>
        /// 是否微信自动转账
        /// </summary>
        public bool IsTransmatic { get; set; }
    }
}
