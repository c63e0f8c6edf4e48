/*
 * Review states of an exchange request, numbered 1 to 4.
 */
namespace PointManage.Entitys
{
    /// <summary>
    /// 兑换状态
    /// </summary>
    public enum StateType
    {
        未审核 = 1,
        已审核 = 2,
        审核未过退回 = 3,
        审核未过没收 = 4,
    }
}
