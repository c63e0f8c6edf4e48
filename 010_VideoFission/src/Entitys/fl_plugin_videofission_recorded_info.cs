/*
 * Database row that holds, for each chat member id (uid), how many link conversions remain.
 */
using Easy4net.Context;

namespace VideoFission.Entitys
{
    class fl_plugin_videofission_recorded_info:base_model
    {
        public long uid { get; set; }
        public int surplus { get; set; }
    }
}
