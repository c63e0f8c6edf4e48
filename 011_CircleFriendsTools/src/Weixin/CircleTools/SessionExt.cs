/*
 * Extension queries on an Easy4net Session for the plugin's tables. The task list and robot list
 * are cached in ApiClient.Cache under fixed keys with a lifetime of 60. Passing refresh as true,
 * or finding no cached entry, runs the query and re-caches the result. Clear drops both entries so
 * the next call reads the database. The member lookup is never cached.
 */
using Api.Framework;
using Api.Framework.Model;
using Easy4net.Context;
using Easy4net.Extend;
using System.Collections.Generic;
using System.Linq;

namespace Weixin.CircleTools
{
    public static class SessionExt
    {
        /// <summary>
        /// These keys are what Clear removes. A reader that uses other keys would not be reset by
        /// it.
        /// </summary>
        const string taskinfos_temp_list = "taskinfos_temp_list";
        const string tbinfo_temp_list_circletools = "tbinfo_temp_list_circletools";

        public static List<Entitys.fl_plugin_circletools_taskinfos> FindTaskInfosTempGroups(this Session session, bool refresh = false)
        {
            var list = ApiClient.Cache.Get<List<Entitys.fl_plugin_circletools_taskinfos>>(taskinfos_temp_list);
            if (refresh || list == null)
            {
                list = session.Find<Entitys.fl_plugin_circletools_taskinfos>("select * from fl_plugin_circletools_taskinfos");
                ApiClient.Cache.Set(taskinfos_temp_list, list, 60);
            }
            return list;
        }

        public static List<Entitys.tbinfo_temp> FindTbInfoTempGroups(this Session session, bool refresh = false)
        {
            var list = ApiClient.Cache.Get<List<Entitys.tbinfo_temp>>(tbinfo_temp_list_circletools);
            if (refresh || list == null)
            {
                // The left join keeps robots with no fl_plugin_circletools_tgw row, leaving their
                // pid columns empty. A robot with several such rows appears once per row.
                list = session.Find<Entitys.tbinfo_temp>(@"select r.id as id,r.type as chattype,r.name as name,r.nick as nick,p.pid as pid,p.pid_name as pid_name,p.onoff as onoff,p.pid_cps_name as pid_cps_name from fl_robot_info r left join fl_plugin_circletools_tgw p on r.id = p.robot_id");
                ApiClient.Cache.Set(tbinfo_temp_list_circletools, list, 60);
            }
            return list;
        }

        #region 用户
        public static fl_member_info FindMemberinfo(this Session session, long userid)
        {
            // This returns null when no member has that id.
            return session.Find<fl_member_info>("select * from fl_member_info where id = @id", new { id = userid }).FirstOrDefault();
        }
        #endregion

        /// <summary>
        /// Call this after changing the tasks or tgw rows so later reads do not serve cached lists.
        /// </summary>
        public static void Clear()
        {
            ApiClient.Cache.Remove(taskinfos_temp_list);
            ApiClient.Cache.Remove(tbinfo_temp_list_circletools);
        }
    }
}
