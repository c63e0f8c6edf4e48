/*
 * Holds the settings of a points plugin: check-in rewards, the balance query, binding a payment
 * account, limits on cashing out points, and automatic WeChat payout. Properties are grouped by
 * Category and ordered by the numbered DisplayName, so a property grid shows them as five numbered
 * sections. Command properties are regular expressions matched against chat messages. Tip
 * properties are message templates whose bracketed tokens, such as [积分名称], are replaced with real
 * values before sending. ExchangeStateForm reads ExchangePacketTitle and Exchange_PayType through
 * PointManagePlugin.Config when it pays a request automatically.
 */
using System;
using Api.Framework.Enums;
using Api.Framework.SDK;
using PointManage.Entitys;

namespace PointManage
{
    /// <summary>
    /// The Name on ConfigAttribute labels this settings object for the host framework; the class
    /// itself has no behaviour beyond property storage and the defaults set in its constructor.
    /// </summary>
    [Api.Framework.SDK.ConfigAttribute(Name = "插件-积分管理-配置")]
    public class Config
    {
        #region 签到设置
        /// <summary>
        /// SwitchType on/off flag for the check-in feature, on by default.
        /// </summary>
        [System.ComponentModel.Category("1）、签到设置")]
        [System.ComponentModel.DisplayName("01.签到开关")]
        [System.ComponentModel.Description("签到开关设置")]
        [System.ComponentModel.DefaultValue(SwitchType.开启)]
        public SwitchType Checkin_Switch { get; set; }


        /// <summary>
        /// Anchored with ^ and $, so the default matches only a message that is exactly 签到 or 打卡; a
        /// trailing space or extra text makes it fail.
        /// </summary>
        [System.ComponentModel.Category("1）、签到设置")]
        [System.ComponentModel.DisplayName("02.签到指令")]
        [System.ComponentModel.Description("签到指令,支持正则表达")]
        [System.ComponentModel.Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.DefaultValue(@"^(签到|打卡)$")]
        public String Checkin_CMD { get; set; }

        /// <summary>
        /// Lower end of the check-in reward range, 0.01 by default; keep it at or below
        /// Checkin_Reward_Max so the range stays ordered.
        /// </summary>
        [System.ComponentModel.Category("1）、签到设置")]
        [System.ComponentModel.DisplayName("03.最小奖励")]
        [System.ComponentModel.Description("签到奖励积分区间最小值")]
        [System.ComponentModel.DefaultValue(0.01)]
        public double Checkin_Reward_Min { get; set; }


        /// <summary>
        /// Upper end of the check-in reward range, 0.05 by default, paired with Checkin_Reward_Min.
        /// </summary>
        [System.ComponentModel.Category("1）、签到设置")]
        [System.ComponentModel.DisplayName("04.最大奖励")]
        [System.ComponentModel.Description("签到奖励积分区间最大值")]
        [System.ComponentModel.DefaultValue(0.05)]
        public double Checkin_Reward_Max { get; set; } 

        /// <summary>
        /// Template for a successful check-in; the Description lists the tokens available to it,
        /// and the default uses reward, streak, total count, balance, point name and daily quote.
        /// </summary>
        [System.ComponentModel.Category("1）、签到设置")]
        [System.ComponentModel.DisplayName("05.签到成功")]
        [System.ComponentModel.Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[签到奖励]、[连续签到次数]、[总共签到次数]、[剩余积分]、[积分名称]、[每日语录]、[连续签到次数]")]
        [System.ComponentModel.Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.DefaultValue("一一一一签 到 成 功一一一一\r\n【获得奖励】[签到奖励] [积分名称]\r\n【连续签到】[连续签到次数] 次\r\n【签到次数】[总共签到次数] 次\r\n【剩余积分】[剩余积分] [积分名称]\r\n【每日语录】[每日语录]")]
        public String CheckinSuccessTip { get; set; }


        /// <summary>
        /// Template sent when a user checks in a second time on the same day; only account and
        /// nickname tokens are listed for it.
        /// </summary>
        [System.ComponentModel.Category("1）、签到设置")]
        [System.ComponentModel.DisplayName("06.重复签到")]
        [System.ComponentModel.Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]")]
        [System.ComponentModel.Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.DefaultValue("一一一一签 到 失 败一一一一\r\n每日只可以签到一次哦,不要重复签到哦!")]
        public String CheckinRepeatTip { get; set; }
        #endregion

        #region 积分设置
        /// <summary>
        /// Whole-message regex for the balance query; any one of the six listed words triggers it,
        /// nothing else does.
        /// </summary>
        [System.ComponentModel.Category("2）、积分设置")]
        [System.ComponentModel.DisplayName("01.查询指令")]
        [System.ComponentModel.Description("用户查看个人积分信息")]
        [System.ComponentModel.Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.DefaultValue(@"^(余额|积分|账单|信息|明细|个人信息)$")]
        public String CheckUserPoint_CMD { get; set; }


        /// <summary>
        /// Template for the balance query reply; the Description lists a large token set covering
        /// balances, pending order counts and amounts per shop, and referral figures.
        /// </summary>
        [System.ComponentModel.Category("2）、积分设置")]
        [System.ComponentModel.DisplayName("02.查询成功")]
        [System.ComponentModel.Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[支付宝姓名]、[支付宝账号]、[剩余积分]、[累计积分]、[积分名称]、[拼多多待结算数量]、[拼多多待结算金额]、[淘宝待结算数量]、[淘宝待结算金额]、[京东待结算数量]、[京东待结算金额]、[待结算总数数量]、[待结算总数金额]、[提成积分]、[订单总数]、[今日总订单]、[待收货订单数]、[已退款订单数]、[待结算订单数]、[今日总积分]、[待收货积分]、[待结算积分]、[已退款积分]、[已兑换积分]、[兑换中积分]、[下级总提成]、[推荐人数]")]
        [System.ComponentModel.Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.DefaultValue("一一一一查 询 成 功一一一一\r\n【剩余积分】[剩余积分] [积分名称]\r\n【累计获得】[累计积分] [积分名称]\r\n一一一一订 单 相 关一一一一\r\n【多多待结】[拼多多待结算数量]笔/[拼多多待结算金额]元\r\n【淘宝待结】[淘宝待结算数量]笔/[淘宝待结算金额]元\r\n【京东待结】[京东待结算数量]笔/[京东待结算金额]元\r\n【待结汇总】[待结算总数数量]笔/[待结算总数金额]元\r\n一一一一一一一一一一一一一\r\n收货后延迟2-5天,会自动给您结算!")]
        public String CheckPointSuccessTip { get; set; }
        #endregion

        #region 支付宝设置


        /// <summary>
        /// Decides whether payment-account requests go through manual review; off by default.
        /// </summary>
        [System.ComponentModel.Category("3）、支付宝设置")]
        [System.ComponentModel.DisplayName("01.支付宝开关")]
        [System.ComponentModel.Description("支付宝开关功能，将决定是否使用支付宝人工审核")]
        [System.ComponentModel.DefaultValue(SwitchType.关闭)]
        public SwitchType AlipaySwitch { get; set; }

        /// <summary>
        /// The named groups 账号 and 名称 are the aliases the Description gives for account and name,
        /// so renaming them changes what binding reads. Trace: "绑定 18100000000 张三" gives
        /// 账号=18100000000 and 名称=张三; with "绑定 a b c" the lazy 账号 stops at "a", and 名称 must run to
        /// $, so it takes "b c".
        /// </summary>
        [System.ComponentModel.Category("3）、支付宝设置")]
        [System.ComponentModel.DisplayName("02.绑定指令")]
        [System.ComponentModel.Description("用户绑定支付宝，支持正则表达式\r\n正则变量别名：<账号>、<名称> 【 账户：支付宝账号 ; 名称：支付宝名称 】\r\n作用于：绑定支付宝、修改支付宝 操作\r\n")]
        [System.ComponentModel.Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.DefaultValue(@"^绑定\s+(?<账号>.+?)\s+(?<名称>.+?)$")]
        public String Alipay_Bind_CMD { get; set; }



        /// <summary>
        /// Reply after a successful bind, echoing the stored name and account so the user can check
        /// them.
        /// </summary>
        [System.ComponentModel.Category("3）、支付宝设置")]
        [System.ComponentModel.DisplayName("03.绑定成功")]
        [System.ComponentModel.Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[支付宝姓名]、[支付宝账号]")]
        [System.ComponentModel.Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.DefaultValue("一一一一绑 定 成 功一一一一\r\n【姓名】[支付宝姓名]\r\n【账号】[支付宝账号]\r\n一一一一一一一一一一一一一\r\n请核对信息,如果有误,请重新绑定!")]
        public String AlipayBindSuccessTip { get; set; }
        #endregion

        #region 积分提现设置
        /// <summary>
        /// When on, users without a purchase record are refused cash-out and get
        /// Unsettled_Forbid_Exchange_Tip.
        /// </summary>
        [System.ComponentModel.Category("4）、提现设置")]
        [System.ComponentModel.DisplayName("01.无购物记录禁止提现")]
        [System.ComponentModel.Description("开启时，禁止无购物记录的人进行提现操作")]
        [System.ComponentModel.DefaultValue(SwitchType.关闭)]
        public SwitchType Unsettled_Forbid_Exchange { get; set; }

        /// <summary>
        /// Whole-message regex that starts a cash-out request; the default accepts 兑换, 提现 or 转账.
        /// </summary>
        [System.ComponentModel.Category("4）、提现设置")]
        [System.ComponentModel.DisplayName("02.兑换指令")]
        [System.ComponentModel.Description("积分提现指令")]
        [System.ComponentModel.Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.DefaultValue(@"^(兑换|提现|转账)$")]
        public String Exchange_CMD { get; set; }

        /// <summary>
        /// Smallest amount a single cash-out may request, 1 by default; the 积分不足 template shows it
        /// as [最低提现额度].
        /// </summary>
        [System.ComponentModel.Category("4）、提现设置")]
        [System.ComponentModel.DisplayName("03.每次最低提现额度")]
        [System.ComponentModel.Description("每次最低提现额度,低于这个金额的用户无法执行提现操作")]
        [System.ComponentModel.DefaultValue(1d)]
        public double Exchange_Min_Point { get; set; }


        /// <summary>
        /// Largest amount a single cash-out may request, 100 by default; keep it at or above
        /// Exchange_Min_Point.
        /// </summary>
        [System.ComponentModel.Category("4）、提现设置")]
        [System.ComponentModel.DisplayName("04.每次最高提现额度")]
        [System.ComponentModel.Description("每次最高提现额度")]
        [System.ComponentModel.DefaultValue(100d)]
        public double Exchange_Max_Point { get; set; }



        /// <summary>
        /// Count of cash-outs each user may make per day, 1 by default; the 次数不足 template reports
        /// it as [兑换次数].
        /// </summary>
        [System.ComponentModel.Category("4）、提现设置")]
        [System.ComponentModel.DisplayName("05.每日最多兑换次数")]
        [System.ComponentModel.Description("每位用户当天最多提现的次数")]
        [System.ComponentModel.DefaultValue(1L)]
        public Int64 Exchange_Num { get; set; }




        /// <summary>
        /// Reply when Unsettled_Forbid_Exchange is on and the user has no purchase record.
        /// </summary>
        [System.ComponentModel.Category("4）、提现设置")]
        [System.ComponentModel.DisplayName("06.禁止提现")]
        [System.ComponentModel.Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]")]
        [System.ComponentModel.Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.DefaultValue("一一一一提 现 失 败一一一一\r\n您未有消费记录，系统积分不予提现操作")]
        public String Unsettled_Forbid_Exchange_Tip { get; set; }




        /// <summary>
        /// Reply confirming that a cash-out request was filed and is waiting for staff to handle
        /// it.
        /// </summary>
        [System.ComponentModel.Category("4）、提现设置")]
        [System.ComponentModel.DisplayName("07.申请成功")]
        [System.ComponentModel.Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[提现金额]、[剩余积分]、[积分名称]")]
        [System.ComponentModel.Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.DefaultValue("一一一一申 请 成 功一一一一\r\n【申请金额】[提现金额][积分名称]\r\n【剩余金额】[剩余积分][积分名称]\r\n一一一一一一一一一一一一一\r\n客服会在24小时内处理,节假日会有延迟!")]
        public String ExchangeSuccessTip { get; set; }

        /// <summary>
        /// The default text also uses [创建时间].
        /// </summary>
        [System.ComponentModel.Category("4）、提现设置")]
        [System.ComponentModel.DisplayName("07.申请成功 - 通知钉钉")]
        [System.ComponentModel.Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[提现金额]、[剩余积分]、[积分名称]")]
        [System.ComponentModel.Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.DefaultValue("审核通知\r\n————\r\n兑换金额：[提现金额]\r\n微信账号：[机器人账号]\r\n微信昵称：[机器人昵称]\r\n客户账号：[账号]\r\n客户昵称：[昵称]\r\n创建时间：[创建时间]")]
        public String ExchangeSuccessDingdingTip { get; set; }


        /// <summary>
        /// Reply when a cash-out is asked for before a payment account is bound; its default text
        /// shows the binding command format that Alipay_Bind_CMD parses.
        /// </summary>
        [System.ComponentModel.Category("4）、提现设置")]
        [System.ComponentModel.DisplayName("08.申请失败-未绑定支付宝")]
        [System.ComponentModel.Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]")]
        [System.ComponentModel.Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.DefaultValue("一一一一兑 换 失 败一一一一\r\n请告诉我们您的支付宝收款账号!\r\n\r\n指令：绑定 支付宝账号 姓名\r\n例如：绑定 18100000000 张三 \r\n一一一一一一一一一一一一一\r\n绑定成功后,再重新申请提现哦")]
        public String ExchangeUnBindAlipayTip { get; set; }


        /// <summary>
        /// Reply when an earlier cash-out is still unhandled, so a second one is refused.
        /// </summary>
        [System.ComponentModel.Category("4）、提现设置")]
        [System.ComponentModel.DisplayName("09.申请失败-重复提交")]
        [System.ComponentModel.Description("上一笔未处理，不予申请二次兑换\r\n        支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[提现金额]、[积分名称]")]
        [System.ComponentModel.Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.DefaultValue("一一一一兑 换 失 败一一一一\r\n您有[提现金额][积分名称]正在审核,请耐心等待!")]
        public String ExchangeUntreatedTip { get; set; }


        /// <summary>
        /// Reply when the balance is below Exchange_Min_Point.
        /// </summary>
        [System.ComponentModel.Category("4）、提现设置")]
        [System.ComponentModel.DisplayName("10.申请失败-积分不足")]
        [System.ComponentModel.Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[剩余积分]、[最低提现额度]、[积分名称]")]
        [System.ComponentModel.Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.DefaultValue("一一一一兑 换 失 败一一一一\r\n您当前有[剩余积分][积分名称],最低[最低提现额度][积分名称]才可以提现!")]
        public String ExchangeErrorTip { get; set; }


        /// <summary>
        /// Reply when the user has used up Exchange_Num cash-outs for the day.
        /// </summary>
        [System.ComponentModel.Category("4）、提现设置")]
        [System.ComponentModel.DisplayName("11.申请失败-次数不足")]
        [System.ComponentModel.Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[兑换次数]")]
        [System.ComponentModel.Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.DefaultValue("一一一一兑 换 失 败一一一一\r\n您今日已兑换[兑换次数]次,已达到上限,请明天再兑换!")]
        public String ExchangeInsufficientNumTip { get; set; }


        /// <summary>
        /// Sent when a request fails review and its amount is returned; [备注] carries the reviewer's
        /// reason.
        /// </summary>
        [System.ComponentModel.Category("4）、提现设置")]
        [System.ComponentModel.DisplayName("12.提现失败-审核未过退回")]
        [System.ComponentModel.Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[兑换金额]、[积分名称]、[备注]")]
        [System.ComponentModel.Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.DefaultValue("一一一一兑 换 失 败一一一一\r\n您申请的[兑换金额][积分名称]已退回!\r\n原因:[备注]")]
        public String ExchangeReturnTip { get; set; }


        /// <summary>
        /// Sent when a request fails review and its amount is kept rather than returned.
        /// </summary>
        [System.ComponentModel.Category("4）、提现设置")]
        [System.ComponentModel.DisplayName("13.提现失败-审核未过没收")]
        [System.ComponentModel.Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[兑换金额]、[积分名称]")]
        [System.ComponentModel.Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.DefaultValue("一一一一兑 换 失 败一一一一\r\n您申请的[兑换金额][积分名称]已没收!\r\n原因:[备注]")]
        public String ExchangeConfiscateTip { get; set; }


        /// <summary>
        /// Sent when a request passes manual review and has been paid.
        /// </summary>
        [System.ComponentModel.Category("4）、提现设置")]
        [System.ComponentModel.DisplayName("14.提现成功-通过审核")]
        [System.ComponentModel.Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[兑换金额]、[积分名称]")]
        [System.ComponentModel.Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.DefaultValue("一一一一兑 换 成 功一一一一\r\n您申请的[兑换金额][积分名称]已发放,请注意查收!\r\n\r\nPs:如未收到,请及时给我们留言!")]
        public String ExchangeAdoptTip { get; set; }
        #endregion

        #region 积分提现设置 - 微信快速转账设置
        /// <summary>
        /// Payout method for automatic WeChat payment; ExchangeStateForm casts this value to the
        /// IPAD PayType enum, so the two enums must keep matching numeric values.
        /// </summary>
        [System.ComponentModel.Category("5）、提现设置 - 微信自动转账设置")]
        [System.ComponentModel.DisplayName("01.支付方式")]
        [System.ComponentModel.Description("兑换支付方式：\r\n1)、关闭\r\n2)、转账\r\n3)、发红包")]
        [System.ComponentModel.DefaultValue(PayType.关闭)]
        public PayType Exchange_PayType { get; set; }



        /// <summary>
        /// Cap on a single automatic WeChat payout, 40 by default.
        /// </summary>
        [System.ComponentModel.Category("5）、提现设置 - 微信自动转账设置")]
        [System.ComponentModel.DisplayName("02.最高额度")]
        [System.ComponentModel.Description("微信自动转账,单笔最高兑换上限")]
        [System.ComponentModel.DefaultValue(40d)]
        public double Exchange_Transmatic_Maxpoint { get; set; }


        /// <summary>
        /// Daily total each robot account may pay out automatically, 1000 by default.
        /// </summary>
        [System.ComponentModel.Category("5）、提现设置 - 微信自动转账设置")]
        [System.ComponentModel.DisplayName("03.每日每个机器人最多支付")]
        [System.ComponentModel.Description("微信自动转账,每日最高兑换金额 (防作弊设置,每天每个微信最多支出多少钱,防止被撸羊毛)")]
        [System.ComponentModel.DefaultValue(1000d)]
        public double Exchange_Transmatic_SumPoint { get; set; }


        /// <summary>
        /// Title of the automatic payout; ExchangeStateForm substitutes only [积分名称] and [兑换金额] into
        /// it, the amount in 0.00 format.
        /// </summary>
        [System.ComponentModel.Category("5）、提现设置 - 微信自动转账设置")]
        [System.ComponentModel.DisplayName("04.红包标题")]
        [System.ComponentModel.Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[兑换金额]、[积分名称]")]
        [System.ComponentModel.Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.DefaultValue("兑换成功：[兑换金额]")]
        public String ExchangePacketTitle { get; set; }



        /// <summary>
        /// Message telling the user an automatic payout has been sent.
        /// </summary>
        [System.ComponentModel.Category("5）、提现设置 - 微信自动转账设置")]
        [System.ComponentModel.DisplayName("04.转账成功")]
        [System.ComponentModel.Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[兑换金额]、[积分名称]")]
        [System.ComponentModel.Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.DefaultValue("一一一一兑 换 成 功一一一一\r\n您申请的[兑换金额][积分名称]已发放,请注意查收!\r\n\r\nPs:请及时查询微信红包")]
        public String ExchangeTransmaticTip { get; set; }



        #endregion


        /// <summary>
        /// The DefaultValue attributes only tell the property grid what counts as default; they
        /// assign nothing, so this constructor sets each property to the same value to make a new
        /// object start at those defaults.
        /// </summary>
        public Config()
        {
            //1）、签到设置
            Checkin_Switch = SwitchType.开启;
            // Keep each value here identical to its DefaultValue attribute, or the grid will show
            // the untouched setting as changed.
            Checkin_CMD = @"^(签到|打卡)$";
            Checkin_Reward_Min = 0.01;
            Checkin_Reward_Max = 0.05;

            CheckinSuccessTip = "一一一一签 到 成 功一一一一\r\n【获得奖励】[签到奖励] [积分名称]\r\n【连续签到】[连续签到次数] 次\r\n【签到次数】[总共签到次数] 次\r\n【剩余积分】[剩余积分] [积分名称]\r\n【每日语录】[每日语录]";
            CheckinRepeatTip = "一一一一签 到 失 败一一一一\r\n每日只可以签到一次哦,不要重复签到哦!";

            //2）、积分设置 
            AlipaySwitch = SwitchType.关闭;
            // Same pattern as the attribute on Alipay_Bind_CMD, including the 账号 and 名称 group
            // names.
            Alipay_Bind_CMD = @"^绑定\s+(?<账号>.+?)\s+(?<名称>.+?)$"; 
            
            CheckUserPoint_CMD = @"^(余额|积分|账单|信息|明细|个人信息)$";

            CheckPointSuccessTip = "一一一一查 询 成 功一一一一\r\n【剩余积分】[剩余积分] [积分名称]\r\n【累计获得】[累计积分] [积分名称]\r\n一一一一订 单 相 关一一一一\r\n【多多待结】[拼多多待结算数量]笔/[拼多多待结算金额]元\r\n【淘宝待结】[淘宝待结算数量]笔/[淘宝待结算金额]元\r\n【京东待结】[京东待结算数量]笔/[京东待结算金额]元\r\n【待结汇总】[待结算总数数量]笔/[待结算总数金额]元\r\n一一一一一一一一一一一一一\r\n收货后延迟2-5天,会自动给您结算!";

            AlipayBindSuccessTip = "一一一一绑 定 成 功一一一一\r\n【姓名】[支付宝姓名]\r\n【账号】[支付宝账号]\r\n一一一一一一一一一一一一一\r\n请核对信息,如果有误,请重新绑定!";

            //3）、积分提现设置
            Unsettled_Forbid_Exchange = SwitchType.关闭;
            Exchange_CMD = @"^(兑换|提现|转账)$";
            Exchange_Num = 1;
            // Minimum and maximum here correspond to the 1d and 100d attributes; int literals
            // convert to double.
            Exchange_Min_Point = 1;
            Exchange_Max_Point = 100;


            // Automatic payout starts off, so requests stay with manual review until this is
            // changed.
            Exchange_PayType = Entitys.PayType.关闭;
            Exchange_Transmatic_Maxpoint = 40;
            Exchange_Transmatic_SumPoint = 1000;

            Unsettled_Forbid_Exchange_Tip = "一一一一提 现 失 败一一一一\r\n您未有消费记录，系统积分不予提现操作";


            ExchangeUnBindAlipayTip = "一一一一兑 换 失 败一一一一\r\n请告诉我们您的支付宝收款账号!\r\n\r\n指令：绑定 支付宝账号 姓名\r\n例如：绑定 18100000000 张三 \r\n一一一一一一一一一一一一一\r\n绑定成功后,再重新申请提现哦";

            ExchangeSuccessTip = "一一一一申 请 成 功一一一一\r\n【申请金额】[提现金额][积分名称]\r\n【剩余金额】[剩余积分][积分名称]\r\n一一一一一一一一一一一一一\r\n客服会在24小时内处理,节假日会有延迟!";
            
            ExchangeSuccessDingdingTip = "审核通知\r\n————\r\n兑换金额：[提现金额]\r\n微信账号：[机器人账号]\r\n微信昵称：[机器人昵称]\r\n客户账号：[账号]\r\n客户昵称：[昵称]\r\n创建时间：[创建时间]";

            ExchangeErrorTip = "一一一一兑 换 失 败一一一一\r\n您当前有[剩余积分][积分名称],最低[最低提现额度][积分名称]才可以提现!";
            

            ExchangeReturnTip = "一一一一兑 换 失 败一一一一\r\n您申请的[兑换金额][积分名称]已退回!\r\n原因:[备注]";
            

            ExchangeAdoptTip = "一一一一兑 换 成 功一一一一\r\n您申请的[兑换金额][积分名称]已发放,请注意查收!\r\n\r\nPs:如未收到,请及时给我们留言!";

            ExchangeInsufficientNumTip = "一一一一兑 换 失 败一一一一\r\n您今日已兑换[兑换次数]次,已达到上限,请明天再兑换!";

            ExchangeUntreatedTip = "一一一一兑 换 失 败一一一一\r\n您有[提现金额][积分名称]正在审核,请耐心等待!";

            ExchangeTransmaticTip = "一一一一兑 换 成 功一一一一\r\n您申请的[兑换金额][积分名称]已发放,请注意查收!\r\n\r\nPs:请及时查询微信红包";

            ExchangeConfiscateTip = "一一一一兑 换 失 败一一一一\r\n您申请的[兑换金额][积分名称]已没收!\r\n原因:[备注]";

            ExchangePacketTitle = "兑换成功：[兑换金额]";
        }
    }
}
