using System;
using System.Collections.Generic;

namespace AutoAnswer
{
    /// <summary>
    /// 配置类
    /// </summary>
    [Api.Framework.SDK.Config(Name = "插件-问答插件-配置")]
    public class Config
    {
        /// <summary>
        /// 开关
        /// </summary>
        public bool TuLing_OnOff { get; set; }
        /// <summary>
        /// apikey
        /// </summary>
        public string TuLing_apikey { get; set; }
        /// <summary>
        /// 验证头
        /// </summary>
        public string TuLing_prefix { get; set; }
        /// <summary>
        /// 开关
        /// </summary>
        public bool Is_Auto_Answer { get; set; }
        /// <summary>
        /// 开关
        /// </summary>
        public bool Is_AutoClear_Start { get; set; }
        /// <summary>
        /// 清理天数配置
        /// </summary>
        public int Logs_Keep_Days { get; set; }
        /// <summary>
        /// 开关
        /// </summary>
        public bool Is_Log { get; set; }
        /// <summary>
        /// 默认回复内容
        /// </summary>
        public List<String> DefaultContents { get; set; }

        public Config()
        {
            TuLing_OnOff = false;
            // Regex alternation: either "#" or "~" at the start of a message sends it to the
            // chatbot.
            TuLing_prefix = "#|~";
            TuLing_apikey = "";
            DefaultContents = new List<String>();
            // Default retention period in days for log cleanup.
            Logs_Keep_Days = 15;
            Is_AutoClear_Start = true;
            Is_Auto_Answer = false;
            Is_Log = false;
        }
    }
}
