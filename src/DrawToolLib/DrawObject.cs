/*
 * Defines the printable page elements: an abstract base that holds the bounding box, the content
 * text and the selection order, and subclasses for text, Code 128 barcodes, QR codes, image files,
 * tables, lines and rectangles. Each subclass overrides Kind and Draw. Some also override Content,
 * either to reject text they cannot encode or to store it another way. Draw paints at the
 * element's page coordinates on whatever Graphics the caller supplies, and barcode and QR elements
 * both render through the shared DrawCode helper. Width and Height pass through the Bounds size
 * check, while X and Y write the rectangle directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using ZXing;
using ZXing.Common;

namespace DrawToolLib
{
    /// <summary>
    /// One element on the page. Bounds are page pixels at zoom 1; Content is what it prints.
    /// Properties marked XmlIgnore are not written to the label file.
    /// </summary>
    public abstract class DrawObject
    {
        /// <summary>
        /// The box behind Bounds, X, Y, Width and Height. X and Y write into it without a check, so
        /// a negative position is accepted; only sizes are validated.
        /// </summary>
        Rectangle bounds;
        /// <summary>
        /// Starts empty, and the Content setter turns null into "", so the base Content is never
        /// null.
        /// </summary>
        string content = "";

        [Browsable(false), XmlIgnore]
        public abstract string Kind { get; }

        [Browsable(false), XmlIgnore]
        public Rectangle Bounds
        {
            get { return bounds; }
            set
            {
                // The check runs before the assignment, so a rejected value leaves the old box in
                // place. Width and Height route through here too, so a property grid entry of -5
                // throws instead of storing a negative size.
                if (value.Width < 0 || value.Height < 0)
                    throw new ArgumentException("A size cannot be negative.");
                bounds = value;
            }
        }

        [Category("Layout"), DisplayName("X")]
        public int X { get { return bounds.X; } set { bounds.X = value; } }
        [Category("Layout"), DisplayName("Y")]
        public int Y { get { return bounds.Y; } set { bounds.Y = value; } }
        /// <summary>
        /// Builds a new Rectangle and assigns Bounds rather than the field, so the negative-size
        /// check applies; Height does the same.
        /// </summary>
        [Category("Layout"), DisplayName("Width")]
        public int Width { get { return bounds.Width; } set { Bounds = new Rectangle(X, Y, value, Height); } }
        [Category("Layout"), DisplayName("Height")]
        public int Height { get { return bounds.Height; } set { Bounds = new Rectangle(X, Y, Width, value); } }

        /// <summary>
        /// Null becomes "", so subclasses that call base.Content always get a string. DrawBarcode,
        /// DrawQRCode, DrawTable and DrawShape replace this with their own rules.
        /// </summary>
        [Category("Data"), DisplayName("Content")]
        public virtual string Content { get { return content; } set { content = value ?? ""; } }

        [Browsable(false), XmlIgnore]
        public bool Selected
        {
            get { return selected; }
            set
            {
                // Only a change from unselected to selected takes a new stamp from the shared
                // counter. Selecting A then B gives A.SelectedAt 1 and B.SelectedAt 2. Selecting A
                // again while it is still selected keeps 1, and clearing the flag leaves the old
                // stamp in place.
                if (value && !selected)
                    SelectedAt = ++selections;
                selected = value;
            }
        }

        /// <summary>
        /// When it was selected, so that align can take the first-selected element.
        /// </summary>
        internal long SelectedAt;
        /// <summary>
        /// Shared by every DrawObject and only ever increased, so a later selection always gets a
        /// larger SelectedAt than an earlier one.
        /// </summary>
        static long selections;
        bool selected;

        /// <summary>
        /// A copy of the element; an element holding a mutable list overrides it to copy the list.
        /// </summary>
        public virtual DrawObject Clone()
        {
            // MemberwiseClone copies field values, so the copy shares reference members such as a
            // Font or a loaded image with the original. It also carries over Selected and
            // SelectedAt.
            return (DrawObject)MemberwiseClone();
        }

        /// <summary>
        /// The base draws nothing; each element kind overrides this to paint itself at its page
        /// coordinates.
        /// </summary>
        public virtual void Draw(Graphics g)
        {
        }

        public override string ToString()
        {
            // Gives e.g. "Text: Hello"; a shape shows only its kind and the colon, since its
            // Content is always empty.
            return Kind + ": " + Content;
        }

        /// <summary>
        /// Draws a code of the content scaled into rect; a content the code cannot hold draws as red text.
        /// </summary>
        internal static void DrawCode(Graphics g, BarcodeFormat format, string text, Rectangle rect)
        {
            // An empty or negative area would ask the writer for a zero size, so the code is
            // skipped and nothing is drawn.
            if (rect.Width < 1 || rect.Height < 1)
                return;
            try
            {
                // The bitmap is requested at the target size with no margin. PureBarcode leaves
                // out the writer's own text, so callers add any caption themselves, as DrawBarcode
                // does.
                BarcodeWriter writer = new BarcodeWriter { Format = format, Options = new EncodingOptions { Width = rect.Width, Height = rect.Height, Margin = 0, PureBarcode = true } };
                using (Bitmap bmp = writer.Write(text))
                {
                    InterpolationMode mode = g.InterpolationMode;
                    // Nearest-neighbour scaling keeps bar and module edges sharp when the bitmap
                    // is stretched into rect. The previous mode is restored so later drawing on
                    // the same Graphics is unaffected.
                    g.InterpolationMode = InterpolationMode.NearestNeighbor;
                    g.DrawImage(bmp, rect);
                    g.InterpolationMode = mode;
                }
            }
            catch (Exception)
            {
                // Any failure, such as text the format cannot encode, lands here, and the raw text
                // is drawn in red inside the same box instead of bars.
                g.DrawString(text, SystemFonts.DefaultFont, Brushes.Red, rect);
            }
        }
    }

    public class DrawText : DrawObject
    {
        public DrawText()
        {
            // Placeholder text, so a new element shows something on the page.
            Content = "Text";
        }

        public override string Kind { get { return "Text"; } }
        /// <summary>
        /// Each new element gets its own Font, which Clone then shares with the copy.
        /// </summary>
        [Category("Appearance"), DisplayName("Font")]
        public Font Font { get; set; } = new Font("Arial", 24f);

        public override void Draw(Graphics g)
        {
            // Drawing into the rectangle wraps the text at the box width and clips what does not
            // fit below it.
            g.DrawString(Content, Font, Brushes.Black, Bounds);
        }
    }

    /// <summary>
    /// Code 128 of the content, its text under the bars.
    /// </summary>
    public class DrawBarcode : DrawObject
    {
        public DrawBarcode()
        {
            // Placeholder content that satisfies the ASCII rule of the Content setter below.
            Content = "123456789";
        }

        public override string Kind { get { return "Barcode"; } }

        public override string Content
        {
            get { return base.Content; }
            set
            {
                // Rejects empty text and any character above 127. "ABC-123" is stored, while "" or
                // "Ä" throws and leaves the old content.
                if (string.IsNullOrEmpty(value) || value.Any(c => c > 127))
                    throw new ArgumentException("Code 128 takes 1 or more ASCII characters.");
                base.Content = value;
            }
        }

        [Category("Appearance"), DisplayName("Font")]
        public Font Font { get; set; } = new Font("Arial", 12f);

        public override void Draw(Graphics g)
        {
            // The text band is one font line high, but no more than the whole box. For Height 80
            // and Font.Height 19, the bars take 61 pixels and the text the bottom 19. If the box
            // is shorter than the font, the bar area becomes 0 high and DrawCode draws nothing,
            // leaving only the text.
            int textHeight = Math.Min(Font.Height, Height);
            DrawCode(g, BarcodeFormat.CODE_128, Content, new Rectangle(X, Y, Width, Height - textHeight));
            // The caption is centred under the bars, in the band that starts where the bars end.
            using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center })
                g.DrawString(Content, Font, Brushes.Black, new RectangleF(X, Y + Height - textHeight, Width, textHeight), sf);
        }
    }

    public class DrawQRCode : DrawObject
    {
        public DrawQRCode()
        {
            Content = "QRCode";
        }

        public override string Kind { get { return "QRCode"; } }

        public override string Content
        {
            get { return base.Content; }
            set
            {
                // Any non-empty text is accepted; text the QR format cannot hold reaches
                // DrawCode's catch and shows as red text.
                if (string.IsNullOrEmpty(value))
                    throw new ArgumentException("A QR code needs a content.");
                base.Content = value;
            }
        }

        public override void Draw(Graphics g)
        {
            // A QR code is square, so it uses the shorter side at the box's top-left. A 100×60 box
            // draws a 60×60 code at X, Y and leaves the rest empty.
            int side = Math.Min(Width, Height);
            DrawCode(g, BarcodeFormat.QR_CODE, Content, new Rectangle(X, Y, side, side));
        }
    }

    /// <summary>
    /// An image file (Content is its path) drawn scaled into the box.
    /// </summary>
    public class DrawImage : DrawObject
    {
        /// <summary>
        /// The loaded picture, kept between paints; null when the file at imagePath could not be
        /// read.
        /// </summary>
        Image image;
        /// <summary>
        /// The path image was last loaded from, compared with Content to decide whether to reload.
        /// </summary>
        string imagePath;

        public override string Kind { get { return "Image"; } }
        [Category("Data"), DisplayName("Image file")]
        public override string Content { get { return base.Content; } set { base.Content = value; } }

        public override void Draw(Graphics g)
        {
            // The file is read only when Content has changed since the last attempt. imagePath is
            // set before loading, so a path that fails is not retried on every paint.
            if (imagePath != Content)
            {
                imagePath = Content;
                try
                {
                    // Copying into a new Bitmap lets the using block dispose the image read from
                    // the file, so the file is not held open while the element lives.
                    using (Image file = Image.FromFile(Content))
                        image = new Bitmap(file);
                }
                catch (Exception)
                {
                    image = null;
                }
            }
            if (image != null)
                g.DrawImage(image, Bounds);
            else
            {
                // A missing or unreadable file shows as a gray box with both diagonals.
                g.DrawRectangle(Pens.Gray, Bounds);
                g.DrawLine(Pens.Gray, X, Y, X + Width, Y + Height);
                g.DrawLine(Pens.Gray, X, Y + Height, X + Width, Y);
            }
        }
    }

    /// <summary>
    /// Rows × columns of cells with a text each; Content holds the cell texts joined by '|', row by row.
    /// </summary>
    public class DrawTable : DrawObject
    {
        /// <summary>
        /// Grid size; cells always holds rows × columns texts, row by row.
        /// </summary>
        int rows = 2, columns = 2;
        /// <summary>
        /// Cell i sits at row i / columns and column i % columns; the four starting texts fill the
        /// default 2×2 grid.
        /// </summary>
        List<string> cells = new List<string> { "1", "2", "3", "4" };

        public override string Kind { get { return "Table"; } }

        /// <summary>
        /// Rows and Columns change only through Resize, which checks the value and moves the
        /// existing texts into the new grid.
        /// </summary>
        [Category("Table"), DisplayName("Rows")]
        public int Rows { get { return rows; } set { Resize(value, columns); } }
        [Category("Table"), DisplayName("Columns")]
        public int Columns { get { return columns; } set { Resize(rows, value); } }
        [Category("Table"), DisplayName("Cells")]
        public override string Content
        {
            // The cells joined in row order, e.g. "1|2|3|4" for the default table. A cell text
            // that itself contains '|' splits into two cells when this string is set back.
            get { return string.Join("|", cells); }
            set
            {
                string[] texts = (value ?? "").Split('|');
                // Always yields exactly rows × columns cells: missing texts become "" and extra
                // ones are dropped. On a 2×2 table, "a|b|c" gives a, b, c, "" and "a|b|c|d|e"
                // drops e. The grid size never changes here.
                cells = Enumerable.Range(0, rows * columns).Select(i => i < texts.Length ? texts[i] : "").ToList();
            }
        }

        [Category("Appearance"), DisplayName("Font")]
        public Font Font { get; set; } = new Font("Arial", 12f);

        void Resize(int newRows, int newColumns)
        {
            // Checked before anything changes, so a rejected size leaves the table as it was.
            if (newRows < 1 || newColumns < 1)
                throw new ArgumentException("A table has at least one row and one column.");
            List<string> old = cells;
            int oldColumns = columns;
            // Each new index is mapped to a row and column, and a cell keeps its text only if that
            // row and column existed before, found through the old column count. Growing 2×2
            // [1,2,3,4] to 2×3 gives [1,2,"",3,4,""]; shrinking to 1×1 keeps only "1". rows still
            // holds the old count because ToList runs before the fields are updated.
            cells = Enumerable.Range(0, newRows * newColumns).Select(i =>
                i / newColumns < rows && i % newColumns < oldColumns ? old[i / newColumns * oldColumns + i % newColumns] : "").ToList();
            rows = newRows;
            columns = newColumns;
        }

        public override DrawObject Clone()
        {
            DrawTable table = (DrawTable)MemberwiseClone();
            // The list is copied so that editing the copy's cells does not change the original's.
            table.cells = new List<string>(cells);
            return table;
        }

        public override void Draw(Graphics g)
        {
            // Cell sizes are floats so the cells fill the whole box evenly; a width of 100 with 3
            // columns gives 33.33 each.
            float w = (float)Width / columns, h = (float)Height / rows;
            // Each text is centred in its cell and wraps within it.
            using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                for (int i = 0; i < cells.Count; i++)
                    g.DrawString(cells[i], Font, Brushes.Black, new RectangleF(X + i % columns * w, Y + i / columns * h, w, h), sf);
            // Only inner lines are drawn here; the outer edge comes from the rectangle drawn at
            // the end.
            for (int r = 1; r < rows; r++)
                g.DrawLine(Pens.Black, X, Y + r * h, X + Width, Y + r * h);
            for (int c = 1; c < columns; c++)
                g.DrawLine(Pens.Black, X + c * w, Y, X + c * w, Y + Height);
            g.DrawRectangle(Pens.Black, Bounds);
        }

        /// <summary>
        /// Reads the child node name of a layout: each of its child elements is a row, whose child
        /// elements are the cell texts. Rows are keyed from 1; a layout without that node has none.
        /// </summary>
        public Dictionary<int, string[]> ReadDictionaryXml(XmlNode node, string name)
        {
            Dictionary<int, string[]> table = new Dictionary<int, string[]>();
            // name is a relative XPath, so only a direct child of node with that name is read.
            XmlNode child = node.SelectSingleNode(name);
            // Only element children count, so whitespace and comments between rows or cells are
            // skipped. Keys follow document order: 1, 2, 3.
            if (child != null)
                foreach (XmlNode row in child.ChildNodes.OfType<XmlElement>())
                    table.Add(table.Count + 1, row.ChildNodes.OfType<XmlElement>().Select(c => c.InnerText).ToArray());
            return table;
        }

        /// <summary>
        /// Takes the rows and cells a layout's DrawTable entry holds.
        /// </summary>
        internal void Fill(Dictionary<int, string[]> table)
        {
            // An empty layout leaves the current grid and texts untouched.
            if (table.Count == 0)
                return;
            // The grid becomes one row per entry and as many columns as the longest row, with at
            // least one column even when every row is empty.
            Resize(table.Count, Math.Max(1, table.Values.Max(r => r.Length)));
            // Rows are taken in key order and each is padded with "" up to the column count. Rows
            // ["a","b"] and ["c"] give a 2×2 table with Content "a|b|c|".
            Content = string.Join("|", table.OrderBy(r => r.Key).SelectMany(r => r.Value.Concat(Enumerable.Repeat("", columns - r.Value.Length))));
        }
    }

    /// <summary>
    /// A drawn shape: a line width and no content.
    /// </summary>
    public abstract class DrawShape : DrawObject
    {
        /// <summary>
        /// Starts at 2 and stays at 1 or more, so the Pen built in Draw always has a positive
        /// width.
        /// </summary>
        int lineWidth = 2;

        [Category("Appearance"), DisplayName("Line width")]
        public int LineWidth
        {
            get { return lineWidth; }
            set
            {
                if (value < 1)
                    throw new ArgumentException("A line is at least 1 pixel wide.");
                lineWidth = value;
            }
        }

        /// <summary>
        /// A shape carries no text: reading gives "" and writes are ignored, so setting Content on
        /// a shape never throws.
        /// </summary>
        [Browsable(false), XmlIgnore]
        public override string Content { get { return ""; } set { } }
    }

    public class DrawLine : DrawShape
    {
        public override string Kind { get { return "Line"; } }

        /// <summary>
        /// The line runs from the bottom-left to the top-right corner of its box instead of top-left to bottom-right.
        /// </summary>
        [Category("Appearance"), DisplayName("Rising")]
        public bool Rising { get; set; }

        public override void Draw(Graphics g)
        {
            // The pen is created for each draw and disposed at once; its width is LineWidth in
            // page pixels.
            using (Pen pen = new Pen(Color.Black, LineWidth))
            {
                // Rising draws from bottom-left to top-right, otherwise from top-left to
                // bottom-right, both across the whole box.
                if (Rising)
                    g.DrawLine(pen, X, Y + Height, X + Width, Y);
                else
                    g.DrawLine(pen, X, Y, X + Width, Y + Height);
            }
        }
    }

    public class DrawRectangle : DrawShape
    {
        public override string Kind { get { return "Rectangle"; } }

        public override void Draw(Graphics g)
        {
            // The pen is centred on the outline, so a thick line spreads half inside and half
            // outside Bounds.
            using (Pen pen = new Pen(Color.Black, LineWidth))
                g.DrawRectangle(pen, Bounds);
        }
    }
}
