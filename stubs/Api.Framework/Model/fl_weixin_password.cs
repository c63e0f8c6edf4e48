// Stand-in for the host's table of robot payment passwords.
using Chat.Framework.WXSdk.IPAD;
using Easy4net.Context;

namespace Api.Framework.Model
{
    public class fl_weixin_password : base_model
    {
        public long robot_id { get; set; }
        public string password { get; set; }
        /// <summary>
        /// The bank card to pay from; empty pays from the wallet balance.
        /// </summary>
        public string bank { get; set; }

        public BankCard GetBank()
        {
            return string.IsNullOrEmpty(bank) ? null : new BankCard { Serial = bank };
        }
    }
}
