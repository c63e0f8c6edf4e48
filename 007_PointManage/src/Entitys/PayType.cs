namespace PointManage.Entitys
{
    /// <summary>
    /// 兑换支付方式; the values line up with Chat.Framework.WXSdk.IPAD.PayType.
    /// </summary>
    public enum PayType
    {
        关闭 = 0,
        人工兑换 = 0,
        转账 = 1,
        发红包 = 2,
    }
}
