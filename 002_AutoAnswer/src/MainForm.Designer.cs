namespace AutoAnswer
{
    partial class MainForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_setting;
        private System.Windows.Forms.TabPage tabPage_library;
        private UI.Framework.Controls.SettingControl settingControl1;
        private System.Windows.Forms.ListView listView_library;
        private System.Windows.Forms.Panel panel_edit;
        private System.Windows.Forms.TextBox textBox_antistop;
        private System.Windows.Forms.ComboBox comboBox_match;
        private System.Windows.Forms.TextBox textBox_chattype;
        private System.Windows.Forms.TextBox textBox_content;
        private System.Windows.Forms.CheckBox checkBox_alert;
        private System.Windows.Forms.Button button_add;
        private System.Windows.Forms.Button button_edit;
        private System.Windows.Forms.Button button_delete;
        private System.Windows.Forms.LinkLabel linkLabel_clear;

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
            this.tabPage_library = new System.Windows.Forms.TabPage();
            this.settingControl1 = new UI.Framework.Controls.SettingControl();
            this.listView_library = new System.Windows.Forms.ListView();
            this.panel_edit = new System.Windows.Forms.Panel();
            this.textBox_antistop = new System.Windows.Forms.TextBox();
            this.comboBox_match = new System.Windows.Forms.ComboBox();
            this.textBox_chattype = new System.Windows.Forms.TextBox();
            this.textBox_content = new System.Windows.Forms.TextBox();
            this.checkBox_alert = new System.Windows.Forms.CheckBox();
            this.button_add = new System.Windows.Forms.Button();
            this.button_edit = new System.Windows.Forms.Button();
            this.button_delete = new System.Windows.Forms.Button();
            this.linkLabel_clear = new System.Windows.Forms.LinkLabel();
            this.tabControl1.SuspendLayout();
            this.tabPage_setting.SuspendLayout();
            this.tabPage_library.SuspendLayout();
            this.panel_edit.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_setting);
            this.tabControl1.Controls.Add(this.tabPage_library);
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
            // tabPage_library
            // 
            this.tabPage_library.Controls.Add(this.listView_library);
            this.tabPage_library.Controls.Add(this.panel_edit);
            this.tabPage_library.Name = "tabPage_library";
            this.tabPage_library.Text = "自定义词库";
            // 
            // listView_library
            // 
            this.listView_library.Columns.Add("关键词", 120);
            this.listView_library.Columns.Add("匹配方式", 80);
            this.listView_library.Columns.Add("聊天类型", 70);
            this.listView_library.Columns.Add("回复内容", 330);
            this.listView_library.Columns.Add("呼叫客服", 70);
            this.listView_library.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_library.FullRowSelect = true;
            this.listView_library.HideSelection = false;
            this.listView_library.MultiSelect = false;
            this.listView_library.Name = "listView_library";
            this.listView_library.View = System.Windows.Forms.View.Details;
            this.listView_library.SelectedIndexChanged += new System.EventHandler(this.listView_library_SelectedIndexChanged);
            // 
            // panel_edit
            // 
            this.panel_edit.Controls.Add(this.textBox_antistop);
            this.panel_edit.Controls.Add(this.comboBox_match);
            this.panel_edit.Controls.Add(this.textBox_chattype);
            this.panel_edit.Controls.Add(this.textBox_content);
            this.panel_edit.Controls.Add(this.checkBox_alert);
            this.panel_edit.Controls.Add(this.button_add);
            this.panel_edit.Controls.Add(this.button_edit);
            this.panel_edit.Controls.Add(this.button_delete);
            this.panel_edit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_edit.Name = "panel_edit";
            this.panel_edit.Size = new System.Drawing.Size(754, 150);
            // 
            // textBox_antistop
            // 
            this.textBox_antistop.Location = new System.Drawing.Point(10, 10);
            this.textBox_antistop.Name = "textBox_antistop";
            this.textBox_antistop.Size = new System.Drawing.Size(160, 21);
            // 
            // comboBox_match
            // 
            this.comboBox_match.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_match.Items.AddRange(new object[] { "完全匹配", "模糊匹配", "正则匹配" });
            this.comboBox_match.Location = new System.Drawing.Point(180, 10);
            this.comboBox_match.Name = "comboBox_match";
            this.comboBox_match.Size = new System.Drawing.Size(100, 20);
            // 
            // textBox_chattype
            // 
            this.textBox_chattype.Location = new System.Drawing.Point(290, 10);
            this.textBox_chattype.Name = "textBox_chattype";
            this.textBox_chattype.Size = new System.Drawing.Size(60, 21);
            this.textBox_chattype.Text = "1";
            // 
            // checkBox_alert
            // 
            this.checkBox_alert.Location = new System.Drawing.Point(360, 10);
            this.checkBox_alert.Name = "checkBox_alert";
            this.checkBox_alert.Size = new System.Drawing.Size(90, 20);
            this.checkBox_alert.Text = "呼叫客服";
            // 
            // textBox_content
            // 
            this.textBox_content.Location = new System.Drawing.Point(10, 40);
            this.textBox_content.Multiline = true;
            this.textBox_content.Name = "textBox_content";
            this.textBox_content.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_content.Size = new System.Drawing.Size(620, 100);
            // 
            // button_add
            // 
            this.button_add.Location = new System.Drawing.Point(650, 40);
            this.button_add.Name = "button_add";
            this.button_add.Size = new System.Drawing.Size(90, 25);
            this.button_add.Text = "添加";
            this.button_add.Click += new System.EventHandler(this.button_add_Click);
            // 
            // button_edit
            // 
            this.button_edit.Location = new System.Drawing.Point(650, 75);
            this.button_edit.Name = "button_edit";
            this.button_edit.Size = new System.Drawing.Size(90, 25);
            this.button_edit.Text = "修改";
            this.button_edit.Click += new System.EventHandler(this.button_edit_Click);
            // 
            // button_delete
            // 
            this.button_delete.Location = new System.Drawing.Point(650, 110);
            this.button_delete.Name = "button_delete";
            this.button_delete.Size = new System.Drawing.Size(90, 25);
            this.button_delete.Text = "删除";
            this.button_delete.Click += new System.EventHandler(this.button_delete_Click);
            // 
            // linkLabel_clear
            // 
            this.linkLabel_clear.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.linkLabel_clear.Name = "linkLabel_clear";
            this.linkLabel_clear.Size = new System.Drawing.Size(762, 24);
            this.linkLabel_clear.Text = "留言清理";
            this.linkLabel_clear.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_clear_LinkClicked);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(762, 520);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.linkLabel_clear);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.Text = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage_setting.ResumeLayout(false);
            this.tabPage_library.ResumeLayout(false);
            this.panel_edit.ResumeLayout(false);
            this.panel_edit.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
