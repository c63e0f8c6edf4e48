namespace Weixin.TBCirclePromotion
{
    partial class MainForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_setting;
        private System.Windows.Forms.TabPage tabPage_pid;
        private UI.Framework.Controls.SettingControl settingControl1;
        private UI.Framework.Controls.SettingControl settingControl2;
        private System.Windows.Forms.ListBox listBox_robot;
        private System.Windows.Forms.Button button_save;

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
            this.tabPage_pid = new System.Windows.Forms.TabPage();
            this.settingControl1 = new UI.Framework.Controls.SettingControl();
            this.settingControl2 = new UI.Framework.Controls.SettingControl();
            this.listBox_robot = new System.Windows.Forms.ListBox();
            this.button_save = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage_setting.SuspendLayout();
            this.tabPage_pid.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_setting);
            this.tabControl1.Controls.Add(this.tabPage_pid);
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
            // tabPage_pid
            // 
            this.tabPage_pid.Controls.Add(this.settingControl2);
            this.tabPage_pid.Controls.Add(this.listBox_robot);
            this.tabPage_pid.Controls.Add(this.button_save);
            this.tabPage_pid.Name = "tabPage_pid";
            this.tabPage_pid.Text = "推广位设置";
            // 
            // settingControl2
            // 
            this.settingControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingControl2.Name = "settingControl2";
            // 
            // listBox_robot
            // 
            this.listBox_robot.Dock = System.Windows.Forms.DockStyle.Left;
            this.listBox_robot.Name = "listBox_robot";
            this.listBox_robot.Size = new System.Drawing.Size(180, 460);
            this.listBox_robot.SelectedIndexChanged += new System.EventHandler(this.listBox_robot_SelectedIndexChanged);
            // 
            // button_save
            // 
            this.button_save.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.button_save.Name = "button_save";
            this.button_save.Size = new System.Drawing.Size(754, 30);
            this.button_save.Text = "保存推广位";
            this.button_save.Click += new System.EventHandler(this.button_save_Click);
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
            this.tabPage_pid.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
