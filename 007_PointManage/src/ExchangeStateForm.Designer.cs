namespace PointManage
{
    partial class ExchangeStateForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExchangeStateForm));
            this.settingControl1 = new UI.Framework.Controls.SettingControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // settingControl1
            // 
            this.settingControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.settingControl1.Location = new System.Drawing.Point(0, 0);
            this.settingControl1.Name = "settingControl1";
            this.settingControl1.Size = new System.Drawing.Size(410, 473);
            this.settingControl1.TabIndex = 0;
            // 
            // simpleButton1
            // 
            this.simpleButton1.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton1.ImageOptions.Image")));
            this.simpleButton1.Location = new System.Drawing.Point(114, 479);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(185, 33);
            this.simpleButton1.TabIndex = 1;
            this.simpleButton1.Text = "微信快速转账通过";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // ExchangeStateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(410, 518);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.settingControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExchangeStateForm";
            this.Text = "ExchangeStateForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExchangeStateForm_FormClosing);
            this.Load += new System.EventHandler(this.ExchangeStateForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private UI.Framework.Controls.SettingControl settingControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
    }
}
