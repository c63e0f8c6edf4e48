/*
 * Lets the user toggle logging of unanswered messages and delete stored log rows. The toggle is
 * loaded from the shared AutoAnswerPlugin.Config on load and written back only when the form
 * closes, so the message handler sees the change from then on. The two links delete either rows
 * older than a chosen number of days or every row in the log table.
 */
using Api.Framework;
using Api.Framework.SDK;
using Easy4net.Context;
using System;
using System.Windows.Forms;
using UI.Framework.Forms;

namespace AutoAnswer
{
    public partial class ClearForm : BaseForm
    {
        public ClearForm()
        {
            InitializeComponent();

            this.Text = Properties.Resources.ClearLogFormTile;
        }

        private void ClearForm_Load(object sender, EventArgs e)
        {
            try
            {
                bck_Is_Log.Checked = AutoAnswerPlugin.Config.Is_Log;
            }
            catch (Exception ex)
            {
                ShowError(ex, "系统错误");
            }
        }

        private void linkLabel_clear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                var session = Api.Framework.ApiClient.GetSession();
                // Deletes logs older than the chosen number of days; 0 removes everything up to
                // now. The cutoff is written as yyyy-MM-dd HH:mm:ss, the form the datetime column
                // is stored in, so the two compare as text.
                session.ExcuteSQL("DELETE FROM 'fl_plugin_autoanswer_log' where datetime <= '" + DateTime.Now.AddDays(-double.Parse(numericUpDown_Day1.Value.ToString())).ToString("yyyy-MM-dd HH:mm:ss") + "';");
                ShowSuccess("删除成功", "友情提示");
            }
            catch (Exception ex)
            {
                ShowError(ex, "系统错误");
            }
        }

        private void linkLabel_allclear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                var session = Api.Framework.ApiClient.GetSession();
                // Removing the table's sqlite_sequence row resets its AUTOINCREMENT counter, so
                // new log ids start again from 1.
                session.ExcuteSQL("DELETE FROM 'fl_plugin_autoanswer_log';DELETE FROM sqlite_sequence WHERE name = 'fl_plugin_autoanswer_log';");
                ShowSuccess("删除成功", "友情提示");
            }
            catch (Exception ex)
            {
                ShowError(ex, "系统错误");
            }
        }

        private void ClearForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The click handler does nothing, so this is the only point where the toggle
                // reaches Config. An exception here is shown but does not cancel the close.
                AutoAnswerPlugin.Config.Is_Log = bck_Is_Log.Checked;
            }
            catch (Exception ex)
            {
                ShowError(ex, "系统错误");
            }
        }

        private void bck_Is_Log_Click(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                ShowError(ex, "系统错误");
            }
        }

        private void bck_Is_AutoClear_Start_Click(object sender, EventArgs e)
        {

        }
    }
}
