// Stand-in for the host's goods query history.
using Api.Framework.Enums;
using Api.Framework.SDK;
using Easy4net.Context;
using System;

namespace Api.Framework.Model
{
    public class fl_query_hist : base_model
    {
        public DateTime crt_time { get; set; }
        public CpsType type { get; set; }
        public string itemid { get; set; }
        public string groupid { get; set; }
        public string robot_name { get; set; }
        public ChatType robot_type { get; set; }
        public long userid { get; set; }
        public string title { get; set; }
    }
}
