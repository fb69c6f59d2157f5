// A small stand-in for the DevExpress WinForms controls used by the network manager client, written from its callers.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    public enum StringId
    {
        XtraMessageBoxOkButtonText,
        XtraMessageBoxCancelButtonText,
        XtraMessageBoxYesButtonText,
        XtraMessageBoxNoButtonText,
    }

    /// <summary>Gives the captions of the message box buttons; set Active to a subclass to translate them.</summary>
    public class Localizer
    {
        public static Localizer Active { get; set; } = new Localizer();

        public virtual string GetLocalizedString(StringId id)
        {
            switch (id)
            {
                case StringId.XtraMessageBoxOkButtonText: return "OK";
                case StringId.XtraMessageBoxCancelButtonText: return "Cancel";
                case StringId.XtraMessageBoxYesButtonText: return "Yes";
                case StringId.XtraMessageBoxNoButtonText: return "No";
            }
            return id.ToString();
        }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>A modal XtraForm with the message, an optional icon and buttons captioned by Localizer.Active.</summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) => Show(text, "");

        public static DialogResult Show(string text, string caption) => Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None);

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            DialogResult[] aResults;
            switch (buttons)
            {
                case MessageBoxButtons.OK: aResults = new[] { DialogResult.OK }; break;
                case MessageBoxButtons.OKCancel: aResults = new[] { DialogResult.OK, DialogResult.Cancel }; break;
                case MessageBoxButtons.YesNo: aResults = new[] { DialogResult.Yes, DialogResult.No }; break;
                case MessageBoxButtons.YesNoCancel: aResults = new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }; break;
                // Other button sets, such as AbortRetryIgnore, throw in this stub, whereas
                // XtraMessageBox shows them with their own buttons.
                default: throw new NotSupportedException(buttons.ToString());
            }
            Icon kIcon = icon == MessageBoxIcon.Hand ? SystemIcons.Hand : icon == MessageBoxIcon.Question ? SystemIcons.Question
                       : icon == MessageBoxIcon.Exclamation ? SystemIcons.Exclamation : icon == MessageBoxIcon.Asterisk ? SystemIcons.Asterisk : null;

            using (var kForm = new XtraForm())
            {
                kForm.Text = caption;
                kForm.FormBorderStyle = FormBorderStyle.FixedDialog;
                kForm.MaximizeBox = kForm.MinimizeBox = kForm.ShowInTaskbar = false;
                kForm.StartPosition = FormStartPosition.CenterScreen;

                int x = 12;
                if (kIcon != null)
                {
                    kForm.Controls.Add(new PictureBox { Image = kIcon.ToBitmap(), Bounds = new Rectangle(12, 12, 32, 32) });
                    x = 56;
                }
                var kLabel = new LabelControl { AutoSizeMode = LabelAutoSizeMode.None, Text = text, Location = new Point(x, 12) };
                kLabel.Size = TextRenderer.MeasureText(text, kLabel.Font, new Size(420, 0), TextFormatFlags.WordBreak) + new Size(4, 4);
                kForm.Controls.Add(kLabel);

                int iTop = Math.Max(kLabel.Bottom, kIcon != null ? 44 : 0) + 16;
                int iWidth = Math.Max(kLabel.Right + 12, aResults.Length * 88 + 12);
                kForm.ClientSize = new Size(iWidth, iTop + 38);
                for (int i = 0; i < aResults.Length; i++)
                {
                    DialogResult eResult = aResults[i];
                    StringId eId = eResult == DialogResult.OK ? StringId.XtraMessageBoxOkButtonText
                                 : eResult == DialogResult.Yes ? StringId.XtraMessageBoxYesButtonText
                                 : eResult == DialogResult.No ? StringId.XtraMessageBoxNoButtonText : StringId.XtraMessageBoxCancelButtonText;
                    var kButton = new SimpleButton
                    {
                        Text = Localizer.Active.GetLocalizedString(eId),
                        DialogResult = eResult,
                        Bounds = new Rectangle(iWidth - (aResults.Length - i) * 88, iTop, 80, 26),
                    };
                    kForm.Controls.Add(kButton);
                    if (i == 0) kForm.AcceptButton = kButton;
                    if (eResult == DialogResult.Cancel || aResults.Length == 1) kForm.CancelButton = kButton;
                }
                return kForm.ShowDialog();
            }
        }
    }
}
