// Stand-in for the host's group owners: the member who answers for a group of a robot.
using Api.Framework.SDK;
using Easy4net.Context;

namespace Api.Framework.Model
{
    public class fl_create_info : base_model
    {
        public string groupid { get; set; }
        public ChatType robot_type { get; set; }
        /// <summary>
        /// The owner's fl_member_info id.
        /// </summary>
        public long userid { get; set; }
    }
}
