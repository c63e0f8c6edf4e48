/*
 * Tests the 备份与导入 window. Member exports of two programs, AliTools and 安娜儿, are imported into
 * fl_member_info together with inviter links. Missing files or columns are reported, and a backup
 * copies the database to a new file. Helpers write temporary folders of CSV files and set the
 * window's controls on the UI thread through TestHost before clicking its buttons.
 */
using BackupAndImport;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Backend.Tests
{
    public class BackupAndImportTests
    {
        /// <summary>
        /// The second row's name is quoted because it holds a comma. The expected alipay_name of 李二
        /// only comes out if that quoting is honoured.
        /// </summary>
        const string SutuikeMembers = "ID,名称,姓名,支付宝,已提现金额,结算金额,付款金额,失效金额,结算订单笔数,付款订单笔数,失效订单笔数,签到奖励,推广奖励,额外奖励,加入时间,公众号ID\n" +
            "wxid_p,老王,王一,wang@pay.cn,10,50,0,0,5,0,0,1,2,3,2026-01-02 10:00:00,o1\n" +
            "wxid_c,\"小李,Lee\",李二,li@pay.cn,0,8.5,0,0,2,0,0,0,0,0,2026-02-03 11:00:00,o2\n";
        /// <summary>
        /// Both layouts lead to the same expected rows. 安娜儿 gives 可提现金额 46 directly, while the
        /// AliTools row has 50 settled, 10 withdrawn and rewards of 1, 2 and 3, which also comes to
        /// 46.
        /// </summary>
        const string AnnaerMembers = "对应ID,微信名字,姓名,支付宝,总提现金额,可提现金额,未收货金额,总成功订单,签到次数,签到奖励,签到时间,推广奖励,定向比例,独立PID,注册时间,公众号对应ID\n" +
            "wxid_p,老王,王一,wang@pay.cn,0,46,0,5,0,0,,0,0,,2026-01-02 10:00:00,o1\n" +
            "wxid_c,小李,李二,li@pay.cn,0,8.5,0,2,0,0,,0,0,,2026-02-03 11:00:00,o2\n";

        /// <summary>
        /// Makes a fresh folder under the temp path and writes files given as alternating name and
        /// content arguments, so their count must be even.
        /// </summary>
        static string Folder(params string[] files)
        {
            var folder = Path.Combine(Path.GetTempPath(), "import-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            for (int i = 0; i < files.Length; i += 2) File.WriteAllText(Path.Combine(folder, files[i]), files[i + 1]);
            return folder;
        }

        /// <summary>
        /// Picks the program and the folder in the window and clicks 导入; returns what it reports.
        /// </summary>
        static string Import(TestHost host, MainForm form, string software, string folder)
        {
            // The combo is set by its exact text. A software name that matches no item gives index
            // -1 and leaves nothing selected.
            host.OnUi(() =>
            {
                var combo = TestHost.Find<ComboBox>(form, "comboBox_software");
                combo.SelectedIndex = combo.FindStringExact(software);
                TestHost.Find<TextBox>(form, "textBox_folder").Text = folder;
                return 0;
            });
            host.Click(TestHost.Find<Button>(form, "button_import"));
            return host.OnUi(() => TestHost.Find<TextBox>(form, "textBox_result").Text);
        }

        /// <summary>
        /// Opens the plugin window through the host's show command and returns the form the host
        /// opened.
        /// </summary>
        static MainForm Open(TestHost host)
        {
            host.Run("show 备份与导入");
            return host.OpenForm<MainForm>();
        }

        [Theory]
        [InlineData("AliTools", "代理管理.csv", "上级ID,上级名称,下级ID,下级名称,绑定时间\nwxid_p,老王,wxid_c,小李,2026-03-01\n")]
        [InlineData("安娜儿", "上下级管理.csv", "时间,上级对应ID,下级对应ID\n2026-03-01,wxid_p,wxid_c\n")]
        public void ImportMakesMembersAndInviterOnce(string software, string relationFile, string relations)
        {
            using (var host = new TestHost())
            {
                var form = Open(host);
                var folder = Folder("会员信息.csv", software == "AliTools" ? SutuikeMembers : AnnaerMembers, relationFile, relations);
                // Importing the same folder twice reports the same counts both times. The table
                // still ends with two rows and one link, so the second import adds no duplicates.
                Assert.StartsWith("导入会员 2 个，上下级关系 1 条", Import(host, form, software, folder));
                Assert.StartsWith("导入会员 2 个，上下级关系 1 条", Import(host, form, software, folder));
                // robot_name comes from the host's robot account, not from the files. inviter_id=1
                // on wxid_c is expected to be wxid_p's id, since the relation files name wxid_p as
                // wxid_c's inviter.
                var rows = host.Run("sql select username, robot_name, alipay_name, alipay_num, cur_point, finish_order, crt_time, inviter_id from fl_member_info order by id");
                Assert.Equal(new[]
                {
                    "username=wxid_p | robot_name=wxid_robot | alipay_name=王一 | alipay_num=wang@pay.cn | cur_point=46 | finish_order=5 | crt_time=2026-01-02 10:00:00 | inviter_id=0",
                    "username=wxid_c | robot_name=wxid_robot | alipay_name=李二 | alipay_num=li@pay.cn | cur_point=8.5 | finish_order=2 | crt_time=2026-02-03 11:00:00 | inviter_id=1",
                    "(2 rows)",
                }, rows);
            }
        }

        [Fact]
        public void MissingFileOrColumnIsReportedAndNothingIsImportedFromIt()
        {
            using (var host = new TestHost())
            {
                var form = Open(host);
                // The member file lacks 姓名 and 支付宝, and the relation file is absent. Both are
                // reported, the counts are 0 and the table stays empty, so a file with missing
                // columns is skipped whole.
                var report = Import(host, form, "安娜儿", Folder("会员信息.csv", "对应ID,微信名字\nwxid_p,老王\n"));
                Assert.Contains("会员信息.csv 缺少列：姓名、支付宝", report);
                Assert.Contains("未找到文件：上下级管理.csv", report);
                Assert.StartsWith("导入会员 0 个，上下级关系 0 条", report);
                Assert.Equal("(0 rows)", host.Run("sql select * from fl_member_info")[0]);
            }
        }

        [Fact]
        public void BackupCopiesTheDatabaseWithItsRows()
        {
            using (var host = new TestHost())
            {
                // Sending a message first puts wxid_a into fl_member_info, so the copy has a row
                // to check.
                host.Run("msg wxid_a 你好");
                var form = Open(host);
                var folder = Folder();
                host.OnUi(() => { TestHost.Find<TextBox>(form, "textBox_backup").Text = folder; return 0; });
                host.Click(TestHost.Find<Button>(form, "button_backup"));
                var copy = Directory.GetFiles(folder).Single();
                // The copy is named backup_ followed by fourteen digits, with a .db extension.
                Assert.Matches(@"backup_\d{14}\.db$", copy);
                // Opening the copy in its own session and reading wxid_a shows it is a readable
                // database that holds the row.
                var session = new Easy4net.Context.Session(copy);
                Assert.Equal("wxid_a", session.FindRow("select username from fl_member_info")["username"]);
                session.Close();
            }
        }
    }
}
