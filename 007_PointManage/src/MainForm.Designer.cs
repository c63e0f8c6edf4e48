namespace PointManage
{
    partial class MainForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_setting;
        private System.Windows.Forms.TabPage tabPage_exchange;
        private UI.Framework.Controls.SettingControl settingControl1;
        private System.Windows.Forms.ListView listView_exchange;
        private System.Windows.Forms.Button button_review;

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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_setting = new System.Windows.Forms.TabPage();
            this.tabPage_exchange = new System.Windows.Forms.TabPage();
            this.settingControl1 = new UI.Framework.Controls.SettingControl();
            this.listView_exchange = new System.Windows.Forms.ListView();
            this.button_review = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage_setting.SuspendLayout();
            this.tabPage_exchange.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_setting);
            this.tabControl1.Controls.Add(this.tabPage_exchange);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            // 
            // tabPage_setting
            // 
            this.tabPage_setting.Controls.Add(this.settingControl1);
            this.tabPage_setting.Name = "tabPage_setting";
            this.tabPage_setting.Text = "基本设置";
            // 
            // settingControl1
            // 
            this.settingControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingControl1.Name = "settingControl1";
            // 
            // tabPage_exchange
            // 
            this.tabPage_exchange.Controls.Add(this.listView_exchange);
            this.tabPage_exchange.Controls.Add(this.button_review);
            this.tabPage_exchange.Name = "tabPage_exchange";
            this.tabPage_exchange.Text = "兑换审核";
            // 
            // listView_exchange
            // 
            this.listView_exchange.Columns.Add("编号", 50);
            this.listView_exchange.Columns.Add("账号", 110);
            this.listView_exchange.Columns.Add("昵称", 100);
            this.listView_exchange.Columns.Add("兑换金额", 70);
            this.listView_exchange.Columns.Add("状态", 90);
            this.listView_exchange.Columns.Add("备注", 120);
            this.listView_exchange.Columns.Add("支付宝账号", 110);
            this.listView_exchange.Columns.Add("支付宝姓名", 80);
            this.listView_exchange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_exchange.FullRowSelect = true;
            this.listView_exchange.HideSelection = false;
            this.listView_exchange.MultiSelect = false;
            this.listView_exchange.Name = "listView_exchange";
            this.listView_exchange.View = System.Windows.Forms.View.Details;
            this.listView_exchange.DoubleClick += new System.EventHandler(this.button_review_Click);
            // 
            // button_review
            // 
            this.button_review.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.button_review.Name = "button_review";
            this.button_review.Size = new System.Drawing.Size(754, 30);
            this.button_review.Text = "审核";
            this.button_review.Click += new System.EventHandler(this.button_review_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(762, 520);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.Text = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage_setting.ResumeLayout(false);
            this.tabPage_exchange.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
