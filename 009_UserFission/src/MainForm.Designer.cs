namespace UserFission
{
    partial class MainForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_setting;
        private System.Windows.Forms.TabPage tabPage_group;
        private System.Windows.Forms.TabPage tabPage_poster;
        private UI.Framework.Controls.SettingControl settingControl1;
        private System.Windows.Forms.CheckBox checkBox_invitegroupWay;
        private System.Windows.Forms.Label label_finishOrder;
        private System.Windows.Forms.TextBox textBox_finishOrder;
        private System.Windows.Forms.TreeView treeView_group;
        private System.Windows.Forms.Panel panel_Plot;
        private System.Windows.Forms.PictureBox pBox_QRcode;
        private System.Windows.Forms.Label lbltxt1;
        private System.Windows.Forms.Label lbltxt2;
        private System.Windows.Forms.Button button_background;
        private System.Windows.Forms.Label label_txt1;
        private System.Windows.Forms.TextBox textBox_txt1;
        private System.Windows.Forms.CheckBox checkBox_txt1;
        private System.Windows.Forms.Label label_txt2;
        private System.Windows.Forms.TextBox textBox_txt2;
        private System.Windows.Forms.CheckBox checkBox_txt2;
        private System.Windows.Forms.CheckBox checkBox_autoQrCode;
        private System.Windows.Forms.Label label_qrcode;
        private System.Windows.Forms.TextBox textBox_qrcode;
        private System.Windows.Forms.CheckBox checkBox_autoPicture;
        private System.Windows.Forms.Label label_logoUrl;
        private System.Windows.Forms.TextBox textBox_logoUrl;
        private System.Windows.Forms.Label label_logoSize;
        private System.Windows.Forms.TextBox textBox_logoSize;
        private System.Windows.Forms.Label label_hint;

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
            this.tabPage_group = new System.Windows.Forms.TabPage();
            this.tabPage_poster = new System.Windows.Forms.TabPage();
            this.settingControl1 = new UI.Framework.Controls.SettingControl();
            this.checkBox_invitegroupWay = new System.Windows.Forms.CheckBox();
            this.label_finishOrder = new System.Windows.Forms.Label();
            this.textBox_finishOrder = new System.Windows.Forms.TextBox();
            this.treeView_group = new System.Windows.Forms.TreeView();
            this.panel_Plot = new System.Windows.Forms.Panel();
            this.pBox_QRcode = new System.Windows.Forms.PictureBox();
            this.lbltxt1 = new System.Windows.Forms.Label();
            this.lbltxt2 = new System.Windows.Forms.Label();
            this.button_background = new System.Windows.Forms.Button();
            this.label_txt1 = new System.Windows.Forms.Label();
            this.textBox_txt1 = new System.Windows.Forms.TextBox();
            this.checkBox_txt1 = new System.Windows.Forms.CheckBox();
            this.label_txt2 = new System.Windows.Forms.Label();
            this.textBox_txt2 = new System.Windows.Forms.TextBox();
            this.checkBox_txt2 = new System.Windows.Forms.CheckBox();
            this.checkBox_autoQrCode = new System.Windows.Forms.CheckBox();
            this.label_qrcode = new System.Windows.Forms.Label();
            this.textBox_qrcode = new System.Windows.Forms.TextBox();
            this.checkBox_autoPicture = new System.Windows.Forms.CheckBox();
            this.label_logoUrl = new System.Windows.Forms.Label();
            this.textBox_logoUrl = new System.Windows.Forms.TextBox();
            this.label_logoSize = new System.Windows.Forms.Label();
            this.textBox_logoSize = new System.Windows.Forms.TextBox();
            this.label_hint = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pBox_QRcode)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage_setting.SuspendLayout();
            this.tabPage_group.SuspendLayout();
            this.tabPage_poster.SuspendLayout();
            this.panel_Plot.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_setting);
            this.tabControl1.Controls.Add(this.tabPage_group);
            this.tabControl1.Controls.Add(this.tabPage_poster);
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
            // tabPage_group
            // 
            this.tabPage_group.Controls.Add(this.checkBox_invitegroupWay);
            this.tabPage_group.Controls.Add(this.label_finishOrder);
            this.tabPage_group.Controls.Add(this.textBox_finishOrder);
            this.tabPage_group.Controls.Add(this.treeView_group);
            this.tabPage_group.Name = "tabPage_group";
            this.tabPage_group.Text = "引导入群";
            // 
            // checkBox_invitegroupWay
            // 
            this.checkBox_invitegroupWay.AutoSize = true;
            this.checkBox_invitegroupWay.Location = new System.Drawing.Point(8, 10);
            this.checkBox_invitegroupWay.Name = "checkBox_invitegroupWay";
            this.checkBox_invitegroupWay.Text = "完成订单后再拉群(不勾选则加好友后立即拉群)";
            // 
            // label_finishOrder
            // 
            this.label_finishOrder.AutoSize = true;
            this.label_finishOrder.Location = new System.Drawing.Point(400, 12);
            this.label_finishOrder.Name = "label_finishOrder";
            this.label_finishOrder.Text = "完成订单数达到";
            // 
            // textBox_finishOrder
            // 
            this.textBox_finishOrder.Location = new System.Drawing.Point(510, 8);
            this.textBox_finishOrder.Name = "textBox_finishOrder";
            this.textBox_finishOrder.Size = new System.Drawing.Size(70, 22);
            // 
            // treeView_group
            // 
            this.treeView_group.CheckBoxes = true;
            this.treeView_group.Location = new System.Drawing.Point(8, 40);
            this.treeView_group.Name = "treeView_group";
            this.treeView_group.Size = new System.Drawing.Size(738, 500);
            // 
            // tabPage_poster
            // 
            this.tabPage_poster.Controls.Add(this.panel_Plot);
            this.tabPage_poster.Controls.Add(this.button_background);
            this.tabPage_poster.Controls.Add(this.label_txt1);
            this.tabPage_poster.Controls.Add(this.textBox_txt1);
            this.tabPage_poster.Controls.Add(this.checkBox_txt1);
            this.tabPage_poster.Controls.Add(this.label_txt2);
            this.tabPage_poster.Controls.Add(this.textBox_txt2);
            this.tabPage_poster.Controls.Add(this.checkBox_txt2);
            this.tabPage_poster.Controls.Add(this.checkBox_autoQrCode);
            this.tabPage_poster.Controls.Add(this.label_qrcode);
            this.tabPage_poster.Controls.Add(this.textBox_qrcode);
            this.tabPage_poster.Controls.Add(this.checkBox_autoPicture);
            this.tabPage_poster.Controls.Add(this.label_logoUrl);
            this.tabPage_poster.Controls.Add(this.textBox_logoUrl);
            this.tabPage_poster.Controls.Add(this.label_logoSize);
            this.tabPage_poster.Controls.Add(this.textBox_logoSize);
            this.tabPage_poster.Controls.Add(this.label_hint);
            this.tabPage_poster.Name = "tabPage_poster";
            this.tabPage_poster.Text = "推广海报";
            // 
            // panel_Plot
            // 
            this.panel_Plot.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel_Plot.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_Plot.Controls.Add(this.pBox_QRcode);
            this.panel_Plot.Controls.Add(this.lbltxt1);
            this.panel_Plot.Controls.Add(this.lbltxt2);
            this.panel_Plot.Name = "panel_Plot";
            // 
            // pBox_QRcode
            // 
            this.pBox_QRcode.BackColor = System.Drawing.Color.White;
            this.pBox_QRcode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pBox_QRcode.Name = "pBox_QRcode";
            // 
            // lbltxt1
            // 
            this.lbltxt1.AutoSize = true;
            this.lbltxt1.BackColor = System.Drawing.Color.Transparent;
            this.lbltxt1.Name = "lbltxt1";
            // 
            // lbltxt2
            // 
            this.lbltxt2.AutoSize = true;
            this.lbltxt2.BackColor = System.Drawing.Color.Transparent;
            this.lbltxt2.Name = "lbltxt2";
            // 
            // button_background
            // 
            this.button_background.Location = new System.Drawing.Point(392, 17);
            this.button_background.Name = "button_background";
            this.button_background.Size = new System.Drawing.Size(120, 28);
            this.button_background.Text = "更换背景图";
            this.button_background.Click += new System.EventHandler(this.button_background_Click);
            // 
            // label_txt1
            // 
            this.label_txt1.AutoSize = true;
            this.label_txt1.Location = new System.Drawing.Point(392, 60);
            this.label_txt1.Name = "label_txt1";
            this.label_txt1.Text = "文字一";
            // 
            // textBox_txt1
            // 
            this.textBox_txt1.Location = new System.Drawing.Point(392, 80);
            this.textBox_txt1.Name = "textBox_txt1";
            this.textBox_txt1.Size = new System.Drawing.Size(280, 22);
            this.textBox_txt1.TextChanged += new System.EventHandler(this.poster_Changed);
            // 
            // checkBox_txt1
            // 
            this.checkBox_txt1.AutoSize = true;
            this.checkBox_txt1.Location = new System.Drawing.Point(684, 82);
            this.checkBox_txt1.Name = "checkBox_txt1";
            this.checkBox_txt1.Text = "显示";
            this.checkBox_txt1.CheckedChanged += new System.EventHandler(this.poster_Changed);
            // 
            // label_txt2
            // 
            this.label_txt2.AutoSize = true;
            this.label_txt2.Location = new System.Drawing.Point(392, 115);
            this.label_txt2.Name = "label_txt2";
            this.label_txt2.Text = "文字二";
            // 
            // textBox_txt2
            // 
            this.textBox_txt2.Location = new System.Drawing.Point(392, 135);
            this.textBox_txt2.Name = "textBox_txt2";
            this.textBox_txt2.Size = new System.Drawing.Size(280, 22);
            this.textBox_txt2.TextChanged += new System.EventHandler(this.poster_Changed);
            // 
            // checkBox_txt2
            // 
            this.checkBox_txt2.AutoSize = true;
            this.checkBox_txt2.Location = new System.Drawing.Point(684, 137);
            this.checkBox_txt2.Name = "checkBox_txt2";
            this.checkBox_txt2.Text = "显示";
            this.checkBox_txt2.CheckedChanged += new System.EventHandler(this.poster_Changed);
            // 
            // checkBox_autoQrCode
            // 
            this.checkBox_autoQrCode.AutoSize = true;
            this.checkBox_autoQrCode.Location = new System.Drawing.Point(392, 175);
            this.checkBox_autoQrCode.Name = "checkBox_autoQrCode";
            this.checkBox_autoQrCode.Text = "自动生成二维码(机器人名片)";
            // 
            // label_qrcode
            // 
            this.label_qrcode.AutoSize = true;
            this.label_qrcode.Location = new System.Drawing.Point(392, 200);
            this.label_qrcode.Name = "label_qrcode";
            this.label_qrcode.Text = "二维码内容(不自动生成时)";
            // 
            // textBox_qrcode
            // 
            this.textBox_qrcode.Location = new System.Drawing.Point(392, 220);
            this.textBox_qrcode.Name = "textBox_qrcode";
            this.textBox_qrcode.Size = new System.Drawing.Size(340, 22);
            // 
            // checkBox_autoPicture
            // 
            this.checkBox_autoPicture.AutoSize = true;
            this.checkBox_autoPicture.Location = new System.Drawing.Point(392, 260);
            this.checkBox_autoPicture.Name = "checkBox_autoPicture";
            this.checkBox_autoPicture.Text = "二维码中间用机器人头像";
            // 
            // label_logoUrl
            // 
            this.label_logoUrl.AutoSize = true;
            this.label_logoUrl.Location = new System.Drawing.Point(392, 285);
            this.label_logoUrl.Name = "label_logoUrl";
            this.label_logoUrl.Text = "Logo图片(不用头像时)";
            // 
            // textBox_logoUrl
            // 
            this.textBox_logoUrl.Location = new System.Drawing.Point(392, 305);
            this.textBox_logoUrl.Name = "textBox_logoUrl";
            this.textBox_logoUrl.Size = new System.Drawing.Size(340, 22);
            // 
            // label_logoSize
            // 
            this.label_logoSize.AutoSize = true;
            this.label_logoSize.Location = new System.Drawing.Point(392, 343);
            this.label_logoSize.Name = "label_logoSize";
            this.label_logoSize.Text = "Logo尺寸";
            // 
            // textBox_logoSize
            // 
            this.textBox_logoSize.Location = new System.Drawing.Point(470, 340);
            this.textBox_logoSize.Name = "textBox_logoSize";
            this.textBox_logoSize.Size = new System.Drawing.Size(70, 22);
            // 
            // label_hint
            // 
            this.label_hint.AutoSize = true;
            this.label_hint.Location = new System.Drawing.Point(392, 385);
            this.label_hint.Name = "label_hint";
            this.label_hint.Text = "用鼠标拖动海报上的二维码和文字可调整位置\r\n文字变量：[邀请码]、[微信名称]、[微信账号]";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(762, 580);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.Text = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pBox_QRcode)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage_setting.ResumeLayout(false);
            this.tabPage_group.ResumeLayout(false);
            this.tabPage_group.PerformLayout();
            this.tabPage_poster.ResumeLayout(false);
            this.tabPage_poster.PerformLayout();
            this.panel_Plot.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
