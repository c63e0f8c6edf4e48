// Stand-in for the host's base of property-grid editors: a modal text editor whose text goes to
// SetValue, with GetValue() shown in the cell.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;

namespace UI.Framework.Entitys
{
    public abstract class PropertyGridEditStyle : UITypeEditor
    {
        public UITypeEditorEditStyle UITypeEditorEditStyle { get; set; } = UITypeEditorEditStyle.Modal;

        public abstract string GetValue();

        public abstract void SetValue(object value);

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle;
        }

        /// <summary>
        /// Edits the value as text, one item a line for a list; the property then holds what
        /// SetValue made of it.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var text = value is IEnumerable items && !(value is string) ? string.Join("\r\n", items.Cast<object>()) : Convert.ToString(value);
            var edited = new PropertyGridRichText().EditValue(context, provider, text) as string;
            if (edited == text) return value;
            SetValue(edited);
            return context?.PropertyDescriptor != null ? context.PropertyDescriptor.GetValue(context.Instance) : value;
        }

        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override void PaintValue(PaintValueEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, GetValue(), SystemFonts.DefaultFont, e.Bounds, Color.Blue);
        }
    }
}
