/*
 * Maps one robot's promotion-slot row, with a chief and a deputy slot; MainForm fills it from the
 * selected tbinfo_temp and saves it with SaveOrUpdate.
 */
using Easy4net.Context;

namespace TBRebate.Entitys
{
    /// <summary>
    /// 机器人的淘宝推广位，每个机器人一行
    /// </summary>
    public class fl_plugin_tbrebate_tbtgw : base_model
    {
        /// <summary>
        /// The save looks the row up by this id and creates one with it when none exists, keeping
        /// one row per robot.
        /// </summary>
        public long robot_id { get; set; }

        /// <summary>
        /// 主推推广位
        /// </summary>
        public string pid_chief_cps_name { get; set; }
        public string pid_chief { get; set; }
        public string pid_chief_name { get; set; }

        /// <summary>
        /// 备用推广位
        /// </summary>
        public string pid_deputy_cps_name { get; set; }
        public string pid_deputy { get; set; }
        public string pid_deputy_name { get; set; }

        public bool onoff { get; set; }
    }
}
