/*
 * Settings and exchange-review form for the points plug-in. Load binds PointManagePlugin.Config
 * and lists every exchange request, and closing saves the config. The review button and a
 * double-click on the list both take the selected row's exchange_list_temp from its Tag and edit
 * it in ExchangeStateForm. When its state has changed, Review writes it back and messages the
 * member through the robot. The list is rebuilt after each review.
 */
using Api.Framework;
using Api.Framework.Enums;
using Api.Framework.Model;
using Api.Framework.Tools;
using PointManage.Entitys;
using System;
using System.Linq;
using System.Windows.Forms;
using UI.Framework.Forms;

namespace PointManage
{
    public partial class MainForm : BaseForm
    {
        public MainForm()
        {
            InitializeComponent();
            this.Text = Properties.Resources.MainFormTitle;
        }

        public void CloseForm()
        {
            try
            {
                if (!this.IsDisposed)
                {
                    this.Invoke(new Action(() =>
                    {
                        this.Close();
                        this.Dispose();
                    }));
                }
            }
            catch (Exception ex)
            {
                ShowError(ex, "系统错误");
            }
        }

        #region 窗体
        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.settingControl1.Bind(PointManagePlugin.Config, 80);
                LoadExchanges();
            }
            catch (Exception ex)
            {
                ShowError(ex, "系统错误");
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                Util.Save(PointManagePlugin.Config);
            }
            catch (Exception ex)
            {
                ShowError(ex, "系统错误");
            }
        }
        #endregion

        #region 兑换审核
        /// <summary>
        /// Lists the withdrawal requests, newest first, with their members.
        /// </summary>
        private void LoadExchanges()
        {
            // Cleared first so a reload does not add the rows twice.
            listView_exchange.Items.Clear();
            // The left join keeps requests whose member row is gone, with their member fields
            // empty. Aliases such as chattype must match exchange_list_temp's properties.
            var list = ApiClient.GetSession().Find<exchange_list_temp>("select e.id, e.point, e.state, e.remark, e.robot_name, m.username, m.usernick, m.alipay_num, m.alipay_name, m.robot_type as chattype from fl_plugin_pointmanage_exchange_list e left join fl_member_info m on m.id = e.uid order by e.id desc");
            // Each item's Tag holds its row object for the review handler. Amounts show two
            // decimals, so 12.5 appears as 12.50.
            foreach (var row in list)
                listView_exchange.Items.Add(new ListViewItem(new[] { row.id.ToString(), row.username, row.usernick, row.point.ToString("0.00"), row.state.ToString(), row.remark, row.alipay_num, row.alipay_name }) { Tag = row });
        }

        /// <summary>
        /// Opens the selected request for review; a new state is saved and told to the member.
        /// </summary>
        private void button_review_Click(object sender, EventArgs e)
        {
            try
            {
                // MultiSelect is off, so this is the one selected row, or null when none is
                // selected.
                var exchange = listView_exchange.SelectedItems.Cast<ListViewItem>().Select(i => i.Tag as exchange_list_temp).FirstOrDefault();
                if (exchange == null) return;
                var before = exchange.state;
                using (var form = new ExchangeStateForm(exchange))
                {
                    form.ShowDialog(this);
                }
                if (exchange.state != before)
                {
                    Review(exchange);
                }
                // Rebuilding from the database drops any edits the dialog made to the object that
                // were not written.
                LoadExchanges();
            }
            catch (Exception ex)
            {
                ShowError(ex, "系统错误");
            }
        }

        private void Review(exchange_list_temp exchange)
        {
            var session = ApiClient.GetSession();
            session.ExcuteSQL("update fl_plugin_pointmanage_exchange_list set state = @state, remark = @remark where id = @id", new { state = exchange.state, remark = exchange.remark, id = exchange.id });
            string tip = null;
            // 未审核 has no case, so moving back to it writes the row but sends no message.
            switch (exchange.state)
            {
                case StateType.已审核:
                    tip = PointManagePlugin.Config.ExchangeAdoptTip;
                    break;
                case StateType.审核未过退回:
                    // The points taken when the request was made go back to the member.
                    var member = session.Find<fl_member_info>("select m.* from fl_member_info m join fl_plugin_pointmanage_exchange_list e on e.uid = m.id where e.id = @id", new { id = exchange.id }).First();
                    // The request's amount is passed negated, so 10.00 becomes -10.00.
                    session.ChangePoint(PointType.提现捡回, -exchange.point, member, "提现退回");
                    tip = PointManagePlugin.Config.ExchangeReturnTip;
                    break;
                case StateType.审核未过没收:
                    tip = PointManagePlugin.Config.ExchangeConfiscateTip;
                    break;
            }
            var robot = ModelExtend.FindRobotInfo(session, exchange.robot_name, exchange.chattype, false);
            // A message goes out only when there is a tip and the robot is found. [兑换金额] becomes
            // the two-decimal amount and [备注] becomes the remark; the placeholder is removed when
            // the remark is null.
            if (tip != null && robot != null)
                ApiClient.SendMessage(robot, exchange.username, tip.Replace("[兑换金额]", exchange.point.ToString("0.00")).Replace("[备注]", exchange.remark), null);
        }
        #endregion
    }
}
