/*
 * Links one member, by member_info_id, to an invitation code string.
 */
using Easy4net.Context;

namespace UserFission.Entitys
{
    /// <summary>
    /// 会员邀请码
    /// </summary>
    public class fl_plugin_userfission_user_invitation_code : base_model
    {
        public long member_info_id { get; set; }
        public string code { get; set; }
    }
}
