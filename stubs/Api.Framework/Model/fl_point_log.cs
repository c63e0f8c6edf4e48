// Stand-in for the host's point log: one row per change of a member's points.
using Api.Framework.Enums;
using Easy4net.Context;
using System;

namespace Api.Framework.Model
{
    public class fl_point_log : base_model
    {
        public long member_id { get; set; }
        public PointType type { get; set; }
        public double point { get; set; }
        public string remark { get; set; }
        public DateTime crt_time { get; set; }
    }
}
