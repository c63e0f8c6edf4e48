// Stand-in for the host's model helpers.
using Api.Framework.Enums;
using Api.Framework.SDK;
using Easy4net.Context;
using System;
using System.Linq;

namespace Api.Framework.Model
{
    public static class ModelExtend
    {
        /// <summary>
        /// Changes the member's points by the amount (a withdrawal takes it off, a returned one
        /// gives it back) and logs it; only earnings count towards sum_point.
        /// </summary>
        public static void ChangePoint(this Session session, PointType type, double amount, fl_member_info member, string remark, string extra = "")
        {
            var change = type == PointType.提现捡回 ? -amount : amount;
            member.cur_point = Math.Round(member.cur_point + change, 2);
            if (change > 0 && type != PointType.提现捡回) member.sum_point = Math.Round(member.sum_point + change, 2);
            session.Update(member);
            session.Insert(new fl_point_log { member_id = member.id, type = type, point = change, remark = remark + extra, crt_time = DateTime.Now });
        }

        public static fl_member_info FindMemberinfo(this Session session, ReciveIMEvent e)
        {
            return e.GetMemberinfo(true);
        }

        public static fl_robot_info FindRobotInfo(this Session session, string name, ChatType type, bool cache = true)
        {
            var key = "robot_info_" + name + "_" + type;
            var robot = cache ? ApiClient.Cache.Get<fl_robot_info>(key) : null;
            if (robot == null)
            {
                robot = session.Find<fl_robot_info>("select * from fl_robot_info where name = @name and type = @type", new { name, type }).FirstOrDefault();
                if (robot != null) ApiClient.Cache.Set(key, robot, 10);
            }
            return robot;
        }

        public static fl_member_info FindMemberinfo(this Session session, long id)
        {
            return session.Find<fl_member_info>("select * from fl_member_info where id = @id", new { id }).FirstOrDefault();
        }

        /// <summary>
        /// The owner of a group, or null.
        /// </summary>
        public static fl_create_info FindCreateInfo(this Session session, string groupId, ChatType type, bool cache = true)
        {
            return session.Find<fl_create_info>("select * from fl_create_info where groupid = @groupId and robot_type = @type", new { groupId, type }).FirstOrDefault();
        }

        public static fl_member_private_config FindMemberPrivateConfigById(Session session, long memberId)
        {
            return session.Find<fl_member_private_config>("select * from fl_member_private_config where member_id = @memberId", new { memberId }).FirstOrDefault();
        }

        /// <summary>
        /// Splits a commission into the buyer's points and the awards of the inviter, the
        /// inviter's inviter and the group owner by the host's rates; a member without an inviter
        /// gets no inviter awards.
        /// </summary>
        public static ItemPoint FindItemPoint(Session session, fl_member_info member, double commission, CpsType type)
        {
            var config = ApiClient.Setting.SystemConfig;
            var inviter = member == null || member.inviter_id == 0 ? null : session.FindMemberinfo(member.inviter_id);
            var point = new ItemPoint
            {
                Commission = Math.Round(commission, 2),
                UserPoint = Math.Round(commission * config.rate_user, 2),
                AwardOne = member != null && inviter == null ? 0 : Math.Round(commission * config.rate_one, 2),
                AwardTwo = member != null && (inviter == null || inviter.inviter_id == 0) ? 0 : Math.Round(commission * config.rate_two, 2),
                AwardCreate = Math.Round(commission * config.rate_create, 2),
            };
            point.SumPoint = Math.Round(point.UserPoint + point.AwardOne + point.AwardTwo + point.AwardCreate, 2);
            return point;
        }

        public static fl_weixin_password FindWeixinpassword(this Session session, long robotId, bool cache = true)
        {
            var key = "weixin_password_" + robotId;
            var password = cache ? ApiClient.Cache.Get<fl_weixin_password>(key) : null;
            if (password == null)
            {
                password = session.Find<fl_weixin_password>("select * from fl_weixin_password where robot_id = @robotId", new { robotId }).FirstOrDefault();
                if (password != null) ApiClient.Cache.Set(key, password, 10);
            }
            return password;
        }
    }
}
