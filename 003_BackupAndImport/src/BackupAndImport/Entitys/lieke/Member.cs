namespace BackupAndImport.Entitys.lieke
{
    /// <summary>
    /// 会员表
    /// </summary>
    public class Member
    {
        /// <summary>
        /// id
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 公众号原始ID
        /// </summary>
        public string lkid { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string alias { get; set; }
        /// <summary>
        /// 微信原始id
        /// </summary>
        public string origId { get; set; }
        /// <summary>
        /// 微信ID
        /// </summary>
        public string v1id { get; set; }
        /// <summary>
        /// 别名，微信用户名标识
        /// </summary>
        public string tempUserName { get; set; }
        /// <summary>
        /// 推广邀请码
        /// </summary>
        public string inviteCode { get; set; }
        /// <summary>
        /// 微昵称
        /// </summary>
        public string usernick { get; set; }
        /// <summary>
        /// 支付宝ID
        /// </summary>
        public string alipayId { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string realname { get; set; }
        /// <summary>
        /// 晒单号
        /// </summary>
        public string robotUin { get; set; }
        /// <summary>
        /// 晒单昵称
        /// </summary>
        public string robotAlias { get; set; }
        /// <summary>
        /// 未提现金额
        /// </summary>
        public double ketixianMoney { get; set; }
        /// <summary>
        /// 提现中的金额
        /// </summary>
        public double tixianzhongMoney { get; set; }
        /// <summary>
        /// 已提现成功的金额
        /// </summary>
        public double yitixianMoney { get; set; }
        /// <summary>
        /// 淘宝交易后缀（4位）
        /// </summary>
        public string tradeidSuffix { get; set; }
        /// <summary>
        /// 6位淘宝交易后缀
        /// </summary>
        public string tradeidSixSuffix { get; set; }
        /// <summary>
        /// 上级用户id
        /// </summary>
        public int parentid { get; set; }
        /// <summary>
        /// 是否接收入群邀请，1接收，0不接收
        /// </summary>
        public int isContactMember { get; set; }
        /// <summary>
        /// 是否接管群转发，1接管，0不接管
        /// </summary>
        public int isNeedGroupSend { get; set; }
        /// <summary>
        /// 是否需要监控用户信息，1监控，0不监控
        /// </summary>
        public int isListen { get; set; }
        /// <summary>
        /// 会员类型
        /// </summary>
        public int level { get; set; }
        /// <summary>
        /// 1启用，0停用
        /// </summary>
        public int status { get; set; }
        /// <summary>
        /// 淘宝专属pid,格式：mm_userid_siteid_adzoneid
        /// </summary>
        public string adzonePid { get; set; }
        /// <summary>
        /// 淘宝专属pid，分成比例
        /// </summary>
        public double adzoneRate { get; set; }
        /// <summary>
        /// 一级淘宝专属pid，分成比例
        /// </summary>
        public double firstLevelAdzoneRate { get; set; }
        /// <summary>
        /// 二级淘宝专属pid，分成比例
        /// </summary>
        public double secondLevelAdzoneRate { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string note { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public int createTime { get; set; }
        /// <summary>
        /// 上次修改时间
        /// </summary>
        public int updateTime { get; set; }
        /// <summary>
        /// 渠道比例
        /// </summary>
        public double channelRate { get; set; }
        /// <summary>
        /// 是否为渠道，1是，0不是
        /// </summary>
        public int isChannel { get; set; }
        /// <summary>
        /// 绑定渠道ID
        /// </summary>
        public int bindChannelId { get; set; }
        /// <summary>
        /// 砍价专属pid,格式：mm_userid_siteid_adzoneid
        /// </summary>
        public string kanJiaRate { get; set; }
        /// <summary>
        /// 一级砍价专属pid，分成比例
        /// </summary>
        public string firstLevelkanJiaRate { get; set; }
        /// <summary>
        /// 二级砍价专属pid，分成比例
        /// </summary>
        public string secondLevelkanJiaRate { get; set; }
        /// <summary>
        /// 京东专属pid
        /// </summary>
        public string jdAdzonePid { get; set; }
        /// <summary>
        /// 拼多多专属pid
        /// </summary>
        public string pddAdzonePid { get; set; }
        /// <summary>
        /// Unlike the numeric rate and flag fields around it, this setting is held as a string, so
        /// it must be parsed before use.
        /// </summary>
        public string mPersonFanliSet { get; set; }
        /// <summary>
        /// 是否关闭个人PDD助力返利，0开启个人PDD助力返利（默认），1关闭个人PDD助力返利
        /// </summary>
        public int closePersonShaShu { get; set; }
        /// <summary>
        /// 个人PDD自定义助力次数（为0的时候取值全局）
        /// </summary>
        public int personShaShuNum { get; set; }
        /// <summary>
        /// 个人PDD自定义返利比例（为0.00的时候取值全局）
        /// </summary>
        public double personShaShuRate { get; set; }
    }
}
