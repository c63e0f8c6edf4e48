using System;
using System.Drawing.Design;

namespace Weixin.TBCirclePromotion.Control
{
    /// <summary>
    /// Property-grid editor for the list of send time windows.
    /// </summary>
    class ArrayControl: UI.Framework.Entitys.PropertyGridEditStyle
    {
        public ArrayControl()
            : base()
        {
            this.UITypeEditorEditStyle = UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// 获取值被改变的文本
        /// </summary>
        /// <returns></returns>
        public override string GetValue()
        {
            // A fixed label is shown in place of the windows themselves.
            return "点击";
        }

        /// <summary>
        /// 给属性赋新值
        /// </summary>
        /// <param name="value"></param>
        public override void SetValue(object value)
        {
            // One window a line. Empty pieces are dropped.
            TBCirclePromotionPlugin.Config.SendTaskTimes = value.ToString().Split(new string[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
