/*
 * Settings of the Taobao promotion plug-in, shown in a property grid grouped by Category and
 * numbered by DisplayName. The constructor sets the starting values, and Save stores the object
 * through Util.Save.
 */
using Api.Framework.Enums;
using Api.Framework.Tools;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using UI.Framework.Entitys;

namespace Weixin.TBCirclePromotion
{
    [Api.Framework.SDK.Config(Name = "插件-天猫推广-配置")]
    public class Config
    {
        /// <summary>
        /// DefaultValue attributes only mark a grid value as default and do not set it, so every
        /// starting value is set here. For example, Interval_Circle starts at 30 and GatherTouchNum
        /// at 5.
        /// </summary>
        public Config()
        {
            SendTaskTimes = new[] { "00:00-23:59" };
            RecordSendTime = DateTime.MinValue;
            Interval_Circle = 30;
            SendGoodsImageNum = 3;
            Content_Circle = "今日好物推荐，券后更便宜！";
            Goods_Desc = "[商品标题]\r\n原价：[商品单价]元 券后：[劵后价]元";
            AdditionalComment = "打开图片扫码领券购买";
            Switch = SwitchType.开启;
            GatherTouchNum = 5;
        }

        /// <summary>
        /// Each line is one time range such as 08:00-12:00. The single default range covers the
        /// whole day.
        /// </summary>
        [Category("1）、发送设置"), DisplayName("01.发送时间段"), Description("每一行一个时间段，格式：08:00-12:00")]
        [Editor(typeof(Control.ArrayControl), typeof(UITypeEditor))]
        public string[] SendTaskTimes { get; set; }

        [Category("1）、发送设置"), DisplayName("02.发送间隔(分钟)"), DefaultValue(30)]
        public int Interval_Circle { get; set; }

        [Category("1）、发送设置"), DisplayName("03.每次发送商品数"), DefaultValue(3)]
        public int SendGoodsImageNum { get; set; }

        /// <summary>
        /// This is read-only in the grid. DateTime.MinValue stands for no send recorded yet.
        /// </summary>
        [Category("1）、发送设置"), DisplayName("04.上次发送时间"), ReadOnly(true)]
        public DateTime RecordSendTime { get; set; }

        [Category("2）、文案设置"), DisplayName("01.朋友圈文案")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string Content_Circle { get; set; }

        [Category("2）、文案设置"), DisplayName("02.商品图片文案"), Description("支持变量：[商品标题]、[商品描述]、[已售数量]、[店铺名称]、[优惠券金额]、[优惠券数量]、[商品单价]、[劵后价]、[购买地址]")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string Goods_Desc { get; set; }

        [Category("2）、文案设置"), DisplayName("03.追加评论")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public string AdditionalComment { get; set; }

        [Category("3）、采集设置"), DisplayName("01.自动采集开关"), DefaultValue(SwitchType.开启)]
        public SwitchType Switch { get; set; }

        /// <summary>
        /// By its label, gathering starts when pending goods are at or below this number. With 5,
        /// five pending goods already trigger it.
        /// </summary>
        [Category("3）、采集设置"), DisplayName("02.待推广商品少于等于此数时采集"), DefaultValue(5)]
        public int GatherTouchNum { get; set; }

        /// <summary>
        /// This is the same as the Util.Save(Config) that MainForm calls when it closes.
        /// </summary>
        public void Save()
        {
            Util.Save(this);
        }
    }
}
