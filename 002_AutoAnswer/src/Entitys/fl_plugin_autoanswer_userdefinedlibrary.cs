using Easy4net.Context;

namespace AutoAnswer.Entitys
{
    /// <summary>
    /// 自定义词库；关键词与回复内容以 escape 存储
    /// </summary>
    public class fl_plugin_autoanswer_userdefinedlibrary : base_model
    {
        /// <summary>
        /// 关键词
        /// </summary>
        public string antistop { get; set; }

        /// <summary>
        /// 匹配方式：0 完全匹配，1 模糊匹配，2 正则匹配
        /// </summary>
        public int match_pattern { get; set; }

        /// <summary>
        /// 适用的聊天类型编号，如 "1"
        /// </summary>
        public string chat_type { get; set; }

        /// <summary>
        /// 回复内容，多条以分割线隔开
        /// </summary>
        public string content { get; set; }

        /// <summary>
        /// 是否呼叫客服：1 是，0 否
        /// </summary>
        public int is_alert_admin { get; set; }
    }
}
