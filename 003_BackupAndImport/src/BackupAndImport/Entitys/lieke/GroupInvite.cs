namespace BackupAndImport.Entitys.lieke
{
    /// <summary>
    /// 群主邀请入群
    /// </summary>
    public class GroupInvite
    {
        /// <summary>
        /// ID
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 群ID
        /// </summary>
        public string gid { get; set; }
        /// <summary>
        /// 邀请人微信号
        /// </summary>
        public string inviterLkid { get; set; }
        /// <summary>
        /// 邀请人名字
        /// </summary>
        public string inviterNick { get; set; }
        /// <summary>
        /// 被邀请人微信号
        /// </summary>
        public string inviteeLkid { get; set; }
        /// <summary>
        /// 被邀请人名字
        /// </summary>
        public string inviteeNick { get; set; }
        /// <summary>
        /// 状态，1:已发送邀请. 2:已进群. 3:已拉黑
        /// </summary>
        public int status { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public int createTime { get; set; }
        /// <summary>
        /// 最后记录时间
        /// </summary>
        public int updateTime { get; set; }
        /// <summary>
        /// 日志记录，用|分开，规则：被邀请人> 记录类型（6:进群,7:推送进群欢迎语 -1:退群/被拉黑/踢出群/管理员关闭群）> 记录ID（yx_emp_prize_log表ID及yx_group_invite_msg表ID）> 方式(0:自动化 1:手动操作)
        /// </summary>
        public string log { get; set; }
    }
}
