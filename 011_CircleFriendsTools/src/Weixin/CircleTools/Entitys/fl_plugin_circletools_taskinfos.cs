using CircleFriendsTools;
using Easy4net.Context;

namespace Weixin.CircleTools.Entitys
{
    /// <summary>
    /// 定时发送任务
    /// </summary>
    public class fl_plugin_circletools_taskinfos : base_model
    {
        public string task_name { get; set; }

        /// <summary>
        /// 工作日，如 "周一,周三"
        /// </summary>
        public string task_working_day { get; set; }

        /// <summary>
        /// 发送时间点，如 "09:30"
        /// </summary>
        public string task_time { get; set; }

        public string task_sendtext { get; set; }

        /// <summary>
        /// 是否循环；否则发送后从工作日中去掉当天
        /// </summary>
        public Enums.ChooseType is_circulate { get; set; }
    }
}
