/*
 * Exercises DrawArea without a window. The nested Area subclass answers the image dialog itself
 * and replays mouse gestures in page pixels, and Make arms a tool, drags and returns the element
 * just added. The tests cover creating each element kind, selecting, moving, resizing, aligning,
 * the clipboard, undo and redo, property and page edits, XML save and load, and drawing. Print
 * renders elements through DrawRecord onto a white 720 by 480 bitmap, and Inked looks for a dark
 * pixel, so output is checked by where ink lands.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DrawToolLib;
using PrinterManager.Model;
using Xunit;

public class DrawToolLibTests
{
    /// <summary>
    /// The draw area with its mouse handlers reachable and the image dialog answered.
    /// </summary>
    class Area : DrawArea
    {
        /// <summary>
        /// This file name is handed to the Image tool in place of a dialog. Null acts as a
        /// cancelled dialog, after which no element is made.
        /// </summary>
        public string ImageFile = "picture.png";
        protected override string AskImageFile() { return ImageFile; }
        // Control coordinates of a page pixel (the rulers take 20 pixels).
        Point At(int x, int y) { return new Point(20 + (int)Math.Round(x * Zoom), 20 + (int)Math.Round(y * Zoom)); }
        public void Down(int x, int y) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, At(x, y).X, At(x, y).Y, 0)); }
        /// <summary>
        /// Moves to the release point before releasing, so the tool sees the final position with
        /// the button down.
        /// </summary>
        public void Up(int x, int y) { OnMouseMove(new MouseEventArgs(MouseButtons.Left, 1, At(x, y).X, At(x, y).Y, 0)); OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, At(x, y).X, At(x, y).Y, 0)); }
        /// <summary>
        /// Down and Up at the same point make a plain click.
        /// </summary>
        public void Drag(int x0, int y0, int x1, int y1) { Down(x0, y0); Up(x1, y1); }
        /// <summary>
        /// Relies on a new element being appended at the end of GraphicsList.
        /// </summary>
        public DrawObject Make(string tool, int x0, int y0, int x1, int y1) { SetTool(tool); Drag(x0, y0, x1, y1); return GraphicsList[GraphicsList.Count - 1]; }
    }

    /// <summary>
    /// The kinds in creation order, which are also the Kind values the list must report back.
    /// </summary>
    static readonly string[] Kinds = { "Text", "Barcode", "QRCode", "Image", "Table", "Line", "Rectangle" };

    /// <summary>
    /// Seven elements of 100 by 40 are stacked 50 apart at zoom 1.4. Bounds stay in page pixels, so
    /// the Image (i = 3) spans 10,160 to 110,200 whatever the zoom. Only the last element made is
    /// selected, and an unknown tool name throws.
    /// </summary>
    [Fact]
    public void EachToolCreatesItsElementWhereDraggedAtAnyZoom()
    {
        Area area = new Area { Zoom = 1.4f };
        for (int i = 0; i < Kinds.Length; i++)
            area.Make(Kinds[i], 10, 10 + 50 * i, 110, 50 + 50 * i);
        Assert.Equal(Kinds, area.GraphicsList.Select(o => o.Kind));
        Assert.Equal(new Rectangle(10, 160, 100, 40), area.GraphicsList[3].Bounds);
        Assert.Equal("picture.png", area.GraphicsList[3].Content);
        Assert.True(area.Dirty && area.CanUndo);
        Assert.Equal(new[] { area.GraphicsList[6] }, area.GraphicsList.Selection);
        Assert.Throws<ArgumentException>(() => area.SetTool("Circle"));
    }

    [Fact]
    public void ImageDialogCancelledCreatesNothing()
    {
        Area area = new Area { ImageFile = null };
        area.SetTool("Image");
        area.Drag(10, 10, 50, 50);
        Assert.Equal(0, area.GraphicsList.Count);
    }

    /// <summary>
    /// At zoom 2, a sits at 10,10 with size 50 by 30. A click inside selects a alone, and dragging
    /// from 20,20 to 30,25 moves it by 10,5. Its bottom-right handle is then at 20 + 50, 15 + 30 =
    /// 70,45, and dragging that handle to 90,65 grows a to 70 by 50.
    /// </summary>
    [Fact]
    public void ClickSelectsDragMovesHandleResizesDeleteRemoves()
    {
        Area area = new Area { Zoom = 2f };
        DrawObject a = area.Make("Rectangle", 10, 10, 60, 40);
        DrawObject b = area.Make("Text", 100, 10, 160, 40);
        area.Drag(20, 20, 20, 20);
        Assert.Equal(new[] { a }, area.GraphicsList.Selection);
        area.Drag(20, 20, 30, 25);
        Assert.Equal(new Rectangle(20, 15, 50, 30), a.Bounds);
        area.Drag(70, 45, 90, 65);   // bottom-right handle
        Assert.Equal(new Rectangle(20, 15, 70, 50), a.Bounds);
        area.Drag(5, 100, 200, 110);   // rubber band over empty page selects nothing
        Assert.Equal(0, area.GraphicsList.SelectionCount);
        // The band from 0,0 to 200,20 only partly overlaps a (top 15) and b (top 10), yet both
        // become selected.
        area.Drag(0, 0, 200, 20);
        Assert.Equal(2, area.GraphicsList.SelectionCount);
        // Index 1 is b, so deleting leaves a. The three undos revert the delete, the resize and
        // the move.
        area.ChangeSelection(1);
        area.DeleteSelection();
        Assert.Equal(new[] { a }, area.GraphicsList);
        area.Undo(); area.Undo(); area.Undo();
        Assert.Equal(new Rectangle(10, 10, 50, 30), area.GraphicsList[0].Bounds);
    }

    /// <summary>
    /// Aligns left edges to 10 and widths to 50, the first element's width. SpaceDown then evens
    /// the gaps: first bottom 30 to last top 200 is 170, minus the middle height 10 leaves two gaps
    /// of 80, so the middle element lands at 110. Each call is one undo step.
    /// </summary>
    [Fact]
    public void AlignSameWidthSpaceDownUndoAndRedoStepByStep()
    {
        Area area = new Area();
        area.Make("Rectangle", 10, 10, 60, 30);
        area.Make("Rectangle", 40, 50, 120, 60);
        area.Make("Rectangle", 30, 200, 50, 220);
        area.SelectAll();
        Assert.True(area.CanAlign);
        area.AlignLeft();
        area.SameWidth();
        area.SpaceDown();
        Assert.Equal(new[] { new Rectangle(10, 10, 50, 20), new Rectangle(10, 110, 50, 10), new Rectangle(10, 200, 50, 20) }, area.GraphicsList.Select(o => o.Bounds));
        area.Undo(); area.Undo(); area.Undo();
        Assert.Equal(new[] { new Rectangle(10, 10, 50, 20), new Rectangle(40, 50, 80, 10), new Rectangle(30, 200, 20, 20) }, area.GraphicsList.Select(o => o.Bounds));
        area.Redo(); area.Redo(); area.Redo();
        Assert.Equal(110, area.GraphicsList[1].Y);
        Assert.False(area.CanRedo);
        area.ClearHistory();
        Assert.False(area.CanUndo);
    }

    /// <summary>
    /// b is centred on a: a's centre x of 60 gives b x 60 - 10 = 50, and its centre y of 30 gives b
    /// y 20. Page centring then puts a at (720 - 100) / 2 = 310 and (480 - 40) / 2 = 220.
    /// </summary>
    [Fact]
    public void CentresAndPageCentring()
    {
        Area area = new Area();
        area.Make("Rectangle", 10, 10, 110, 50);
        area.Make("Rectangle", 200, 100, 220, 120);
        area.SelectAll();
        area.AlignHCenter();
        area.AlignVCenter();
        Assert.Equal(new Point(50, 20), area.GraphicsList[1].Bounds.Location);
        area.AlignHorizontally();
        area.AlignVerticalCenter();
        Assert.Equal(new Rectangle(310, 220, 100, 40), area.GraphicsList[0].Bounds);   // page 720 × 480
    }

    /// <summary>
    /// The paste lands 10 pixels right and down, and the move adds 1, giving 10 + 10 + 1 = 21 and
    /// 10 + 10 = 20. Cut empties the source, and two undos in the target revert the move and the
    /// paste.
    /// </summary>
    [Fact]
    public void PastedCopiesInAnotherLabelAreSelectedAndOffset()
    {
        Area one = new Area(), two = new Area();
        one.Make("Text", 10, 10, 60, 30).Content = "Hello";
        one.CopySelection();
        two.PasteSelection();
        two.MoveObject(1, 0);
        Assert.Equal("Hello", two.GraphicsList.Single().Content);
        Assert.Equal(new Rectangle(21, 20, 50, 20), two.GraphicsList.Selection.Single().Bounds);
        one.CutSelection();
        Assert.Equal(0, one.GraphicsList.Count);
        two.Undo(); two.Undo();
        Assert.Equal(0, two.GraphicsList.Count);
    }

    /// <summary>
    /// A line drawn from 10,50 up to 60,10 is Rising. Clearing the selection raises SetProperty for
    /// this area with no right-click menu.
    /// </summary>
    [Fact]
    public void ChangesRaiseDocDirtyAndSelectionRaisesSetProperty()
    {
        EventManager events = new EventManager();
        int dirty = 0; PropertyEventArgs last = null;
        events.DocDirtyEvent += (s, e) => dirty++;
        events.SetPropertyEvent += (s, e) => last = e;
        Area area = new Area { EventManager = events };
        area.Make("Line", 10, 50, 60, 10);
        Assert.Equal(1, dirty);
        Assert.True(((DrawLine)area.GraphicsList[0]).Rising);
        area.ClearSelection();
        Assert.Same(area, last.DrawArea);
        Assert.False(last.IsRightMenu || area.HasSelection);
    }

    /// <summary>
    /// The default table has 2 columns, cells 1 to 4. Going to three columns keeps each row and
    /// adds an empty cell, so 1,2,'' and 3,4,'' joined by "|" give "1|2||3|4|". ApplyProperties
    /// copies the edited clone onto the selection as one undo step.
    /// </summary>
    [Fact]
    public void PropertyEditIsOneUndoStepAndBadValuesAreRefused()
    {
        Area area = new Area();
        area.Make("Table", 10, 10, 110, 50);
        DrawTable edited = (DrawTable)area.GraphicsList[0].Clone();
        edited.Columns = 3;
        Assert.Equal("1|2||3|4|", edited.Content);
        Assert.Throws<ArgumentException>(() => edited.Width = -5);
        Assert.Throws<ArgumentException>(() => new DrawBarcode().Content = "ÄÖ");
        area.ApplyProperties("EditSelection", edited);
        Assert.Equal(3, ((DrawTable)area.GraphicsList[0]).Columns);
        area.Undo();
        Assert.Equal(2, ((DrawTable)area.GraphicsList[0]).Columns);
    }

    /// <summary>
    /// Width 30 gives 360 pixels at 12 per unit while the height stays 480. Undo restores 720 and
    /// one row.
    /// </summary>
    [Fact]
    public void PageSettingsKeepElementsAndUndo()
    {
        Area area = new Area();
        area.Make("Text", 10, 10, 60, 30);
        LabelPage page = area.PictureArea.PageSetting.Clone();
        page.LabelWidth = 30;
        page.Rows = 2;
        area.ApplyProperties("EditSelection", page);
        Assert.Equal(new Size(360, 480), area.PictureArea.AreaSize);
        Assert.Equal(1, area.GraphicsList.Count);
        area.Undo();
        Assert.Equal(720, area.PictureArea.Width);
        Assert.Equal(1, area.PictureArea.PageSetting.Rows);
    }

    /// <summary>
    /// Moves the element at index 2 to index 0, shifting the others back by one.
    /// </summary>
    [Fact]
    public void ZmoveObjectChangesDrawingOrder()
    {
        Area area = new Area();
        DrawObject a = area.Make("Text", 10, 10, 60, 30), b = area.Make("Line", 10, 10, 60, 30), c = area.Make("QRCode", 10, 10, 60, 30);
        area.ZmoveObject(2, 0);
        Assert.Equal(new[] { c, a, b }, area.GraphicsList);
    }

    /// <summary>
    /// Round-trips every kind through Save2XML into memory and LoadFromXML from a fresh stream. The
    /// loaded copy is compared by text and bounds, then by font, table rows, line width, margin,
    /// page size and format version.
    /// </summary>
    [Fact]
    public void SavedLabelLoadsBackWithEveryKindAndProperty()
    {
        Area area = new Area();
        foreach (string kind in Kinds)
            area.Make(kind, 10, 10, 110, 50);
        ((DrawText)area.GraphicsList[0]).Font = new Font("Arial", 9.5f, FontStyle.Bold);
        ((DrawTable)area.GraphicsList[4]).Rows = 3;
        area.GraphicsList[4].Content = "a|b|c|d|e|f";
        ((DrawLine)area.GraphicsList[5]).LineWidth = 4;
        LabelPage page = area.PictureArea.PageSetting.Clone();
        page.LeftMargin = 1.5m;
        area.SetPage(page, new Size(500, 300));
        // The stream is never rewound, but ToArray copies the whole buffer whatever the position.
        MemoryStream file = new MemoryStream();
        area.Save2XML(file);
        Area back = new Area();
        back.LoadFromXML(new MemoryStream(file.ToArray()));
        Assert.Equal(area.GraphicsList.Select(o => o.ToString() + o.Bounds), back.GraphicsList.Select(o => o.ToString() + o.Bounds));
        Assert.Equal(FontStyle.Bold, ((DrawText)back.GraphicsList[0]).Font.Style);
        Assert.Equal(9.5f, ((DrawText)back.GraphicsList[0]).Font.Size);
        Assert.Equal(3, ((DrawTable)back.GraphicsList[4]).Rows);
        Assert.Equal(4, ((DrawLine)back.GraphicsList[5]).LineWidth);
        Assert.Equal(1.5m, back.PictureArea.PageSetting.LeftMargin);
        Assert.Equal(new Size(500, 300), back.PictureArea.AreaSize);
        Assert.Equal(LabelFileInfo.FormatVersion, back.fileInfo.VersionNumber);
    }

    /// <summary>
    /// Plain text and XML with another root element both throw SerializationException.
    /// </summary>
    [Fact]
    public void FileThatIsNotALabelThrowsSerializationException()
    {
        Area area = new Area();
        Assert.Throws<SerializationException>(() => area.LoadFromXML(new MemoryStream(System.Text.Encoding.UTF8.GetBytes("just some text"))));
        Assert.Throws<SerializationException>(() => area.LoadFromXML(new MemoryStream(System.Text.Encoding.UTF8.GetBytes("<Other/>"))));
    }

    /// <summary>
    /// dicprt, p and datas are passed through to DrawRecord unchanged, with origin 0,0.
    /// </summary>
    static Bitmap Print(Area area, Dictionary<int, Dictionary<string, object>> dicprt, int p, List<AllData> datas)
    {
        Bitmap bmp = new Bitmap(720, 480);
        using (Graphics g = Graphics.FromImage(bmp))
        {
            g.Clear(Color.White);
            area.GraphicsList.DrawRecord(g, 1, dicprt, p, datas, new Point(0, 0));
        }
        return bmp;
    }

    /// <summary>
    /// Any pixel with red below 128 counts as ink, against white at 255. The scan stops at the
    /// first hit.
    /// </summary>
    static bool Inked(Bitmap bmp, Rectangle r)
    {
        for (int x = r.Left; x < r.Right; x++)
            for (int y = r.Top; y < r.Bottom; y++)
                if (bmp.GetPixel(x, y).R < 128)
                    return true;
        return false;
    }

    /// <summary>
    /// With this one record, p of 1 leaves the page blank, while p of 2 inks inside the text's
    /// bounds, 10,10 to 200,60.
    /// </summary>
    [Fact]
    public void DrawRecordPrintsTheRecordsValueWhereGiven()
    {
        Area area = new Area();
        area.Make("Text", 10, 10, 200, 60);
        AllData record = new AllData();
        record.Values[0] = "";
        Assert.False(Inked(Print(area, null, 1, new List<AllData> { record }), new Rectangle(0, 0, 720, 480)));
        Assert.True(Inked(Print(area, null, 2, new List<AllData> { record }), new Rectangle(10, 10, 190, 50)));
    }

    [Fact]
    public void DrawRecordTurnsTheLabelAndFillsTheTableFromReadPrtLayouts()
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, "<Root><NiceLabel><PrintDirection>Reverse</PrintDirection><DataSourceList><S>a</S><S>b</S></DataSourceList>"
            + "<DrawTable><R><C>x</C><C>y</C><C>z</C></R></DrawTable></NiceLabel><NiceLabel><PrintDirection>Down</PrintDirection></NiceLabel></Root>");
        // ReadPrt replaces the static DBdata.dicprt, keyed from 1 in the order of the NiceLabel
        // entries.
        NorviTra.Hepler.DBdata.ReadPrt(path);
        Dictionary<int, Dictionary<string, object>> dicprt = NorviTra.Hepler.DBdata.dicprt;
        Assert.Equal(new[] { "a", "b" }, (List<string>)dicprt[1]["DataSourceList"]);
        Area area = new Area();
        area.Make("Rectangle", 10, 10, 60, 40);
        // Entry 2 (Down) puts the rectangle at 10,10 to 60,40 in the bottom-right corner and
        // leaves the top-left blank. Entry 1 (Reverse) mirrors it left to right, to 720 - 60 = 660
        // through 720 - 10 = 710.
        Assert.True(Inked(Print(area, dicprt, 2, null), new Rectangle(650, 430, 70, 50)));
        Assert.False(Inked(Print(area, dicprt, 2, null), new Rectangle(0, 0, 100, 100)));
        Assert.True(Inked(Print(area, dicprt, 1, null), new Rectangle(660, 10, 50, 40)));
        area.Make("Table", 100, 100, 400, 200);
        // Filled with one row of three cells and mirrored: a column line at 720 - 300, no row line.
        Bitmap bmp = Print(area, dicprt, 1, null);
        Assert.True(Inked(bmp, new Rectangle(418, 105, 5, 20)));
        Assert.False(Inked(bmp, new Rectangle(425, 148, 30, 4)));
        // Printing with the layout's rows leaves the table's own content at its default.
        Assert.Equal("1|2|3|4", area.GraphicsList[1].Content);
        // A DrawTable given before the Reverse direction is read the same.
        File.WriteAllText(path, "<Root><NiceLabel><DrawTable><R><C>x</C></R></DrawTable><PrintDirection>Reverse</PrintDirection></NiceLabel></Root>");
        NorviTra.Hepler.DBdata.ReadPrt(path);
        // DrawTable rows are keyed from 1, each holding its cell texts.
        Assert.Equal(new[] { "x" }, ((Dictionary<int, string[]>)NorviTra.Hepler.DBdata.dicprt[1]["DrawTable"])[1]);
    }

    /// <summary>
    /// At zoom 0.5 a page pixel p lands at 20 + p / 2. The grid line at 16 falls at 28, checked
    /// across 27 to 29 for rounding, and the rectangle's left edge at 100 lands at 70. Pixel 25,25
    /// is page 10,10, before the first grid line. The selection is cleared first so no handles are
    /// drawn.
    /// </summary>
    [Fact]
    public void PageGridAndZoomAreDrawn()
    {
        Area area = new Area { Size = new Size(900, 700), Zoom = 0.5f, GridSpacing = 16 };
        ((DrawRectangle)area.Make("Rectangle", 100, 100, 200, 200)).LineWidth = 6;
        area.ClearSelection();
        Bitmap bmp = new Bitmap(900, 700);
        area.DrawToBitmap(bmp, new Rectangle(0, 0, 900, 700));
        Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(25, 25).ToArgb());
        Assert.Contains(new[] { 27, 28, 29 }, x => bmp.GetPixel(x, 31).ToArgb() != Color.White.ToArgb());   // grid line at 16 page pixels
        Assert.True(bmp.GetPixel(20 + 50, 20 + 75).R < 128);   // the rectangle's left edge at half size
    }
}
