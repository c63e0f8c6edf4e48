namespace PointManage.Entitys
{
    /// <summary>
    /// 订单状态，与订单表 db_status 的取值一致
    /// </summary>
    public enum OrderStateType
    {
        待收货 = 1001,
        订单失效 = 1002,
        待结算 = 1005,
    }
}
