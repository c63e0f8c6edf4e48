// Stand-in for the host's settings table: each config as JSON under its ConfigAttribute name.
using Easy4net.Context;

namespace Api.Framework.Model
{
    public class fl_config : base_model
    {
        public string name { get; set; }
        public string value { get; set; }
    }
}
