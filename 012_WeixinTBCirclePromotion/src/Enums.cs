namespace Weixin.TBCirclePromotion
{
    public class Enums
    {
        /// <summary>
        /// 商品来源
        /// </summary>
        public enum GoodsSourceType
        {
            /// <summary>
            /// 单个商品，按商品id刷新
            /// </summary>
            对象 = 1,
            /// <summary>
            /// 淘榜单采集
            /// </summary>
            淘榜单 = 2,
        }

        /// <summary>
        /// 推广状态
        /// </summary>
        public enum StateType
        {
            待推广 = 1,
            已推广 = 2,
        }
    }
}
