/*
 * Chooses when an inviter gets points: at once on referral, or on the newcomer's first finished
 * order.
 */
namespace UserFission.Entitys
{
    /// <summary>
    /// 上级奖励方式
    /// </summary>
    public enum ReferralJackpotType
    {
        推荐新人立马奖励,
        新人完成首单奖励,
    }
}
