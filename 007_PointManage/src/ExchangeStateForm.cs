/*
 * Dialog for reviewing one cash-out request, bound to an exchange_list_temp record. The reviewer
 * can edit the record in the setting control or press the button to pay it at once through the
 * logged-in WeChat robot. On close, a changed review state is kept only if the reviewer confirms
 * saving; otherwise state returns to 未审核 and the remark is cleared. A successful automatic payment
 * sets is_auto_pay first, so closing skips that prompt and the 已审核 state stays.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using UI.Framework.Forms;
using PointManage.Entitys;
using Api.Framework;
using static Chat.Framework.ChatClient;

namespace PointManage
{
    public partial class ExchangeStateForm : BaseForm
    {
        /// <summary>
        /// The request under review; the constructor stores it and the load, close and pay handlers
        /// all read or change it.
        /// </summary>
        Entitys.exchange_list_temp exchange = null;
        /// <summary>
        /// Set only after a successful automatic payment, so FormClosing does not ask to save or
        /// undo the 已审核 state.
        /// </summary>
        bool is_auto_pay = false;
        public ExchangeStateForm(Entitys.exchange_list_temp exchange)
        {
            InitializeComponent();


            this.Text = PointManage.Properties.Resources.ExchangeStateTitle;
            this.exchange = exchange;
        }

        private void ExchangeStateForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.settingControl1.Bind(exchange, 80);
            }
            catch (Exception ex)
            {
                ShowError(ex, "系统错误");
            }
        }

        private void ExchangeStateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(!is_auto_pay)
            {
                try
                {
                    // Nothing to confirm when the state is still 未审核; any other state means the
                    // reviewer changed it.
                    if (exchange.state != Entitys.StateType.未审核)
                    {
                        // Any answer other than OK undoes the review by restoring 未审核 and clearing
                        // the remark.
                        if (DevExpress.XtraEditors.XtraMessageBox.Show("是否保存?", "温馨提示", MessageBoxButtons.OKCancel) != System.Windows.Forms.DialogResult.OK)
                        {
                            exchange.state = Entitys.StateType.未审核;
                            exchange.remark = "";
                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowError(ex, "系统错误");
                }
            }
        }
        /// <summary>
        /// 微信自动转账 通过
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            
            try
            {
                // Each check throws with a message; the catch below shows it and the form stays
                // open with the request unchanged.
                if (exchange.chattype != Api.Framework.SDK.ChatType.微信)
                    throw new Exception("暂时不支持自动转账！");
                // The robot must be a logged-in client whose WeixinHao equals the request's
                // robot_name and whose type is IPAD.
                var wechat = WXClient.Values.FirstOrDefault(f => f.WeixinHao == exchange.robot_name);
                if (wechat == null)
                    throw new Exception(exchange.robot_name + ",该帐号没有登录！");
                if (wechat.WeixinType != Chat.Framework.WXSdk.Implement.WeixinType.IPAD)
                    throw new Exception("您当前登录的微信版本，暂不支持自动转账！");

                var session = Api.Framework.ApiClient.GetSession();

                var robot = Api.Framework.Model.ModelExtend.FindRobotInfo(session, exchange.robot_name, exchange.chattype,false);

                if (robot == null)
                    throw new Exception(exchange.robot_name + ",数据库丢失！");

                // A stored non-empty payment password is needed; without one the reviewer is told
                // to set it in robot management.
                var wp = Api.Framework.Model.ModelExtend.FindWeixinpassword(session, robot.id,false);
                        if (wp != null && !string.IsNullOrEmpty(wp.password))
                        {

                            var bank = wp.GetBank();
                        // The amount is multiplied by 100 and truncated by the int cast, so 12.345
                        // sends 1234 and 12.30 sends 1230.
                        var errMsg = wechat.SendPay(exchange.username, PointManagePlugin.Config.ExchangePacketTitle.Replace("[积分名称]", Api.Framework.ApiClient.Setting.SystemConfig.PointName).Replace("[兑换金额]", exchange.point.ToString("0.00")), (int)(System.Convert.ToDecimal(exchange.point) * 100), wp.password, 1, (Chat.Framework.WXSdk.IPAD.PayType)PointManagePlugin.Config.Exchange_PayType, bank);
                            // A non-empty result is an error text; the message names the bank or
                            // balance source from whether GetBank returned a card.
                            if (!string.IsNullOrEmpty(errMsg))
                                throw new Exception(robot.name + (bank != null ? "银行" : "余额") + "转账：" + exchange.point.ToString("0.00") + "," + errMsg);

                            exchange.state = StateType.已审核;
                        // Set before Close so the closing handler leaves the 已审核 state as is.
                        is_auto_pay = true;
                            Close();
                        }
                        else
                            throw new Exception(robot.nick + "(" + robot.name + "),尚未设置支付密码！\r\n请在机器人管理中，右击机器人设置密码！");
            }
            catch (Exception ex)
            {
                ShowError(ex, "系统错误");
            }
        }
    }
}
