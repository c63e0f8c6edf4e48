/*
 * Lead-into-group record holding only rid beyond base_model's fields.
 */
using Easy4net.Context;

namespace UserFission.Entitys
{
    /// <summary>
    /// 引导入群记录
    /// </summary>
    public class fl_plugin_userfission_leadgroup_info : base_model
    {
        public long rid { get; set; }
    }
}
