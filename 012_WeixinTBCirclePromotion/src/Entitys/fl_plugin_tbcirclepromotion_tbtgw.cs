namespace Weixin.TBCirclePromotion.Entitys
{
   /// <summary>
   /// Links a robot to the CPS member and pid used to build its buy links.
   /// </summary>
   public class fl_plugin_tbcirclepromotion_tbtgw
    {
       /// <summary>
       /// 机器人ID
       /// </summary>
        public long robot_id { get; set; }

       /// <summary>
       /// cps别名
       /// </summary>
        public string pid_cps_name { get; set; }

       /// <summary>
       /// pid
       /// </summary>
        public string pid { get; set; }

        public string pid_name { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        public bool onoff { get; set; }


    }
}
