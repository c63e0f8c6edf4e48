// Stand-in for the host's member status (fl_member_info.status).
namespace Api.Framework.Enums
{
    public enum MemberType
    {
        普通会员 = 0,
        Administrator = 1,
        blacklist = 2,
    }
}
