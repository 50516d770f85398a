/*
 * Shows the languages found as XML files in the Languages folder and returns the one picked. Each
 * file name is taken as a language code and wrapped in LanguageItem, whose display text is its
 * culture's native name plus the code. The caller sets currentlang after construction to preselect
 * a language, shows the dialog, then reads currentlang. Double-clicking an item or pressing OK
 * closes with OK.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace NorviTra.AidForm
{
    /// <summary>
    /// Lists the shipped languages (the Languages\*.xml files beside the program); currentlang is
    /// the chosen language code, in and out.
    /// </summary>
    public class LanguageDialog : Form
    {
        /// <summary>
        /// With IntegralHeight off, the docked list fills its space exactly instead of shrinking to
        /// whole rows.
        /// </summary>
        readonly ListBox languageList = new ListBox { Name = "languageList", Dock = DockStyle.Fill, IntegralHeight = false };

        public string currentlang
        {
            // With nothing selected, the value last set is returned unchanged, so a code that has
            // no file survives the dialog.
            get { return languageList.SelectedItem == null ? lang : ((LanguageItem)languageList.SelectedItem).Code; }
            // The match is on display text, so NameOf must give the same string as
            // LanguageItem.ToString. An unknown code finds nothing, the index becomes -1, and the
            // selection is cleared.
            set { lang = value; languageList.SelectedIndex = languageList.FindStringExact(LanguageItem.NameOf(value)); }
        }
        string lang;

        public LanguageDialog()
        {
            Name = "LanguageDialog";
            Text = "Language";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(280, 200);
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages");
            // A missing folder leaves the list empty. Each file name without .xml is taken as a
            // code, so en-US.xml gives en-US.
            if (Directory.Exists(folder))
                foreach (string file in Directory.GetFiles(folder, "*.xml"))
                    languageList.Items.Add(new LanguageItem(Path.GetFileNameWithoutExtension(file)));
            var okButton = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30, Padding = new Padding(3) };
            buttons.Controls.Add(okButton);
            buttons.Controls.Add(cancelButton);
            Controls.Add(languageList);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            // Double-click closes with OK only when an item is selected.
            languageList.DoubleClick += (s, e) => { if (languageList.SelectedItem != null) DialogResult = DialogResult.OK; };
            MultiLingual.Localization.RefreshFormLanguage(this);
        }

        /// <summary>A language code shown by its own name, e.g. zh-CN as 中文(中国).</summary>
        class LanguageItem
        {
            public readonly string Code;
            public LanguageItem(string code) { Code = code; }
            public static string NameOf(string code)
            {
                // A code the runtime does not know throws ArgumentException
                // (CultureNotFoundException derives from it), and the bare code is shown instead.
                try { return new CultureInfo(code).NativeName + " (" + code + ")"; }
                catch (ArgumentException) { return code; }
            }
            /// <summary>
            /// The ListBox shows items by ToString, so each entry reads as its native name followed
            /// by the code.
            /// </summary>
            public override string ToString() { return NameOf(Code); }
        }
    }
}
