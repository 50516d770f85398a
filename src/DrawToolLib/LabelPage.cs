using System;
using System.ComponentModel;
using System.Drawing;

namespace DrawToolLib
{
    /// <summary>
    /// Label settings: size in Unit, labels per page, spacing and margins. Note is the unit's
    /// factor to millimetres (1, or the inch factor), so a length is Dpi × value × Note / 8 pixels.
    /// </summary>
    public class LabelPage
    {
        decimal labelWidth = 60, labelHeight = 40;
        int rows = 1, columns = 1;

        [Category("Label"), DisplayName("Width")]
        public decimal LabelWidth { get { return labelWidth; } set { labelWidth = Positive(value); } }
        [Category("Label"), DisplayName("Height")]
        public decimal LabelHeight { get { return labelHeight; } set { labelHeight = Positive(value); } }
        [Category("Label"), DisplayName("Unit")]
        public string Unit { get; set; } = "mm";
        [Browsable(false)]
        public decimal Note { get; set; } = 1;
        [Category("Page"), DisplayName("Columns")]
        public int Rows { get { return rows; } set { rows = (int)Positive(value); } }
        [Category("Page"), DisplayName("Rows")]
        public int Columns { get { return columns; } set { columns = (int)Positive(value); } }
        [Category("Page"), DisplayName("Column spacing")]
        public decimal RowSpacing { get; set; }
        [Category("Page"), DisplayName("Row spacing")]
        public decimal ColumnSpacing { get; set; }
        [Category("Margins"), DisplayName("Left")]
        public decimal LeftMargin { get; set; }
        [Category("Margins"), DisplayName("Right")]
        public decimal RightMargin { get; set; }
        [Category("Margins"), DisplayName("Top")]
        public decimal UpperMargin { get; set; }
        [Category("Margins"), DisplayName("Bottom")]
        public decimal LowerMargin { get; set; }

        static decimal Positive(decimal value)
        {
            if (value <= 0)
                throw new ArgumentException("The value must be above zero.");
            return value;
        }

        public LabelPage Clone()
        {
            return (LabelPage)MemberwiseClone();
        }

        /// <summary>
        /// The size of the label in page pixels (zoom 1).
        /// </summary>
        public Size PixelSize()
        {
            return new Size((int)(XmlDocumentHelper.Dpi * LabelWidth * Note / 8), (int)(XmlDocumentHelper.Dpi * LabelHeight * Note / 8));
        }
    }

    /// <summary>
    /// The page of a draw area: its size in pixels at zoom 1 and its label settings.
    /// </summary>
    public class PictureArea
    {
        Size areaSize = new Size(60 * XmlDocumentHelper.Dpi / 8, 40 * XmlDocumentHelper.Dpi / 8);
        /// <summary>
        /// Told when the size changes, so the draw area fits its scrolling to the page.
        /// </summary>
        internal Action Resized;

        public Size AreaSize
        {
            get { return areaSize; }
            set
            {
                areaSize = value;
                if (Resized != null)
                    Resized();
            }
        }
        public LabelPage PageSetting { get; set; } = new LabelPage();
        public int Width { get { return AreaSize.Width; } }
        public int Height { get { return AreaSize.Height; } }
        /// <summary>
        /// Turn of the page for layout export, in degrees: pages are not turned.
        /// </summary>
        public int Rotation { get { return 0; } }
    }

    /// <summary>
    /// What a label file says about itself.
    /// </summary>
    public class LabelFileInfo
    {
        /// <summary>
        /// Version of the file format that Save2XML writes.
        /// </summary>
        public const string FormatVersion = "1.0";
        public string VersionNumber { get; set; } = FormatVersion;
    }

    /// <summary>
    /// Passes draw area changes to the main window.
    /// </summary>
    public class EventManager
    {
        public delegate void SetPropertyEventHandler(object sender, PropertyEventArgs e);
        public delegate void DocDirtyEventHandler(object sender, EventArgs e);
        public event SetPropertyEventHandler SetPropertyEvent;
        public event DocDirtyEventHandler DocDirtyEvent;

        public void RaiseDocDirty(object sender)
        {
            if (DocDirtyEvent != null)
                DocDirtyEvent(sender, EventArgs.Empty);
        }

        public void RaiseSetProperty(object sender, PropertyEventArgs e)
        {
            if (SetPropertyEvent != null)
                SetPropertyEvent(sender, e);
        }
    }

    public class PropertyEventArgs : EventArgs
    {
        public PropertyEventArgs(DrawArea drawArea, bool isRightMenu)
        {
            DrawArea = drawArea;
            IsRightMenu = isRightMenu;
        }

        public DrawArea DrawArea { get; private set; }
        public bool IsRightMenu { get; private set; }
    }

    /// <summary>
    /// The page and the elements of a label, as the save handler gathers them.
    /// </summary>
    public class DrawDataSerialization
    {
        public PictureArea Area { get; set; }
        public GraphicsList List { get; set; }
    }
}
