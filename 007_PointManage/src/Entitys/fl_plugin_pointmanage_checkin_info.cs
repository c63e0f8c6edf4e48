using Api.Framework.SDK;
using Easy4net.Context;
using System;

namespace PointManage.Entitys
{
    /// <summary>
    /// 签到记录，每个会员一行
    /// </summary>
    public class fl_plugin_pointmanage_checkin_info : base_model
    {
        /// <summary>
        /// 会员编号
        /// </summary>
        public long uid { get; set; }

        /// <summary>
        /// 连续签到天数
        /// </summary>
        public int days { get; set; }

        /// <summary>
        /// 最后签到时间
        /// </summary>
        public DateTime time { get; set; }

        public ChatType chatType { get; set; }

        /// <summary>
        /// 总共签到天数
        /// </summary>
        public int sumday { get; set; }
    }
}
