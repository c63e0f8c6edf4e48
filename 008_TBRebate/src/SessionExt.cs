using Api.Framework;
using Api.Framework.Model;
using Easy4net.Context;
using System.Collections.Generic;
using System.Linq;

namespace TBRebate
{
    /// <summary>
    /// Lookups for the plugin, with the robots' promotion slots held in ApiClient.Cache.
    /// </summary>
    public static class SessionExt
    {
        const string tbinfo_temp_list = "tbinfo_temp_list";

        public static List<Entitys.tbinfo_temp> FindTbInfoTempGroups(this Session session, bool refresh = false)
        {
            var list = ApiClient.Cache.Get<List<Entitys.tbinfo_temp>>(tbinfo_temp_list);
            if (refresh || list == null)
            {
                // The left join keeps robots without a slot row; the aliases must match
                // tbinfo_temp's properties.
                list = session.Find<Entitys.tbinfo_temp>(@"select r.id as ID,r.type as chattype,r.name as name,r.nick as nick,p.pid_chief_cps_name as pid_chief_cps_name,p.pid_chief as pid_chief,p.pid_chief_name as pid_chief_name,p.pid_deputy_cps_name as pid_deputy_cps_name,p.pid_deputy as pid_deputy,p.pid_deputy_name as pid_deputy_name,p.onoff as onoff from fl_robot_info r left join fl_plugin_tbrebate_tbtgw p on r.id = p.robot_id");
                ApiClient.Cache.Set(tbinfo_temp_list, list, 60);
            }
            return list;
        }

        public static fl_member_info FindMemberinfo(this Session session, long userid)
        {
            return session.Find<fl_member_info>("select * from fl_member_info where id = @id", new { id = userid }).FirstOrDefault();
        }

        /// <summary>
        /// Call after the slots change so the next lookup reads the database.
        /// </summary>
        public static void Clear()
        {
            ApiClient.Cache.Remove(tbinfo_temp_list);
        }
    }
}
