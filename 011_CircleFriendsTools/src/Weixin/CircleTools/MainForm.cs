/*
 * Main window of the circle tools plug-in. On load it binds the plug-in's static config to the
 * first settings grid and fills the task list and the robot list from the host session; on closing
 * it writes that same config back. Task buttons open SendTaskForm or delete the selected row, then
 * reread the list from the database so the view follows the table. Picking a robot binds that list
 * item to the second grid, and saving copies its slot fields into the robot's
 * fl_plugin_circletools_tgw row.
 */
using Api.Framework;
using Api.Framework.Model;
using Api.Framework.Tools;
using CircleFriendsTools;
using System;
using System.Linq;
using System.Windows.Forms;
using UI.Framework.Forms;
using Weixin.CircleTools.Entitys;

namespace Weixin.CircleTools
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
                    // Close and Dispose run through Invoke on the thread that owns the window, so
                    // a caller on another thread can use this method. The IsDisposed check skips a
                    // window that is already gone, and any exception from Invoke is shown rather
                    // than thrown.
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
                // The grid edits the live static Config object, so changes take effect at once but
                // reach storage only in MainForm_FormClosing.
                this.settingControl1.Bind(CircleFriendsToolsPlugin.Config, 80);
                LoadTasks();
                listBox_robot.DisplayMember = "name";
                // DisplayMember is set before DataSource so rows appear by name from the start.
                // button_save_Click expects these items to be tbinfo_temp and does nothing for any
                // other type.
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
                // This runs on every close, including CloseForm. A save failure is shown, but the
                // close still goes ahead.
                Util.Save(CircleFriendsToolsPlugin.Config);
            }
            catch (Exception ex)
            {
                ShowError(ex, "系统错误");
            }
        }

        private void button_image_Click(object sender, EventArgs e)
        {
            using (var form = new ImageForm()) form.ShowDialog(this);
        }

        private void button_check_Click(object sender, EventArgs e)
        {
            using (var form = new CheckForm(CircleFriendsToolsPlugin.Config.MonitorCrowd)) form.ShowDialog(this);
        }
        #endregion

        #region 定时任务
        private void LoadTasks()
        {
            listView_task.Items.Clear();
            // Each row keeps its entity in Tag, which SelectedTask reads back. The columns are
            // name, working day, time, circulate flag and text, in that order.
            foreach (var task in ApiClient.GetSession().FindTaskInfosTempGroups(true))
                listView_task.Items.Add(new ListViewItem(new[] { task.task_name, task.task_working_day, task.task_time, task.is_circulate.ToString(), task.task_sendtext }) { Tag = task });
        }

        private fl_plugin_circletools_taskinfos SelectedTask()
        {
            // Returns the first selected row's task. It returns null when nothing is selected or
            // the Tag is not a task entity, and callers return early on null.
            return listView_task.SelectedItems.Cast<ListViewItem>().Select(i => i.Tag as fl_plugin_circletools_taskinfos).FirstOrDefault();
        }

        private void button_add_Click(object sender, EventArgs e)
        {
            using (var form = new SendTaskForm()) form.ShowDialog(this);
            // The list is reloaded whatever the dialog result is, because the dialog may already
            // have written to the table.
            LoadTasks();
        }

        private void button_edit_Click(object sender, EventArgs e)
        {
            var task = SelectedTask();
            if (task == null) return;
            using (var form = new SendTaskForm(task)) form.ShowDialog(this);
            LoadTasks();
        }

        private void button_delete_Click(object sender, EventArgs e)
        {
            var task = SelectedTask();
            if (task == null) return;
            // The row is deleted at once, with no confirmation. The reload then drops it from the
            // list.
            ApiClient.GetSession().Delete(task);
            LoadTasks();
        }
        #endregion

        #region 推广位
        private void listBox_robot_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected object itself is bound, so grid edits change the list item.
            // button_save_Click later copies those edited fields from it.
            if (listBox_robot.SelectedItem != null)
                this.settingControl2.Bind(listBox_robot.SelectedItem, 80);
        }

        /// <summary>
        /// Saves the selected robot's Alimama slot, one row per robot, and drops the cached lists.
        /// </summary>
        private void button_save_Click(object sender, EventArgs e)
        {
            try
            {
                var temp = listBox_robot.SelectedItem as tbinfo_temp;
                if (temp == null) return;
                var session = ApiClient.GetSession();
                // An existing row for this robot is updated in place. Otherwise a new row carrying
                // robot_id is made, and SaveOrUpdate then stores either one.
                var row = session.Find<fl_plugin_circletools_tgw>("select * from fl_plugin_circletools_tgw where robot_id = @id", new { id = temp.ID }).FirstOrDefault()
                    ?? new fl_plugin_circletools_tgw { robot_id = temp.ID };
                row.pid_cps_name = temp.pid_cps_name;
                row.pid = temp.pid;
                row.pid_name = temp.pid_name;
                row.onoff = temp.onoff;
                session.SaveOrUpdate(row);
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
