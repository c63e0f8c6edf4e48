using Easy4net.Context;
using System;

namespace MessageSupervises.Entitys
{
    /// <summary>
    /// 私聊消息记录，用于发言频率检测
    /// </summary>
    public class fl_plugin_messagesupervises_messinfo : base_model
    {
        /// <summary>
        /// 会员编号
        /// </summary>
        public long member_id { get; set; }

        /// <summary>
        /// 发送时间
        /// </summary>
        public DateTime send_time { get; set; }
    }
}
