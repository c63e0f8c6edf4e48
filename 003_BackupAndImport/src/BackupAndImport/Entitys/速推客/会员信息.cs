namespace BackupAndImport.Entitys.速推客
{
    /// <summary>
    /// 会员信息
    /// </summary>
    public class 会员信息
    { 
            /// <summary>
            /// ID
            /// </summary>
            public string ID { get; set; }

            /// <summary>
            /// 名称
            /// </summary>
            public string 名称 { get; set; }

            /// <summary>
            /// 姓名
            /// </summary>
            public string 姓名 { get; set; }

            /// <summary>
            /// 支付宝
            /// </summary>
            public string 支付宝 { get; set; }

            /// <summary>
            /// 已提现金额
            /// </summary>
            public double 已提现金额 { get; set; }

            /// <summary>
            /// 结算金额
            /// </summary>
            public double 结算金额 { get; set; }

            /// <summary>
            /// 付款金额
            /// </summary>
            public double 付款金额 { get; set; }

            /// <summary>
            /// 失效金额
            /// </summary>
            public double 失效金额 { get; set; }

            /// <summary>
            /// 结算订单笔数
            /// </summary>
            public int 结算订单笔数 { get; set; }

            /// <summary>
            /// 付款订单笔数
            /// </summary>
            public int 付款订单笔数 { get; set; }

            /// <summary>
            /// 失效订单笔数
            /// </summary>
            public double 失效订单笔数 { get; set; }

            /// <summary>
            /// 签到奖励
            /// </summary>
            public double 签到奖励 { get; set; }

            /// <summary>
            /// 推广奖励
            /// </summary>
            public double 推广奖励 { get; set; }

            /// <summary>
            /// 额外奖励
            /// </summary>
            public double 额外奖励 { get; set; }

            /// <summary>
            /// 加入时间
            /// </summary>
            public string 加入时间 { get; set; }

            /// <summary>
            /// 公众号ID
            /// </summary>
            public string 公众号ID { get; set; }
    }
}
