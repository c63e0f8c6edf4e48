/*
 * Holds the settings of the user-referral plugin as public auto-properties that a PropertyGrid
 * edits. ComponentModel attributes give each visible setting its category, ordered label, default
 * marker and help text, and message templates also get a rich-text editor. Browsable(false) hides
 * the internal values from the grid, but they stay public and settable. The constructor assigns
 * the starting values, because DefaultValueAttribute only marks a value as the default and never
 * assigns it. Message templates contain bracketed placeholders such as [昵称], and each template's
 * Description lists the placeholders it supports.
 */
using Api.Framework.Enums;
using Api.Framework.SDK;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using UI.Framework.Entitys;
using UserFission.Entitys;

namespace UserFission
{
    /// <summary>
    /// PropertyGrid sorts categories and labels alphabetically by default, so the "1）、"/"2）、"
    /// category prefixes and the zero-padded "01."–"22." label prefixes set the display order. For
    /// example, "10." sorts after "09.", which it would not do as "9.".
    /// </summary>
    [ConfigAttribute(Name = "插件-用户裂变-配置")]
    public class Config
    {
        #region 基础设置

        /// <summary>
        /// 隐藏
        /// </summary>
        [Browsable(false)]
        public bool AutoQrCode { get; set; }

        /// <summary>
        /// 隐藏
        /// </summary>
        [Browsable(false)]
        public bool AutoPicture { get; set; }

        /// <summary>
        /// logo下载路径
        /// </summary>
        [Browsable(false)]
        public string LogoUrl { get; set; }

        /// <summary>
        /// logo显示尺寸
        /// </summary>
        [Browsable(false)]
        public int LogoSize { get; set; }

        /// <summary>
        /// Hidden string holding JSON poster control layout; the constructor fills it, so a new
        /// instance always starts with a layout.
        /// </summary>
        [Browsable(false)]
        public string Controlsdic { get; set; }

        /// <summary>
        /// 自动通过好友申请
        /// </summary>
        [Category("1）、基础设置")]
        [DisplayName("01.自动通过好友申请开关")]
        [DefaultValue(SwitchType.开)]
        [Description("功能开启时,将自动通过好友申请")]
        public SwitchType Accept { get; set; }

        /// <summary>
        /// 通过延迟
        /// </summary>
        [Category("1）、基础设置")]
        [DisplayName("02.自动通过好友申请延迟时间")]
        [DefaultValue(10)]
        [Description("自动通过好友申请功能开启时,将延迟申请通过动作")]
        public int Retardation { get; set; }

        /// <summary>
        /// 欢迎提示
        /// </summary>
        [Category("1）、基础设置")]
        [DisplayName("03.新人欢迎提示")]
        [DefaultValue("[昵称]\r\n我是自动查券+返利的机器人,赶紧分享宝贝给我试试吧!")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string WelcomeTip { get; set; }

        #endregion 基础设置

        #region 推广模式

        /// <summary>
        /// 强制绑定上级开关
        /// </summary>
        [Category("2）、推广功能")]
        [DisplayName("01.强制绑定上下级")]
        [DefaultValue(SwitchType.关)]
        [Description("强制绑定上下级关系。在功能开启时,没有上级的用户将会受到限制")]
        public SwitchType ForcedBind { get; set; }

        /// <summary>
        /// 绑定开关
        /// </summary>
        [Category("2）、推广功能")]
        [DisplayName("02.邀请推荐功能")]
        [DefaultValue(SwitchType.开)]
        [Description("邀请推荐功能开启时,则上下级关系绑定功能会开启.该功能关闭时,新用户的上级默认为自己")]
        public SwitchType ImageDesign { get; set; }

        /// <summary>
        /// 名片推荐开关
        /// </summary>
        [Category("2）、推广功能")]
        [DisplayName("03.名片推荐功能")]
        [DefaultValue(SwitchType.开)]
        [Description("名片推荐好友,相互通过后,自动绑定上下级用户关系")]
        public SwitchType Bind { get; set; }

        /// <summary>
        /// 上级奖励开关
        /// </summary>
        [Category("2）、推广功能")]
        [DisplayName("04.推荐奖励开关")]
        [DefaultValue(SwitchType.关)]
        [Description("功能开启时,推荐的好友成功通过申请,并且绑定推荐人的信息,推荐人将获得奖励")]
        public SwitchType SuperiorSumSwitch { get; set; }

        /// <summary>
        /// 奖励方式
        /// </summary>
        [Category("2）、推广功能")]
        [DisplayName("05.推荐者奖励方式")]
        [DefaultValue(ReferralJackpotType.新人完成首单奖励)]
        [Description("该功能结合推荐奖励开关一起使用,当推荐奖励开启时,推荐人的获得奖励方式")]
        public ReferralJackpotType SuperiorRewardWay { get; set; }

        /// <summary>
        /// 随机范围最小值
        /// </summary>
        [Category("2）、推广功能")]
        [DisplayName("06.推荐最小奖励")]
        [DefaultValue(0.05)]
        [Description("上级奖励功能开启时,推荐的好友成功通过申请,并且绑定推荐人的信息,推荐人将获得奖励的最小值")]
        public double SuperiorSum1 { get; set; }

        /// <summary>
        /// 随机范围最大值
        /// </summary>
        [Category("2）、推广功能")]
        [DisplayName("07.推荐最大奖励")]
        [DefaultValue(0.15)]
        [Description("上级奖励功能开启时,推荐的好友成功通过申请,并且绑定推荐人的信息,推荐人将获得奖励的最大值")]
        public double SuperiorSum2 { get; set; }

        /// <summary>
        /// 下级奖励开关
        /// </summary>
        [Category("2）、推广功能")]
        [DisplayName("08.新人奖励开关")]
        [DefaultValue(SwitchType.关)]
        [Description("功能开启时,成功通过好友申请,用户将获得奖励")]
        public SwitchType SubordinateSumSwitch { get; set; }

        /// <summary>
        /// 随机范围最小值
        /// </summary>
        [Category("2）、推广功能")]
        [DisplayName("09.新人最小奖励")]
        [DefaultValue(0.08)]
        [Description("新用户奖励功能开启时,成功通过好友申请,用户获得奖励的最小值")]
        public double SubordinateSum1 { get; set; }

        /// <summary>
        /// 随机范围最大值
        /// </summary>
        [Category("2）、推广功能")]
        [DisplayName("10.新人最大奖励")]
        [DefaultValue(0.18)]
        [Description("新用户奖励功能开启时,成功通过好友申请,用户获得奖励的最大值")]
        public double SubordinateSum2 { get; set; }

        /// <summary>
        /// 下级奖励方式
        /// </summary>
        [Category("2）、推广功能")]
        [DisplayName("11.新人奖励方式")]
        [DefaultValue(RechargeType.增加余额)]
        [Description("新人奖励方式：\r\n1)、增加余额\r\n2)、发送红包")]
        public RechargeType Subordinate_RechargeType { get; set; }

        /// <summary>
        /// 红包标题
        /// </summary>
        [Category("2）、推广功能")]
        [DisplayName("12.红包标题")]
        [DefaultValue("获得奖励：[兑换金额]")]
        [Description("当开启新人奖励，并且发送方式为发送红包，本处设置为红包的标题！\r\n支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[兑换金额]、[积分名称]")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string ExchangePacketTitle { get; set; }

        /// <summary>
        /// 邀请码正则
        /// </summary>
        [Category("2）、推广功能")]
        [DisplayName("13.获取邀请码指令")]
        [DefaultValue("^(生成|获取|给我)(邀请码|推广码)$")]
        [Description("通过获取邀请码指令,获取用户自己的推广海报.支持正则表达式")]
        public string InviteCmd { get; set; }

        /// <summary>
        /// 邀请数量统计正则
        /// </summary>
        [Category("2）、推广功能")]
        [DisplayName("14.查邀请统计指令")]
        [DefaultValue("^(邀请统计|邀请记录)$")]
        [Description("通过邀请统计指令,统计用户邀请数量.支持正则表达式")]
        public string RecommendedAmountCmd { get; set; }

        /// <summary>
        /// 邀请码提示语
        /// </summary>
        [Category("2）、推广功能")]
        [DisplayName("15.正在生成邀请码")]
        [DefaultValue("生成中,请稍等....")]
        [Description("通过获取邀请码指令,获取用户自己的推广海报,温馨提示语,可为空")]
        public string PleaseWaitTip { get; set; }

        /// <summary>
        /// 用户申请返利提示语
        /// </summary>
        [Category("2）、推广功能")]
        [DisplayName("16.输入邀请码提示")]
        [DefaultValue("请输入邀请码")]
        [Description("当强制绑定上下级关系时,没有上级的用户将会收到该提示\r\n支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string EnterInvitationCodeTip { get; set; }

        /// <summary>
        /// Reply sent after the invite-code command. In the default text, 【微信号】 is literal label
        /// text in 【】 brackets, and the value shown after it is the [机器人账号] placeholder.
        /// </summary>
        [Category("2）、推广功能")]
        [DisplayName("17.获得邀请码成功")]
        [DefaultValue("[推广海报]\r\n一一一一邀 请 码一一一一\r\n【邀请码】[邀请码]\r\n【微信号】[机器人账号]\r\n\r\n复制本条消息给您朋友,加我就可以查券领返利咯!")]
        [Description("获得邀请码成功的提示语\r\n支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[推广海报]、[邀请码]、[微信号]")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string ReplyToTheInvitationCodePrompt { get; set; }

        /// <summary>
        /// 激活返利成功提示语
        /// </summary>
        [Category("2）、推广功能")]
        [DisplayName("18.绑定邀请码成功")]
        [DefaultValue("一一一一激 活 成 功一一一一\r\n【使用者】[昵称]\r\n【邀请人】[邀请人昵称]\r\n\r\n已获得查优惠特权,赶紧试试吧!")]
        [Description("绑定邀请码成功提示语\r\n支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[邀请人昵称]")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string BindTheInvitationCodeSuccessfully { get; set; }

        /// <summary>
        /// Per its Description, this is sent when a user who already has a superior sends an
        /// invitation code.
        /// </summary>
        [Category("2）、推广功能")]
        [DisplayName("19.重复绑定邀请码")]
        [DefaultValue("一一一一激 活 失 败一一一一\r\n您已经绑定过了,请勿重复绑定~")]
        [Description("已经有上级的用户发送邀请码提示语\r\n支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string BindTheInvitationCodeRepeatTip { get; set; }

        /// <summary>
        /// Per its Description, this is sent when a user tries to bind their own invitation code.
        /// </summary>
        [Category("2）、推广功能")]
        [DisplayName("20.自己绑定自己")]
        [DefaultValue("一一一一激 活 失 败一一一一\r\n自己的邀请码,禁止绑定自己哦~")]
        [Description("自己的邀请码绑定自己的账号错误的提示语\r\n支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string BindTheInvitationCodeOneselfTip { get; set; }

        /// <summary>
        /// Referral-success message, with placeholders for the reward amount ([推荐奖励金额]), the
        /// remaining balance ([剩余积分]) and the points name ([积分名称]). The default text also tells the
        /// user to send 【兑换】.
        /// </summary>
        [Category("2）、推广功能")]
        [DisplayName("21.推荐客户成功")]
        [DefaultValue("一一一一推 荐 成 功一一一一\r\n【使用者】[使用者昵称]\r\n【奖励额】[推荐奖励金额] [积分名称]\r\n【可提现】[剩余积分] [积分名称]\r\n\r\n您可以发送【兑换】,领取现金哦!")]
        [Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]、[使用者昵称]、[推荐奖励金额]、[剩余积分]、[积分名称]")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string AddANewSubordinateTip { get; set; }

        /// <summary>
        /// Statistics reply. The Description also lists [推荐列表] and [下级列表], but the default text
        /// uses only the three count placeholders.
        /// </summary>
        [Category("2）、推广功能")]
        [DisplayName("22.查看邀请统计")]
        [DefaultValue("一一一一邀 请 统 计一一一一\r\n【邀请人数】[下级人数]\r\n【完成首单人数】[完成首单人数]\r\n【未完成首单人数】[未完成首单人数]\r\n\r\n分享我名片给您的好友一起来使用吧!")]
        [Description("支持变量：[推荐列表]、[账号]、[昵称]、[下级人数]、[完成首单人数]、[未完成首单人数]、[下级列表]")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string ObtainRecommendationStatistics { get; set; }

        /// <summary>
        /// 隐藏
        /// </summary>
        [Browsable(false)]
        public bool InvitegroupWay { get; set; }

        /// <summary>
        /// 隐藏
        /// </summary>
        [Browsable(false)]
        public int FinishOrder_Rule { get; set; }

        /// <summary>
        /// 隐藏
        /// </summary>
        [Browsable(false)]
        public Dictionary<string, wx_info> InviteGroupInfo { get; set; }

        #endregion 推广模式

        /// <summary>
        /// Gives a fresh instance the same values the DefaultValue attributes declare. LogoUrl,
        /// InvitegroupWay and FinishOrder_Rule are not assigned here and keep their type defaults
        /// (null, false, 0).
        /// </summary>
        public Config()
        {
            // A freshly constructed Config starts with an empty, non-null map rather than null.
            InviteGroupInfo = new Dictionary<string, wx_info>();
            // Each value here must match its DefaultValue attribute. PropertyGrid compares the two
            // to decide whether to show a value in bold and what Reset restores, so a mismatch
            // makes an untouched setting look modified.
            Accept = SwitchType.开;                             //自动通过好友申请
            Bind = SwitchType.开;                               //名片推荐功能
            ForcedBind = SwitchType.关;                         //强制绑定上级
            ImageDesign = SwitchType.开;                        //邀请推荐功能
            // Stored as a plain int; nothing in this class checks the range, so zero or negative
            // values are accepted.
            Retardation = 10;                                   //好友申请延迟
            // The ^…$ anchors require the whole message to match: "获取邀请码" matches, while "请获取邀请码"
            // does not. The pattern accepts 3×2 = 6 exact commands.
            InviteCmd = @"^(生成|获取|给我)(邀请码|推广码)$";   //生成邀请码正则
            // Only the exact messages "邀请统计" or "邀请记录" match.
            RecommendedAmountCmd = @"^(邀请统计|邀请记录)$";    //邀请统计正则

            #region 头像生成

            //是否自动生成二维码
            AutoQrCode = true;
            //是否自动生成海报
            AutoPicture = true;

            #endregion 头像生成

            #region 上下奖励

            // SubordinateSum1 and SubordinateSum2 are the minimum and maximum of the new-user
            // reward. This class does not enforce that the minimum is less than or equal to the
            // maximum.
            SubordinateSumSwitch = SwitchType.关;               //下级奖励开关
            SubordinateSum1 = 0.08;                             //下级最小值
            SubordinateSum2 = 0.18;                             //下级最大值
            // The same min/max pairing applies to SuperiorSum1 and SuperiorSum2. Per its
            // Description, SuperiorRewardWay only takes effect while SuperiorSumSwitch is 开.
            SuperiorSumSwitch = SwitchType.关;                  //上级奖励开关
            SuperiorRewardWay = ReferralJackpotType.新人完成首单奖励;//上级奖励方式
            SuperiorSum1 = 0.05;                                //上级最小值
            SuperiorSum2 = 0.15;                                //上级最大值
            // Only the display size gets a starting value; LogoUrl stays null.
            LogoSize = 30;                                      //logo尺寸

            #endregion 上下奖励

            #region  海报

            // JSON object keyed by control name, where each entry repeats that name in C_Name. The
            // two labels are visible and carry text templates ([微信名称], [邀请码]), while pBox_QRcode
            // and panel_Plot are not visible. T_FontJson is itself a JSON-encoded string, which is
            // why it is escaped twice; any edit must keep both levels of escaping valid.
            Controlsdic = "{\"lbltxt2\":{\"C_Name\":\"lbltxt2\",\"C_Point\":\"15, 459\",\"C_Size\":\"230, 22\",\"C_Visible\":true,\"C_Tag\":\"微信名称：[微信名称]\",\"T_FontJson\":\"\\\"宋体, 16pt\\\"\",\"T_ForeColor\":\"255, 121, 250\",\"T_Width\":230,\"T_Height\":22},\"lbltxt1\":{\"C_Name\":\"lbltxt1\",\"C_Point\":\"37, 425\",\"C_Size\":\"186, 22\",\"C_Visible\":true,\"C_Tag\":\"邀请码：[邀请码]\",\"T_FontJson\":\"\\\"宋体, 16pt\\\"\",\"T_ForeColor\":\"51, 255, 33\",\"T_Width\":186,\"T_Height\":22},\"pBox_QRcode\":{\"C_Name\":\"pBox_QRcode\",\"C_Point\":\"99, 65\",\"C_Size\":\"134, 131\",\"C_Visible\":false,\"C_Tag\":\"\",\"T_FontJson\":null,\"T_ForeColor\":\"\",\"T_Width\":0,\"T_Height\":0},\"panel_Plot\":{\"C_Name\":\"panel_Plot\",\"C_Point\":\"16, 17\",\"C_Size\":\"359, 521\",\"C_Visible\":false,\"C_Tag\":null,\"T_FontJson\":\"\\\"宋体, 9pt\\\"\",\"T_ForeColor\":\"\",\"T_Width\":0,\"T_Height\":0}}";

            #endregion  海报

            // Per the ExchangePacketTitle Description, that title applies only when this is set to
            // 发送红包.
            Subordinate_RechargeType = RechargeType.增加余额;  //新人奖励发送方式
            // Template lines are separated by "\r\n" line breaks.
            WelcomeTip = "[昵称]\r\n我是自动查券+返利的机器人,赶紧分享宝贝给我试试吧!";
            PleaseWaitTip = "生成中,请稍等....";
            EnterInvitationCodeTip = "请输入邀请码";
            ReplyToTheInvitationCodePrompt = "[推广海报]\r\n一一一一邀 请 码一一一一\r\n【邀请码】[邀请码]\r\n【微信号】[机器人账号]\r\n\r\n复制本条消息给您朋友,加我就可以查券领返利咯!";
            AddANewSubordinateTip = "一一一一推 荐 成 功一一一一\r\n【使用者】[使用者昵称]\r\n【奖励额】[推荐奖励金额] [积分名称]\r\n【可提现】[剩余积分] [积分名称]\r\n\r\n您可以发送【兑换】,领取现金哦!";
            BindTheInvitationCodeSuccessfully = "一一一一激 活 成 功一一一一\r\n【使用者】[昵称]\r\n【邀请人】[邀请人昵称]\r\n\r\n已获得查优惠特权,赶紧试试吧!";
            BindTheInvitationCodeRepeatTip = "一一一一激 活 失 败一一一一\r\n您已经绑定过了,请勿重复绑定~";
            BindTheInvitationCodeOneselfTip = "一一一一激 活 失 败一一一一\r\n自己的邀请码,禁止绑定自己哦~";
            ObtainRecommendationStatistics = "一一一一邀 请 统 计一一一一\r\n【邀请人数】[下级人数]\r\n【完成首单人数】[完成首单人数]\r\n【未完成首单人数】[未完成首单人数]\r\n\r\n分享我名片给您的好友一起来使用吧!";
            // Beyond the common placeholders, this title also accepts [兑换金额] and [积分名称].
            ExchangePacketTitle = "获得奖励：[兑换金额]";
        }
    }
}
