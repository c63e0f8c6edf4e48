/*
 * Hosts the backup tool as a plugin: Start loads the shared Config, ShowForm creates or reuses a
 * single MainForm, and Stop closes and drops it, with failures logged through OnLog rather than
 * thrown.
 */
using System;
using Api.Framework.SDK;
using BackupAndImport;

namespace DataDocking
{
    public class DataDockingPlugin : Plugin
    {
        public DataDockingPlugin()
        {
            this.Logo = BackupAndImport.Properties.Resources.备份与导入;
            this.Name = BackupAndImport.Properties.Resources.PluginName;
            this.Note = BackupAndImport.Properties.Resources.PluginNote;
        }

        MainForm mainForm = null;
        public override void Start()
        {
            try
            {
                // If reading fails, Config keeps its earlier value, null on a first start.
                Config = this.ReadConfig<Config>();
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
                // A disposed form cannot be shown again, so it is replaced.
                if (mainForm == null || mainForm.IsDisposed)
                {
                    mainForm = new MainForm();
                    mainForm.Show();
                }
                // Turning TopMost on then off brings the window forward without pinning it above
                // others.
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
                if (mainForm != null)
                {
                    mainForm.CloseForm();
                    // Clearing the field lets a later ShowForm build a fresh form.
                    mainForm = null;
                }
            }
            catch (Exception ex)
            {
                this.OnLog(ex.Message);
            }
        }


        /// <summary>
        /// This is shared by every instance and is loaded by Start.
        /// </summary>
        public static Config Config = null;
    }

    [ConfigAttribute(Name = "插件-数据对接-配置")]
    public class Config
    {

    }
}
