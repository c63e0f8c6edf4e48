namespace UserFission.Entitys
{
    /// <summary>
    /// 新人奖励发送方式
    /// </summary>
    public enum RechargeType
    {
        增加余额,
        发送红包,
    }
}
