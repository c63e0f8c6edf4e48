/*
 * Holds one record that pairs a chat (its type, its name and a participant nickname) with a
 * primary and a backup promotion position, each with a code box, a shop name and a cps name, plus
 * an on/off flag. Only the six pid_ properties normalise what is assigned to them. ID, chattype,
 * name, nick and onoff store values as given, so name and nick can stay null.
 */
using Api.Framework.SDK;

namespace PDDRebate.Entitys
{
    /// <summary>
    /// PID站内推广和慢返
    /// </summary>
    public class pddinfo_temp
    {
        public long ID { get; set; }

        public ChatType chattype { get; set; }
        /// <summary>
        /// 群名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 参与常用群的接龙的昵称
        /// </summary>
        public string nick { get; set; }
        /// <summary>
        /// 拼多多单品出署
        /// </summary>
        private string _pid_chief_cps_name { get; set; }
        /// <summary>
        /// 拼多多单品出署
        /// </summary>
        public string pid_chief_cps_name
        {
            get { return _pid_chief_cps_name; }
            // Assigning null or an empty string stores string.Empty, so once this setter has run
            // the property never returns null. For example, setting null and then reading gives a
            // zero-length string.
            set { _pid_chief_cps_name = string.IsNullOrEmpty(value) ? string.Empty : value; }
        }
        /// <summary>
        /// Starts as null, and the getter returns null until the setter runs, so the normalisation
        /// covers only assigned values.
        /// </summary>
        private string _pid_chief;
        /// <summary>
        /// 主推推广位 codebox
        /// </summary>
        public string pid_chief
        {
            get { return _pid_chief; }
            set { _pid_chief = string.IsNullOrEmpty(value) ? string.Empty : value; }
        }

        private string _pid_chief_name;
        /// <summary>
        /// 主推推广位 拼多多小店名
        /// </summary>
        public string pid_chief_name
        {
            get { return _pid_chief_name; }
            set { _pid_chief_name = string.IsNullOrEmpty(value) ? string.Empty : value; }
        }
        /// <summary>
        /// 拼多多单品出署
        /// </summary>
        private string _pid_deputy_cps_name { get; set; }
        /// <summary>
        /// 拼多多单品出署
        /// </summary>
        public string pid_deputy_cps_name
        {
            get { return _pid_deputy_cps_name; }
            set { _pid_deputy_cps_name = string.IsNullOrEmpty(value) ? string.Empty : value; }
        }
        /// <summary>
        /// Backup fields follow the same null-to-empty rule as the primary ones, so once both are
        /// assigned they can be compared without null checks.
        /// </summary>
        private string _pid_deputy;
        /// <summary>
        /// 备用推广位 codebox
        /// </summary>
        public string pid_deputy
        {
            get { return _pid_deputy; }
            set { _pid_deputy = string.IsNullOrEmpty(value) ? string.Empty : value; }
        }

        private string _pid_deputy_name;
        /// <summary>
        /// 备用推广位 拼多多小店名
        /// </summary>
        public string pid_deputy_name
        {
            get { return _pid_deputy_name; }
            set { _pid_deputy_name = string.IsNullOrEmpty(value) ? string.Empty : value; }
        }
        /// <summary>
        /// A plain flag with no logic here, defaulting to false for a new instance.
        /// </summary>
        public bool onoff { get; set; }
    }
}
