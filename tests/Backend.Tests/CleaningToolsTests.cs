/*
 * Runs the cleaning plug-in in a separate process on a faked night-time clock. It checks that
 * cached files and rows older than each table's cutoff are removed and that contacts carrying a
 * v1_ value are deleted. It also checks that a settings change made in the window survives a
 * restart.
 */
using CleaningTools;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The cleaning runs only at night, so the host runs under faketime.
    /// </summary>
    public class CleaningToolsTests
    {
        [Fact]
        public void NightlyCleaningEmptiesCacheAndDeletesOldRows()
        {
            using (var host = new TestHost())
            {
                // The Cache folder next to the test binaries, given a nested file so that emptying
                // it has to recurse.
                var cache = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cache");
                Directory.CreateDirectory(Path.Combine(cache, "sub"));
                File.WriteAllText(Path.Combine(cache, "sub", "a.jpg"), "x");
                // The two log tables are created here, while the message table is filled as it
                // already stands.
                host.Run("sql create table fl_plugin_autoanswer_log (id integer primary key, datetime text)",
                    "sql create table fl_plugin_userfission_applyfriend_info (id integer primary key, crt_time text)",
                    "sql insert into fl_plugin_autoanswer_log (datetime) values ('2026-12-06 10:00:00'), ('2026-12-08 10:00:00')",
                    "sql insert into fl_plugin_userfission_applyfriend_info (crt_time) values ('2026-12-06 10:00:00'), ('2026-12-08 10:00:00')",
                    "sql insert into fl_plugin_messagesupervises_messinfo (member_id, send_time) values (1, '2026-12-10 10:00:00'), (1, '2026-12-12 10:00:00')");
                // Two ticks at the faked time still print the completion line only once.
                var output = host.RunProcess("2026-12-14 02:31:00", "tick", "tick");
                Assert.Single(output, "[清理专家] 清理管家：定时清理执行完毕!");
                // The folder itself stays; only its contents are removed.
                Assert.True(Directory.Exists(cache));
                Assert.Empty(Directory.GetFileSystemEntries(cache));
                // The older row of each pair goes: rows eight and four days before the faked time
                // are deleted, and those six and two days before it stay.
                Assert.Equal(new[] { "datetime=2026-12-08 10:00:00", "(1 rows)", "crt_time=2026-12-08 10:00:00", "(1 rows)", "send_time=2026-12-12 10:00:00", "(1 rows)" },
                    host.Run("sql select datetime from fl_plugin_autoanswer_log", "sql select crt_time from fl_plugin_userfission_applyfriend_info", "sql select send_time from fl_plugin_messagesupervises_messinfo"));
            }
        }

        [Fact]
        public void ZombieContactsAreDeletedOnceEach()
        {
            using (var host = new TestHost())
            {
                // Switches friend deletion on, sets cleansleep to 1, and puts the last deletion
                // eight days before the faked time.
                host.Run("sql update fl_config set value = json_set(value, '$.switch_delete_friend', json('true'), '$.cleansleep', 1, '$.delete_friend_lastTime', '2026-12-06 02:10:00') where name = '插件-清理专家-配置'");
                // Only the two plain contacts carrying a v1_ value are deleted; the friend without
                // one, the chatroom and fmessage are left alone.
                var output = host.RunProcess("2026-12-14 02:31:00", "contact wxid_z1 僵尸一 v1_t1", "contact wxid_z2 僵尸二 v1_t2", "contact wxid_ok 好友",
                    "contact 5@chatroom 群 v1_t3", "contact fmessage 朋友推荐 v1_t4", "tick", "#wait 3", "tick", "#wait 1");
                Assert.Equal(new[] { "-> delete friend wxid_z1", "-> delete friend wxid_z2" }, output.Where(l => l.StartsWith("-> ")));
                // The last deletion time moves to the faked day.
                Assert.StartsWith("2026-12-14 0", CleaningPlugin.Config.delete_friend_lastTime);
            }
        }

        [Fact]
        public void SettingsWindowChangeSurvivesRestart()
        {
            using (var host = new TestHost())
            {
                host.Run("show 清理专家");
                var form = host.OpenForm<MainForm>();
                // Sets autocleanday to 3 in the property grid, as a user would.
                host.SetInGrid(form, "autocleanday", 3);
                host.OnUi(() => { form.Close(); return 0; });
                host.Restart();
                Assert.Equal(3, CleaningPlugin.Config.autocleanday);
            }
        }
    }
}
