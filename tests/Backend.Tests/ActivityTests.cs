/*
 * Checks that starting the host creates the activity plugin's table with the switch on, and that
 * setting the grid entry 抽奖开关 to 关 in the plugin window keeps it off after the window is closed
 * and the host restarted.
 */
using Activity;
using Api.Framework.Enums;
using Xunit;

namespace Backend.Tests
{
    public class ActivityTests
    {
        [Fact]
        public void StartCreatesTableAndWindowChangeSurvivesRestart()
        {
            using (var host = new TestHost())
            {
                // The sql command prints each row as column=value pairs, so this first line
                // matches only when the table exists.
                Assert.Equal("name=fl_plugin_activity_info", host.Run("sql select name from sqlite_master where name = 'fl_plugin_activity_info'")[0]);
                Assert.Equal(SwitchType.ON, ActivityPlugin.Config.ActivityOnOff);
                host.Run("show 活动");
                var form = host.OpenForm<MainForm>();
                host.SetInGrid(form, "抽奖开关", SwitchType.关);
                host.OnUi(() => { form.Close(); return 0; });
                // Restart reloads the plugin, so the assertion below reads the saved setting
                // rather than the value set in the window.
                host.Restart();
                Assert.Equal(SwitchType.关, ActivityPlugin.Config.ActivityOnOff);
            }
        }
    }
}
