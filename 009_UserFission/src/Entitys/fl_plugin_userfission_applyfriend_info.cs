/*
 * One record per friend request seen by a robot: the requester, the referrer whose contact card
 * was used, the verification message and the request's state.
 */
using Easy4net.Context;
using System;

namespace UserFission.Entitys
{
    /// <summary>
    /// 好友申请记录
    /// </summary>
    public class fl_plugin_userfission_applyfriend_info : base_model
    {
        /// <summary>
        /// 待审核、已接受，或通过好友时的错误
        /// </summary>
        public string state { get; set; }
        /// <summary>
        /// 验证消息
        /// </summary>
        public string message { get; set; }
        public string robot_name { get; set; }
        public string user_nick { get; set; }
        /// <summary>
        /// The requester's nickname and wxid; the old_friend fields below hold the referrer.
        /// </summary>
        public string new_friend_nick { get; set; }
        public string new_friend_wxid { get; set; }
        /// <summary>
        /// 推荐人（名片来源）
        /// </summary>
        public string old_friend_nick { get; set; }
        public string old_friend_wxid { get; set; }
        public string token { get; set; }
        public DateTime crt_time { get; set; }
    }
}
