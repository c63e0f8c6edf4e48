// Stand-in for DevExpress.XtraEditors: its editors as plain Windows Forms controls.
using DevExpress.XtraEditors.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Shows the standard Windows Forms message box rather than the skinned dialog that
    /// DevExpress's XtraMessageBox draws.
    /// </summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(text, caption, buttons, icon, defaultButton);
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

    /// <summary>
    /// The editor settings an XtraEditors control keeps in Properties.
    /// </summary>
    public class RepositoryItem : ISupportInitialize
    {
        private readonly Control owner;

        public RepositoryItem(Control owner)
        {
            this.owner = owner;
        }

        public List<string> Items { get; } = new List<string>();
        /// <summary>
        /// Buttons added here are kept but never drawn, whereas in DevExpress, Properties.Buttons
        /// puts those buttons on the editor.
        /// </summary>
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();

        public string Caption
        {
            get { return owner.Text; }
            set { owner.Text = value; }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject(this);
        }

        public AppearanceObject Appearance { get; }
    }

    public class AppearanceObject
    {
        private readonly Control owner;

        public AppearanceObject(Control owner)
        {
            this.owner = owner;
        }

        public AppearanceOptions Options { get; } = new AppearanceOptions();

        public Color ForeColor
        {
            get { return owner.ForeColor; }
            set { owner.ForeColor = value; }
        }
    }

    public class AppearanceOptions
    {
        /// <summary>
        /// UseForeColor is stored but never read, so ForeColor applies as soon as it is set; in
        /// DevExpress, the appearance color is used only while UseForeColor is true.
        /// </summary>
        public bool UseForeColor { get; set; }
    }

    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Properties = new RepositoryItem(this);
        }

        public RepositoryItem Properties { get; }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
        }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItem(this);
        }

        public RepositoryItem Properties { get; }
    }

    /// <summary>
    /// A drop-down of check boxes; its Text is the checked items joined by ", ", and setting it
    /// checks those items.
    /// </summary>
    public class CheckedComboBoxEdit : UserControl
    {
        /// <summary>
        /// The list sits on view inside the control at all times, whereas the DevExpress editor
        /// shows its items in a drop-down popup.
        /// </summary>
        private readonly CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        public CheckedComboBoxEdit()
        {
            Properties = new RepositoryItem(this);
            Controls.Add(list);
            Load += (s, e) => Fill();
        }

        public RepositoryItem Properties { get; }

        private void Fill()
        {
            if (list.Items.Count != Properties.Items.Count)
            {
                list.Items.Clear();
                list.Items.AddRange(Properties.Items.Cast<object>().ToArray());
            }
        }

        [Browsable(true)]
        public override string Text
        {
            get
            {
                Fill();
                return string.Join(", ", list.CheckedItems.Cast<object>());
            }
            set
            {
                Fill();
                var names = (value ?? "").Split(',').Select(n => n.Trim()).ToList();
                for (int i = 0; i < list.Items.Count; i++)
                    list.SetItemChecked(i, names.Contains(list.Items[i].ToString()));
            }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Combo,
    }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>
    /// The editors' error provider; the plug-ins use it through WinForms' ErrorProvider members.
    /// </summary>
    public class DXErrorProvider : ErrorProvider
    {
    }
}
