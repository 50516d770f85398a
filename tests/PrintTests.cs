/*
 * Tests the printing side: goods XML read into records, print data and page counts in
 * PrintPreview, the SelectData chooser, the ZPL and command builders, settings serialization,
 * spooling, and the registry helpers. Area builds a real DrawArea label by replaying the mouse
 * gestures a user makes, so GraphicsList holds text elements exactly as the editor creates them.
 * Goods writes a temp XML file and loads it into the static DBdata.XmlTables, which outlives a
 * single test. For that reason, the tests that depend on it load or clear it first. The
 * constructor places the native libraries beside the assembly under test before any test calls
 * into them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DrawToolLib;
using LabelPrinting;
using Microsoft.Win32;
using NorviTra.AidForm;
using NorviTra.Hepler;
using PrinterManager.Model;
using RegistryAccess;
using Xunit;

public class PrintTests
{
    /// <summary>
    /// A 2 × 3 label with a text element per content, made the way the user draws them.
    /// </summary>
    class Area : DrawArea
    {
        public Area(params string[] contents)
        {
            // Six labels a page, two rows of three; the preview test's counts rest on this, since
            // 30 records make 5 pages.
            SetPage(new LabelPage { Rows = 2, Columns = 3 }, new Size(120, 80));
            foreach (string content in contents)
            {
                // Each content gets its own drag from (30, 30) to (80, 50), and its Content is set
                // on the element just made, which is last in the list.
                SetTool("Text");
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 30, 30, 0));
                OnMouseMove(new MouseEventArgs(MouseButtons.Left, 1, 80, 50, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 80, 50, 0));
                // A content that matches a field name in the loaded XML makes the element take its
                // value from each record; any other content stays fixed.
                GraphicsList[GraphicsList.Count - 1].Content = content;
            }
        }
    }

    public PrintTests()
    {
        // xunit runs a shadow copy of the assembly: the native stand-ins go beside it, as they lie beside
        // the exe, before a test method calling them is compiled.
        string exeDir = Path.GetDirectoryName(typeof(LabelPrinter).Assembly.Location);
        // The copy happens only when the file is missing, since File.Copy throws if the target
        // exists.
        foreach (string lib in new[] { "libPrinter.so", "libZPL_SDK.so" })
            if (!File.Exists(Path.Combine(exeDir, lib)))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, lib), Path.Combine(exeDir, lib));
    }

    static void Goods(int rows)
    {
        string path = Path.GetTempFileName();
        // Each GoodsInfo has Name, Code and a second Name, while Other is a sibling that is not a
        // record; for rows = 3 the values run from N1/C1 to N3/C3.
        File.WriteAllText(path, "<Root>" + string.Concat(Enumerable.Range(1, rows).Select(i =>
            "<GoodsInfo><Name>N" + i + "</Name><Code>C" + i + "</Code><Name>dup</Name></GoodsInfo>")) + "<Other/></Root>");
        DBdata.ReadXML(path);
    }

    static T Find<T>(Control form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true)[0];
    }

    [Fact]
    public void ReadXmlRowsGiveOneRecordEachWhereAnElementNamesAField()
    {
        Goods(3);
        // Three GoodsInfo elements give three records; Other adds none.
        Assert.Equal(3, DBdata.XmlTables.Count);
        // Keys start at 1, so key 2 is the second row.
        Assert.Equal("N2", DBdata.XmlTables[2]["Name"]);   // a repeated child keeps its first value
        int volume = 0;
        // volume comes back as the record count, and each AllData maps an element's index in the
        // list to its value for that record.
        List<AllData> datas = Preview.GetPrintData(new Area("Code", "fixed").GraphicsList, ref volume);
        Assert.Equal(3, volume);
        // Index 0, the Code element, gets C3 from the third record; index 1, the fixed text, has
        // no entry.
        Assert.Equal("C3", datas[2].Values[0]);
        Assert.False(datas[2].Values.ContainsKey(1));
    }

    [Fact]
    public void LabelWithoutVariableDataGivesOneRecord()
    {
        // With no XML loaded there is still one record, with no values, so a label without fields
        // prints once.
        DBdata.XmlTables.Clear();
        int volume = 0;
        List<AllData> datas = Preview.GetPrintData(new Area("Code").GraphicsList, ref volume);
        Assert.Equal(1, volume);
        Assert.Empty(Assert.Single(datas).Values);
    }

    [Fact]
    public void PageRangeSetsTheTotalAndABadEntryEndsTheList()
    {
        Goods(30);
        Area area = new Area("Name");
        using (PrintPreview preview = new PrintPreview(area, "Label1"))
        {
            // The records and their count are handed to the preview before Show, and the page
            // labels are computed from them.
            preview.tmpallDatas = Preview.GetPrintData(area.GraphicsList, ref preview.dataVolume);
            preview.Show();
            Label total = Find<Label>(preview, "xinlineuo");
            Assert.Equal("1-5", Find<Label>(preview, "lb_number").Text);   // 30 records, 6 a page
            Assert.Equal("5", total.Text);
            Find<TextBox>(preview, "td_pagewidth").Text = "1,3-5";
            // 1,3-5 means pages 1, 3, 4 and 5, which is 4.
            Assert.Equal("4", total.Text);
            Find<TextBox>(preview, "numCopies").Text = "2";
            // Two copies double the total to 8.
            Assert.Equal("8", total.Text);
            Find<TextBox>(preview, "td_pagewidth").Text = "1,x,3";
            // Parsing stops at the bad entry, so only page 1 counts, and two copies make 2.
            Assert.Equal("2", total.Text);
            Find<TextBox>(preview, "td_pagewidth").Text = "x";
            Assert.Equal("0", total.Text);
            Find<Button>(preview, "btnClose").PerformClick();   // nothing to print, no error
            using (Timer timer = new Timer { Interval = 300 })
            {
                // The record chooser is modal, and the timer presses its OK, which keeps every
                // record with one repeat.
                timer.Tick += delegate { SelectData select = Application.OpenForms.OfType<SelectData>().FirstOrDefault(f => f.Visible); if (select != null) Find<Button>(select, "btnSelectDataOK").PerformClick(); };
                timer.Start();
                Find<Button>(preview, "btn_okSelData").PerformClick();   // all 30 records chosen, one repeat each
            }
            Find<TextBox>(preview, "td_pagewidth").Text = "4-7";
            // Of 4-7, only pages 4 and 5 exist: two pages times two copies gives 4.
            Assert.Equal("4", total.Text);   // pages 4 and 5 of 5, two copies
        }
        DBdata.XmlTables.Clear();
    }

    [Fact]
    public void SelectDataHandsBackTheCheckedRecordsAndTheirRepeats()
    {
        List<AllData> datas = new List<AllData> { new AllData(), new AllData(), new AllData() };
        // Three records with the second unchecked and repeats of 2, 1 and 3.
        using (SelectData select = new SelectData(datas, 3, new[] { true, false, true }, new List<int> { 2, 1, 3 }))
        {
            select.Show();
            Find<Button>(select, "btnSelectDataOK").PerformClick();
            Assert.Equal(DialogResult.OK, select.DialogResult);
            // OK keeps the checked records in order with their repeats, while tmpRepeatCopies and
            // CheckList keep all three entries.
            Assert.Equal(2, select.DataVolume);
            Assert.Equal(new[] { datas[0], datas[2] }, select.tmpAllDatas);
            Assert.Equal(new[] { 2, 3 }, select.RepeatCopies);
            Assert.Equal(new[] { 2, 1, 3 }, select.tmpRepeatCopies);
            Assert.Equal(new[] { true, false, true }, select.CheckList);
            // Resetting the result lets the test see that OK with nothing checked leaves it unset.
            select.DialogResult = DialogResult.None;
            Find<Button>(select, "btnSelectNone").PerformClick();
            Find<Button>(select, "btnSelectDataOK").PerformClick();
            Assert.Equal(DialogResult.None, select.DialogResult);   // at least one record
        }
    }

    [Fact]
    public void ConvertBitmapToZplGivesOneBitHexRows()
    {
        // A 10 by 2 white bitmap with the first and last pixels of the top row black.
        Bitmap bitmap = new Bitmap(10, 2);
        using (Graphics g = Graphics.FromImage(bitmap))
            g.Clear(Color.White);
        bitmap.SetPixel(0, 0, Color.Black);
        bitmap.SetPixel(9, 0, Color.Black);
        // Whitespace is stripped so that only the commands are compared.
        string zpl = string.Concat(Encoding.ASCII.GetString(new LabelPrinter().ConvertBitmapToZpl(bitmap)).Where(c => !char.IsWhiteSpace(c)));
        // stored first (4 bytes, two a row), recalled inside the format, deleted after it
        Assert.Equal("~DGR:TEMP.GRF,4,2,80400000^XA^PW16^LL0079^LS0^FO0,0^XGR:TEMP.GRF,1,1^FS^PQ1^XZ^XA^IDR:TEMP.GRF^FS^XZ", zpl);
    }

    [Fact]
    public void CommandBuildersAndHexString()
    {
        LabelPrinter printer = new LabelPrinter();
        // Quantity comes before copies.
        Assert.Equal("PRINT 3,2", Encoding.ASCII.GetString(printer.BuildPrintCommand(new LabelTextOptions { Quantity = 3, Copies = 2 })));
        Assert.Equal("DIRECTION 1,0", Encoding.ASCII.GetString(printer.BuildDirectionCommand("1", "0")));
        // The text field switches to UTF-8 with ^CI28, and the non-ASCII letters pass through as
        // UTF-8 bytes.
        Assert.Equal("^XA^CI28^LL80^FO1,2^ADN,30,20^FDGr\u00fc\u00dfe^FS^PQ2^XZ", Encoding.UTF8.GetString(printer.BuildLabelCommand("1", "2", "D", "N", "20", "30", "80", "Gr\u00fc\u00dfe", 2)));
        // 'A' gives 41, the carriage-return character reference is dropped, and the newline gives
        // 0a.
        Assert.Equal("410a", printer.ToHexString("A&#x0D;\n", Encoding.ASCII));
    }

    [Fact]
    public void PrinterSettingsSurviveSerializationAndGarbageGivesDefaults()
    {
        PrinterSettings settings = new PrinterSettings { PrinterName = "LabelPDF", Copies = 3, PrintRange = PrintRange.SomePages, FromPage = 2 };
        PrinterSettings back = LabelPrinter.DeserializeSettings(LabelPrinter.SerializeSettings(settings));
        // Each value survives the round trip, with Copies coming back as a short.
        Assert.Equal(new object[] { "LabelPDF", (short)3, PrintRange.SomePages, 2 }, new object[] { back.PrinterName, back.Copies, back.PrintRange, back.FromPage });
        // Input that cannot be read back as settings gives default settings, with one copy.
        Assert.Equal(1, LabelPrinter.DeserializeSettings("bm90IHNldHRpbmdz").Copies);
    }

    [Fact]
    public void SendToPrinterAndZplSdkSpoolTheBytesUnderThePrinterName()
    {
        string dir = Path.Combine(Path.GetTempPath(), "spool" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        // NORVITRA_SPOOL sends spooled jobs to a fresh temp folder, and each file is named after
        // its printer or port.
        Environment.SetEnvironmentVariable("NORVITRA_SPOOL", dir);
        Assert.True(new LabelPrinter().SendToPrinter(Encoding.ASCII.GetBytes("^XA^XZ"), "Label Printer"));
        // The job file starts with the two bytes 6 and 0, followed by the data exactly as given.
        Assert.Equal(new byte[] { 6, 0 }.Concat(Encoding.ASCII.GetBytes("^XA^XZ")), File.ReadAllBytes(Path.Combine(dir, "Label Printer.spool")));
        int handle = 0, read = 0;
        // The SDK calls return 0 on success, and DirectIO writes only the bytes it is given, under
        // the port's name.
        Assert.Equal(0, ZPL_SDK.PrinterCreator(ref handle, "ZT410"));
        Assert.Equal(0, ZPL_SDK.PortOpen(handle, "USB001"));
        Assert.Equal(0, ZPL_SDK.DirectIO(handle, new byte[] { 1, 2 }, 2, new byte[4], 4, ref read));
        Assert.Equal(new byte[] { 1, 2 }, File.ReadAllBytes(Path.Combine(dir, "USB001.spool")));
    }

    [Fact]
    public void RegistryValueIsWrittenAndReadBackAndMissingWmiGivesEmpty()
    {
        // A unique key name keeps runs apart; a missing value reads as an empty string.
        string key = "NorviTraTest" + Guid.NewGuid().ToString("N");
        new RegistryHelper().SetValue(RegistryHive.CurrentUser, key, "Serial", "A1");
        Assert.Equal("A1", RegistryHelper.FindValueData(RegistryHive.CurrentUser, key, "Serial"));
        Assert.Equal("", RegistryHelper.FindValueData(RegistryHive.CurrentUser, key, "Other"));
        new RegistryHelper().DeleteSubKeyTree(RegistryHive.CurrentUser, key);
        // After DeleteSubKeyTree the key lists no values.
        Assert.Empty(new RegistryHelper().GetValueStrings(RegistryHive.CurrentUser, key));
        // The disk serial is read from the hardware device map under LocalMachine.
        RegistryKey disk = Registry.LocalMachine.CreateSubKey(@"HARDWARE\DEVICEMAP\Scsi\Scsi Port 1\Scsi Bus 0\Target Id 0\Logical Unit Id 0");
        disk.SetValue("SerialNumber", "WD-A1");
        Assert.Equal("WD-A1", RegistryHelper.ReadDiskSerialNumber());
        // The value is removed again so the machine's registry does not keep it.
        disk.DeleteValue("SerialNumber");
        Assert.Equal("", RegistryHelper.QueryWmiProperty("Win32_Processor", "ProcessorId"));
    }
}
