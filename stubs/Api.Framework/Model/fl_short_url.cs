// Stand-in for the host's short-link service: the mapping from each short code to its long URL.
using Easy4net.Context;

namespace Api.Framework.Model
{
    public class fl_short_url : base_model
    {
        public string code { get; set; }
        public string url { get; set; }
    }
}
