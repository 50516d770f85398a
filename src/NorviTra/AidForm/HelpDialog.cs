/*
 * Builds a fixed help dialog that lists each keyboard shortcut beside its localized description,
 * with the customer code and program version at the bottom and a single OK button. Shortcut
 * descriptions are looked up row by row in the current default language, and the control texts are
 * then refreshed by name.
 */
using System;
using System.Windows.Forms;
using MultiLingual;

namespace NorviTra.AidForm
{
    /// <summary>
    /// Help (Ctrl+H): the keyboard shortcuts MainForm handles (HandleKeyDown, ProcessCmdKey) and the
    /// program version. Texts come from the language file (key Help_ + action).
    /// </summary>
    public class HelpDialog : Form
    {
        /// <summary>
        /// Each row pairs the key text, shown as it is, with the action name that forms the
        /// language key; "Open" looks up Help_Open.
        /// </summary>
        static readonly string[,] Shortcuts =
        {
            { "Ctrl+O", "Open" }, { "Ctrl+S", "SaveAs" }, { "Ctrl+P", "PrintPreview" },
            { "Ctrl+A", "SelectAll" }, { "Ctrl+X", "Cut" }, { "Ctrl+C", "Copy" }, { "Ctrl+V", "Paste" },
            { "Ctrl+Z", "Undo" }, { "Ctrl+Y", "Redo" }, { "Delete", "Delete" }, { "Esc", "Cancel" },
            { "← ↑ → ↓", "Move" }, { "Ctrl+H", "Help" }
        };

        public HelpDialog()
        {
            Name = "HelpDialog";
            Text = "Help";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(380, 330);
            var list = new ListView { Name = "shortcutList", View = View.Details, Dock = DockStyle.Fill, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.None };
            // Two unnamed columns of 100 and 260 pixels fit within the 380-pixel client width,
            // with the header hidden.
            list.Columns.Add("", 100);
            list.Columns.Add("", 260);
            for (int i = 0; i < Shortcuts.GetLength(0); i++)
                list.Items.Add(new ListViewItem(new[] { Shortcuts[i, 0], Localization.GetText(Default._DefaultLanguage, "Help_" + Shortcuts[i, 1]) }));
            var versionLabel = new Label { Name = "versionLabel", Dock = DockStyle.Bottom, Height = 24, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
            versionLabel.Text = Default.CustomerCode + " " + new DrawToolLib.LabelFileInfo().VersionNumber;
            var okButton = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            // The list is added first because docking is applied from the last-added control. The
            // button takes the bottom edge, the version label sits above it, and the list fills
            // the rest.
            Controls.Add(list);
            Controls.Add(versionLabel);
            Controls.Add(okButton);
            // Both Enter and Esc press OK, which closes the dialog.
            AcceptButton = CancelButton = okButton;
            Localization.RefreshFormLanguage(this);
        }
    }
}
