/*
 * Holds the plugin's editable settings: one integer threshold, three on/off switches and eighteen
 * message templates, grouped into three categories for a property grid. Each property carries
 * component-model attributes that give the grid its group, label, hint and default, and each
 * template also names a custom editor type. The constructor then assigns the same defaults
 * directly, because a DefaultValue attribute only informs designers and serializers and never
 * initialises a property. Templates keep their square-bracket tokens as literal text; nothing in
 * this class replaces them.
 */
using Api.Framework.Enums;
using Api.Framework.SDK;
using System.ComponentModel;
using System.Drawing.Design;
using UI.Framework.Entitys;

namespace PDDRebate
{
    /// <summary>
    ///    插件配置
    /// </summary>
    [ConfigAttribute(Name = "插件-拼多多返利-配置")]
    public class Config
    {
        #region 1）、基础设置

        /// <summary>
        /// 用户消费积分≥此条件,才会使用主推广位,否则均使用副推广位(可以理解为:小号推广位)
        /// </summary>
        [Category("1）、基础设置")]
        [DisplayName("主推广位条件")]
        [DefaultValue(20)]
        [Description("用户消费积分≥主推广位使用条件,才会使用主推广位,否则均使用副推广位(可以理解为:小号推广位)")]
        public int Point { get; set; }
        #endregion

        #region 2）、商品查询
        /// <summary>
        /// The grid groups properties by exact string equality on Category, so every property in a
        /// region must repeat this text character for character or it lands in a separate group.
        /// The numeric prefix in each display name keeps the grid's alphabetical ordering within a
        /// category matching the intended order.
        /// </summary>
        [Category("2）、商品查询")]
        [DisplayName("01.正在搜索提示")]
        [DefaultValue("优惠信息查询中.....")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string SearchingTip { get; set; }

        /// <summary>
        /// Its default contains no bracket tokens, so the message is fixed text until someone edits
        /// it, although the description still offers the account and nickname tokens.
        /// </summary>
        [Category("2）、商品查询")]
        [DisplayName("02.无佣金时提示")]
        [DefaultValue("一一一一优 惠 结 束一一一一\r\n活动已结束,暂无其他优惠!\r\n建议您换个宝贝继续查询哦!")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string SearchErrorTip { get; set; }

        /// <summary>
        /// This template and the next form a pair chosen by whether a coupon exists. This one's
        /// default and description carry no coupon tokens, so coupon amounts or dates placed here
        /// would not be among the advertised variables.
        /// </summary>
        [Category("2）、商品查询")]
        [DisplayName("03.无优惠券时提示")]
        [DefaultValue("一一一一返 利 消 息一一一一\r\n[商品标题]\r\n【宝贝原价】[商品单买价] [积分名称]\r\n【返利金额】[单买返利] [积分名称]\r\n\r\n打开网址领取优惠:\r\n[单买地址]\r\n━┉┉┉┉∞┉┉┉┉━\r\n勿用红包付款,否则无法拿返利哦!")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[商品标题]、[商品描述]、[商品主图]、[已售数量]、[店铺名称]、[商品单买价]、[单买返利]、[单买地址]、[商品拼团价]、[拼团返利]、[拼团地址]、[共节省]、[返利积分]、[积分名称]、XML：[图片地址]")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string SearchSuccessWithoutCouponTip { get; set; }

        /// <summary>
        /// Its default adds coupon-amount and total-saving lines to the no-coupon layout; any edit
        /// to the shared lines should be repeated in the previous template to keep the two messages
        /// consistent.
        /// </summary>
        [Category("2）、商品查询")]
        [DisplayName("04.有优惠券时提示")]
        [DefaultValue("一一一一返 利 消 息一一一一\r\n[商品标题]\r\n【宝贝原价】[商品单买价] [积分名称]\r\n【立即减免】[优惠券金额] [积分名称]\r\n【返利红包】[单买返利] [积分名称]\r\n【为您节约】[共节省]元\r\n\r\n打开网址领取优惠:\r\n[单买地址]\r\n━┉┉┉┉∞┉┉┉┉━\r\n勿用红包付款,否则无法拿返利哦!\r\n下单2分钟后会收到【绑定成功】提示，没有请复制订单编号给我")]
        [Description("支持变量：[商品标题]、[商品描述]、[商品主图]、[已售数量]、[店铺名称]、[优惠券门槛金额]、[优惠券金额]、[优惠券数量]、[优惠券生效日]、[优惠券失效日]、[商品单买价]、[单买返利]、[券后单买价]、[单买地址]、[商品拼团价]、[拼团返利]、[券后拼团价]、[拼团地址]、[共节省]、[积分名称]、[商品图片]、XML：[图片地址]")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string SearchSuccessWithCouponTip { get; set; }
        #endregion

        #region 3）、订单通知

        /// <summary>
        /// The switches use the SwitchType enum values Open and Close, and the DefaultValue is
        /// given as an enum value so the grid compares like with like. Only the user notification
        /// starts enabled; the two commission notices below start disabled.
        /// </summary>
        [Category("3）、订单通知")]
        [DisplayName("01.用户订单变化通知")]
        [DefaultValue(SwitchType.Open)]
        [Description("开启用户订单变化通知功能时，用户的订单发生变化时，将通知用户订单的情况")]
        public SwitchType UserOrderChangeSwitch { get; set; }

        [Category("3）、订单通知")]
        [DisplayName("02.代理获得提成通知")]
        [DefaultValue(SwitchType.Close)]
        [Description("开启代理获得提成通知功能时，用户的订单发生变化时，将通知代理获得提成信息")]
        public SwitchType AgentReceivedCommissionSwitch { get; set; }

        [Category("3）、订单通知")]
        [DisplayName("03.群负责人获得提成通知")]
        [DefaultValue(SwitchType.Close)]
        [Description("开启群负责人获得提成通知功能时，用户的订单发生变化时，将通知群负责人获得提成信息")]
        public SwitchType PrincipalReceivedCommissionSwitch { get; set; }

        /// <summary>
        /// The next three templates cover distinct binding failures: the order is bound to another
        /// user, the order cannot be found, or the order is already bound. Of the three defaults,
        /// only the repeat case inserts the order-number token.
        /// </summary>
        [Category("3）、订单通知")]
        [DisplayName("04.已被其他用户绑定")]
        [DefaultValue("一一一一绑 定 失 败一一一一\r\n抱歉,这个订单号已被其他用户绑定!\r\nPs:如是您的订单,请联系我们处理!")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[订单号]")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string OccupyOrderErrorTip { get; set; }

        [Category("3）、订单通知")]
        [DisplayName("05.未找到订单号")]
        [DefaultValue("一一一一绑 定 失 败一一一一\r\n抱歉,找不到这个订单!\r\n\r\n可能失败的原因:\r\n①没有通过优惠口令下单!\r\n②使用了节日红包,如:双11\r\n③可能系统延迟,5分钟后重试!")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[订单号]")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string NotFoundOrderErrorTip { get; set; }

        [Category("3）、订单通知")]
        [DisplayName("06.订单号重复绑定")]
        [DefaultValue("一一一一绑 定 失 败一一一一\r\n[订单号]\r\n订单号已为绑定状态!\r\nPs:请勿重复绑定")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[订单号]")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string RepeatOrderErrorTip { get; set; }

        /// <summary>
        /// This template and the failure, refund and settlement templates below advertise the same
        /// variable set; the freeze template adds sub-order number and settlement time. Reusing
        /// that set keeps each lifecycle message able to show the same order facts.
        /// </summary>
        [Category("3）、订单通知")]
        [DisplayName("07.订单付款")]
        [DefaultValue("一一一一绑 定 成 功一一一一\r\n[商品标题]\r\n【订单编号】[订单号]\r\n【付款金额】[付款金额] 元\r\n【返利积分】[返利积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n收货后，就可以领取返利红包！\r\n发送关键词：账单 (可查详细信息)")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[商品标题]、[订单号]、[付款金额]、[返利积分]、[可兑换积分]、[待结算积分]、[积分名称]")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string OrderPaymentTip { get; set; }

        /// <summary>
        /// The three payment notices for first-level, second-level and group-leader recipients
        /// share one layout and differ only in the commission token each names. A token from
        /// another level is not in that template's description.
        /// </summary>
        [Category("3）、订单通知")]
        [DisplayName("08.订单付款通知一级")]
        [DefaultValue("一一一一下 级 付 款一一一一\r\n【下级昵称】[下级昵称]\r\n【订单状态】[下级订单状态]\r\n【一级提成积分】[一级提成积分] [积分名称]\r\n一一一一一一一一一一一一一")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[下级昵称]、[下级订单状态]、[一级提成积分]、[积分名称]")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string OrderPaymentInform_OneLevelTip { get; set; }

        [Category("3）、订单通知")]
        [DisplayName("09.订单付款通知二级")]
        [DefaultValue("一一一一下 级 付 款一一一一\r\n【下级昵称】[下级昵称]\r\n【订单状态】[下级订单状态]\r\n【二级提成积分】[二级提成积分] [积分名称]\r\n一一一一一一一一一一一一一")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[下级昵称]、[下级订单状态]、[二级提成积分]、[积分名称]")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string OrderPaymentInform_TwoLevelTip { get; set; }

        [Category("3）、订单通知")]
        [DisplayName("10.订单付款通知群负责人")]
        [DefaultValue("一一一一下 级 付 款一一一一\r\n【下级昵称】[下级昵称]\r\n【订单状态】[下级订单状态]\r\n【群负责人提成积分】[群负责人提成积分] [积分名称]\r\n一一一一一一一一一一一一一")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[下级昵称]、[下级订单状态]、[群负责人提成积分]、[积分名称]")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string OrderPaymentInform_LeaderTip { get; set; }

        /// <summary>
        /// Failure and refund messages both describe revoked rebates with the same fields; only
        /// their closing sentence differs.
        /// </summary>
        [Category("3）、订单通知")]
        [DisplayName("11.订单失效")]
        [DefaultValue("一一一一订 单 失 效一一一一\r\n[商品标题]\r\n【订单编号】[订单号]\r\n【付款金额】[付款金额] 元\r\n【返利积分】[返利积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n退款或未支付，已经撤销返利!\r\n发送关键词：账单 (可查详细信息)")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[商品标题]、[订单号]、[付款金额]、[返利积分]、[可兑换积分]、[待结算积分]、[积分名称]")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string OrderFailureTip { get; set; }

        /// <summary>
        /// Unlike its neighbours, this default shows nickname, order number and title as bare
        /// tokens without labelled lines, and it is the only one that uses the settlement-time
        /// token.
        /// </summary>
        [Category("3）、订单通知")]
        [DisplayName("12.订单冻结")]
        [DefaultValue("一一一一订 单 冻 结一一一一\r\n[昵称]\r\n[订单号]\r\n[商品标题]]\r\n已确认收货,系统将“[结算时间]”,奖励您[返利积分][积分名称]")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[商品标题]、[订单号]、[子订单号]、[结算时间]、[返利积分]、[可兑换积分]、[待结算积分]、[积分名称]")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string OrderFreezeTip { get; set; }

        [Category("3）、订单通知")]
        [DisplayName("13.订单退款")]
        [DefaultValue("一一一一维 权 退 款一一一一\r\n[商品标题]\r\n【订单编号】[订单号]\r\n【付款金额】[付款金额] 元\r\n【返利积分】[返利积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n由于维权退款，已经撤销返利!\r\n发送关键词：账单 (可查详细信息)")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[商品标题]、[订单号]、[付款金额]、[返利积分]、[可兑换积分]、[待结算积分]、[积分名称]")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string OrderRefundTip { get; set; }

        [Category("3）、订单通知")]
        [DisplayName("14.订单结算")]
        [DefaultValue("一一一一订 单 结 算一一一一\r\n[商品标题]\r\n【订单编号】[订单号]\r\n【付款金额】[付款金额] 元\r\n【返利积分】[返利积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n发送关键词：兑换 (可兑换现金哦)\r\n发送关键词：账单 (可查详细信息)")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[商品标题]、[订单号]、[付款金额]、[返利积分]、[可兑换积分]、[待结算积分]、[积分名称]")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string OrderSettlementTip { get; set; }

        /// <summary>
        /// The three settlement commission templates mirror the payment notices above: same layout,
        /// one level-specific commission token each, plus a remaining-points token.
        /// </summary>
        [Category("3）、订单通知")]
        [DisplayName("15.一级代理获得提成")]
        [DefaultValue("一一一一获 得 提 成一一一一\r\n【下级昵称】[下级昵称]\r\n【付款金额】[一级提成积分] [积分名称]\r\n【剩余积分】[剩余积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n发送关键词：兑换 (可兑换现金哦)\r\n发送关键词：账单 (可查详细信息)")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[下级昵称]、[一级提成积分]、[返利积分]、[剩余积分]、[积分名称]")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string OrderSettlement_OneLevelTip { get; set; }

        [Category("3）、订单通知")]
        [DisplayName("16.二级代理获得提成")]
        [DefaultValue("一一一一获 得 提 成一一一一\r\n【下级昵称】[下级昵称]\r\n【付款金额】[二级提成积分] [积分名称]\r\n【剩余积分】[剩余积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n发送关键词：兑换 (可兑换现金哦)\r\n发送关键词：账单 (可查详细信息)")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[下级昵称]、[二级提成积分]、[剩余积分]、[积分名称]")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string OrderSettlement_TwoLevelTip { get; set; }

        [Category("3）、订单通知")]
        [DisplayName("17.群负责人获得提成")]
        [DefaultValue("一一一一获 得 提 成一一一一\r\n【下级昵称】[下级昵称]\r\n【付款金额】[群负责人提成积分] [积分名称]\r\n【剩余积分】[剩余积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n发送关键词：兑换 (可兑换现金哦)\r\n发送关键词：账单 (可查详细信息)")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[下级昵称]、[群负责人提成积分]、[剩余积分]、[积分名称]")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string OrderSettlement_LeaderTip { get; set; }
        #endregion

        /// <summary>
        /// Assigns the defaults in code because the DefaultValue attributes never do so. The
        /// literals here must stay identical to those attributes; otherwise a freshly built object
        /// shows in the grid as changed from default, and resetting a property there would switch
        /// it to the attribute's differing text.
        /// </summary>
        public Config()
        {
            // Matches DefaultValue(20). No range check exists here, so zero or a negative
            // threshold is stored as given.
            this.Point = 20;
            // Assignment order has no effect, since the properties are plain auto-properties with
            // no side effects. That is why these switch lines can differ from the declaration
            // order without consequence.
            this.UserOrderChangeSwitch = SwitchType.Open;
            this.PrincipalReceivedCommissionSwitch = SwitchType.Close;
            this.AgentReceivedCommissionSwitch = SwitchType.Close;
            // The short searching prompt has no tokens, matching its attribute default.
            this.SearchingTip = "优惠信息查询中.....";
            // Long template literals must match their attributes including every \r\n pair; a
            // single differing character makes the grid treat the value as non-default.
            this.SearchSuccessWithCouponTip = "一一一一返 利 消 息一一一一\r\n[商品标题]\r\n【宝贝原价】[商品单买价] [积分名称]\r\n【立即减免】[优惠券金额] [积分名称]\r\n【返利红包】[单买返利] [积分名称]\r\n【为您节约】[共节省]元\r\n\r\n打开网址领取优惠:\r\n[单买地址]\r\n━┉┉┉┉∞┉┉┉┉━\r\n勿用红包付款,否则无法拿返利哦!\r\n下单2分钟后会收到【绑定成功】提示，没有请复制订单编号给我";
            // The no-coupon default is the coupon template minus the discount and savings lines
            // and its final instruction line.
            this.SearchSuccessWithoutCouponTip = "一一一一返 利 消 息一一一一\r\n[商品标题]\r\n【宝贝原价】[商品单买价] [积分名称]\r\n【返利金额】[单买返利] [积分名称]\r\n\r\n打开网址领取优惠:\r\n[单买地址]\r\n━┉┉┉┉∞┉┉┉┉━\r\n勿用红包付款,否则无法拿返利哦!";
            // The only binding-failure default that embeds the order-number token.
            this.RepeatOrderErrorTip = "一一一一绑 定 失 败一一一一\r\n[订单号]\r\n订单号已为绑定状态!\r\nPs:请勿重复绑定";
            this.SearchErrorTip = "一一一一优 惠 结 束一一一一\r\n活动已结束,暂无其他优惠!\r\n建议您换个宝贝继续查询哦!";
            this.OrderPaymentTip = "一一一一绑 定 成 功一一一一\r\n[商品标题]\r\n【订单编号】[订单号]\r\n【付款金额】[付款金额] 元\r\n【返利积分】[返利积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n收货后，就可以领取返利红包！\r\n发送关键词：账单 (可查详细信息)";
            this.OrderPaymentInform_OneLevelTip = "一一一一下 级 付 款一一一一\r\n【下级昵称】[下级昵称]\r\n【订单状态】[下级订单状态]\r\n【一级提成积分】[一级提成积分] [积分名称]\r\n一一一一一一一一一一一一一";
            this.OrderPaymentInform_TwoLevelTip = "一一一一下 级 付 款一一一一\r\n【下级昵称】[下级昵称]\r\n【订单状态】[下级订单状态]\r\n【二级提成积分】[二级提成积分] [积分名称]\r\n一一一一一一一一一一一一一";
            this.OrderPaymentInform_LeaderTip = "一一一一下 级 付 款一一一一\r\n【下级昵称】[下级昵称]\r\n【订单状态】[下级订单状态]\r\n【群负责人提成积分】[群负责人提成积分] [积分名称]\r\n一一一一一一一一一一一一一";
            this.OrderFailureTip = "一一一一订 单 失 效一一一一\r\n[商品标题]\r\n【订单编号】[订单号]\r\n【付款金额】[付款金额] 元\r\n【返利积分】[返利积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n退款或未支付，已经撤销返利!\r\n发送关键词：账单 (可查详细信息)";
            // Copied from the freeze attribute exactly as written, including its surrounding
            // brackets and quotes, so the two stay equal.
            this.OrderFreezeTip = "一一一一订 单 冻 结一一一一\r\n[昵称]\r\n[订单号]\r\n[商品标题]]\r\n已确认收货,系统将“[结算时间]”,奖励您[返利积分][积分名称]";
            this.OrderRefundTip = "一一一一维 权 退 款一一一一\r\n[商品标题]\r\n【订单编号】[订单号]\r\n【付款金额】[付款金额] 元\r\n【返利积分】[返利积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n由于维权退款，已经撤销返利!\r\n发送关键词：账单 (可查详细信息)";
            this.OrderSettlementTip = "一一一一订 单 结 算一一一一\r\n[商品标题]\r\n【订单编号】[订单号]\r\n【付款金额】[付款金额] 元\r\n【返利积分】[返利积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n发送关键词：兑换 (可兑换现金哦)\r\n发送关键词：账单 (可查详细信息)";
            // Like the not-found text below, it contains no tokens and is shown verbatim unless
            // edited.
            this.OccupyOrderErrorTip = "一一一一绑 定 失 败一一一一\r\n抱歉,这个订单号已被其他用户绑定!\r\nPs:如是您的订单,请联系我们处理!";
            this.NotFoundOrderErrorTip = "一一一一绑 定 失 败一一一一\r\n抱歉,找不到这个订单!\r\n\r\n可能失败的原因:\r\n①没有通过优惠口令下单!\r\n②使用了节日红包,如:双11\r\n③可能系统延迟,5分钟后重试!";
            // The three commission settlement defaults end with the same two keyword lines as the
            // order settlement text. A change to those lines should be made in all four places and
            // in their attributes.
            this.OrderSettlement_OneLevelTip = "一一一一获 得 提 成一一一一\r\n【下级昵称】[下级昵称]\r\n【付款金额】[一级提成积分] [积分名称]\r\n【剩余积分】[剩余积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n发送关键词：兑换 (可兑换现金哦)\r\n发送关键词：账单 (可查详细信息)";
            this.OrderSettlement_TwoLevelTip = "一一一一获 得 提 成一一一一\r\n【下级昵称】[下级昵称]\r\n【付款金额】[二级提成积分] [积分名称]\r\n【剩余积分】[剩余积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n发送关键词：兑换 (可兑换现金哦)\r\n发送关键词：账单 (可查详细信息)";
            // The last assignment; all 22 properties are now initialised, matching the 22 declared
            // above.
            this.OrderSettlement_LeaderTip = "一一一一获 得 提 成一一一一\r\n【下级昵称】[下级昵称]\r\n【付款金额】[群负责人提成积分] [积分名称]\r\n【剩余积分】[剩余积分] [积分名称]\r\n一一一一一一一一一一一一一\r\n发送关键词：兑换 (可兑换现金哦)\r\n发送关键词：账单 (可查详细信息)";
        }
    }
}
