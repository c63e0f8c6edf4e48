// Stand-in for the host's toggle button: a click flips Checked.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UI.Framework.Controls
{
    public enum CheckStyle
    {
        CheckButton,
    }

    public class ButtonCheck : Control
    {
        private bool isChecked;

        public ButtonCheck()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint, true);
        }

        public CheckStyle CheckStyleX { get; set; }

        public bool Checked
        {
            get { return isChecked; }
            set { isChecked = value; Invalidate(); }
        }

        protected override void OnClick(EventArgs e)
        {
            Checked = !Checked;
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.FillRectangle(isChecked ? Brushes.SeaGreen : Brushes.Gray, ClientRectangle);
            TextRenderer.DrawText(e.Graphics, isChecked ? "开" : "关", Font, ClientRectangle, Color.White);
        }
    }
}
