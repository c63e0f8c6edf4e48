/*
 * Holds the rebate plugin's settings in one class. These are a point threshold, on/off switches
 * for keyword search, title and image lookup and order notices, a search regex, and chat message
 * templates. The bracketed tokens in each template, such as [订单号], are the placeholders listed in
 * that property's Description. Attributes from System.ComponentModel tell a property grid how to
 * group, order, describe and edit each property. The constructor gives a new instance its starting
 * values. No other logic lives in the class.
 */
using Api.Framework;
using Api.Framework.Enums;
using Api.Framework.SDK;
using System.ComponentModel;

namespace TBRebate
{
    /// <summary>
    /// A PropertyGrid sorts categories and entries by text, which is why the numeric prefixes are
    /// there: "1）、" orders the categories and "01." orders the entries. The prefixes are
    /// zero-padded because text order compares one character at a time. For example, "10.订单失效"
    /// correctly follows "09.订单付款通知群负责人". An unpadded "10." would land before "9.", since '1' sorts
    /// before '9'.
    /// </summary>
    [Config(Name = "插件-淘宝返利-配置")]
    public class Config
    {
     
        /// <summary>
        /// A plain int with no range check in this class. The Description states the rule: spent
        /// points at or above this value use the main promotion slot. With the starting value 20, a
        /// user at 19 points gets the secondary slot and a user at 20 gets the main one.
        /// </summary>
        [Category("1）、基础设置")]
        [DisplayName("01.主推广位使用条件")]
        [DefaultValue(20)]
        [Description("用户消费积分≥主推广位使用条件,才会使用主推广位,否则均使用副推广位(可以理解为:小号推广位)")]
        public int Point { get; set; }

        [Category("2）、关键词搜索")]
        [DisplayName("01.搜索功能")]
        [DefaultValue(SwitchType.开启)]
        [Description("为开启时,关键词搜索功能才有效")]
        public SwitchType SearchCustomSwitch { get; set; }
        /// <summary>
        /// The pattern must match at the start of the message. It needs one trigger word from the
        /// alternation, then an optional whitespace, then the named group 关键词. That group takes two
        /// or more characters, none of which may be 吗, 嘛, 没, ? or ？, and it is greedy, so it stops
        /// at the first excluded character. Example: "有没有蓝牙耳机吗" matches 有没有, captures "蓝牙耳机" and
        /// stops at 吗. "找书" fails, because 书 alone is shorter than two characters. The doubled
        /// backslashes are C# escapes that give \s and \? in the pattern.
        /// </summary>
        [Category("2）、关键词搜索")]
        [DisplayName("02.搜索指令")]
        [DefaultValue("^(有没有|有|找|下|查|买)\\s?(?<关键词>[^吗嘛没\\?？]{2,})")]
        [Description("支持正则表达式,正则表达式关键词: <关键词>\r\n如果关键字过长,将进行精准搜索\r\n如果自定义域名,请到主程序中 '系统设置' -> '自定义域名产品库' 设置")]
        public string SearchPrefix { get; set; }
        /// <summary>
        /// The Editor attribute makes the grid open the named UITypeEditor for this value. That
        /// lets the template, with its \r\n line breaks, be edited outside the single-line grid
        /// cell. Every template property below carries the same attribute for the same reason.
        /// </summary>
        [Category("2）、关键词搜索")]
        [DisplayName("03.结果提示")]
        [DefaultValue("一一一一搜 索 消 息一一一一\r\n找到【[关键词]】相关宝贝!\r\n\r\n打开网址复制优惠口令:\r\n[购买地址]\r\n━┉┉┉┉∞┉┉┉┉━\r\n勿用红包付款,否则无法拿返利哦!")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[关键词]、[购买地址]")]
        [Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        public string PreciseSearchSuccessTip { get; set; }



        /// <summary>
        /// SwitchType.开启 and SwitchType.关闭 are the only two values any switch in this class is
        /// given.
        /// </summary>
        [Category("3）、商品查询")]
        [DisplayName("01.智能标题识别")]
        [DefaultValue(SwitchType.开启)]
        [Description("智能标题识别功能,开启可以通过标题搜索宝贝")]
        public SwitchType SearchTitleSwitch { get; set; }
        /// <summary>
        /// This switch is separate from the title switch, so image lookup and title lookup can be
        /// turned on or off independently.
        /// </summary>
        [Category("3）、商品查询")]
        [DisplayName("02.智能图片识别")]
        [DefaultValue(SwitchType.开启)]
        [Description("02.智能图片识别功能,开启可以通过宝贝中的二维码搜索宝贝")]
        public SwitchType QRCodeSearchSwitch { get; set; }

        /// <summary>
        /// The Description lists only account and nickname tokens for this template. Product tokens
        /// such as [商品标题] do not appear in its supported list.
        /// </summary>
        [Category("3）、商品查询")]
        [DisplayName("03.正在搜索宝贝")]
        [DefaultValue("优惠信息查询中.....")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]")]
        [Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        public string SearchingTip { get; set; }

        [Category("3）、商品查询")]
        [DisplayName("04.无佣金时提示")]
        [DefaultValue("一一一一优 惠 结 束一一一一\r\n活动已结束,暂无其他优惠!\r\n建议您换个宝贝继续查询哦!")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[关键词]")]
        [Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        public string SearchNoCommissionTip { get; set; }

        /// <summary>
        /// The coupon and no-coupon results are two separate templates. Coupon tokens such as
        /// [优惠券金额] and [券后返利] appear only in the Description of the coupon version. The no-coupon
        /// version shows [返利积分] instead.
        /// </summary>
        [Category("3）、商品查询")]
        [DisplayName("05.无优惠券时提示")]
        [DefaultValue("一一一一返 利 消 息一一一一\r\n[商品标题]\r\n【宝贝原价】[商品原价] [积分名称]\r\n【返利红包】[返利积分] [积分名称]\r\n\r\n打开网址复制优惠口令:\r\n[购买中间页地址]\r\n━┉┉┉┉∞┉┉┉┉━\r\n勿用红包付款,否则无法拿返利哦!")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[商品标题]、[商品原价]、[商品主图]、[积分名称]、[月销量]、[店铺名称]、[返利积分]、[购买地址]、[购买中间页地址]、[购买短地址]、[购买淘口令]、[共节省]、XML：[图片地址]")]
        [Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        public string SearchSuccessWithoutCouponTip { get; set; }


        /// <summary>
        /// The Description lists both [券后返利] and [弃券返利], so this template can show the rebate with
        /// or without the coupon applied. The default text uses only [券后返利].
        /// </summary>
        [Category("3）、商品查询")]
        [DisplayName("06.有优惠券时提示")]
        [DefaultValue("一一一一返 利 消 息一一一一\r\n[商品标题]\r\n【宝贝原价】[商品原价] [积分名称]\r\n【立即减免】[优惠券金额] [积分名称]\r\n【返利金额】[券后返利] [积分名称]\r\n【为您节约】[共节省]元\r\n\r\n打开网址复制优惠口令:\r\n[购买中间页地址]\r\n━┉┉┉┉∞┉┉┉┉━\r\n勿用红包付款,否则无法拿返利哦!\r\n下单2分钟后会收到【绑定成功】提示，没有请复制订单编号给我")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[积分名称]、[商品标题]、[商品原价]、[商品主图]、[月销量]、[店铺名称]、[优惠券金额]、[券后返利]、[弃券返利]、[券后价]、[购买地址]、[购买中间页地址]、[购买短地址]、[购买淘口令]、[共节省]、[商品图片]、XML：[图片地址]")]
        [Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        public string SearchSuccessWithCouponTip { get; set; }




        /// <summary>
        /// Only the user notice starts enabled. The agent and group-leader commission notices start
        /// as 关闭, both in their attributes and in the constructor.
        /// </summary>
        [Category("4）、订单通知")]
        [DisplayName("01.用户订单变化通知")]
        [DefaultValue(SwitchType.开启)]
        [Description("开启用户订单变化通知功能时，用户的订单发生变化时，将通知用户订单的情况")]
        public SwitchType UserOrderChangeSwitch { get; set; }

        [Category("4）、订单通知")]
        [DisplayName("02.代理获得提成通知")]
        [DefaultValue(SwitchType.关闭)]
        [Description("开启代理获得提成通知功能时，用户的订单发生变化时，将通知代理获得提成信息")]
        public SwitchType AgentReceivedCommissionSwitch { get; set; }

        [Category("4）、订单通知")]
        [DisplayName("03.群负责人获得提成通知")]
        [DefaultValue(SwitchType.关闭)]
        [Description("开启群负责人获得提成通知功能时，用户的订单发生变化时，将通知群负责人获得提成信息")]
        public SwitchType PrincipalReceivedCommissionSwitch { get; set; }

        /// <summary>
        /// The two binding-failure templates take [订单号] and no product tokens, because their
        /// Descriptions list none.
        /// </summary>
        [Category("4）、订单通知")]
        [DisplayName("04.已被其他用户绑定")]
        [DefaultValue("一一一一绑 定 失 败一一一一\r\n抱歉,这个订单号已被其他用户绑定!\r\nPs:如是您的订单,请联系我们处理!")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[订单号]")]
        [Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        public string OccupyOrderErrorTip { get; set; }

        [Category("4）、订单通知")]
        [DisplayName("05.未找到订单号")]
        [DefaultValue("一一一一绑 定 失 败一一一一\r\n抱歉,找不到这个订单!\r\n\r\n可能失败的原因:\r\n①没有通过优惠口令下单!\r\n②使用了节日红包,如:双11\r\n③可能系统延迟,5分钟后重试!")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[订单号]")]
        [Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        public string NotFoundOrderErrorTip { get; set; }

        /// <summary>
        /// In the default text, the payment amount is followed by [积分名称]. The failure, refund and
        /// settlement templates label the same amount with 元.
        /// </summary>
        [Category("4）、订单通知")]
        [DisplayName("06.订单付款")]
        [DefaultValue("一一一一绑 定 成 功一一一一\r\n[商品标题]\r\n【订单编号】[订单号]\r\n【付款金额】[付款金额] [积分名称]\r\n【返利积分】[返利积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n收货后，就可以领取返利红包！\r\n发送关键词：账单 (可查详细信息)")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[商品标题]、[订单号]、[付款金额]、[返利积分]、[可兑换积分]、[待结算积分]、[积分名称]")]
        [Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        public string OrderPaymentTip { get; set; }

        /// <summary>
        /// The three payment informs differ only in their commission token: [一级提成积分], [二级提成积分] or
        /// [群负责人提成积分]. Each one matches the recipient level in its property name. A template that
        /// uses a token from another level's list will not find it in its own supported list.
        /// </summary>
        [Category("4）、订单通知")]
        [DisplayName("07.订单付款通知一级")]
        [DefaultValue("一一一一下 级 付 款一一一一\r\n【下级昵称】[下级昵称]\r\n【订单状态】[下级订单状态]\r\n【一级提成积分】[一级提成积分] [积分名称]\r\n一一一一一一一一一一一一一")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[下级昵称]、[下级订单状态]、[一级提成积分]、[积分名称]")]
        [Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        public string OrderPaymentInform_OneLevelTip { get; set; }

        [Category("4）、订单通知")]
        [DisplayName("08.订单付款通知二级")]
        [DefaultValue("一一一一下 级 付 款一一一一\r\n【下级昵称】[下级昵称]\r\n【订单状态】[下级订单状态]\r\n【二级提成积分】[二级提成积分] [积分名称]\r\n一一一一一一一一一一一一一")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[下级昵称]、[下级订单状态]、[二级提成积分]、[积分名称]")]
        [Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        public string OrderPaymentInform_TwoLevelTip { get; set; }

        [Category("4）、订单通知")]
        [DisplayName("09.订单付款通知群负责人")]
        [DefaultValue("一一一一下 级 付 款一一一一\r\n【下级昵称】[下级昵称]\r\n【订单状态】[下级订单状态]\r\n【群负责人提成积分】[群负责人提成积分] [积分名称]\r\n一一一一一一一一一一一一一")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[下级昵称]、[下级订单状态]、[群负责人提成积分]、[积分名称]")]
        [Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        public string OrderPaymentInform_LeaderTip { get; set; }

        /// <summary>
        /// The failure, refund, already-settled and settled templates all list [子订单号] as well as
        /// [订单号]. The payment template lists only [订单号].
        /// </summary>
        [Category("4）、订单通知")]
        [DisplayName("10.订单失效")]
        [DefaultValue("一一一一订 单 失 效一一一一\r\n[商品标题]\r\n【订单编号】[订单号]\r\n【子订单号】[子订单号]\r\n【付款金额】[付款金额] 元\r\n【返利积分】[返利积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n退款或未支付，已经撤销返利!\r\n发送关键词：账单 (可查详细信息)")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[商品标题]、[订单号]、[子订单号]、[付款金额]、[返利积分]、[可兑换积分]、[待结算积分]、[积分名称]")]
        [Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        public string OrderFailureTip { get; set; }

        /// <summary>
        /// This is the only template whose Description lists [结算时间].
        /// </summary>
        [Category("4）、订单通知")]
        [DisplayName("11.订单冻结")]
        [DefaultValue("一一一一订 单 冻 结一一一一\r\n[昵称]\r\n[订单号]\r\n[商品标题]]\r\n已确认收货,系统将“[结算时间]”,奖励您[返利积分][积分名称]")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[商品标题]、[订单号]、[子订单号]、[结算时间]、[返利积分]、[可兑换积分]、[待结算积分]、[积分名称]")]
        [Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        public string OrderFreezeTip { get; set; }

        [Category("4）、订单通知")]
        [DisplayName("12.订单退款")]
        [DefaultValue("一一一一维 权 退 款一一一一\r\n[商品标题]\r\n【订单编号】[订单号]\r\n【子订单号】[子订单号]\r\n【付款金额】[付款金额] 元\r\n【返利积分】[返利积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n由于维权退款，已经撤销返利!\r\n发送关键词：账单 (可查详细信息)")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[商品标题]、[订单号]、[子订单号]、[付款金额]、[返利积分]、[可兑换积分]、[待结算积分]、[积分名称]")]
        [Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        public string OrderRefundTip { get; set; }

        /// <summary>
        /// This template lists the same tokens as the settled template that follows it. The two
        /// differ only in their default wording: this one reports an order already settled and asks
        /// that it not be submitted again.
        /// </summary>
        [Category("4）、订单通知")]
        [DisplayName("13.订单已经结算")]
        [DefaultValue("一一一一订 单 已 经 结 算一一一一\r\n[商品标题]\r\n【订单编号】[订单号]\r\n【子订单号】[子订单号]\r\n【订单状态】该订单已经完成结算,请勿重复提交\r\n【可兑换积分】[可兑换积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n发送关键词：兑换 (可兑换现金哦)\r\n发送关键词：账单 (可查详细信息)")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[商品标题]、[订单号]、[子订单号]、[付款金额]、[返利积分]、[可兑换积分]、[待结算积分]、[积分名称]")]
        [Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        public string OrderAlreadySettlementTip { get; set; }

        [Category("4）、订单通知")]
        [DisplayName("14.订单结算")]
        [DefaultValue("一一一一订 单 结 算一一一一\r\n[商品标题]\r\n【订单编号】[订单号]\r\n【子订单号】[子订单号]\r\n【付款金额】[付款金额] 元\r\n【返利积分】[返利积分] [积分名称]\r\n【可兑换积分】[可兑换积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n发送关键词：兑换 (可兑换现金哦)\r\n发送关键词：账单 (可查详细信息)")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[商品标题]、[订单号]、[子订单号]、[付款金额]、[返利积分]、[可兑换积分]、[待结算积分]、[积分名称]")]
        [Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        public string OrderSettlementTip { get; set; }

        /// <summary>
        /// The three commission templates pair one level's commission token with [剩余积分]. Of the
        /// three, only this one's Description also lists [返利积分].
        /// </summary>
        [Category("4）、订单通知")]
        [DisplayName("15.一级代理获得提成")]
        [DefaultValue("一一一一获 得 提 成一一一一\r\n【下级昵称】[下级昵称]\r\n【付款金额】[一级提成积分] [积分名称]\r\n【剩余积分】[剩余积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n发送关键词：兑换 (可兑换现金哦)\r\n发送关键词：账单 (可查详细信息)")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[下级昵称]、[一级提成积分]、[返利积分]、[剩余积分]、[积分名称]")]
        [Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        public string OrderSettlement_OneLevelTip { get; set; }

        [Category("4）、订单通知")]
        [DisplayName("16.二级代理获得提成")]
        [DefaultValue("一一一一获 得 提 成一一一一\r\n【下级昵称】[下级昵称]\r\n【付款金额】[二级提成积分] [积分名称]\r\n【剩余积分】[剩余积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n发送关键词：兑换 (可兑换现金哦)\r\n发送关键词：账单 (可查详细信息)")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[下级昵称]、[二级提成积分]、[剩余积分]、[积分名称]")]
        [Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        public string OrderSettlement_TwoLevelTip { get; set; }

        [Category("4）、订单通知")]
        [DisplayName("17.群负责人获得提成")]
        [DefaultValue("一一一一获 得 提 成一一一一\r\n【下级昵称】[下级昵称]\r\n【付款金额】[群负责人提成积分] [积分名称]\r\n【剩余积分】[剩余积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n发送关键词：兑换 (可兑换现金哦)\r\n发送关键词：账单 (可查详细信息)")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[下级昵称]、[群负责人提成积分]、[剩余积分]、[积分名称]")]
        [Editor(typeof(UI.Framework.Entitys.PropertyGridRichText), typeof(System.Drawing.Design.UITypeEditor))]
        public string OrderSettlement_LeaderTip { get; set; }


        /// <summary>
        /// The constructor assigns every property its starting value directly.
        /// DefaultValueAttribute sets nothing on its own; it only lets a property grid mark and
        /// reset values that equal it. If a default is changed in one place but not the other, a
        /// new instance will show as modified in the grid. Keep each attribute and its assignment
        /// identical.
        /// </summary>
        public Config()
        {
            this.Point = 20;
            this.SearchTitleSwitch = SwitchType.开启;
            this.QRCodeSearchSwitch = SwitchType.开启;
            this.SearchPrefix = "^(有没有|有|找|下|查|买)\\s?(?<关键词>[^吗嘛没\\?？]{2,})";
            this.SearchCustomSwitch = SwitchType.开启;
            this.UserOrderChangeSwitch = SwitchType.开启;
            this.PrincipalReceivedCommissionSwitch = SwitchType.关闭;
            this.AgentReceivedCommissionSwitch = SwitchType.关闭;
            this.PreciseSearchSuccessTip = "一一一一搜 索 消 息一一一一\r\n找到【[关键词]】相关宝贝!\r\n\r\n打开网址复制优惠口令:\r\n[购买地址]\r\n━┉┉┉┉∞┉┉┉┉━\r\n勿用红包付款,否则无法拿返利哦!";
            this.SearchingTip = "优惠信息查询中.....";
            this.SearchSuccessWithCouponTip = "一一一一返 利 消 息一一一一\r\n[商品标题]\r\n【宝贝原价】[商品原价] [积分名称]\r\n【立即减免】[优惠券金额] [积分名称]\r\n【返利金额】[券后返利] [积分名称]\r\n【为您节约】[共节省]元\r\n\r\n打开网址复制优惠口令:\r\n[购买中间页地址]\r\n━┉┉┉┉∞┉┉┉┉━\r\n勿用红包付款,否则无法拿返利哦!\r\n下单2分钟后会收到【绑定成功】提示，没有请复制订单编号给我";
            this.SearchSuccessWithoutCouponTip = "一一一一返 利 消 息一一一一\r\n[商品标题]\r\n【宝贝原价】[商品原价] [积分名称]\r\n【返利红包】[返利积分] [积分名称]\r\n\r\n打开网址复制优惠口令:\r\n[购买中间页地址]\r\n━┉┉┉┉∞┉┉┉┉━\r\n勿用红包付款,否则无法拿返利哦!";
            this.SearchNoCommissionTip = "一一一一优 惠 结 束一一一一\r\n活动已结束,暂无其他优惠!\r\n建议您换个宝贝继续查询哦!";

            this.OrderPaymentTip = "一一一一绑 定 成 功一一一一\r\n[商品标题]\r\n【订单编号】[订单号]\r\n【付款金额】[付款金额] [积分名称]\r\n【返利积分】[返利积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n收货后，就可以领取返利红包！\r\n发送关键词：账单 (可查详细信息)";
            this.OrderPaymentInform_OneLevelTip = "一一一一下 级 付 款一一一一\r\n【下级昵称】[下级昵称]\r\n【订单状态】[下级订单状态]\r\n【一级提成积分】[一级提成积分] [积分名称]\r\n一一一一一一一一一一一一一";
            this.OrderPaymentInform_TwoLevelTip = "一一一一下 级 付 款一一一一\r\n【下级昵称】[下级昵称]\r\n【订单状态】[下级订单状态]\r\n【二级提成积分】[二级提成积分] [积分名称]\r\n一一一一一一一一一一一一一";
            this.OrderPaymentInform_LeaderTip = "一一一一下 级 付 款一一一一\r\n【下级昵称】[下级昵称]\r\n【订单状态】[下级订单状态]\r\n【群负责人提成积分】[群负责人提成积分] [积分名称]\r\n一一一一一一一一一一一一一";
            this.OrderFailureTip = "一一一一订 单 失 效一一一一\r\n[商品标题]\r\n【订单编号】[订单号]\r\n【子订单号】[子订单号]\r\n【付款金额】[付款金额] 元\r\n【返利积分】[返利积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n退款或未支付，已经撤销返利!\r\n发送关键词：账单 (可查详细信息)";
            this.OrderRefundTip = "一一一一维 权 退 款一一一一\r\n[商品标题]\r\n【订单编号】[订单号]\r\n【子订单号】[子订单号]\r\n【付款金额】[付款金额] 元\r\n【返利积分】[返利积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n由于维权退款，已经撤销返利!\r\n发送关键词：账单 (可查详细信息)";
            this.OrderFreezeTip= "一一一一订 单 冻 结一一一一\r\n[昵称]\r\n[订单号]\r\n[商品标题]]\r\n已确认收货,系统将“[结算时间]”,奖励您[返利积分][积分名称]";
            this.OrderAlreadySettlementTip = "一一一一订 单 已 经 结 算一一一一\r\n[商品标题]\r\n【订单编号】[订单号]\r\n【子订单号】[子订单号]\r\n【订单状态】该订单已经完成结算,请勿重复提交\r\n【可兑换积分】[可兑换积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n发送关键词：兑换 (可兑换现金哦)\r\n发送关键词：账单 (可查详细信息)";
            this.OrderSettlementTip = "一一一一订 单 结 算一一一一\r\n[商品标题]\r\n【订单编号】[订单号]\r\n【子订单号】[子订单号]\r\n【付款金额】[付款金额] 元\r\n【返利积分】[返利积分] [积分名称]\r\n【可兑换积分】[可兑换积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n发送关键词：兑换 (可兑换现金哦)\r\n发送关键词：账单 (可查详细信息)";

            this.OccupyOrderErrorTip = "一一一一绑 定 失 败一一一一\r\n抱歉,这个订单号已被其他用户绑定!\r\nPs:如是您的订单,请联系我们处理!";
            this.NotFoundOrderErrorTip = "一一一一绑 定 失 败一一一一\r\n抱歉,找不到这个订单!\r\n\r\n可能失败的原因:\r\n①没有通过优惠口令下单!\r\n②使用了节日红包,如:双11\r\n③可能系统延迟,5分钟后重试!";

            this.OrderSettlement_OneLevelTip = "一一一一获 得 提 成一一一一\r\n【下级昵称】[下级昵称]\r\n【付款金额】[一级提成积分] [积分名称]\r\n【剩余积分】[剩余积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n发送关键词：兑换 (可兑换现金哦)\r\n发送关键词：账单 (可查详细信息)";
            this.OrderSettlement_TwoLevelTip = "一一一一获 得 提 成一一一一\r\n【下级昵称】[下级昵称]\r\n【付款金额】[二级提成积分] [积分名称]\r\n【剩余积分】[剩余积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n发送关键词：兑换 (可兑换现金哦)\r\n发送关键词：账单 (可查详细信息)";
            this.OrderSettlement_LeaderTip = "一一一一获 得 提 成一一一一\r\n【下级昵称】[下级昵称]\r\n【付款金额】[群负责人提成积分] [积分名称]\r\n【剩余积分】[剩余积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n发送关键词：兑换 (可兑换现金哦)\r\n发送关键词：账单 (可查详细信息)";
        }
    }
}
