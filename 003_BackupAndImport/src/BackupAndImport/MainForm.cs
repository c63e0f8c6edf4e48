/*
 * Lets the user pick a source program and a robot, then reads that program's member and relation
 * CSV exports from a folder into the host's member table, or copies the host database file into a
 * backup folder. The import handler calls ReadRows once per table; ReadRows locates the file,
 * checks its header against the entity's properties and converts each row. SaveMember and
 * SaveRelation then look members up through FindMember and insert or update them. In both branches
 * members are read before relations, because a relation is saved only when both ends are already
 * members. Every skipped row or missing file is appended to one shared report that ends up in the
 * result box.
 */
using Api.Framework;
using Api.Framework.Model;
using DataDocking;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using UI.Framework.Forms;

namespace BackupAndImport
{
    /// <summary>
    /// Imports the members and up/down-line relations another program exported as CSV files
    /// (first row the column headers), and backs the host database up.
    /// </summary>
    public partial class MainForm : BaseForm
    {
        public MainForm()
        {
            InitializeComponent();
            // Replaces the designer's placeholder caption with the localized title.
            this.Text = Properties.Resources.MainFormTitle;
        }

        public void CloseForm()
        {
            try
            {
                if (!this.IsDisposed)
                {
                    // Invoke runs Close and Dispose on the thread that owns the form, and the
                    // IsDisposed check keeps it from invoking on a form that is already gone.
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

        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The combo holds the enum values themselves, so the import handler can cast
                // SelectedItem straight back to SoftwareType.
                comboBox_software.DataSource = Enum.GetValues(typeof(Enums.SoftwareType));
                comboBox_robot.DisplayMember = "name";
                // Items stay fl_robot_info objects and are shown by their name column; the import
                // handler reads the selection back with an as-cast.
                comboBox_robot.DataSource = ApiClient.GetSession().Find<fl_robot_info>("select * from fl_robot_info");
            }
            catch (Exception ex)
            {
                ShowError(ex, "系统错误");
            }
        }

        private void button_browse_Click(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                // Both browse buttons share this handler, and the sender decides which text box
                // receives the chosen path.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    (sender == button_browse ? textBox_folder : textBox_backup).Text = dialog.SelectedPath;
            }
        }

        #region 导入
        private void button_import_Click(object sender, EventArgs e)
        {
            try
            {
                var robot = comboBox_robot.SelectedItem as fl_robot_info;
                // Without a robot or an existing folder nothing is read.
                if (robot == null || !Directory.Exists(textBox_folder.Text))
                {
                    textBox_result.Text = "请选择机器人和数据文件夹";
                    return;
                }
                var report = new StringBuilder();
                int members = 0, relations = 0;
                // Each source program has its own entity types and column names, so each branch
                // maps its columns onto the same SaveMember and SaveRelation calls.
                if ((Enums.SoftwareType)comboBox_software.SelectedItem == Enums.SoftwareType.AliTools)
                {
                    // The balance is the four reward amounts minus the withdrawn amount, e.g. 10 +
                    // 1 + 2 + 0.5 − 3 = 10.5.
                    foreach (var row in ReadRows<Entitys.速推客.会员信息>("会员信息", report))
                        members += SaveMember(robot, row.Item1, row.Item2.ID, row.Item2.名称, row.Item2.姓名, row.Item2.支付宝,
                            row.Item2.结算金额 + row.Item2.签到奖励 + row.Item2.推广奖励 + row.Item2.额外奖励 - row.Item2.已提现金额,
                            row.Item2.结算订单笔数, row.Item2.加入时间, report);
                    foreach (var row in ReadRows<Entitys.速推客.代理管理>("代理管理", report))
                        relations += SaveRelation(robot, row.Item1, row.Item2.下级ID, row.Item2.上级ID, report);
                }
                else
                {
                    // Same flow as above, but the balance comes straight from a single column.
                    foreach (var row in ReadRows<Entitys.annaer.会员信息>("会员信息", report))
                        members += SaveMember(robot, row.Item1, row.Item2.对应ID, row.Item2.微信名字, row.Item2.姓名, row.Item2.支付宝,
                            row.Item2.可提现金额, (int)row.Item2.总成功订单, row.Item2.注册时间, report);
                    foreach (var row in ReadRows<Entitys.annaer.上下级管理>("上下级管理", report))
                        relations += SaveRelation(robot, row.Item1, row.Item2.下级对应ID, row.Item2.上级对应ID, report);
                }
                // The two counts come first, followed by every line collected in report.
                textBox_result.Text = string.Format("导入会员 {0} 个，上下级关系 {1} 条\r\n", members, relations) + report;
            }
            catch (Exception ex)
            {
                ShowError(ex, "系统错误");
            }
        }

        /// <summary>
        /// The rows of the file named after the table, each with its line number; a file that is
        /// missing or lacks a column gives none, and a row whose value does not fit is skipped.
        /// </summary>
        private List<Tuple<string, T>> ReadRows<T>(string table, StringBuilder report) where T : new()
        {
            var result = new List<Tuple<string, T>>();
            // Only the first file the pattern matches is used, so a second export for the same
            // table is ignored.
            var file = Tools.GetFiles(textBox_folder.Text, "^" + table + @".*\.csv$").FirstOrDefault();
            if (file == null)
            {
                report.AppendLine("未找到文件：" + table + ".csv");
                return result;
            }
            // Blank and whitespace-only lines are dropped before splitting, so the index i below
            // counts non-blank lines, with the header at index 0.
            var lines = File.ReadAllLines(file, Encoding.UTF8).Where(l => l.Trim().Length > 0).Select(SplitCsv).ToList();
            var header = lines.Count > 0 ? lines[0] : new List<string>();
            var properties = typeof(T).GetProperties();
            // Every public property of T must be a header name; extra columns are ignored, and
            // column order does not matter because each value is found by IndexOf.
            var missing = properties.Where(p => !header.Contains(p.Name)).Select(p => p.Name).ToList();
            if (missing.Count > 0)
            {
                report.AppendLine(string.Format("{0} 缺少列：{1}，未导入", Path.GetFileName(file), string.Join("、", missing)));
                return result;
            }
            // Row 0 is the header; the reported number is i + 1, so the first data row is reported
            // as 第2行.
            for (int i = 1; i < lines.Count; i++)
            {
                var where = string.Format("{0} 第{1}行", Path.GetFileName(file), i + 1);
                try
                {
                    var row = new T();
                    foreach (var p in properties)
                    {
                        // A row shorter than the header yields an empty value for its missing
                        // cells instead of an index error.
                        var value = header.IndexOf(p.Name) < lines[i].Count ? lines[i][header.IndexOf(p.Name)].Trim() : "";
                        // Strings are kept as read. For other types an empty cell becomes "0"
                        // before Convert.ChangeType runs with the invariant culture, so a blank
                        // number reads as 0 and a decimal point, not a comma, is expected.
                        p.SetValue(row, p.PropertyType == typeof(string) ? value : Convert.ChangeType(value.Length == 0 ? "0" : value, p.PropertyType, CultureInfo.InvariantCulture), null);
                    }
                    result.Add(Tuple.Create(where, row));
                }
                catch (FormatException ex)
                {
                    // Only a FormatException skips a single row; any other exception from the
                    // conversion leaves ReadRows and is shown by the import handler's catch.
                    report.AppendLine(where + "：跳过，" + ex.Message);
                }
            }
            return result;
        }

        /// <summary>
        /// Splits one CSV line; a quoted field may hold commas and doubled quotes.
        /// </summary>
        private static List<string> SplitCsv(string line)
        {
            var fields = new List<string>();
            var field = new StringBuilder();
            bool quoted = false;
            // For example, a,"b,""c""",d splits into a, b,"c" and d: the first quote opens the
            // field, the comma inside it is kept, each doubled quote adds one quote, and the lone
            // quote closes the field.
            for (int i = 0; i < line.Length; i++)
            {
                if (quoted && line[i] == '"' && i + 1 < line.Length && line[i + 1] == '"') { field.Append('"'); i++; }
                else if (line[i] == '"') quoted = !quoted;
                else if (line[i] == ',' && !quoted) { fields.Add(field.ToString()); field.Clear(); }
                else field.Append(line[i]);
            }
            // The last field has no trailing comma, so it is added here; an empty line gives one
            // empty field.
            fields.Add(field.ToString());
            return fields;
        }

        private static fl_member_info FindMember(fl_robot_info robot, string username)
        {
            // Members are matched by username within the robot's type, not by the robot itself, so
            // robots of the same type resolve to the same member.
            return ApiClient.GetSession().Find<fl_member_info>("select * from fl_member_info where username = @username and robot_type = @type", new { username, type = robot.type }).FirstOrDefault();
        }

        /// <summary>
        /// Adds the member to the robot, or updates the one already there; 1 when saved.
        /// </summary>
        private static int SaveMember(fl_robot_info robot, string where, string username, string usernick, string alipayName, string alipayNum, double point, int finishOrder, string joined, StringBuilder report)
        {
            // A row without an ID is reported and counts 0 toward the total.
            if (string.IsNullOrWhiteSpace(username))
            {
                report.AppendLine(where + "：跳过，没有ID");
                return 0;
            }
            // An existing member is updated in place; otherwise a new one with id 0 is built,
            // which the id check below turns into an Insert.
            var member = FindMember(robot, username) ?? new fl_member_info { username = username, robot_type = robot.type };
            DateTime crtTime;
            member.usernick = usernick;
            member.robot_name = robot.name;
            member.alipay_name = alipayName;
            member.alipay_num = alipayNum;
            // Rounded to two decimals, e.g. 10.456 becomes 10.46.
            member.cur_point = Math.Round(point, 2);
            member.finish_order = finishOrder;
            // An unparsable join time falls back to the current time, and this also overwrites the
            // stored time of an existing member.
            member.crt_time = DateTime.TryParse(joined, out crtTime) ? crtTime : DateTime.Now;
            if (member.id == 0) ApiClient.GetSession().Insert(member); else ApiClient.GetSession().Update(member);
            return 1;
        }

        /// <summary>
        /// Makes the parent the child's inviter; 1 when both are members.
        /// </summary>
        private static int SaveRelation(fl_robot_info robot, string where, string childId, string parentId, StringBuilder report)
        {
            // Both ends must already be members of this robot's type, which is why the import
            // saves members first.
            var child = FindMember(robot, childId);
            var parent = FindMember(robot, parentId);
            if (child == null || parent == null)
            {
                // When both are missing, only the child's ID is reported.
                report.AppendLine(string.Format("{0}：跳过，找不到会员 {1}", where, child == null ? childId : parentId));
                return 0;
            }
            // Only the child row changes, so importing the same pair again writes the same inviter
            // id again.
            child.inviter_id = parent.id;
            ApiClient.GetSession().Update(child);
            return 1;
        }
        #endregion

        #region 备份
        /// <summary>
        /// Copies the host database into the chosen folder under a name with the date and time.
        /// </summary>
        private void button_backup_Click(object sender, EventArgs e)
        {
            try
            {
                // The target folder must already exist; it is not created.
                if (!Directory.Exists(textBox_backup.Text))
                {
                    textBox_result.Text = "请选择备份文件夹";
                    return;
                }
                // The name is backup_ plus a yyyyMMddHHmmss stamp and keeps the database file's
                // extension. Overwrite is on, so two backups in the same second leave only the
                // later one.
                var target = Path.Combine(textBox_backup.Text, "backup_" + DateTime.Now.ToString("yyyyMMddHHmmss") + Path.GetExtension(ApiClient.DatabaseFile));
                File.Copy(ApiClient.DatabaseFile, target, true);
                textBox_result.Text = "已备份到 " + target;
            }
            catch (Exception ex)
            {
                ShowError(ex, "系统错误");
            }
        }
        #endregion
    }
}
