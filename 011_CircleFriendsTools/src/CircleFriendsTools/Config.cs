/*
 * Holds the plugin's settings as plain get/set properties, tagged with ConfigAttribute under a
 * display name; the constructor fills in defaults, and any property it skips keeps the type
 * default (null string, zero, false).
 */
using Api.Framework.SDK;
using DevExpress.XtraEditors.DXErrorProvider;

namespace CircleFriendsTools
{
    [ConfigAttribute(Name = "插件-朋友圈工具-配置")]
    public class Config
    {
        #region 字段
        public string MonitorCrowd { get; set; }
        public Enums.TransmitStyleType TransmitStyle { get; set; }
        public string CustomWebApi { get; set; }
        public int MonitorIntervalTime { get; set; }
        public bool AutoTurn { get; set; }

        public bool Turn_Obstinate { get; set; }

        public string TurnTitle { get; set; }
        public int MonitorInfoCreateTime { get; set; }
        public string CustomWebApiTextMD5 { get; set; }
        public int CustomWebApiIntervalTime { get; set; }

        /// <summary>
        /// 网络接口URL
        /// </summary>
        public string NetworkUrl { get; set; }

        /// <summary>
        /// 是否自动点赞
        /// </summary>
        public bool AutoPraise { get; set; }

        /// <summary>
        /// 自动点赞间隔
        /// </summary>
        public int AutoPraiseInterval { get; set; }
        #endregion

        /// <summary>
        /// Defaults are forwarding of original plus comments, auto-praise and auto-forward on,
        /// Turn_Obstinate off, TurnTitle empty rather than null, and intervals of 30, 20 and 10.
        /// </summary>
        public Config()
        {
            TransmitStyle = Enums.TransmitStyleType.原文及评论;
            AutoPraise = true;
            AutoTurn = true;
            Turn_Obstinate = false;
            TurnTitle = string.Empty;
            AutoPraiseInterval = 30;
            MonitorIntervalTime = 20;
            CustomWebApiIntervalTime = 10;
        }
    }
}
