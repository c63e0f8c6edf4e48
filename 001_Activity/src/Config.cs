/*
 * Holds the plugin settings that the host loads through ReadConfig; the attributes give the
 * property grid each setting's category, label, default, description and editor.
 */
using Api.Framework;
using Api.Framework.Enums;
using Api.Framework.SDK;
using System.ComponentModel;
using System.Drawing.Design;
using UI.Framework.Entitys;

namespace Activity
{
    [Api.Framework.SDK.Config(
      Name = "插件-活动-配置")]  //插件名称
    public class Config
    {
        public Config()
        {
            // Set here as well, so a newly built Config matches its DefaultValue of ON.
            this.ActivityOnOff = SwitchType.ON;
        }

        /// <summary>
        /// 抽奖开关
        /// </summary>
        [Category("1）、抽奖活动设置"), DisplayName("抽奖开关"), DefaultValue(SwitchType.ON), Description("支持变量：[机器人账号]、[机器人昵称]、[账号]、[昵称]")]
        [Editor(typeof(PropertyGridRichText), typeof(UITypeEditor))]
        public SwitchType ActivityOnOff { get; set; }
    }
}
