/*
 * Holds one record of chat settings: an identifier, chat type, name and nick, six text values for
 * a chief and a deputy, and an on/off flag. The six text properties share one pattern: each setter
 * stores string.Empty in place of null or empty input, so once assigned they never read back as
 * null.
 */
using Api.Framework.SDK;

namespace TBRebate.Entitys
{
    public class tbinfo_temp
    {
        #region Temp
        public long ID { get; set; }
        public ChatType chattype { get; set; }
        public string name { get; set; }
        public string nick { get; set; }
        string _pid_chief_cps_name { get; set; }
        /// <summary>
        /// Reads back null until first assigned, since its private backing property starts at null;
        /// assigning null or empty yields string.Empty.
        /// </summary>
        public string pid_chief_cps_name
        {
            get
            {
                return _pid_chief_cps_name;
            }
            set
            {
                _pid_chief_cps_name = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }
        string _pid_chief;
        public string pid_chief
        {
            get
            {
                return _pid_chief;
            }
            set
            {
                _pid_chief = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }
        string _pid_chief_name;
        public string pid_chief_name
        {
            get
            {
                return _pid_chief_name;
            }
            set
            {
                _pid_chief_name = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }
        string _pid_deputy_cps_name { get; set; }
        /// <summary>
        /// Same normalisation as its chief counterpart: null in, string.Empty out.
        /// </summary>
        public string pid_deputy_cps_name
        {
            get
            {
                return _pid_deputy_cps_name;
            }
            set
            {
                _pid_deputy_cps_name = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }
        string _pid_deputy;
        public string pid_deputy
        {
            get
            {
                return _pid_deputy;
            }
            set
            {
                _pid_deputy = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }
        string _pid_deputy_name;
        public string pid_deputy_name
        {
            get
            {
                return _pid_deputy_name;
            }
            set
            {
                _pid_deputy_name = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }
        /// <summary>
        /// A plain auto-property, so it starts false and is stored without normalisation.
        /// </summary>
        public bool onoff { get; set; }
        #endregion
    }
}
