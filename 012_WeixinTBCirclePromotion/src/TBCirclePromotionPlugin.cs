/*
 * Entry point of the Taobao promotion plug-in. Start makes sure both plug-in tables exist, reads
 * the config into the static Config that the forms and the send thread share, and starts the
 * SendCircleFriendThread timer. ShowForm keeps one settings window, and Stop ends the timer and
 * closes that window. Every method logs its exceptions through OnLog instead of throwing them.
 */
using Api.Framework;
using Api.Framework.SDK;
using Easy4net.Context;
using System;
using Weixin.TBCirclePromotion.Entitys;

namespace Weixin.TBCirclePromotion
{
    public class TBCirclePromotionPlugin : Plugin
    {
        /// <summary>
        /// This stays null until Start reads it.
        /// </summary>
        public static Config Config;
        private MainForm mainForm = null;

        public TBCirclePromotionPlugin()
        {
            Logo = Properties.Resources.活动推广;
            Name = Properties.Resources.PluginName;
            Note = Properties.Resources.PluginNote;
        }

        public override void Start()
        {
            try
            {
                Session session = ApiClient.GetSession();
                // Tables are only created when missing, so stored goods and slots survive
                // restarts.
                if (!session.TableExist<fl_plugin_tbcirclepromotion_goodsinfos>())
                    session.CreateTable<fl_plugin_tbcirclepromotion_goodsinfos>();
                if (!session.TableExist<fl_plugin_tbcirclepromotion_tbtgw>())
                    session.CreateTable<fl_plugin_tbcirclepromotion_tbtgw>();
                // Config is read after the tables exist and before the timer starts. If an earlier
                // step throws, neither the config nor the timer is set up, and the error is only
                // logged.
                Config = this.ReadConfig<Config>();
                SendCircleFriendThread.NewTimer<SendCircleFriendThread>(60, null);
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }
        }

        public override void ShowForm()
        {
            try
            {
                // A window the user closed is disposed, so a new one is created; otherwise the
                // open one is reused.
                if (mainForm == null || mainForm.IsDisposed)
                {
                    mainForm = new MainForm();
                    mainForm.Show();
                }
                // Setting TopMost on and then off brings the window to the front without leaving
                // it always on top.
                mainForm.TopMost = true;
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
                // The timer is stopped before the window closes.
                SendCircleFriendThread.Close<SendCircleFriendThread>();
                if (mainForm != null)
                {
                    mainForm.CloseForm();
                    // Clearing the reference makes the next ShowForm create a new window.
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
