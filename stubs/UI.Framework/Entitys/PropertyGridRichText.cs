// Stand-in for the host's multi-line text editor of the property grid.
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace UI.Framework.Entitys
{
    public class PropertyGridRichText : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (var form = new Form { Text = context?.PropertyDescriptor?.DisplayName, Width = 480, Height = 320, StartPosition = FormStartPosition.CenterParent })
            {
                var box = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Both, AcceptsReturn = true, Text = value as string ?? "" };
                var ok = new Button { Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                form.Controls.Add(box);
                form.Controls.Add(ok);
                form.AcceptButton = null;
                return form.ShowDialog() == DialogResult.OK ? ToLines(box.Text) : value;
            }
        }

        /// <summary>
        /// Lines end in \r\n, as the plug-ins split them.
        /// </summary>
        public static string ToLines(string text)
        {
            return Regex.Replace(text ?? "", @"\r?\n", "\r\n");
        }
    }
}
