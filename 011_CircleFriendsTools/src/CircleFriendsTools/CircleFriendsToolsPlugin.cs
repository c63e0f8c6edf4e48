/*
 * Plug-in entry point. Start makes sure both tables exist, loads the shared Config and starts
 * MonitorThread's timer. ShowForm keeps a single MainForm open, and Stop stops the timer before
 * closing that form.
 */
using Api.Framework;
using Api.Framework.SDK;
using Easy4net.Context;
using System;
using Weixin.CircleTools;
using Weixin.CircleTools.Entitys;

namespace CircleFriendsTools
{
    public class CircleFriendsToolsPlugin : Plugin
    {
        /// <summary>
        /// Shared with the rest of the plug-in; it stays null until Start has read it.
        /// </summary>
        public static Config Config;
        private MainForm mainForm = null;

        public CircleFriendsToolsPlugin()
        {
            Logo = Weixin.CircleTools.Properties.Resources.朋友圈;
            Name = Weixin.CircleTools.Properties.Resources.PluginName;
            Note = Weixin.CircleTools.Properties.Resources.PluginNote;
        }

        public override void Start()
        {
            try
            {
                Session session = ApiClient.GetSession();
                // Tables are created only when missing, so existing rows are kept.
                if (!session.TableExist<fl_plugin_circletools_taskinfos>())
                    session.CreateTable<fl_plugin_circletools_taskinfos>();
                if (!session.TableExist<fl_plugin_circletools_tgw>())
                    session.CreateTable<fl_plugin_circletools_tgw>();
                Config = this.ReadConfig<Config>();
                // The task counts one-second ticks.
                MonitorThread.NewTimer<MonitorThread>(1, null);
            }
            catch (Exception ex)
            {
                // A failure here is only logged; if it happens before ReadConfig, Config stays
                // unset.
                this.OnLog(ex.Message);
            }
        }

        public override void ShowForm()
        {
            try
            {
                // A form the user closed has been disposed, so a new one is made.
                if (mainForm == null || mainForm.IsDisposed)
                {
                    mainForm = new MainForm();
                    mainForm.Show();
                }
                mainForm.TopMost = true;
                // Setting TopMost and then clearing it brings the window to the front without
                // pinning it above other windows.
                mainForm.TopMost = false;
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }
        }

        public override void Stop()
        {
            try
            {
                // The timer is stopped before the form is closed.
                MonitorThread.Close<MonitorThread>();
                if (mainForm != null)
                {
                    mainForm.CloseForm();
                    mainForm = null;
                }
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }
        }
    }
}
