// Stand-in for the host's order tables, one row per platform order, bound to a member by db_userid.
using Easy4net.Context;
using System;

namespace Api.Framework.Model
{
    public class fl_order_pinduoduo : base_model
    {
        public long db_userid { get; set; }
        public int db_status { get; set; }
        public double db_userpoint { get; set; }
        public DateTime db_endtime { get; set; }
    }

    public class fl_order_alimama : base_model
    {
        public long db_userid { get; set; }
        public int db_status { get; set; }
        public double db_userpoint { get; set; }
        public DateTime db_endtime { get; set; }
    }
}
