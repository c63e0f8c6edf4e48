/*
 * Loads the plugin config's NetworkUrl string into the memo when the form opens and writes the
 * memo text back on every close, so the value round-trips unparsed and unvalidated. A failure in
 * either step is shown through ShowError, and the close is never cancelled.
 */
using Api.Framework;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UI.Framework.Forms;

namespace Weixin.CircleTools
{
    /// <summary>
    /// Dialog for the online image link list, one link per line. The memo text is kept as a single
    /// string in CircleFriendsTools.CircleFriendsToolsPlugin.Config.NetworkUrl.
    /// </summary>
    public class ImageForm : BaseForm
    {
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl2;

        private IContainer components = null;
        public ImageForm()
        {
            InitializeComponent();
            // This runs after InitializeComponent, which sets Text to the fixed name, so the
            // resource caption is the one shown.
            this.Text = Weixin.CircleTools.Properties.Resources.ImageForm;
        }

        #region 事件
        private void ImageForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.memoEdit1.Text = CircleFriendsTools.CircleFriendsToolsPlugin.Config.NetworkUrl;
            }
            catch (Exception ex)
            {
                ImageForm.ShowError(ex, "系统错误");
            }
        }

        private void ImageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The text is copied untrimmed on every close, so an emptied memo stores an empty
                // string.
                CircleFriendsTools.CircleFriendsToolsPlugin.Config.NetworkUrl = this.memoEdit1.Text;
            }
            catch (Exception ex)
            {
                ImageForm.ShowError(ex, "系统错误");
            }
        }
        
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Load and FormClosing handlers are attached here, so both run only for forms built
        /// through this method.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new Point(31, 22);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(84, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "网络图片地址：";
            // 
            // memoEdit1
            // 
            this.memoEdit1.Location = new Point(31, 42);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Size = new Size(486, 188);
            this.memoEdit1.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.ForeColor = Color.Gray;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Location = new Point(153, 22);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(106, 14);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "(一行一个图片链接)";
            // 
            // ImageForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(548, 256);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.memoEdit1);
            this.Controls.Add(this.labelControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImageForm";
            this.Text = "ImageForm";
            this.FormClosing += new FormClosingEventHandler(this.ImageForm_FormClosing);
            this.Load += new EventHandler(this.ImageForm_Load);
            ((ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
