// Stand-in for the host's settings panel: a property grid that edits the bound object live.
using System.Windows.Forms;

namespace UI.Framework.Controls
{
    public class SettingControl : UserControl
    {
        private readonly PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, PropertySort = PropertySort.Categorized };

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
