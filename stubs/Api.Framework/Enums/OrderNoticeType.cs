// Stand-in for the host's kinds of order notice; the plug-ins name each in two ways.
namespace Api.Framework.Enums
{
    public enum OrderNoticeType
    {
        /// <summary>
        /// To the buyer, when an order changes.
        /// </summary>
        付款提醒 = 1,
        消费者通知 = 1,
        /// <summary>
        /// To the buyer's inviter, when the order is settled.
        /// </summary>
        订单结算 = 2,
        一级分销结算完成通知 = 2,
        /// <summary>
        /// To the inviter's inviter.
        /// </summary>
        直属团员结算 = 3,
        二级分销结算完成通知 = 3,
        /// <summary>
        /// To the owner of the group the order was claimed in.
        /// </summary>
        群主结算 = 4,
        群负责人结算完成通知 = 4,
    }
}
