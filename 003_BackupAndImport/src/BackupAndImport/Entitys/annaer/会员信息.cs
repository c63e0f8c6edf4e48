namespace BackupAndImport.Entitys.annaer
{
    /// <summary>
    /// 会员信息
    /// </summary>
    public class 会员信息
    {

        /// <summary>
        /// 对应ID
        /// </summary>
        public string 对应ID { get; set; }

        /// <summary>
        /// 微信名字
        /// </summary>
        public string 微信名字 { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        public string 姓名 { get; set; }

        /// <summary>
        /// 支付宝
        /// </summary>
        public string 支付宝 { get; set; }

        /// <summary>
        /// 总提现金额
        /// </summary>
        public double 总提现金额 { get; set; }

        /// <summary>
        /// 可提现金额
        /// </summary>
        public double 可提现金额 { get; set; }

        /// <summary>
        /// 未收货金额
        /// </summary>
        public double 未收货金额 { get; set; }

        /// <summary>
        /// 总成功订单
        /// </summary>
        public double 总成功订单 { get; set; }

        /// <summary>
        /// 签到次数
        /// </summary>
        public double 签到次数 { get; set; }

        /// <summary>
        /// 签到奖励
        /// </summary>
        public double 签到奖励 { get; set; }

        /// <summary>
        /// 签到时间
        /// </summary>
        public string 签到时间 { get; set; }

        /// <summary>
        /// 推广奖励
        /// </summary>
        public double 推广奖励 { get; set; }

        /// <summary>
        /// 定向比例
        /// </summary>
        public double 定向比例 { get; set; }

        /// <summary>
        /// 独立PID
        /// </summary>
        public string 独立PID { get; set; }

        /// <summary>
        /// 注册时间
        /// </summary>
        public string 注册时间 { get; set; }

        /// <summary>
        /// 公众号对应ID
        /// </summary>
        public string 公众号对应ID { get; set; }
    }
}
