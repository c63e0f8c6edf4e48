/*
 * Adds or edits one scheduled send task. The parameterless constructor leaves taskinfo null for a
 * new task, while the other fills the controls from an existing entity. Load fills the working-day
 * dropdown from the WorkingDayType names. All checking and saving happens in FormClosing, which
 * copies the controls into the entity, creating it if needed, and saves it through the API session
 * before setting DialogResult to OK.
 */
using Api.Framework;
using Easy4net.Context;
using Easy4net.Extend;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UI.Framework.Forms;

namespace Weixin.CircleTools
{
    public class SendTaskForm : BaseForm
    {
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private Label label1;
        private DevExpress.XtraEditors.CheckedComboBoxEdit checkedComboBoxEdit1;
        private Label label2;
        private Label label4;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private Label label3;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label10;
        private Label label9;
        private Label label8;
        private DateTimePicker dateTimePicker1;
        private Label label11;

        /// <summary>
        /// Null means add mode. FormClosing creates the entity on the first save attempt, so later
        /// attempts reuse that instance.
        /// </summary>
        private Entitys.fl_plugin_circletools_taskinfos taskinfo = null;

        private IContainer components = null;
        public SendTaskForm()
        {
            InitializeComponent();
            this.Text = Properties.Resources.PluginFormAddSendTask;
            this.taskinfo = null;
        }

        /// <summary>
        /// The entity must be non-null and task_time must parse as a date or time. The working days
        /// are not restored here but in Load, after the dropdown items exist.
        /// </summary>
        public SendTaskForm(Entitys.fl_plugin_circletools_taskinfos taskinfo)
        {
            InitializeComponent();
            this.Text = Properties.Resources.PluginFormUpdateSendTask;
            this.taskinfo = taskinfo;
            this.textEdit1.Text = taskinfo.task_name;
            // task_time is stored as "HH:mm:ss", so "08:30:00" parses to today at 08:30. The
            // picker shows only the time part.
            this.dateTimePicker1.Value = DateTime.Parse(taskinfo.task_time);
            this.memoEdit1.Text = taskinfo.task_sendtext;
            this.checkEdit1.Checked = taskinfo.is_circulate == CircleFriendsTools.Enums.ChooseType.是;
        }

        #region 事件
        //窗口加载
        private void SendTaskForm_Load(object sender, EventArgs e)
        {
            // Each item is the enum member's name. When editing, the stored task_working_day text,
            // which comes from this dropdown's Text, is then assigned back so the matching names
            // are checked.
            foreach (var item in Enum.GetValues(typeof(CircleFriendsTools.Enums.WorkingDayType)))
            {
                this.checkedComboBoxEdit1.Properties.Items.Add(item.ToString());
            }
            //赋值工作日
            if (this.taskinfo != null) this.checkedComboBoxEdit1.Text = taskinfo.task_working_day;
        }

        //窗口关闭
        private void SendTaskForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Each failed check, or a failed save, throws. In the prompt, Yes keeps the form
                // open to fix the field; No clears Cancel so the form closes without saving.
                if (String.IsNullOrWhiteSpace(this.textEdit1.Text)) { e.Cancel = true; throw new Exception("请填写任务名称!"); }
                if (String.IsNullOrWhiteSpace(this.checkedComboBoxEdit1.Text)) { e.Cancel = true; throw new Exception("请勾选工作日!"); }
                if (String.IsNullOrWhiteSpace(this.dateTimePicker1.Text)) { e.Cancel = true; throw new Exception("请设置发送时间点!"); }
                if (String.IsNullOrWhiteSpace(this.memoEdit1.Text)) { e.Cancel = true; throw new Exception("请填写发送的内容!"); }
                if (!e.Cancel)
                {
                    var session = ApiClient.GetSession();
                    if (this.taskinfo == null) this.taskinfo = new Entitys.fl_plugin_circletools_taskinfos();
                    this.taskinfo.task_name = this.textEdit1.Text.Trim();
                    this.taskinfo.task_working_day = this.checkedComboBoxEdit1.Text.Trim();
                    // Only the time of day is kept and the date is dropped. This is the same
                    // format the edit constructor parses back.
                    this.taskinfo.task_time = this.dateTimePicker1.Value.ToString("HH:mm:ss");
                    this.taskinfo.task_sendtext = this.memoEdit1.Text.Trim();
                    // Repeating maps to 是 and once to 否, matching the ChooseType.是 test in the
                    // edit constructor.
                    this.taskinfo.is_circulate = this.checkEdit1.Checked ? CircleFriendsTools.Enums.ChooseType.是 : CircleFriendsTools.Enums.ChooseType.否;
                    // The same call saves both new and edited tasks. An exception here reaches the
                    // same prompt as a failed check.
                    session.SaveOrUpdate(this.taskinfo);
                    // Callers can test for OK to know a save succeeded. Closing with No after an
                    // error leaves it unset.
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                // Yes is the default button, so pressing Enter keeps the form open.
                e.Cancel = DevExpress.XtraEditors.XtraMessageBox.Show($"{ex.Message} 是否继续?", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1) != DialogResult.No;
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
        /// The picker uses a custom HH:mm:ss format with an up-down spinner. Its design-time Value
        /// is what a new task starts with.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.label10 = new Label();
            this.label9 = new Label();
            this.label8 = new Label();
            this.label7 = new Label();
            this.label6 = new Label();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.label5 = new Label();
            this.label4 = new Label();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new Label();
            this.dateTimePicker1 = new DateTimePicker();
            this.label2 = new Label();
            this.label1 = new Label();
            this.checkedComboBoxEdit1 = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.label11 = new Label();
            ((ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            ((ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            ((ISupportInitialize)(this.checkedComboBoxEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.label11);
            this.groupControl1.Controls.Add(this.label10);
            this.groupControl1.Controls.Add(this.label9);
            this.groupControl1.Controls.Add(this.label8);
            this.groupControl1.Controls.Add(this.label7);
            this.groupControl1.Controls.Add(this.label6);
            this.groupControl1.Controls.Add(this.checkEdit1);
            this.groupControl1.Controls.Add(this.label5);
            this.groupControl1.Controls.Add(this.label4);
            this.groupControl1.Controls.Add(this.memoEdit1);
            this.groupControl1.Controls.Add(this.textEdit1);
            this.groupControl1.Controls.Add(this.label3);
            this.groupControl1.Controls.Add(this.dateTimePicker1);
            this.groupControl1.Controls.Add(this.label2);
            this.groupControl1.Controls.Add(this.label1);
            this.groupControl1.Controls.Add(this.checkedComboBoxEdit1);
            this.groupControl1.Location = new Point(31, 34);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new Size(542, 423);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "任务信息";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = Color.Red;
            this.label10.Location = new Point(142, 192);
            this.label10.Name = "label10";
            this.label10.Size = new Size(14, 14);
            this.label10.TabIndex = 14;
            this.label10.Text = "*";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = Color.Red;
            this.label9.Location = new Point(461, 120);
            this.label9.Name = "label9";
            this.label9.Size = new Size(14, 14);
            this.label9.TabIndex = 13;
            this.label9.Text = "*";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = Color.Red;
            this.label8.Location = new Point(461, 83);
            this.label8.Name = "label8";
            this.label8.Size = new Size(14, 14);
            this.label8.TabIndex = 12;
            this.label8.Text = "*";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = Color.Red;
            this.label7.Location = new Point(461, 46);
            this.label7.Name = "label7";
            this.label7.Size = new Size(14, 14);
            this.label7.TabIndex = 11;
            this.label7.Text = "*";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = Color.Gray;
            this.label6.Location = new Point(222, 157);
            this.label6.Name = "label6";
            this.label6.Size = new Size(127, 14);
            this.label6.TabIndex = 10;
            this.label6.Text = "（不勾选则执行一次）";
            // 
            // checkEdit1
            // 
            this.checkEdit1.Location = new Point(141, 155);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "是否循环";
            this.checkEdit1.Size = new Size(75, 19);
            this.checkEdit1.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(68, 157);
            this.label5.Name = "label5";
            this.label5.Size = new Size(67, 14);
            this.label5.TabIndex = 8;
            this.label5.Text = "任务类型：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(68, 192);
            this.label4.Name = "label4";
            this.label4.Size = new Size(67, 14);
            this.label4.TabIndex = 7;
            this.label4.Text = "发送内容：";
            // 
            // memoEdit1
            // 
            this.memoEdit1.Location = new Point(55, 214);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Size = new Size(452, 175);
            this.memoEdit1.TabIndex = 6;
            // 
            // textEdit1
            // 
            this.textEdit1.Location = new Point(141, 43);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Size = new Size(311, 20);
            this.textEdit1.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(56, 120);
            this.label3.Name = "label3";
            this.label3.Size = new Size(79, 14);
            this.label3.TabIndex = 4;
            this.label3.Text = "发送时间点：";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "HH:mm:ss";
            this.dateTimePicker1.Format = DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new Point(141, 114);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.ShowUpDown = true;
            this.dateTimePicker1.Size = new Size(311, 22);
            this.dateTimePicker1.TabIndex = 3;
            this.dateTimePicker1.Value = new DateTime(2018, 11, 16, 15, 56, 0, 0);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(68, 46);
            this.label2.Name = "label2";
            this.label2.Size = new Size(67, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "任务名称：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(56, 83);
            this.label1.Name = "label1";
            this.label1.Size = new Size(79, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "发送工作日：";
            // 
            // checkedComboBoxEdit1
            // 
            this.checkedComboBoxEdit1.Location = new Point(141, 80);
            this.checkedComboBoxEdit1.Name = "checkedComboBoxEdit1";
            this.checkedComboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.checkedComboBoxEdit1.Size = new Size(311, 20);
            this.checkedComboBoxEdit1.TabIndex = 0;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(163, 192);
            this.label11.Name = "label11";
            this.label11.Size = new Size(334, 14);
            this.label11.TabIndex = 15;
            this.label11.Text = "注：发送内容中必须要添加一张图片  格式：[图片=图片地址]";
            // 
            // SendTaskForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(605, 486);
            this.Controls.Add(this.groupControl1);
            this.Name = "SendTaskForm";
            this.Text = "SendTaskForm";
            this.FormClosing += new FormClosingEventHandler(this.SendTaskForm_FormClosing);
            this.Load += new EventHandler(this.SendTaskForm_Load);
            ((ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            ((ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((ISupportInitialize)(this.checkedComboBoxEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
