/*
 * Per-robot lead-into-group settings: an on/off switch and group ids that start as an empty list.
 */
using System.Collections.Generic;

namespace UserFission.Entitys
{
    /// <summary>
    /// 机器人的引导入群设置
    /// </summary>
    public class wx_info
    {
        public bool onoff { get; set; }
        public List<string> groupIds { get; set; } = new List<string>();
    }
}
