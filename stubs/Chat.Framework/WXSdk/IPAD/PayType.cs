// Stand-in for the WeChat client's payment kinds and bank card.
namespace Chat.Framework.WXSdk.IPAD
{
    public enum PayType
    {
        面对面转账 = 1,
        发红包 = 2,
    }

    public class BankCard
    {
        public string Serial { get; set; }
    }
}
