// Stand-in for the host's order status (db_status); the plug-ins name each value in two ways. The
// order of the names makes ToString give the Chinese one under Mono.
namespace Api.Framework.Enums
{
    public enum SystemOrderStatus
    {
        SettlementUnpaid = 1001,
        付款订单 = 1001,
        付款失败 = 1002,
        ExpireRefund = 1002,
        已退款 = 1003,
        CompleteRefund = 1003,
        SettlementPaid = 1004,
        已成功 = 1004,
        冻结中 = 1005,
        WaitingSettlementPaid = 1005,
    }
}
