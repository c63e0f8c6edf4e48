/*
 * Plugin window with two tabs. The first binds the plugin's Config to a settings control and saves
 * it whenever the form closes. The second lists robots with their promotion slots and binds the
 * selected robot to a second settings control. It then writes that robot's edits to
 * fl_plugin_tbrebate_tbtgw. After a save, the cached slot list is cleared so the next
 * FindTbInfoTempGroups call rereads the database.
 */
using Api.Framework;
using Api.Framework.Tools;
using System;
using System.Linq;
using System.Windows.Forms;
using UI.Framework.Forms;

namespace TBRebate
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
                    // Invoke runs Close and Dispose on the UI thread, so CloseForm can be called
                    // from another thread; the IsDisposed check skips a form that is already gone.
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
                this.settingControl1.Bind(TaobaoRebatePlugin.Config, 80);
                listBox_robot.DisplayMember = "name";
                // Passing refresh as true bypasses the cache, so the list matches the database
                // each time the form opens; each item is a tbinfo_temp shown by its name property.
                listBox_robot.DataSource = ApiClient.GetSession().FindTbInfoTempGroups(true);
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
                // Runs on every close whatever the reason; a failure is only shown and does not
                // cancel the close.
                Util.Save(TaobaoRebatePlugin.Config);
            }
            catch (Exception ex)
            {
                ShowError(ex, "系统错误");
            }
        }
        #endregion

        #region 推广位
        private void listBox_robot_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The save handler reads the edited values back from this same SelectedItem object.
            if (listBox_robot.SelectedItem != null)
                this.settingControl2.Bind(listBox_robot.SelectedItem, 80);
        }

        /// <summary>
        /// Saves the selected robot's slots, one row per robot, and drops the cached slots.
        /// </summary>
        private void button_save_Click(object sender, EventArgs e)
        {
            try
            {
                // With nothing selected, or an item that is not a tbinfo_temp, nothing is saved.
                var temp = listBox_robot.SelectedItem as Entitys.tbinfo_temp;
                if (temp == null) return;
                var session = ApiClient.GetSession();
                // Reuses the robot's existing row or builds a new one keyed by its ID, so repeated
                // saves update rather than duplicate.
                var row = session.Find<Entitys.fl_plugin_tbrebate_tbtgw>("select * from fl_plugin_tbrebate_tbtgw where robot_id = @id", new { id = temp.ID }).FirstOrDefault()
                    ?? new Entitys.fl_plugin_tbrebate_tbtgw { robot_id = temp.ID };
                row.pid_chief_cps_name = temp.pid_chief_cps_name;
                row.pid_chief = temp.pid_chief;
                row.pid_chief_name = temp.pid_chief_name;
                row.pid_deputy_cps_name = temp.pid_deputy_cps_name;
                row.pid_deputy = temp.pid_deputy;
                row.pid_deputy_name = temp.pid_deputy_name;
                row.onoff = temp.onoff;
                session.SaveOrUpdate(row);
                // Clears the cached list so the next lookup rereads the join; the list box keeps
                // its current objects.
                SessionExt.Clear();
                ShowSuccess("保存成功", "友情提示");
            }
            catch (Exception ex)
            {
                ShowError(ex, "系统错误");
            }
        }
        #endregion
    }
}
