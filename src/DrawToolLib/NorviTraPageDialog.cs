/*
 * Builds a dialog that shows a LabelPage as label/text box pairs, lets the user edit it, and
 * validates the entries on OK. The constructor fills the grid from Fields, converts the given
 * pixel size to the page width and height, shows the page, and applies the language texts.
 * ShowPage and OnOkClick read and write LabelPage properties by reflection, using the field names
 * as property names. OK works on a copy, so the stored page and _LabelName change only when every
 * number is valid. The caller reads LabelPage and _LabelName after DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using PublicTool.HeplerClass;

namespace DrawToolLib
{
    /// <summary>
    /// The label page settings: name, size and unit, rows and columns, spacing, margins.
    /// Texts come from the language file by control name (Localization.RefreshFormLanguage).
    /// </summary>
    public class NorviTraPageDialog : Form
    {
        const string Millimetre = "mm";
        // Label/field names, in the order they are laid out; the first text is the fallback when the language file has none.
        static readonly string[][] Fields =
        {
            new[] { "LabelName", "Label name" }, new[] { "LabelWidth", "Width" }, new[] { "LabelHeight", "Height" },
            new[] { "Unit", "Unit" }, new[] { "Rows", "Columns" }, new[] { "Columns", "Rows" },
            new[] { "RowSpacing", "Column spacing" }, new[] { "ColumnSpacing", "Row spacing" },
            new[] { "LeftMargin", "Left margin" }, new[] { "RightMargin", "Right margin" },
            new[] { "UpperMargin", "Top margin" }, new[] { "LowerMargin", "Bottom margin" }
        };
        /// <summary>
        /// Two columns, filled in Controls.Add order: a label then an input for each field, then OK
        /// and Cancel.
        /// </summary>
        TableLayoutPanel table = new TableLayoutPanel();
        ComboBox unitBox = new ComboBox();
        /// <summary>
        /// Replaced only by a validated copy in OnOkClick or by a copy in the setter; never edited
        /// in place.
        /// </summary>
        LabelPage labelPage = new LabelPage();

        public NorviTraPageDialog(Size size, string name)
        {
            Name = "NorviTraPageDialog";
            Text = "Label settings";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            table.ColumnCount = 2;
            table.AutoSize = true;
            table.Padding = new Padding(8);
            unitBox.DropDownStyle = ComboBoxStyle.DropDownList;
            // Index 0 is millimetres and index 1 inches; ShowPage and OnOkClick depend on that
            // order.
            unitBox.Items.AddRange(new object[] { Millimetre, MultiLingual.PublicLanguage._inch ?? "inch" });
            foreach (string[] field in Fields)
            {
                // The lblPage and txt name prefixes are how Field, the error message and the
                // language refresh find these controls later.
                table.Controls.Add(new Label { Name = "lblPage" + field[0], Text = field[1], AutoSize = true, Anchor = AnchorStyles.Left });
                // The Unit row reuses the single unitBox; every other field gets a new TextBox.
                Control input = field[0] == "Unit" ? (Control)unitBox : new TextBox();
                input.Name = "txt" + field[0];
                input.Width = 160;
                table.Controls.Add(input);
            }
            // Cancel closes through its DialogResult. OK has none, so the dialog stays open until
            // OnOkClick sets the result after validation.
            Button ok = new Button { Name = "btnPageOK", Text = "OK" }, cancel = new Button { Name = "btnPageCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.Click += OnOkClick;
            table.Controls.Add(ok);
            table.Controls.Add(cancel);
            Controls.Add(table);
            AcceptButton = ok;
            CancelButton = cancel;
            _LabelName = name;
            // The pixel size is scaled by 8 / XmlDocumentHelper.Dpi, rounded to two decimals and
            // kept at 1 or more, so validation on OK does not reject it.
            labelPage.LabelWidth = Math.Max(1, Math.Round(size.Width * 8m / XmlDocumentHelper.Dpi, 2));
            labelPage.LabelHeight = Math.Max(1, Math.Round(size.Height * 8m / XmlDocumentHelper.Dpi, 2));
            ShowPage();
            // Runs last, so the language texts replace the fallback texts set above, matched by
            // control name.
            MultiLingual.Localization.RefreshFormLanguage(this);
        }

        /// <summary>
        /// The settings shown; after OK, the settings entered (Note set for the unit).
        /// </summary>
        public LabelPage LabelPage
        {
            get { return labelPage; }
            // The given page is copied, so edits in the dialog never reach the caller's object;
            // the fields are refreshed at once.
            set { labelPage = value.Clone(); ShowPage(); }
        }

        /// <summary>
        /// Millimetres per inch: LabelPage.Note for an inch page.
        /// </summary>
        public decimal inch { get { return 25.4m; } }

        public string _LabelName { get; private set; }

        Control Field(string name)
        {
            // Looks only at the table's direct controls, so every input must be added to table
            // under its "txt" name.
            return table.Controls["txt" + name];
        }

        void ShowPage()
        {
            Field("LabelName").Text = _LabelName;
            // Any unit other than the language's inch text shows as millimetres.
            unitBox.SelectedIndex = labelPage.Unit == MultiLingual.PublicLanguage._inch ? 1 : 0;
            foreach (string[] field in Fields)
            {
                if (field[0] != "LabelName" && field[0] != "Unit")
                    Field(field[0]).Text = Convert.ToString(typeof(LabelPage).GetProperty(field[0]).GetValue(labelPage, null), CultureInfo.CurrentCulture);
            }
        }

        void OnOkClick(object sender, EventArgs e)
        {
            // Works on a copy, so a rejected field leaves the stored page untouched even when
            // earlier fields were valid.
            LabelPage page = labelPage.Clone();
            foreach (string[] field in Fields)
            {
                if (field[0] == "LabelName" || field[0] == "Unit")
                    continue;
                decimal value;
                var property = typeof(LabelPage).GetProperty(field[0]);
                // Width, height and every int property (rows, columns) must be above zero. The
                // decimal spacing and margins may be zero but not negative.
                bool isSize = field[0] == "LabelWidth" || field[0] == "LabelHeight" || property.PropertyType == typeof(int);
                // Sizes, rows and columns must be numbers above zero; spacing and margins may be zero.
                if (!decimal.TryParse(Field(field[0]).Text, NumberStyles.Number, CultureInfo.CurrentCulture, out value)
                    || (isSize ? value <= 0 : value < 0) || (property.PropertyType == typeof(int) && value != decimal.Truncate(value)))
                {
                    // Only the first invalid field is reported, with its label text, and focus
                    // moves to it; the dialog stays open.
                    MessageBoxEx.Show(this, MultiLingual.Localization.GetText(MultiLingual.Default._DefaultLanguage, "_PageValueInvalid") + " " + table.Controls["lblPage" + field[0]].Text);
                    Field(field[0]).Focus();
                    return;
                }
                // int properties get the decimal cast to int, which is exact because fractions
                // were rejected above. "3" sets 3, while "2.5" never gets here.
                property.SetValue(page, property.PropertyType == typeof(int) ? (object)(int)value : value, null);
            }
            page.Unit = unitBox.SelectedIndex == 1 ? MultiLingual.PublicLanguage._inch : Millimetre;
            // Note is the inch property's 25.4 for an inch page and 1 for millimetres.
            page.Note = unitBox.SelectedIndex == 1 ? inch : 1;
            labelPage = page;
            // A blank or all-space name keeps the previous name; otherwise the trimmed text is
            // taken.
            _LabelName = Field("LabelName").Text.Trim() == "" ? _LabelName : Field("LabelName").Text.Trim();
            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }
    }
}
