/*
 * Carries one robot account's settings: chat type, account name, nickname, an on/off flag and
 * three pid strings. The pid_cps_name, pid and pid_name setters store an empty string in place of
 * null or empty input, so once assigned those getters never return null; before any assignment
 * they still return null.
 */
using Api.Framework.SDK;
using Easy4net.Context;

namespace Weixin.CircleTools.Entitys
{
    public class tbinfo_temp
    {
        string _pid;
        string _pid_name;

        /// <summary>
        /// 主键ID
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// 聊天类型
        /// </summary>
        public ChatType chattype { get; set; }

        /// <summary>
        /// 机器人[微信号，QQ号]
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 昵称
        /// </summary>
        public string nick { get; set; }

        /// <summary>
        /// 阿里联盟ID
        /// </summary>
        string _pid_cps_name { get; set; }
        /// <summary>
        /// Stores through the private auto-property _pid_cps_name, not a plain field like pid and
        /// pid_name.
        /// </summary>
        public string pid_cps_name
        {
            get
            {
                return _pid_cps_name;
            }
            set
            {
                // Example: assigning null stores string.Empty, while "abc" is stored unchanged.
                _pid_cps_name = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }


        /// <summary>
        /// 阿里联盟ID
        /// </summary>
        public string pid
        {
            get
            {
                return _pid;
            }
            set
            {
                _pid = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }


        /// <summary>
        /// pid名称
        /// </summary>
        public string pid_name
        {
            get
            {
                return _pid_name;
            }
            set
            {
                _pid_name = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// 是否启用
        /// </summary>
        public bool onoff { get; set; }
    }
}
