using System;
using Api.Framework.Tools;
using Easy4net.Context;
using Weixin.TBCirclePromotion.Entitys;

namespace Weixin.TBCirclePromotion.Entitys
{
    /// <summary>
    /// A stored good waiting to be posted. Rows in state 1 are pending, and rows are purged 15 days
    /// after cur_time.
    /// </summary>
    class fl_plugin_tbcirclepromotion_goodsinfos : base_model
    {
        /// <summary>
        /// 商品id
        /// </summary>
        public string goods_id { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string goods_name { get; set; }

        /// <summary>
        /// 商品简介
        /// </summary>
        public string goods_desc { get; set; }

        /// <summary>
        /// 缩略图地址
        /// </summary>
        public string goods_thumbnail_url { get; set; }

        /// <summary>
        /// 已售数量
        /// </summary>
        public int sold_quantity { get; set; }

        /// <summary>
        /// 标准单价
        /// </summary>
        public double normal_price { get; set; }

        /// <summary>
        /// 店铺名称
        /// </summary>
        public string mall_name { get; set; }

        /// <summary>
        /// 类目ID
        /// </summary>
        public string category_id { get; set; }

        /// <summary>
        /// 优惠券优惠金额
        /// </summary>
        public double coupon_discount { get; set; }

        /// <summary>
        /// 优惠券剩余数量
        /// </summary>
        public string coupon_remain_quantity { get; set; }
       
        /// <summary>
        /// 推广佣金比例
        /// </summary>
        public double promotion_rate { get; set; }

        /// <summary>
        /// 购买地址
        /// </summary>
        public string shopping_url { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public Enums.StateType state { get; set; }

        /// <summary>
        /// 记录时间
        /// </summary>
        public DateTime cur_time { get; set; }

        /// <summary>
        /// 商品来源
        /// </summary>
        public Enums.GoodsSourceType goods_source { get; set; }

    }
}
