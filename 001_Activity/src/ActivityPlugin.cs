/*
 * Sets the plugin's logo, name and note from resources, and lets the host show its main window.
 * Start makes sure the fl_plugin_activity_info table exists, loads the settings into a static
 * field, then subscribes to IM events. Stop removes that subscription and closes the window.
 */
using Api.Framework.SDK;
using System;
using Activity.Properties;
using Easy4net.Context;
using Api.Framework.Enums;
using Api.Framework;
using Activity.Entitys;
using Easy4net.DBUtility;
using System.Timers;

namespace Activity
{
    /// <summary>
    /// 插件级别类，必须继承自Api.Framework.SDK.Plugin
    /// </summary>
    public class ActivityPlugin : Plugin
    {
        /// <summary>
        /// Shared by every instance and null until Start has run; each Start replaces it with a
        /// fresh read.
        /// </summary>
        public static Config Config;

        /// <summary>
        /// 构造函数，给显式字段初始化
        /// </summary>
        public ActivityPlugin()
        {
            this.Logo = Resources.活动;
            Name = Resources.PluginName;
            Note = Resources.PluginNote;
        }

        private MainForm mainForm = null;

        public override void ShowForm()
        {
            // A closed form is disposed and cannot be shown again, so a new one is built; a form
            // that is still open is only brought to the front.
            if (mainForm == null || mainForm.IsDisposed)
            {
                mainForm = new MainForm();
                mainForm.Show();
            }
            mainForm.Activate();
        }
        public override void Start()
        {
            Session session = Api.Framework.ApiClient.GetSession();
            //检测是否存在 活动记录 表
            if (!session.TableExist<fl_plugin_activity_info>())
            {
                session.CreateTable<fl_plugin_activity_info>();
            }
            Config = this.ReadConfig<Config>();
            SDK.ReciveIMEvent += SDK_ReciveIMEvent;
        }

        public override void Stop()
        {
            try
            {
                // Unsubscribing first means no event arrives after shutdown begins; any exception
                // here is only logged, not rethrown.
                SDK.ReciveIMEvent -= SDK_ReciveIMEvent;
                if (mainForm != null)
                {
                    mainForm.CloseForm();
                    // Cleared so the next ShowForm builds a new form.
                    mainForm = null;
                }
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }
        }

        #region 处理消息
        /// <summary>
        /// 接受IM事件
        /// </summary>
        private void SDK_ReciveIMEvent(object sender, ReciveIMEvent e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }
        }
        #endregion

    }
}
