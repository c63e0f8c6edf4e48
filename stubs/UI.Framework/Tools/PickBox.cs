// Stand-in for the host's control picker, which the poster designer of a window uses to move
// controls with the mouse.
using System.Drawing;
using System.Windows.Forms;

namespace UI.Framework.Tools
{
    public class PickBox
    {
        private Point start;

        /// <summary>
        /// Lets the user drag the control with the left mouse button to move it on its parent.
        /// </summary>
        public void WireControl(Control control)
        {
            control.Cursor = Cursors.SizeAll;
            control.MouseDown += (s, e) => { if (e.Button == MouseButtons.Left) start = e.Location; };
            control.MouseMove += (s, e) =>
            {
                if (e.Button == MouseButtons.Left) control.Location = new Point(control.Left + e.X - start.X, control.Top + e.Y - start.Y);
            };
        }
    }
}
