/*
 * One review-list row, joined from an exchange record and its member. The attributes group and
 * label the properties for an editor, where ReadOnly leaves only state and remark editable.
 * MainForm fills it through query aliases that match the property names.
 */
using Api.Framework.SDK;
using System.ComponentModel;

namespace PointManage.Entitys
{
    /// <summary>
    /// 兑换审核：一条兑换申请及其会员信息，只有状态和备注可改
    /// </summary>
    public class exchange_list_temp
    {
        [Category("兑换信息"), DisplayName("编号"), ReadOnly(true)]
        public long id { get; set; }

        [Category("会员信息"), DisplayName("账号"), ReadOnly(true)]
        public string username { get; set; }

        [Category("会员信息"), DisplayName("昵称"), ReadOnly(true)]
        public string usernick { get; set; }

        [Category("兑换信息"), DisplayName("兑换金额"), ReadOnly(true)]
        public double point { get; set; }

        [Category("审核"), DisplayName("状态")]
        public StateType state { get; set; }

        [Category("审核"), DisplayName("备注")]
        public string remark { get; set; }

        [Category("兑换信息"), DisplayName("机器人"), ReadOnly(true)]
        public string robot_name { get; set; }

        /// <summary>
        /// Filled from the member's robot_type and used with robot_name to find the robot that
        /// sends the review tip.
        /// </summary>
        [Category("兑换信息"), DisplayName("聊天类型"), ReadOnly(true)]
        public ChatType chattype { get; set; }

        [Category("会员信息"), DisplayName("支付宝账号"), ReadOnly(true)]
        public string alipay_num { get; set; }

        [Category("会员信息"), DisplayName("支付宝姓名"), ReadOnly(true)]
        public string alipay_name { get; set; }
    }
}
