/*
 * Entity for one row of the unanswered-message log table, mapped through base_model. Besides the
 * sender and the text, it records the chat type, a status flag and a time.
 */
using Api.Framework.SDK;
using Easy4net.Context;
using System;

namespace AutoAnswer.Entitys
{
    /// <summary>
    /// 未回复消息日志；内容与昵称以 escape 存储
    /// </summary>
    public class fl_plugin_autoanswer_log : base_model
    {
        public string content { get; set; }

        public ChatType chatType { get; set; }

        /// <summary>
        /// 客户账号
        /// </summary>
        public string useraccount { get; set; }

        /// <summary>
        /// 客户昵称
        /// </summary>
        public string username { get; set; }

        public bool status { get; set; }

        public DateTime datetime { get; set; }
    }
}
