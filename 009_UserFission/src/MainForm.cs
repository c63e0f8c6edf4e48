/*
 * Settings window for the plug-in. On Load it fills the settings control, the group-invitation
 * tree and the poster editor from the shared UserFissionPlugin.Config. On FormClosing it writes
 * them back into that Config, then persists it with Util.Save. LoadPoster fills the panels field,
 * and SavePoster writes into that same dictionary, so the poster must have loaded before the form
 * closes. CloseForm runs the close through Invoke, so code on another thread can shut the window.
 */
using Api.Framework.Tools;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using UI.Framework.Forms;
using UserFission.Entitys;
using static Chat.Framework.ChatClient;

namespace UserFission
{
    public partial class MainForm : BaseForm
    {
        /// <summary>
        /// The poster layout of Config.Controlsdic, keyed by control name.
        /// </summary>
        private Dictionary<string, Controls> panels;

        public MainForm()
        {
            InitializeComponent();
            // The designer's title is replaced by the resource string.
            this.Text = Properties.Resources.MainFormTitle;
        }
        public void CloseForm()
        {
            try
            {
                if (!this.IsDisposed)
                {
                    this.Invoke(new Action(() =>
                    {
                        // Close raises FormClosing, which saves the settings before Dispose
                        // releases the form.
                        this.Close();
                        this.Dispose();
                    }));
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user, not rethrown to the caller.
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
                this.settingControl1.Bind(UserFissionPlugin.Config, 80);
                LoadGroups();
                // LoadPoster creates the panels dictionary that SavePoster later updates and
                // serializes.
                LoadPoster();
            }
            catch (Exception ex)
            {
                ShowError(ex, "系统错误");
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Both Save methods only change Config in memory, so they must run before
                // Util.Save writes it out.
                SaveGroups();
                SavePoster();
                Util.Save(UserFissionPlugin.Config);
            }
            catch (Exception ex)
            {
                ShowError(ex, "系统错误");
            }
        }
        #endregion

        #region 引导入群
        /// <summary>
        /// Each logged-in robot with its groups; a ticked robot invites (onoff false), a ticked
        /// group is one it invites into. Groups kept in the settings but not among the contacts
        /// are listed by id, so saving does not drop them.
        /// </summary>
        private void LoadGroups()
        {
            checkBox_invitegroupWay.Checked = UserFissionPlugin.Config.InvitegroupWay;
            textBox_finishOrder.Text = UserFissionPlugin.Config.FinishOrder_Rule.ToString();
            foreach (var client in WXClient.Values)
            {
                wx_info info;
                // A robot with no saved entry gets a default wx_info.
                if (!UserFissionPlugin.Config.InviteGroupInfo.TryGetValue(client.WeixinHao, out info)) info = new wx_info();
                var node = treeView_group.Nodes.Add(client.WeixinHao, $"{client.User.Nick}({client.WeixinHao})");
                // The tick is the inverse of onoff: a stored onoff of false shows as a ticked
                // robot.
                node.Checked = !info.onoff;
                // Contacts whose UserName ends in "@chatroom" are the groups, mapped from id to
                // nick name.
                var groups = client.Friends.Values.Where(f => f.UserName.EndsWith("@chatroom")).ToDictionary(f => f.UserName, f => f.NickName);
                // A saved id that is no longer a contact, say "x@chatroom", is listed with
                // "x@chatroom" as its own label.
                foreach (var id in info.groupIds.Where(id => !groups.ContainsKey(id))) groups[id] = id;
                // The node Name holds the group id, which SaveGroups reads back from the ticked
                // nodes.
                foreach (var group in groups) node.Nodes.Add(group.Key, group.Value).Checked = info.groupIds.Contains(group.Key);
            }
            treeView_group.ExpandAll();
        }

        private void SaveGroups()
        {
            UserFissionPlugin.Config.InvitegroupWay = checkBox_invitegroupWay.Checked;
            int rule;
            // Text that is not a number, such as "abc", leaves the stored rule unchanged; "3"
            // stores 3.
            if (int.TryParse(textBox_finishOrder.Text, out rule)) UserFissionPlugin.Config.FinishOrder_Rule = rule;
            // Each listed robot's entry is replaced whole. Robots not logged in have no node, so
            // their saved entries stay as they were.
            foreach (TreeNode node in treeView_group.Nodes)
                UserFissionPlugin.Config.InviteGroupInfo[node.Name] = new wx_info { onoff = !node.Checked, groupIds = node.Nodes.Cast<TreeNode>().Where(n => n.Checked).Select(n => n.Name).ToList() };
        }
        #endregion

        #region 推广海报
        /// <summary>
        /// Lays the poster's controls out on the background as Controlsdic holds them; the QR code
        /// and the two texts are moved with the mouse through UserFissionPlugin.pick.
        /// </summary>
        private void LoadPoster()
        {
            // The stored layout must hold the keys panel_Plot, pBox_QRcode, lbltxt1 and lbltxt2,
            // or the lookups below throw KeyNotFoundException.
            panels = JsonConvert.DeserializeObject<Dictionary<string, Controls>>(UserFissionPlugin.Config.Controlsdic);
            panel_Plot.Location = panels["panel_Plot"].C_Point;
            panel_Plot.Size = panels["panel_Plot"].C_Size;
            // The background is loaded after panel_Plot has its stored size.
            LoadBackground();
            foreach (var control in new Control[] { pBox_QRcode, lbltxt1, lbltxt2 })
            {
                var item = panels[control.Name];
                control.Location = item.C_Point;
                control.Size = item.C_Size;
                // With no stored font, the control keeps its designer font.
                if (item.T_FontJson != null) control.Font = JsonConvert.DeserializeObject<Font>(item.T_FontJson);
                control.ForeColor = item.T_ForeColor;
                UserFissionPlugin.pick.WireControl(control);
            }
            // C_Tag holds each label's text and, for the QR code, its content text.
            textBox_txt1.Text = panels["lbltxt1"].C_Tag;
            checkBox_txt1.Checked = panels["lbltxt1"].C_Visible;
            textBox_txt2.Text = panels["lbltxt2"].C_Tag;
            checkBox_txt2.Checked = panels["lbltxt2"].C_Visible;
            checkBox_autoQrCode.Checked = UserFissionPlugin.Config.AutoQrCode;
            textBox_qrcode.Text = panels["pBox_QRcode"].C_Tag;
            checkBox_autoPicture.Checked = UserFissionPlugin.Config.AutoPicture;
            textBox_logoUrl.Text = UserFissionPlugin.Config.LogoUrl;
            textBox_logoSize.Text = UserFissionPlugin.Config.LogoSize.ToString();
        }

        private void LoadBackground()
        {
            // Image.FromFile keeps the file locked until it is disposed. Copying it into a new
            // Bitmap releases the lock, so button_background_Click can later overwrite the file.
            using (var image = Image.FromFile(Tools.PosterPathImgUrl)) panel_Plot.BackgroundImage = new Bitmap(image);
        }

        private void poster_Changed(object sender, EventArgs e)
        {
            // Mirrors the text boxes and check boxes onto the preview labels.
            lbltxt1.Text = textBox_txt1.Text;
            lbltxt1.Visible = checkBox_txt1.Checked;
            lbltxt2.Text = textBox_txt2.Text;
            lbltxt2.Visible = checkBox_txt2.Checked;
        }

        /// <summary>
        /// Copies the picked image over the poster background.
        /// </summary>
        private void button_background_Click(object sender, EventArgs e)
        {
            try
            {
                using (var dialog = new OpenFileDialog { Title = "选择背景图", Filter = "图片|*.png;*.jpg;*.jpeg;*.bmp" })
                {
                    // A cancelled dialog leaves the background unchanged.
                    if (dialog.ShowDialog(this) != DialogResult.OK) return;
                    // The picked image overwrites the poster file, then the preview is reloaded
                    // from that file.
                    File.Copy(dialog.FileName, Tools.PosterPathImgUrl, true);
                    LoadBackground();
                }
            }
            catch (Exception ex)
            {
                ShowError(ex, "系统错误");
            }
        }

        /// <summary>
        /// Writes the positions, texts and switches back; fonts and colours stay as stored.
        /// </summary>
        private void SavePoster()
        {
            // Only locations are written back; the stored sizes stay as loaded.
            foreach (var control in new Control[] { pBox_QRcode, lbltxt1, lbltxt2 }) panels[control.Name].C_Point = control.Location;
            panels["lbltxt1"].C_Tag = textBox_txt1.Text;
            panels["lbltxt1"].C_Visible = checkBox_txt1.Checked;
            panels["lbltxt2"].C_Tag = textBox_txt2.Text;
            panels["lbltxt2"].C_Visible = checkBox_txt2.Checked;
            panels["pBox_QRcode"].C_Tag = textBox_qrcode.Text;
            // Serialized after every edit above, so all of them are kept in Controlsdic.
            UserFissionPlugin.Config.Controlsdic = JsonConvert.SerializeObject(panels);
            UserFissionPlugin.Config.AutoQrCode = checkBox_autoQrCode.Checked;
            UserFissionPlugin.Config.AutoPicture = checkBox_autoPicture.Checked;
            UserFissionPlugin.Config.LogoUrl = textBox_logoUrl.Text;
            int size;
            // A logo size that is not a number keeps the previous LogoSize.
            if (int.TryParse(textBox_logoSize.Text, out size)) UserFissionPlugin.Config.LogoSize = size;
        }
        #endregion
    }

}
