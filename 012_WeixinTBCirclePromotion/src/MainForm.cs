/*
 * Settings window of the Taobao promotion plug-in. It binds the shared static Config to the first
 * grid and lists every robot from fl_robot_info. Picking a robot loads its
 * fl_plugin_tbcirclepromotion_tbtgw slot, or a new one, into the second grid and keeps that object
 * in the grid's Tag. Saving replaces the robot's stored rows with that object. Closing the window
 * writes the config back through Util.Save.
 */
using Api.Framework;
using Api.Framework.Model;
using Api.Framework.Tools;
using Weixin.TBCirclePromotion.Entitys;
using System;
using System.Linq;
using System.Windows.Forms;
using UI.Framework.Forms;

namespace Weixin.TBCirclePromotion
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
                // A disposed window is skipped. Close and Dispose are marshalled onto the UI
                // thread through Invoke, so TBCirclePromotionPlugin.Stop can call this from any
                // thread.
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
                this.settingControl1.Bind(TBCirclePromotionPlugin.Config, 80);
                listBox_robot.DisplayMember = "name";
                // Every robot is listed, shown by name. listBox_robot_SelectedIndexChanged casts
                // each item to fl_robot_info.
                listBox_robot.DataSource = ApiClient.GetSession().Find<fl_robot_info>("select * from fl_robot_info");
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
                Util.Save(TBCirclePromotionPlugin.Config);
            }
            catch (Exception ex)
            {
                ShowError(ex, "系统错误");
            }
        }
        #endregion

        #region 推广位
        /// <summary>
        /// The selected robot's slot, or a new one for a robot that has none.
        /// </summary>
        private void listBox_robot_SelectedIndexChanged(object sender, EventArgs e)
        {
            var robot = listBox_robot.SelectedItem as fl_robot_info;
            if (robot == null) return;
            // A robot without a row gets a new slot that exists only in memory until Save is
            // pressed.
            var slot = ApiClient.GetSession().Find<fl_plugin_tbcirclepromotion_tbtgw>("select * from fl_plugin_tbcirclepromotion_tbtgw where robot_id = @id", new { id = robot.id }).FirstOrDefault()
                ?? new fl_plugin_tbcirclepromotion_tbtgw { robot_id = robot.id };
            this.settingControl2.Bind(slot, 80);
            // Tag holds the bound instance, so Save stores the edited object. Picking another
            // robot replaces it, and unsaved edits to the previous slot are dropped.
            this.settingControl2.Tag = slot;
        }

        /// <summary>
        /// Saves the selected robot's slot, one row per robot.
        /// </summary>
        private void button_save_Click(object sender, EventArgs e)
        {
            try
            {
                var slot = this.settingControl2.Tag as fl_plugin_tbcirclepromotion_tbtgw;
                if (slot == null) return;
                var session = ApiClient.GetSession();
                // Deleting every row for the robot and then inserting keeps exactly one row, even
                // where duplicates existed. A slot loaded from the table is therefore inserted
                // again, not updated.
                session.ExcuteSQL("delete from fl_plugin_tbcirclepromotion_tbtgw where robot_id = @id", new { id = slot.robot_id });
                session.Insert(slot);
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
