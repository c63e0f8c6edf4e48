// Stand-in for the host's CPS accounts: one row per platform account the robots promote with.
using Api.Framework.Enums;
using Easy4net.Context;

namespace Api.Framework.Model
{
    public class fl_cps_member : base_model
    {
        public CpsType cpstype { get; set; }
        public string username { get; set; }
    }
}
