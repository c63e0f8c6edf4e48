/*
 * Settings window for the auto-answer plug-in, with two tabs: one binds the shared Config to a
 * setting control, and the other edits the custom keyword library table. Library rows are listed
 * with each entity kept in its item's Tag, and selecting an item copies its fields into the edit
 * panel. Add, edit and delete first pass the panel through Fill, then write through the database
 * session. Reload then drops the reply cache and lists the table again.
 */
using Api.Framework;
using Api.Framework.Tools;
using Microsoft.JScript;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using UI.Framework.Forms;

namespace AutoAnswer
{
    public partial class MainForm : BaseForm
    {
        public MainForm()
        {
            InitializeComponent();
            this.Text = Properties.Resources.MainFormTitle;
        }

        public void CloseForm()
        {
            try
            {
                if (!this.IsDisposed)
                {
                    // Invoke marshals the lambda to the thread that owns the form's handle. Close
                    // runs before Dispose so the closing handler still works on a live form.
                    this.Invoke(new Action(() =>
                    {
                        this.Close();
                        this.Dispose();
                    }));
                }
            }
            catch (Exception ex)
            {
                ShowError(ex, "系统错误");
            }
        }

        #region 窗体
        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.settingControl1.Bind(AutoAnswerPlugin.Config, 80);
                // Index 0 is exact match. The combo's item order 0, 1, 2 matches the stored
                // match_pattern values, which LoadLibrary and Fill rely on.
                this.comboBox_match.SelectedIndex = 0;
                LoadLibrary();
            }
            catch (Exception ex)
            {
                ShowError(ex, "系统错误");
            }
        }

        /// <summary>
        /// Closing, including through CloseForm, is the only point where settings are persisted;
        /// that includes the logging switch set in ClearForm.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                Util.Save(AutoAnswerPlugin.Config);
            }
            catch (Exception ex)
            {
                ShowError(ex, "系统错误");
            }
        }

        private void linkLabel_clear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The using block disposes the dialog, because a form shown with ShowDialog is only
            // hidden when it closes.
            using (var form = new ClearForm())
            {
                form.ShowDialog(this);
            }
        }
        #endregion

        #region 词库
        /// <summary>
        /// Lists the library from the database; keywords and replies are stored escaped.
        /// </summary>
        private void LoadLibrary()
        {
            listView_library.Items.Clear();
            foreach (var row in ApiClient.GetSession().Find<Entitys.fl_plugin_autoanswer_userdefinedlibrary>("select * from fl_plugin_autoanswer_userdefinedlibrary order by id"))
            {
                // match_pattern indexes the combo's items directly, so a stored value outside 0 to
                // 2 raises an exception that ends the load in MainForm_Load's catch. The Tag keeps
                // the entity for Selected, edit and delete.
                var item = new ListViewItem(new[] { GlobalObject.unescape(row.antistop), comboBox_match.Items[row.match_pattern].ToString(), row.chat_type, GlobalObject.unescape(row.content), row.is_alert_admin == 1 ? "是" : "否" }) { Tag = row };
                listView_library.Items.Add(item);
            }
        }

        private void listView_library_SelectedIndexChanged(object sender, EventArgs e)
        {
            var row = Selected();
            // The event also fires when the old item is deselected. With an empty selection the
            // panel keeps its text.
            if (row == null) return;
            textBox_antistop.Text = GlobalObject.unescape(row.antistop);
            comboBox_match.SelectedIndex = row.match_pattern;
            textBox_chattype.Text = row.chat_type;
            textBox_content.Text = GlobalObject.unescape(row.content);
            checkBox_alert.Checked = row.is_alert_admin == 1;
        }

        private Entitys.fl_plugin_autoanswer_userdefinedlibrary Selected()
        {
            // With MultiSelect off there is at most one item, so this is that row's entity, or
            // null when nothing is selected.
            return listView_library.SelectedItems.Cast<ListViewItem>().Select(i => i.Tag as Entitys.fl_plugin_autoanswer_userdefinedlibrary).FirstOrDefault();
        }

        /// <summary>
        /// Copies the fields into the row; false when the keyword or the reply is empty.
        /// </summary>
        private bool Fill(Entitys.fl_plugin_autoanswer_userdefinedlibrary row)
        {
            if (string.IsNullOrWhiteSpace(textBox_antistop.Text) || string.IsNullOrWhiteSpace(textBox_content.Text))
            {
                MessageBox.Show("关键词和回复内容不能为空", "友情提示");
                return false;
            }
            row.antistop = GlobalObject.escape(textBox_antistop.Text.Trim());
            // The combo index is stored as is, for example "模糊匹配" at index 1 is saved as 1.
            row.match_pattern = comboBox_match.SelectedIndex;
            row.chat_type = textBox_chattype.Text.Trim();
            // The reply's alternatives are split on \r\n around the divider line.
            row.content = GlobalObject.escape(Regex.Replace(textBox_content.Text, @"\r?\n", "\r\n"));
            row.is_alert_admin = checkBox_alert.Checked ? 1 : 0;
            return true;
        }

        private void button_add_Click(object sender, EventArgs e)
        {
            try
            {
                var row = new Entitys.fl_plugin_autoanswer_userdefinedlibrary();
                // Fill has already shown its prompt, so a false result simply skips the insert.
                if (!Fill(row)) return;
                ApiClient.GetSession().Insert(row);
                Reload();
            }
            catch (Exception ex)
            {
                ShowError(ex, "系统错误");
            }
        }

        private void button_edit_Click(object sender, EventArgs e)
        {
            try
            {
                var row = Selected();
                // The || short-circuits, so with nothing selected Fill never runs and no
                // empty-field prompt appears. Fill writes into the entity held by the item's Tag.
                if (row == null || !Fill(row)) return;
                ApiClient.GetSession().Update(row);
                Reload();
            }
            catch (Exception ex)
            {
                ShowError(ex, "系统错误");
            }
        }

        private void button_delete_Click(object sender, EventArgs e)
        {
            try
            {
                var row = Selected();
                if (row == null) return;
                // The delete goes by id as a parameter, and the reload removes the item along with
                // its Tag.
                ApiClient.GetSession().ExcuteSQL("delete from fl_plugin_autoanswer_userdefinedlibrary where id = @id", new { id = row.id });
                Reload();
            }
            catch (Exception ex)
            {
                ShowError(ex, "系统错误");
            }
        }

        /// <summary>
        /// The handler reads the library from the cache, so the cache is dropped with each change.
        /// </summary>
        private void Reload()
        {
            // The cache is dropped before the list is rebuilt. LoadLibrary itself reads the table
            // directly, not the cache.
            Tools.Clear();
            LoadLibrary();
        }
        #endregion
    }
}
