/*
 * The tests drive the circle-promotion plug-in through a TestHost, one case per test. Start seeds
 * a CPS member, a robot slot and one pending goods row, and sets the plug-in's static Config to
 * gathering off with send windows around the current clock. Each test then changes Config where it
 * needs to, issues "tick" commands, and checks the printed lines, the goods table and Config.
 * Config is static, so every test must set after Start whatever it relies on rather than inherit
 * it from another test.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Weixin.TBCirclePromotion;
using Xunit;

namespace Backend.Tests
{
    public class TBCirclePromotionTests
    {
        /// <summary>
        /// Builds an "HH:mm-HH:mm" range from offsets in minutes against the current clock; at
        /// 10:30, Window(-60, 1) gives "09:30-10:31".
        /// </summary>
        static string Window(int fromMinutes, int toMinutes) =>
            DateTime.Now.AddMinutes(fromMinutes).ToString("HH:mm") + "-" + DateTime.Now.AddMinutes(toMinutes).ToString("HH:mm");

        /// <summary>
        /// A robot slot, one stored goods pending and gathering off; the window covers now.
        /// </summary>
        static TestHost Start()
        {
            var host = new TestHost();
            // The goods row has state 1 and a cur_time of now, which the later tests count on as a
            // fresh pending item.
            host.Run("sql insert into fl_cps_member (cpstype, username) values (1, 'tb_main')",
                "sql insert into fl_plugin_tbcirclepromotion_tbtgw (robot_id, pid_cps_name, pid, pid_name, onoff) values (1, 'tb_main', 'mm_11_22_33', '圈', 0)",
                "sql insert into fl_plugin_tbcirclepromotion_goodsinfos (goods_id, state, cur_time, goods_source) values ('610000000001', 1, '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', 1)");
            // With gathering off, the single seeded goods row is all a tick can post.
            TBCirclePromotionPlugin.Config.Switch = Api.Framework.Enums.SwitchType.关闭;
            // Both windows contain the current time; the second spans only four minutes around it.
            TBCirclePromotionPlugin.Config.SendTaskTimes = new[] { Window(-60, 1), Window(-2, 2) };
            return host;
        }

        [Fact]
        public void PendingGoodsArePostedWithImagesAndComment()
        {
            using (var host = Start())
            {
                var output = host.Run("tick");
                // The moment is its text plus one image entry whose path ends in a six-character
                // qr_ file name.
                Assert.Matches(@"^-> moment: 今日好物推荐，券后更便宜！\r?\n\[图片=[^\]]+qr_\w{6}\.png\]$", output[0]);
                // The comment is attached to the new moment, whose id has at least fifteen digits.
                Assert.Matches(@"^-> comment \d{15,}: 打开图片扫码领券购买$", output[1]);
                // Posting moves the goods row from state 1 to state 2.
                Assert.Equal("state=2", host.Run("sql select state from fl_plugin_tbcirclepromotion_goodsinfos")[0]);
                Assert.True(DateTime.Now - TBCirclePromotionPlugin.Config.RecordSendTime < TimeSpan.FromMinutes(1));
                // RecordSendTime must be stored, since it still reads as recent after the plug-ins
                // restart on the same database.
                host.Restart();
                Assert.True(DateTime.Now - TBCirclePromotionPlugin.Config.RecordSendTime < TimeSpan.FromMinutes(1));
            }
        }

        [Fact]
        public void NothingIsPostedOutsideTheWindowsOrTooSoon()
        {
            using (var host = Start())
            {
                // One window lies in the past, one entry is empty and one lies ahead, so no window
                // covers now and the empty entry must not count as one.
                TBCirclePromotionPlugin.Config.SendTaskTimes = new[] { Window(-90, -80), "", Window(10, 20) };
                Assert.Empty(host.Run("tick"));
                TBCirclePromotionPlugin.Config.SendTaskTimes = new[] { Window(-60, 10) };
                // Now inside a window, but a send recorded ten minutes ago makes the tick post
                // nothing.
                TBCirclePromotionPlugin.Config.RecordSendTime = DateTime.Now.AddMinutes(-10);
                Assert.Empty(host.Run("tick"));
            }
        }

        [Fact]
        public void GatheringAddsGoodsWhenFewArePending()
        {
            using (var host = Start())
            {
                TBCirclePromotionPlugin.Config.Switch = Api.Framework.Enums.SwitchType.开启;
                TBCirclePromotionPlugin.Config.SendTaskTimes = new string[0];
                // Before any tick there is still only the seeded row, so turning gathering on does
                // not add goods by itself.
                Assert.Equal("(1 rows)", host.Run("sql select goods_id from fl_plugin_tbcirclepromotion_goodsinfos").Last());
                // With every row marked sent, no goods are pending and the next tick has to
                // gather.
                host.Run("sql update fl_plugin_tbcirclepromotion_goodsinfos set state = 2");
                TBCirclePromotionPlugin.Config.SendTaskTimes = new[] { Window(-60, 10) };
                host.Run("tick");
                // The tick adds goods 610000000002 as pending and leaves the sent row at state 2.
                Assert.Equal(new[] { "goods_id=610000000001 | state=2", "goods_id=610000000002 | state=1", "(2 rows)" },
                    host.Run("sql select goods_id, state from fl_plugin_tbcirclepromotion_goodsinfos order by goods_id"));
            }
        }

        [Fact]
        public void GoodsOlderThanFifteenDaysAreDeleted()
        {
            using (var host = Start())
            {
                // A cur_time sixteen days back puts the row past the age limit, so the same tick
                // deletes it.
                host.Run("sql update fl_plugin_tbcirclepromotion_goodsinfos set cur_time = '" + DateTime.Today.AddDays(-16).ToString("yyyy-MM-dd HH:mm:ss") + "'", "tick");
                Assert.Equal("(0 rows)", host.Run("sql select * from fl_plugin_tbcirclepromotion_goodsinfos").Last());
            }
        }

        [Fact]
        public void WindowEditsTheSendWindowsThatSurviveRestart()
        {
            using (var host = Start())
            {
                host.Run("show 天猫推广(机器人)");
                var form = host.OpenForm<MainForm>();
                // The trailing newline in the edited text yields no empty third window.
                host.EditInGrid(form, "01.发送时间段", "08:00-12:00\n14:00-18:00\n");
                Assert.Equal(new[] { "08:00-12:00", "14:00-18:00" }, TBCirclePromotionPlugin.Config.SendTaskTimes);
                host.OnUi(() => { form.Close(); return 0; });
                // The edited windows must be stored, because Config is read back after the
                // restart.
                host.Restart();
                Assert.Equal(new[] { "08:00-12:00", "14:00-18:00" }, TBCirclePromotionPlugin.Config.SendTaskTimes);
            }
        }
    }
}
