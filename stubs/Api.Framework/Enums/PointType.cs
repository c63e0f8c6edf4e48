// Stand-in for the host's kinds of point change (fl_point_log.type).
namespace Api.Framework.Enums
{
    public enum PointType
    {
        /// <summary>
        /// A credit made by a plug-in.
        /// </summary>
        程序 = 1,
        签到积分 = 2,
        /// <summary>
        /// A withdrawal: the amount is taken off the balance.
        /// </summary>
        提现捡回 = 3,
    }
}
