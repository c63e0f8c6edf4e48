// Stand-in for the host's settings panel: a property grid that edits the bound object live.
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;

namespace UI.Framework.Controls
{
    public class SettingControl : UserControl
    {
        private readonly PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, PropertySort = PropertySort.Categorized };

        /// <summary>
        /// A list of strings is edited as text, one entry per line, by System.Design's own editor.
        /// </summary>
        static SettingControl()
        {
            TypeDescriptor.AddAttributes(typeof(List<string>), new EditorAttribute("System.Windows.Forms.Design.StringCollectionEditor, " + typeof(CollectionEditor).Assembly.FullName, typeof(UITypeEditor)));
        }

        public SettingControl()
        {
            Controls.Add(grid);
        }

        /// <summary>
        /// Shows the object's properties by category. The grid sizes its own label column, so
        /// labelWidth, the host panel's label width, is not needed here.
        /// </summary>
        public void Bind(object settings, int labelWidth)
        {
            grid.SelectedObject = settings;
        }
    }
}
