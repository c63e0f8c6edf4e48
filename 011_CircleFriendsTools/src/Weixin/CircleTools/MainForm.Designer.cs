namespace Weixin.CircleTools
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
        private System.Windows.Forms.TabPage tabPage_task;
        private System.Windows.Forms.ListView listView_task;
        private System.Windows.Forms.FlowLayoutPanel panel_task;
        private System.Windows.Forms.Button button_add;
        private System.Windows.Forms.Button button_edit;
        private System.Windows.Forms.Button button_delete;
        private System.Windows.Forms.FlowLayoutPanel panel_setting;
        private System.Windows.Forms.Button button_image;
        private System.Windows.Forms.Button button_check;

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
            this.tabPage_task = new System.Windows.Forms.TabPage();
            this.listView_task = new System.Windows.Forms.ListView();
            this.panel_task = new System.Windows.Forms.FlowLayoutPanel();
            this.button_add = new System.Windows.Forms.Button();
            this.button_edit = new System.Windows.Forms.Button();
            this.button_delete = new System.Windows.Forms.Button();
            this.panel_setting = new System.Windows.Forms.FlowLayoutPanel();
            this.button_image = new System.Windows.Forms.Button();
            this.button_check = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage_setting.SuspendLayout();
            this.tabPage_pid.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_setting);
            this.tabControl1.Controls.Add(this.tabPage_task);
            this.tabControl1.Controls.Add(this.tabPage_pid);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            // 
            // tabPage_setting
            // 
            this.tabPage_setting.Controls.Add(this.settingControl1);
            this.tabPage_setting.Controls.Add(this.panel_setting);
            this.tabPage_setting.Name = "tabPage_setting";
            this.tabPage_setting.Text = "基本设置";
            // 
            // settingControl1
            // 
            this.settingControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingControl1.Name = "settingControl1";
            // 
            // panel_setting
            // 
            this.panel_setting.Controls.Add(this.button_image);
            this.panel_setting.Controls.Add(this.button_check);
            this.panel_setting.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_setting.Name = "panel_setting";
            this.panel_setting.Size = new System.Drawing.Size(754, 34);
            // 
            // button_image
            // 
            this.button_image.Name = "button_image";
            this.button_image.Size = new System.Drawing.Size(120, 26);
            this.button_image.Text = "网络图片设置";
            this.button_image.Click += new System.EventHandler(this.button_image_Click);
            // 
            // button_check
            // 
            this.button_check.Name = "button_check";
            this.button_check.Size = new System.Drawing.Size(120, 26);
            this.button_check.Text = "检测监控账号";
            this.button_check.Click += new System.EventHandler(this.button_check_Click);
            // 
            // tabPage_task
            // 
            this.tabPage_task.Controls.Add(this.listView_task);
            this.tabPage_task.Controls.Add(this.panel_task);
            this.tabPage_task.Name = "tabPage_task";
            this.tabPage_task.Text = "定时发送";
            // 
            // listView_task
            // 
            this.listView_task.Columns.Add("任务名称", 120);
            this.listView_task.Columns.Add("工作日", 140);
            this.listView_task.Columns.Add("时间", 70);
            this.listView_task.Columns.Add("循环", 50);
            this.listView_task.Columns.Add("内容", 360);
            this.listView_task.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_task.FullRowSelect = true;
            this.listView_task.HideSelection = false;
            this.listView_task.MultiSelect = false;
            this.listView_task.Name = "listView_task";
            this.listView_task.View = System.Windows.Forms.View.Details;
            // 
            // panel_task
            // 
            this.panel_task.Controls.Add(this.button_add);
            this.panel_task.Controls.Add(this.button_edit);
            this.panel_task.Controls.Add(this.button_delete);
            this.panel_task.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_task.Name = "panel_task";
            this.panel_task.Size = new System.Drawing.Size(754, 34);
            // 
            // button_add
            // 
            this.button_add.Name = "button_add";
            this.button_add.Text = "添加";
            this.button_add.Click += new System.EventHandler(this.button_add_Click);
            // 
            // button_edit
            // 
            this.button_edit.Name = "button_edit";
            this.button_edit.Text = "修改";
            this.button_edit.Click += new System.EventHandler(this.button_edit_Click);
            // 
            // button_delete
            // 
            this.button_delete.Name = "button_delete";
            this.button_delete.Text = "删除";
            this.button_delete.Click += new System.EventHandler(this.button_delete_Click);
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
