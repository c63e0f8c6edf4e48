// Stand-in for the host's CPS client: the platform accounts, their API clients and the order sync.
using Api.Framework.Enums;
using Api.Framework.Cps;
using Api.Framework.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.Script.Serialization;

namespace Api.Framework
{
    public static class CpsClient
    {
        /// <summary>
        /// The CPS accounts of fl_cps_member.
        /// </summary>
        public static List<fl_cps_member> Members
        {
            get { return ApiClient.GetSession().Find<fl_cps_member>("select * from fl_cps_member"); }
        }

        public static AlimamaApi CreateAlimamaRequest(fl_cps_member member)
        {
            return new AlimamaApi(member);
        }

        public static PinduoduoApi CreatePinduoduoRequest(fl_cps_member member)
        {
            return new PinduoduoApi(member);
        }

        /// <summary>
        /// Copies the platform's orders with that id into the host's order table, or brings those
        /// copied up to date; the points of their commission are split as the host does.
        /// </summary>
        public static void UpdateOrder(CpsType type, DateTime from, DateTime to, string orderId)
        {
            var session = ApiClient.GetSession();
            var serializer = new JavaScriptSerializer();
            if (type == CpsType.拼多多)
            {
                foreach (Dictionary<string, object> row in (ArrayList)PinduoduoApi.Data["orders"])
                {
                    if ((string)row["order_sn"] != orderId) continue;
                    var order = session.Find<fl_order_pinduoduo>("select * from fl_order_pinduoduo where order_sn = @orderId", new { orderId }).FirstOrDefault() ?? new fl_order_pinduoduo { order_sn = orderId };
                    var point = ModelExtend.FindItemPoint(session, session.FindMemberinfo(order.db_userid), Convert.ToDouble(row["promotion_amount"]) / 100, type);
                    order.goods_name = (string)row["goods_name"];
                    order.order_amount = Convert.ToDouble(row["order_amount"]) / 100;
                    order.db_status = PinduoduoStatus(Convert.ToInt32(row["order_status"]));
                    order.db_endtime = DateTime.Parse((string)row["order_modify_at"], CultureInfo.InvariantCulture);
                    order.db_point = serializer.Serialize(point);
                    order.db_userpoint = point.UserPoint;
                    session.SaveOrUpdate(order);
                }
                return;
            }
            foreach (Dictionary<string, object> row in (ArrayList)AlimamaApi.Data["orders"])
            {
                if ((string)row["trade_parent_id"] != orderId) continue;
                var tradeId = (string)row["trade_id"];
                var order = session.Find<fl_order_alimama>("select * from fl_order_alimama where trade_id = @tradeId", new { tradeId }).FirstOrDefault() ?? new fl_order_alimama { trade_id = tradeId, trade_parent_id = orderId };
                var point = ModelExtend.FindItemPoint(session, session.FindMemberinfo(order.db_userid), Convert.ToDouble(row["pub_share_pre_fee"]), type);
                order.item_title = (string)row["item_title"];
                order.alipay_total_price = Convert.ToDouble(row["alipay_total_price"]);
                order.db_status = TaobaoStatus(Convert.ToInt32(row["tk_status"]));
                order.db_endtime = DateTime.Parse((string)row["earning_time"], CultureInfo.InvariantCulture);
                order.db_point = serializer.Serialize(point);
                order.db_userpoint = point.UserPoint;
                session.SaveOrUpdate(order);
            }
        }

        /// <summary>
        /// Taobao's order status as the host's: 12 paid, 13 failed, 14 received, 3 settled.
        /// </summary>
        private static SystemOrderStatus TaobaoStatus(int status)
        {
            switch (status)
            {
                case 12: return SystemOrderStatus.付款订单;
                case 14: return SystemOrderStatus.冻结中;
                case 3: return SystemOrderStatus.已成功;
                default: return SystemOrderStatus.付款失败;
            }
        }

        /// <summary>
        /// The platform's order status as the host's: paid or grouped, received or checked,
        /// settled, and the rest failed.
        /// </summary>
        private static SystemOrderStatus PinduoduoStatus(int status)
        {
            switch (status)
            {
                case 0: case 1: return SystemOrderStatus.付款订单;
                case 2: case 3: return SystemOrderStatus.冻结中;
                case 5: return SystemOrderStatus.已成功;
                default: return SystemOrderStatus.付款失败;
            }
        }
    }
}
