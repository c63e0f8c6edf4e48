// Stand-in for DevExpress.XtraEditors: its editors as plain Windows Forms controls.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }
    }

    public class SimpleButton : Button
    {
        public ImageOptions ImageOptions { get; }

        public SimpleButton()
        {
            ImageOptions = new ImageOptions(this);
            ImageAlign = ContentAlignment.MiddleLeft;
        }
    }

    public class ImageOptions
    {
        private readonly ButtonBase button;

        public ImageOptions(ButtonBase button)
        {
            this.button = button;
        }

        public Image Image
        {
            get { return button.Image; }
            set { button.Image = value; }
        }
    }
}
