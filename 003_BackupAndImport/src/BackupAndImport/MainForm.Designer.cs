namespace BackupAndImport
{
    partial class MainForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_software;
        private System.Windows.Forms.ComboBox comboBox_software;
        private System.Windows.Forms.Label label_robot;
        private System.Windows.Forms.ComboBox comboBox_robot;
        private System.Windows.Forms.Label label_folder;
        private System.Windows.Forms.TextBox textBox_folder;
        private System.Windows.Forms.Button button_browse;
        private System.Windows.Forms.Button button_import;
        private System.Windows.Forms.Label label_backup;
        private System.Windows.Forms.TextBox textBox_backup;
        private System.Windows.Forms.Button button_backupBrowse;
        private System.Windows.Forms.Button button_backup;
        private System.Windows.Forms.TextBox textBox_result;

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
            this.label_software = new System.Windows.Forms.Label();
            this.comboBox_software = new System.Windows.Forms.ComboBox();
            this.label_robot = new System.Windows.Forms.Label();
            this.comboBox_robot = new System.Windows.Forms.ComboBox();
            this.label_folder = new System.Windows.Forms.Label();
            this.textBox_folder = new System.Windows.Forms.TextBox();
            this.button_browse = new System.Windows.Forms.Button();
            this.button_import = new System.Windows.Forms.Button();
            this.label_backup = new System.Windows.Forms.Label();
            this.textBox_backup = new System.Windows.Forms.TextBox();
            this.button_backupBrowse = new System.Windows.Forms.Button();
            this.button_backup = new System.Windows.Forms.Button();
            this.textBox_result = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label_software
            // 
            this.label_software.Location = new System.Drawing.Point(20, 20);
            this.label_software.Name = "label_software";
            this.label_software.Size = new System.Drawing.Size(80, 20);
            this.label_software.Text = "来源软件";
            // 
            // comboBox_software
            // 
            this.comboBox_software.Location = new System.Drawing.Point(110, 17);
            this.comboBox_software.Name = "comboBox_software";
            this.comboBox_software.Size = new System.Drawing.Size(180, 20);
            this.comboBox_software.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label_robot
            // 
            this.label_robot.Location = new System.Drawing.Point(310, 20);
            this.label_robot.Name = "label_robot";
            this.label_robot.Size = new System.Drawing.Size(60, 20);
            this.label_robot.Text = "机器人";
            // 
            // comboBox_robot
            // 
            this.comboBox_robot.Location = new System.Drawing.Point(380, 17);
            this.comboBox_robot.Name = "comboBox_robot";
            this.comboBox_robot.Size = new System.Drawing.Size(180, 20);
            this.comboBox_robot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label_folder
            // 
            this.label_folder.Location = new System.Drawing.Point(20, 55);
            this.label_folder.Name = "label_folder";
            this.label_folder.Size = new System.Drawing.Size(80, 20);
            this.label_folder.Text = "数据文件夹";
            // 
            // textBox_folder
            // 
            this.textBox_folder.Location = new System.Drawing.Point(110, 52);
            this.textBox_folder.Name = "textBox_folder";
            this.textBox_folder.Size = new System.Drawing.Size(360, 21);
            // 
            // button_browse
            // 
            this.button_browse.Location = new System.Drawing.Point(480, 50);
            this.button_browse.Name = "button_browse";
            this.button_browse.Size = new System.Drawing.Size(80, 25);
            this.button_browse.Text = "浏览";
            this.button_browse.Click += new System.EventHandler(this.button_browse_Click);
            // 
            // button_import
            // 
            this.button_import.Location = new System.Drawing.Point(580, 50);
            this.button_import.Name = "button_import";
            this.button_import.Size = new System.Drawing.Size(100, 25);
            this.button_import.Text = "导入";
            this.button_import.Click += new System.EventHandler(this.button_import_Click);
            // 
            // label_backup
            // 
            this.label_backup.Location = new System.Drawing.Point(20, 95);
            this.label_backup.Name = "label_backup";
            this.label_backup.Size = new System.Drawing.Size(80, 20);
            this.label_backup.Text = "备份到";
            // 
            // textBox_backup
            // 
            this.textBox_backup.Location = new System.Drawing.Point(110, 92);
            this.textBox_backup.Name = "textBox_backup";
            this.textBox_backup.Size = new System.Drawing.Size(360, 21);
            // 
            // button_backupBrowse
            // 
            this.button_backupBrowse.Location = new System.Drawing.Point(480, 90);
            this.button_backupBrowse.Name = "button_backupBrowse";
            this.button_backupBrowse.Size = new System.Drawing.Size(80, 25);
            this.button_backupBrowse.Text = "浏览";
            this.button_backupBrowse.Click += new System.EventHandler(this.button_browse_Click);
            // 
            // button_backup
            // 
            this.button_backup.Location = new System.Drawing.Point(580, 90);
            this.button_backup.Name = "button_backup";
            this.button_backup.Size = new System.Drawing.Size(100, 25);
            this.button_backup.Text = "备份";
            this.button_backup.Click += new System.EventHandler(this.button_backup_Click);
            // 
            // textBox_result
            // 
            this.textBox_result.Location = new System.Drawing.Point(20, 130);
            this.textBox_result.Name = "textBox_result";
            this.textBox_result.Size = new System.Drawing.Size(660, 230);
            this.textBox_result.Multiline = true;
            this.textBox_result.ReadOnly = true;
            this.textBox_result.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 380);
            this.Controls.Add(this.label_software);
            this.Controls.Add(this.comboBox_software);
            this.Controls.Add(this.label_robot);
            this.Controls.Add(this.comboBox_robot);
            this.Controls.Add(this.label_folder);
            this.Controls.Add(this.textBox_folder);
            this.Controls.Add(this.button_browse);
            this.Controls.Add(this.button_import);
            this.Controls.Add(this.label_backup);
            this.Controls.Add(this.textBox_backup);
            this.Controls.Add(this.button_backupBrowse);
            this.Controls.Add(this.button_backup);
            this.Controls.Add(this.textBox_result);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.Text = "MainForm";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
