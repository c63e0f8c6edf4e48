using Api.Framework.Tools;
using System;
using System.Windows.Forms;
using UI.Framework.Forms;

namespace UserFission
{
    public partial class MainForm : BaseForm
    {
        public MainForm()
        {
            InitializeComponent();
            this.Text = Properties.Resources.MainFormTitle;
        }
        /// <summary>
        /// May be called from Stop, outside the UI thread, so the close runs through Invoke.
        /// </summary>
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
        /// <summary>
        /// Binds the live Config instance, so edits reach the plug-in right away.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.settingControl1.Bind(Class1.Config, 80);
            }
            catch (Exception ex)
            {
                ShowError(ex, "系统错误");
            }
        }

        /// <summary>
        /// Closing, including through CloseForm, is the only point where settings are persisted.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                Util.Save(Class1.Config);
            }
            catch (Exception ex)
            {
                ShowError(ex, "系统错误");
            }
        }
        #endregion

    }

}
