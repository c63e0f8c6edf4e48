/*
 * Database row holding one robot's promotion-position settings, tied to the robot by robot_id.
 */
using Easy4net.Context;

namespace Weixin.CircleTools.Entitys
{
    /// <summary>
    /// 机器人的阿里妈妈推广位，每个机器人一行
    /// </summary>
    public class fl_plugin_circletools_tgw : base_model
    {
        public long robot_id { get; set; }
        public string pid_cps_name { get; set; }
        public string pid { get; set; }
        public string pid_name { get; set; }
        public bool onoff { get; set; }
    }
}
