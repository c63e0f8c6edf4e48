// Stand-in for the host's per-member promotion slots.
using Easy4net.Context;

namespace Api.Framework.Model
{
    public class fl_member_private_config : base_model
    {
        public long member_id { get; set; }
        public string pdd_cps_name { get; set; }
        public string pdd_pid { get; set; }
        public string tb_cps_name { get; set; }
        public string tb_pid { get; set; }
    }
}
