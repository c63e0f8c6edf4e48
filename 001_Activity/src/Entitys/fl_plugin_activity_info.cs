using Easy4net.Context;

namespace Activity.Entitys
{
    /// <summary>
    /// 活动记录
    /// </summary>
    public class fl_plugin_activity_info : base_model
    {
    }
}
