// Stand-in for the host's robot table: one row per logged-in robot account.
using Api.Framework.SDK;
using Easy4net.Context;

namespace Api.Framework.Model
{
    public class fl_robot_info : base_model
    {
        public string name { get; set; }
        public string nick { get; set; }
        public ChatType type { get; set; }
    }
}
