/*
 * Shows a print preview of a sheet of labels and sends the chosen pages to a printer. The
 * constructor reads the sheet layout from the given DrawArea and works out the full-page image
 * size and a fit-to-window zoom. Load then fills the printer list, copies tmpallDatas into
 * allDatas and draws the first page. ShowPage and prndoc_PrintPage lay out the same grid of cells
 * and pass each record index to GraphicsList.DrawRecord, one onto a framed preview bitmap and the
 * other onto a printed page. Checked_Count turns the range choice into selectedPages and a
 * displayed total, which btnClose_Click prints, repeating pages per repeatCopies and the set
 * mCopies times.
 */
using DrawToolLib;
using DrawToolLib.Hepler;
using LabelPrinting;
using PrinterManager.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace NorviTra.AidForm
{
    /// <summary>
    /// 预览
    /// </summary>
    public class PrintPreview : iDPRTForm.iDPRTFormBase1
    {
        #region  字段、属性
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetForegroundWindow", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern IntPtr GetForegroundWindow();

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// 默认颜色(白色)
        /// </summary>
        public Color DefaultBackground = Color.FromArgb(255, 255, 255);
        /// <summary>
        /// Records handed to DrawRecord for every cell; Load copies it from tmpallDatas, and the
        /// data selection dialog can replace it with its own subset.
        /// </summary>
        public List<AllData> allDatas;

        /// <summary>
        /// 绘图区域
        /// </summary>
        private DrawArea _CurrentDrawArea;

        /// <summary>
        /// 当前页
        /// </summary>
        private int _CurrentPage = 1;

        /// <summary>
        /// 控制区尺寸大小
        /// </summary>
        private Size _DrawAreaSize;

        /// <summary>
        /// 主面板显示比例
        /// </summary>
        private float _Scale = 1;
        /// <summary>
        /// Zoom that fits the whole page into DrawArea, worked out once in the constructor;
        /// ReYmax_Click restores _Scale to it.
        /// </summary>
        private float fitScale = 1;

        /// <summary>
        /// 总数据量
        /// </summary>
        public int dataVolume = 1;

        /// <summary>
        /// 总页数
        /// </summary>
        private int _pageCount = 1;

        /// <summary>
        /// Never below 1, so an empty record set still shows and counts one page.
        /// </summary>
        private int PageCount
        {
            get { return _pageCount; }
            set { _pageCount = value < 1 ? 1 : value; }
        }

        /// <summary>
        /// 打印份数
        /// </summary>
        private int _mCopies = 1;

        /// <summary>
        /// The setter clamps to at least 1 and writes the value back into numCopies. When that
        /// write changes the text, numCopies_TextChanged runs again.
        /// </summary>
        private int mCopies
        {
            get { return _mCopies; }
            set
            {
                _mCopies = value < 1 ? 1 : value;
                numCopies.Text = _mCopies.ToString();
            }
        }

        /// <summary>
        /// 每页行数
        /// </summary>
        public int Rows;

        /// <summary>
        /// 每页列数
        /// </summary>
        public int Columns;

        /// <summary>
        /// 行间距
        /// </summary>
        public decimal RowSpacing;

        /// <summary>
        /// 列间距
        /// </summary>
        public decimal ColumnSpacing;

        /// <summary>
        /// 左边距
        /// </summary>
        public decimal LeftMargin;

        /// <summary>
        /// 右边距
        /// </summary>
        public decimal RightMargin;

        /// <summary>
        /// 上边距
        /// </summary>
        public decimal UpperMargin;

        /// <summary>
        /// 下边距
        /// </summary>
        public decimal LowerMargin;

        /// <summary>
        /// 单位宽度
        /// </summary>
        public decimal Width;

        /// <summary>
        /// 单位高度
        /// </summary>
        public decimal Height;

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit;


        /// <summary>
        /// 寸
        /// </summary>
        public decimal inch = 25.4m;

        /// <summary>
        /// Layout read in the constructor; its spacing and margins are copied into the scaled
        /// fields above.
        /// </summary>
        private LabelPage LabelPage;

        /// <summary>
        /// 是否打印背景图
        /// </summary>
        public bool isPrintBackgroundImage = false;

        private PrintDialog printDialog1 = new PrintDialog();

        /// <summary>
        /// Same file that PrintPreview_Load reads the saved printer name from; per-printer settings
        /// are stored in it under node names built from the printer name.
        /// </summary>
        private string configPath = AppDomain.CurrentDomain.BaseDirectory + "configuration.xml";
        /// <summary>
        /// Full-size page image in drawing units, before zoom; the preview bitmap, the print bitmap
        /// and the paper size are all derived from these two values.
        /// </summary>
        private int imgWidth;
        private int imgHeight;

        /// <summary>
        /// 已打印完成的份数
        /// </summary>
        private int printedCopies;

        /// <summary>
        /// 当前打印页在所选页中的序号
        /// </summary>
        private int pagenum;

        /// <summary>
        /// 当前页的已打印过的份数
        /// </summary>
        private int pagecopies;

        /// <summary>
        /// 每页重复打印份数默认为1
        /// </summary>
        private List<int> repeatCopies;
        /// <summary>
        /// Repeat counts passed back into the data selection dialog; on the first open it is seeded
        /// from repeatCopies.
        /// </summary>
        private List<int> selectedRepeatCopies;
        /// <summary>
        /// 1-based page numbers to print, in order. Checked_Count builds it and drops out-of-range
        /// entries, but a page typed twice stays twice and is printed twice.
        /// </summary>
        private List<int> selectedPages;

        /// <summary>
        /// Last cursor position in screen coordinates, used as the anchor for dragging the preview.
        /// </summary>
        private Point MousePoint;

        /// <summary>
        /// One flag per record from the data selection dialog; it is turned into the range text
        /// shown in lb_number.
        /// </summary>
        private bool[] checklist;
        /// <summary>
        /// Filled by the caller before the form loads, because PrintPreview_Load copies it into
        /// allDatas.
        /// </summary>
        public List<AllData> tmpallDatas;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox printerList;
        private System.Windows.Forms.Button btn_printer;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btn_lastpage;
        private System.Windows.Forms.Button btn_firstpage;
        private System.Windows.Forms.Button btn_nextpage;
        private System.Windows.Forms.Button btn_uppage;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lb_uncape;
        private System.Windows.Forms.Button minScale;
        private System.Windows.Forms.Button maxScale;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton choboxkind3;
        private System.Windows.Forms.RadioButton choboxkind2;
        private System.Windows.Forms.RadioButton choboxkind1;
        private System.Windows.Forms.TextBox td_pagewidth;
        private System.Windows.Forms.Button ReYmax;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lb_number;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox FImg_PrintCheckBox;
        private System.Windows.Forms.Panel DrawArea;
        private System.Windows.Forms.Panel ImgPanel;
        private System.Windows.Forms.PictureBox PicPreview;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label xinlineuo;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox numCopies;
        private System.Windows.Forms.Button btn_okSelData;
        #endregion

        /// <summary>
        /// WS_EX_NOACTIVATE keeps a click on the window from making it the foreground window, so
        /// KeepInFront has to bring it forward itself.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x08000000; // WS_EX_NOACTIVATE
                return cp;
            }
        }

        public PrintPreview(DrawArea currentDrawArea, string filename)
        {
            try
            {
                // Set before InitializeComponent so that resources load in the configured
                // language.
                Thread.CurrentThread.CurrentUICulture =
                                       new CultureInfo(MultiLingual.Default._DefaultLanguage);
                InitializeComponent();
                MultiLingual.Localization.RefreshFormLanguage(this);

                this._CurrentDrawArea = currentDrawArea;
                _CurrentPage = 1;

                this.lb_uncape.Text = filename;

                //计算打印图像尺寸
                ImgPanel.Size = this._DrawAreaSize = currentDrawArea.PictureArea.AreaSize;

                //绘图区域
                LabelPage p = currentDrawArea.PictureArea.PageSetting;
                this.LabelPage = p;
                Rows = p.Rows;
                Columns = p.Columns;
                // Spacing and margins go through the same formula, multiplied by Dpi and Note and
                // divided by 8, so they share the unit that _DrawAreaSize uses. When Dpi times
                // Note equals 8, the stored value is unchanged.
                RowSpacing = (p.RowSpacing * XmlDocumentHelper.Dpi * p.Note) / 8;
                ColumnSpacing = (p.ColumnSpacing * XmlDocumentHelper.Dpi * p.Note) / 8;
                LeftMargin = (p.LeftMargin * XmlDocumentHelper.Dpi * p.Note) / 8;
                RightMargin = (p.RightMargin * XmlDocumentHelper.Dpi * p.Note) / 8;
                UpperMargin = (p.UpperMargin * XmlDocumentHelper.Dpi * p.Note) / 8;
                LowerMargin = (p.LowerMargin * XmlDocumentHelper.Dpi * p.Note) / 8;
                Unit = p.Unit;
                Width = p.LabelWidth;
                Height = p.LabelHeight;



                //绘图区域
                imgWidth = (int)(_DrawAreaSize.Width * Rows + RowSpacing * (Rows - 1) + LeftMargin + RightMargin);
                // The loops in ShowPage use j up to Rows to step across and i up to Columns to
                // step down, so Rows widens the image and Columns heightens it. For example, a
                // 400-wide label with Rows 2, spacing 10 and margins of 5 each gives 800 + 10 + 10
                // = 820.
                imgHeight = (int)(_DrawAreaSize.Height * Columns + ColumnSpacing * (Columns - 1) + UpperMargin + LowerMargin);

                this.label4.Text = string.Format("单标签规格：{0} x {2} 毫米", Width.ToString("F1"), "*", Height.ToString("F1"));

                ///第一次计算显示比例
                int maxEdge = imgWidth > imgHeight ? imgWidth : imgHeight;
                // Zoom is applied only when the longer edge does not fit within DrawArea's width
                // less 50. For example, a width of 850 and an edge of 1600 give 800/1600 - 0.1 =
                // 0.4, rounded to one decimal and never below 0.1.
                if (maxEdge > DrawArea.Width - 50)
                {

                    _Scale = fitScale = float.Parse(((DrawArea.Width - 50.0) / maxEdge - 0.1f).ToString("F1"));
                    if (_Scale < 0.1f) { _Scale = fitScale = 0.1f; }
                    //根据显示比例重新显示尺寸
                    ImgPanel.Size = new Size((int)(ImgPanel.Width * _Scale), (int)(ImgPanel.Height * _Scale));
                }

                RefreshLanguage();
            }
            catch (Exception ex)
            {
                // A failure here is only logged, so the form may open with part of its layout
                // unset.
                SimpleLog.Log(ex, "PrintPreview");
            }
        }

        #region 事件
        private void PrintPreview_Load(object sender, EventArgs e)
        {
            try
            {
                // The saved name is matched against the installed printers and selects the
                // matching one. Because the SelectedIndexChanged handler is already attached,
                // selecting it also writes the name back and loads that printer's stored settings.
                string savedPrinter = XmlHelper<object>.Read(AppDomain.CurrentDomain.BaseDirectory + "configuration.xml", "PrinterSet", "");
                foreach (string printer in PrinterSettings.InstalledPrinters)
                {
                    printerList.Items.Add(printer);
                    if (savedPrinter == printer)
                    {
                        printerList.SelectedItem = printer;
                    }
                }

                // Falls back to the name of the default printer when no saved name matched.
                if (printerList.SelectedItem == null) { printerList.SelectedItem = new PrintDocument().PrinterSettings.PrinterName; }
                allDatas = tmpallDatas;
                // Order matters: Show_WorkOrder_Setting computes PageCount and draws page 1, then
                // ReYmax_Click resets the zoom and centres the image.
                Show_WorkOrder_Setting();
                ReYmax_Click(null, null);
                Title = MultiLingual.PublicLanguage._Preview;
                this.ForeColor = DefaultBackground;

                Text = MultiLingual.Default.CustomerCode;
            }
            catch (Exception ex)
            {
                SimpleLog.Log(ex.Message, "打印");
            }
        }

        private void Show_WorkOrder_Setting()
        {
            // For example, 25 records on a 3 by 4 sheet (12 cells) give ceil(25/12) = 3 pages; 0
            // records give 0, which the setter raises to 1.
            PageCount = (int)Math.Ceiling(Convert.ToDecimal(dataVolume) / Convert.ToDecimal((Rows * Columns)));//打印总页数
            numCopies.Text = mCopies.ToString();
            lb_number.Text = string.Format("{0}-{1}", 1, PageCount);

            // Redraws whatever _CurrentPage holds, so callers that change the data should reset
            // the page first, as btn_okSelData_Click does.
            ShowPage(null, null);
        }

        /// <summary>
        /// 选择打印机
        /// </summary>
        private void btn_printer_Click(object sender, EventArgs e)
        {
            // Each printer's settings are stored under "nodes" plus its name with spaces removed.
            // Stored settings are loaded into the dialog before it opens; otherwise only the
            // printer name is set.
            if (printerList.Text != "")//判断是否选择打印机
            {

                //读取已保存的打印机设置
                string nodes = "nodes" + printerList.Text.Replace(" ", "");
                string printsetting = XmlHelper<object>.Read(configPath, nodes, "");
                if (printsetting != "")
                {
                    printDialog1.PrinterSettings = LabelPrinter.DeserializeSettings(printsetting);
                }
                else { printDialog1.PrinterSettings.PrinterName = printerList.Text; }

                // Only an OK copies the settings to printDocument1 and saves them: an existing
                // node is updated, and a new one is inserted under BarcodePrinter.
                if (printDialog1.ShowDialog() == DialogResult.OK)
                {

                    printDocument1.PrinterSettings = printDialog1.PrinterSettings;

                    //保存打印机设置
                    if (printsetting != "")
                        XmlHelper<object>.Update(configPath, nodes, "", LabelPrinter.SerializeSettings(printDialog1.PrinterSettings));
                    else
                        XmlHelper<object>.Insert(configPath, "BarcodePrinter", nodes, "", LabelPrinter.SerializeSettings(printDialog1.PrinterSettings));
                }
            }
        }

        private void printerList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (printerList.SelectedItem != null)
            {
                // Remembers the choice, then swaps in that printer's stored settings if there are
                // any; otherwise printDocument1 keeps the settings it already had.
                XmlHelper<object>.Update(configPath, "PrinterSet", "", printerList.SelectedItem.ToString());
                //读取已保存的打印机设置
                string nodes = "nodes" + printerList.Text.Replace(" ", "");
                string printsetting = XmlHelper<object>.Read(configPath, nodes, "");
                if (printsetting != "")
                {
                    printDocument1.PrinterSettings = LabelPrinter.DeserializeSettings(printsetting);
                }
            }
        }

        /// <summary>
        /// 显示指定页图像
        /// </summary>
        public void ShowPage(object sender, EventArgs e)
        {
            // The screen Graphics is used only so the bitmap is created to match it; it is
            // disposed before drawing starts.
            Graphics screen = PicPreview.CreateGraphics();
            Bitmap bitmap = new Bitmap(imgWidth, imgHeight, screen);
            screen.Dispose();
            Graphics g = Graphics.FromImage(bitmap);
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;

            Pen framePen = new Pen(Color.Red);
            framePen.DashStyle = DashStyle.Dash;
            for (int i = 1; i <= Columns; i++)
            {
                for (int j = 1; j <= Rows; j++)
                {

                    // Record index of this cell across the whole set. For example, with Rows 3 and
                    // Columns 2 on page 2, cell i=1, j=2 gives 0 + 2 + 6 = 8.
                    int p = (i - 1) * Rows + j + (_CurrentPage - 1) * Columns * Rows;
                    int left = (int)((_DrawAreaSize.Width + RowSpacing) * (j - 1) + LeftMargin);
                    int top = (int)((_DrawAreaSize.Height + ColumnSpacing) * (i - 1) + UpperMargin);
                    // Cells past the last record stay empty. When dataVolume is 1, every cell goes
                    // to DrawRecord whatever p is.
                    if (p <= dataVolume || dataVolume == 1)
                    {
                        _CurrentDrawArea.GraphicsList.DrawRecord(g, 1, NorviTra.Hepler.DBdata.dicprt, p, allDatas, new Point(left, top));
                    }
                    // The dashed frame is drawn on every cell, including empty ones; the printed
                    // page in prndoc_PrintPage draws none.
                    g.DrawRectangle(framePen, left, top, this._DrawAreaSize.Width - 1, this._DrawAreaSize.Height - 1);

                }
            }
            label8.Text = string.Format("{0}/{1}", _CurrentPage.ToString(), PageCount.ToString());
            ImgPanel.Width = bitmap.Width;
            ImgPanel.Height = bitmap.Height;

            // The new bitmap is attached before the old one is disposed, so PicPreview never holds
            // a disposed image.
            Image old = PicPreview.BackgroundImage;
            PicPreview.BackgroundImage = bitmap;
            old?.Dispose();
            // The panel is first set to the bitmap's full size and then scaled, so the current
            // zoom carries across page changes.
            ImgPanel.Size = new Size((int)(ImgPanel.Width * _Scale), (int)(ImgPanel.Height * _Scale));
            g.Dispose();
            framePen.Dispose();
            CenterShow();


        }

        /// <summary>
        /// 放大、缩小按钮事件
        /// </summary>
        private void ScaleButton_Click(object sender, EventArgs e)
        {
            // Zoom in has no upper limit; zoom out stops at 0.1.
            if (sender.Equals(maxScale)) { _Scale += 0.1f; }
            else
            {
                _Scale = Math.Max(_Scale - 0.1f, 0.1f);
            }

            // Zoom goes in steps of 0.1 from the full-size image dimensions, never below 0.1.
            ImgPanel.Size = new Size((int)(imgWidth * _Scale), (int)(imgHeight * _Scale));
            CenterShow();
        }

        /// <summary>
        /// 画布居中
        /// </summary>
        private void CenterShow()
        {
            // When the image is larger than DrawArea, x or y goes negative and the image overhangs
            // equally on both sides. For example, a panel 1000 wide in a DrawArea 800 wide gives x
            // = -100.
            int x = (DrawArea.Width - ImgPanel.Width) / 2;
            int y = (DrawArea.Height - ImgPanel.Height) / 2;
            ImgPanel.Location = new Point(x, y);

        }

        /// <summary>
        /// 首页
        /// </summary>
        private void btn_firstpage_Click(object sender, EventArgs e)
        {
            _CurrentPage = 1;
            ShowPage(null, null);
        }
        /// <summary>
        /// 上一页
        /// </summary>
        private void btn_uppage_Click(object sender, EventArgs e)
        {
            _CurrentPage--;
            _CurrentPage = _CurrentPage > 1 ? _CurrentPage : 1;
            ShowPage(null, null);
        }
        /// <summary>
        /// 下一页
        /// </summary>
        private void btn_nextpage_Click(object sender, EventArgs e)
        {
            _CurrentPage += 1;
            // Clamps to the last page. With PageCount 3, moving from 2 gives 3, and from 3 it
            // stays 3.
            _CurrentPage = _CurrentPage + 1 > PageCount ? PageCount : _CurrentPage;
            ShowPage(null, null);
        }

        /// <summary>
        /// 尾页
        /// </summary>
        private void btn_lastpage_Click(object sender, EventArgs e)
        {
            _CurrentPage = PageCount;
            ShowPage(null, null);
        }

        /// <summary>
        /// 单页打印份数（数组XXX=1）
        /// </summary>
        /// <returns></returns>
        private List<int> GetRepeatCopies()
        {
            // Created on first use with one entry of 1 per page, indexed by page number minus 1.
            // After that it is kept as is until btn_okSelData_Click replaces it with the dialog's
            // list.
            if (repeatCopies == null)
            {
                repeatCopies = new List<int>();
                for (int i = 0; i < PageCount; i++)
                {
                    repeatCopies.Add(1);
                }
            }

            return repeatCopies;
        }

        /// <summary>
        /// 发送到打印机
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Brought forward before and after printing, because the print job can take the
            // foreground.
            KeepInFront();
            // No page chosen (an empty or unreadable range): nothing to print.
            if (selectedPages == null || selectedPages.Count == 0) return;
            try
            {
                using (PrintDocument prndoc = new PrintDocument())
                {

                    prndoc.PrinterSettings = printDocument1.PrinterSettings;
                    // PaperSize takes hundredths of an inch, and the full image size in drawing
                    // units is passed as that size.
                    prndoc.DefaultPageSettings.PaperSize = new PaperSize("Custom Size", imgWidth, imgHeight);
                    if (printerList.Text != "") prndoc.PrinterSettings.PrinterName = printerList.Text;

                    // Resets the print progress. pagenum indexes selectedPages, so Checked_Count
                    // must already have filled that list.
                    printedCopies = 0;
                    pagenum = 0;
                    pagecopies = 0;
                    // Only this temporary document gets the handler; printDocument1 just supplies
                    // the printer settings. Print keeps calling prndoc_PrintPage while it sets
                    // HasMorePages.
                    prndoc.PrintPage += new PrintPageEventHandler(prndoc_PrintPage);
                    //打印
                    prndoc.Print();
                }
            }
            catch (Exception ex)
            {
                // Any failure in setting up or printing is logged and shown, and the form stays
                // open.
                SimpleLog.Log(ex.Message);
                MessageBox.Show(ex.Message, MultiLingual.PublicLanguage._Error);
            }

            KeepInFront();
        }

        /// <summary>
        /// Brings the form to the foreground through user32; where user32 lacks these calls (Mono),
        /// the window manager keeps it in front.
        /// </summary>
        private void KeepInFront()
        {
            // Other exceptions are not caught here and reach the caller.
            try
            {
                if (this.Handle != GetForegroundWindow())
                {
                    SetForegroundWindow(this.Handle);
                }
            }
            catch (Exception ex) when (ex is EntryPointNotFoundException || ex is DllNotFoundException) { }
        }

        /// <summary>
        /// 计算选中份数
        /// </summary>
        private void Checked_Count()
        {
            int count = 0;
            // There are three modes: all pages, the current preview page, or a typed list such as
            // "1,3-5", which gives 1, 3, 4, 5.
            if (choboxkind1.Checked)
            {
                selectedPages = new List<int>();
                for (int i = 1; i <= PageCount; i++)
                {

                    selectedPages.Add(i);
                }
            }
            else if (choboxkind2.Checked)
            {
                selectedPages = new List<int>();
                selectedPages.Add(_CurrentPage);
            }
            else
            {
                try
                {
                    if (td_pagewidth.Text.Length < 1)
                    {
                        // No pages: nothing to print, and the total says so.
                        selectedPages = new List<int>();
                        xinlineuo.Text = "0";
                        return;
                    }
                    selectedPages = new List<int>();
                    string[] pages = td_pagewidth.Text.Split(',');
                    for (int i = 0; i < pages.Length; i++)
                    {
                        if (pages[i].Contains("-"))
                        {
                            string[] range = pages[i].Split('-');
                            // The range end is capped at PageCount; the start is checked in the
                            // filter loop below.
                            for (int j = int.Parse(range[0]); j <= Math.Min(int.Parse(range[1]), PageCount); j++)
                            { selectedPages.Add(j); }
                        }
                        else
                        {
                            selectedPages.Add(int.Parse(pages[i]));
                        }
                    }
                }
                catch { }
            }
            // RemoveAt(i--) keeps the index on the element that moved into the freed slot.
            for (int i = 0; i < selectedPages.Count; i++)
            {
                // Page numbers outside 1..PageCount, such as typed ones beyond the last page, are
                // dropped: they add nothing to the total and are not printed.
                if (selectedPages[i] < 1 || selectedPages[i] > PageCount) { selectedPages.RemoveAt(i--); continue; }
                count += GetRepeatCopies()[selectedPages[i] - 1];
            }

            // The total is the repeat count of each kept page, summed, then multiplied by the
            // copies. For example, pages 1 and 3 with repeats 1 and 2 at 3 copies give (1 + 2) × 3
            // = 9.
            xinlineuo.Text = (count * mCopies).ToString();
        }

        /// <summary>
        /// 选择不同范围打印类型处理事件
        /// </summary>
        private void choboxkind_CheckedChanged(object sender, EventArgs e)
        {
            // Both the radio button being unchecked and the one being checked raise this; only the
            // checked one recounts.
            RadioButton checkrd = (RadioButton)sender;
            //打印总份数
            if (checkrd.Checked)
            {
                Checked_Count();
            }
        }

        private void td_pagewidth_TextChanged(object sender, EventArgs e)
        {
            // If the radio button was not already checked, its CheckedChanged handler also runs
            // Checked_Count, so the count runs twice with the same result.
            choboxkind3.Checked = true;
            Checked_Count();
        }

        private void PrintPreview_Activated(object sender, EventArgs e)
        {

            KeepInFront();
        }

        private void FImg_PrintCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            isPrintBackgroundImage = FImg_PrintCheckBox.Checked;
        }

        /// <summary>
        /// 打印份数的值小于1或无法转换为数字时则设置为1
        /// </summary>
        private void numCopies_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Each clamp goes through the mCopies setter, which rewrites the text and
                // re-enters this handler once with the clamped value. Text that is empty or
                // overflows int gives 1, "0" becomes "1", and "12000" ends as "9999".
                mCopies = int.Parse(numCopies.Text);
                if (mCopies > 9999)//最大允许显示的打印份数为9999，防止无限循环
                {
                    mCopies = 9999;
                }

            }
            catch
            {
                mCopies = 1;
            }
            Checked_Count();

        }
        /// <summary>
        /// 图片面板拖拽事件
        /// </summary>
        private void PicPreview_MouseDown(object sender, MouseEventArgs e)
        {
            // Screen coordinates are used, so the anchor stays valid while the panel it sits in
            // moves.
            MousePoint = Cursor.Position;
        }
        /// <summary>
        /// 图片面板拖拽
        /// </summary>
        private void PicPreview_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                int dx = Cursor.Position.X - MousePoint.X;
                int dy = Cursor.Position.Y - MousePoint.Y;

                // The anchor is reset after each step, so each move applies only the distance
                // since the last event.
                ImgPanel.Location = new Point(ImgPanel.Location.X + dx, ImgPanel.Location.Y + dy);
                MousePoint = Cursor.Position;
            }
        }



        private void PrintPreview_Paint(object sender, PaintEventArgs e)
        {
            using (Pen p = new Pen(Brushes.Black, 3))
                e.Graphics.DrawLine(p, 0, 0, 0, 100);
        }



        private void numCopies_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and Backspace (char 8) are accepted from the keyboard. Pasted text skips
            // this check and is handled by the parse in numCopies_TextChanged.
            if (!((e.KeyChar == (char)8) || (e.KeyChar >= '0' && e.KeyChar <= '9')))//输入值不是数字或Back键时，不允许输入
            {
                e.Handled = true;
            }
        }

        private void btn_okSelData_Click(object sender, EventArgs e)
        {
            // The dialog gets the full data set, the current checks and the repeat counts, and on
            // OK every one of them is taken back.
            if (selectedRepeatCopies == null) selectedRepeatCopies = repeatCopies;

            using (SelectData selectData = new SelectData(tmpallDatas, dataVolume, checklist, selectedRepeatCopies))
            {
                if (selectData.ShowDialog() == DialogResult.OK)
                {
                    dataVolume = selectData.DataVolume;
                    allDatas = selectData.tmpAllDatas;
                    repeatCopies = selectData.RepeatCopies;
                    selectedRepeatCopies = selectData.tmpRepeatCopies;
                    // Recomputes PageCount and lb_number, then the print total. lb_number is
                    // overwritten below with the checked ranges.
                    Show_WorkOrder_Setting();
                    Checked_Count();

                    checklist = selectData.CheckList;
                    string number = "";
                    int runStart = 0;
                    // Collapses the checked records into ranges for the label. For example, checks
                    // on 1,2,3,5 become "1-3,5". runStart holds the start of the current run and 0
                    // means no run is open. A run closed before an unchecked last item leaves a
                    // comma, which is trimmed.
                    for (int j = 1; j <= checklist.Length; j++)
                    {
                        if (j < checklist.Length)
                        {
                            if (checklist[j - 1])
                            {
                                //记录起始点
                                if (runStart == 0)
                                    runStart = j;

                            }
                            else
                            {
                                //将累计的选择项进行输出
                                if (runStart != 0)
                                {
                                    if (runStart == j - 1)
                                        number += runStart + ",";
                                    else
                                        number += string.Format("{0}-{1},", runStart, j - 1);
                                    runStart = 0;
                                }

                            }
                        }
                        else
                        {
                            //判断最后一项选择框的check状态；
                            if (checklist[j - 1])
                            {
                                if (runStart != 0)
                                    number += string.Format("{0}-{1}", runStart, checklist.Length);
                                else
                                    number += checklist.Length;
                            }
                            else if (runStart != 0)
                            {
                                if (runStart == j - 1)
                                    number += runStart;
                                else
                                    number += string.Format("{0}-{1}", runStart, j - 1);
                            }
                        }
                    }
                    lb_number.Text = number.TrimEnd(',');
                    // Returns to page 1 and redraws it with the new data.
                    btn_firstpage_Click(null, null);
                }
            }
        }
        #endregion
        #region 方法
        /// <summary>
        /// 调整显示比例显示
        /// </summary>
        private void ReYmax_Click(object sender, EventArgs e)
        {
            // Size comes from the full image size, not the current panel size, so the fit is exact
            // however far the user has zoomed.
            _Scale = fitScale;
            ImgPanel.Size = new Size((int)(imgWidth * _Scale), (int)(imgHeight * _Scale));
            CenterShow();
        }

        /// <summary>
        /// 刷新界面语言
        /// </summary>
        private void RefreshLanguage()
        {
            MultiLingual.Localization.RefreshFormLanguage(this);
        }

        /// <summary>
        /// 实现具体打印
        /// </summary>
        private void prndoc_PrintPage(object sender, PrintPageEventArgs ev)
        {
            ev.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
            // Mono's printer Graphics puts text away from its layout box, so the page is drawn at
            // 200 dpi on a bitmap, as the preview draws it, and that bitmap is printed.
            Bitmap page = new Bitmap(imgWidth * 2, imgHeight * 2);
            Graphics pageGraphics = Graphics.FromImage(page);
            pageGraphics.ScaleTransform(2, 2);
            pageGraphics.TextRenderingHint = ev.Graphics.TextRenderingHint;
            // Counts how often the current page has been printed in this pass.
            pagecopies++;
            for (int i = 1; i <= Columns; i++)
            {
                for (int j = 1; j <= Rows; j++)
                {



                    // Index of the label within the whole record set. Cells run left to right
                    // across a row of Columns... the loop uses Rows as the per-line count: with
                    // Rows=3, Columns=2 on page 2, cell (i=2, j=1) gives 3 + 1 + 6 = 10. The page
                    // number comes from selectedPages[pagenum], so the selected page list, not
                    // the preview page, decides what is printed.
                    int p = (i - 1) * Rows + j + (selectedPages[pagenum] - 1) * Columns * Rows;
                    int left = (int)((_DrawAreaSize.Width + RowSpacing) * (j - 1) + this.LeftMargin);
                    int top = (int)((_DrawAreaSize.Height + ColumnSpacing) * (i - 1) + this.UpperMargin);
                    if (p <= dataVolume || dataVolume == 1)
                    {
                        _CurrentDrawArea.GraphicsList.DrawRecord(pageGraphics, 1, NorviTra.Hepler.DBdata.dicprt, p, allDatas, new Point(left, top));
                    }

                }
            }
            ev.Graphics.DrawImage(page, 0, 0, imgWidth, imgHeight);
            pageGraphics.Dispose();
            page.Dispose();

            //判断当前页每份打印份数是否达到设定的值
            if (pagecopies == repeatCopies[selectedPages[pagenum] - 1])
            {
                pagecopies = 0;

                //判读打印份数是否达到设定值
                if (printedCopies < _mCopies)
                {
                    //判断是否全部打印完毕

                    if (pagenum < selectedPages.Count)
                    {
                        // When the last selected page is passed, one full copy is done and the
                        // list starts again. For example, pages [1,3] with repeats 1 and 2 at 2
                        // copies print 1,3,3,1,3,3: six pages, which matches the total
                        // Checked_Count shows.
                        pagenum++;
                        if (pagenum == selectedPages.Count)
                        {
                            ++printedCopies;
                            pagenum = 0;
                        }
                    }

                    //判断打印份数是否达到设定值
                    if (printedCopies != _mCopies)
                    {
                        ev.HasMorePages = true;
                    }
                }
            }
            else
            {
                ev.HasMorePages = true;
            }

        }
        #endregion

        private void pic_cus_MouseEnter(object sender, EventArgs e)
        {
            // Changes only btnClose's text colour on hover.
            btnClose.ForeColor = Color.White;
        }

        private void pic_cus_MouseLeave(object sender, EventArgs e)
        {
            btnClose.ForeColor = Color.FromArgb(83, 93, 108);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码
        /// <summary>
        /// Builds and wires the controls. Both zoom buttons share ScaleButton_Click, and the three
        /// range buttons share choboxkind_CheckedChanged. choboxkind1 is checked before its handler
        /// is attached, so "all pages" is the starting mode without a count being run at
        /// construction.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintPreview));
            this.printerList = new System.Windows.Forms.ComboBox();
            this.btn_printer = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lb_uncape = new System.Windows.Forms.Label();
            this.ReYmax = new System.Windows.Forms.Button();
            this.minScale = new System.Windows.Forms.Button();
            this.maxScale = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.btn_lastpage = new System.Windows.Forms.Button();
            this.btn_firstpage = new System.Windows.Forms.Button();
            this.btn_nextpage = new System.Windows.Forms.Button();
            this.btn_uppage = new System.Windows.Forms.Button();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.label12 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.td_pagewidth = new System.Windows.Forms.TextBox();
            this.choboxkind3 = new System.Windows.Forms.RadioButton();
            this.choboxkind1 = new System.Windows.Forms.RadioButton();
            this.choboxkind2 = new System.Windows.Forms.RadioButton();
            this.label11 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panelMain = new System.Windows.Forms.Panel();
            this.numCopies = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.xinlineuo = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.DrawArea = new System.Windows.Forms.Panel();
            this.ImgPanel = new System.Windows.Forms.Panel();
            this.PicPreview = new System.Windows.Forms.PictureBox();
            this.FImg_PrintCheckBox = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label14 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btn_okSelData = new System.Windows.Forms.Button();
            this.lb_number = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.DrawArea.SuspendLayout();
            this.ImgPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicPreview)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // printerList
            // 
            resources.ApplyResources(this.printerList, "printerList");
            this.printerList.ForeColor = System.Drawing.Color.Black;
            this.printerList.FormattingEnabled = true;
            this.printerList.Name = "printerList";
            this.printerList.SelectedIndexChanged += new System.EventHandler(this.printerList_SelectedIndexChanged);
            // 
            // btn_printer
            // 
            this.btn_printer.BackColor = System.Drawing.Color.White;
            this.btn_printer.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            resources.ApplyResources(this.btn_printer, "btn_printer");
            this.btn_printer.ForeColor = System.Drawing.Color.Black;
            this.btn_printer.Name = "btn_printer";
            this.btn_printer.UseVisualStyleBackColor = false;
            this.btn_printer.Click += new System.EventHandler(this.btn_printer_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(0, 53, 145);
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(83, 93, 108);
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 53, 120);
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Name = "label1";
            // 
            // lb_uncape
            // 
            resources.ApplyResources(this.lb_uncape, "lb_uncape");
            this.lb_uncape.ForeColor = System.Drawing.Color.Black;
            this.lb_uncape.Name = "lb_uncape";
            // 
            // ReYmax
            // 
            resources.ApplyResources(this.ReYmax, "ReYmax");
            this.ReYmax.FlatAppearance.BorderSize = 0;
            this.ReYmax.Image = NorviTra.Properties.Resources.refresh;
            this.ReYmax.Name = "ReYmax";
            this.ReYmax.UseVisualStyleBackColor = true;
            this.ReYmax.Click += new System.EventHandler(this.ReYmax_Click);
            // 
            // minScale
            // 
            this.minScale.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            resources.ApplyResources(this.minScale, "minScale");
            this.minScale.FlatAppearance.BorderSize = 0;
            this.minScale.Image = NorviTra.Properties.Resources.zoom_out;
            this.minScale.Name = "minScale";
            this.minScale.UseVisualStyleBackColor = false;
            this.minScale.Click += new System.EventHandler(this.ScaleButton_Click);
            // 
            // maxScale
            // 
            this.maxScale.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            resources.ApplyResources(this.maxScale, "maxScale");
            this.maxScale.FlatAppearance.BorderSize = 0;
            this.maxScale.Image = NorviTra.Properties.Resources.zoom_in;
            this.maxScale.Name = "maxScale";
            this.maxScale.UseVisualStyleBackColor = false;
            this.maxScale.Click += new System.EventHandler(this.ScaleButton_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label8);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.Color.FromArgb(26, 29, 33);
            this.label8.Name = "label8";
            // 
            // btn_lastpage
            // 
            this.btn_lastpage.BackgroundImage = NorviTra.Properties.Resources.last_page;
            resources.ApplyResources(this.btn_lastpage, "btn_lastpage");
            this.btn_lastpage.FlatAppearance.BorderSize = 0;
            this.btn_lastpage.ForeColor = System.Drawing.Color.White;
            this.btn_lastpage.Name = "btn_lastpage";
            this.btn_lastpage.UseVisualStyleBackColor = false;
            this.btn_lastpage.Click += new System.EventHandler(this.btn_lastpage_Click);
            // 
            // btn_firstpage
            // 
            this.btn_firstpage.BackgroundImage = NorviTra.Properties.Resources.first_page;
            resources.ApplyResources(this.btn_firstpage, "btn_firstpage");
            this.btn_firstpage.FlatAppearance.BorderSize = 0;
            this.btn_firstpage.ForeColor = System.Drawing.Color.White;
            this.btn_firstpage.Name = "btn_firstpage";
            this.btn_firstpage.UseVisualStyleBackColor = false;
            this.btn_firstpage.Click += new System.EventHandler(this.btn_firstpage_Click);
            // 
            // btn_nextpage
            // 
            this.btn_nextpage.BackgroundImage = NorviTra.Properties.Resources.next_page;
            resources.ApplyResources(this.btn_nextpage, "btn_nextpage");
            this.btn_nextpage.FlatAppearance.BorderSize = 0;
            this.btn_nextpage.ForeColor = System.Drawing.Color.Black;
            this.btn_nextpage.Name = "btn_nextpage";
            this.btn_nextpage.UseVisualStyleBackColor = false;
            this.btn_nextpage.Click += new System.EventHandler(this.btn_nextpage_Click);
            // 
            // btn_uppage
            // 
            this.btn_uppage.BackgroundImage = NorviTra.Properties.Resources.previous_page;
            resources.ApplyResources(this.btn_uppage, "btn_uppage");
            this.btn_uppage.FlatAppearance.BorderSize = 0;
            this.btn_uppage.ForeColor = System.Drawing.Color.White;
            this.btn_uppage.Name = "btn_uppage";
            this.btn_uppage.UseVisualStyleBackColor = false;
            this.btn_uppage.Click += new System.EventHandler(this.btn_uppage_Click);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.ForeColor = System.Drawing.Color.FromArgb(83, 93, 108);
            this.label12.Name = "label12";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Name = "label9";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.Color.FromArgb(83, 93, 108);
            this.label13.Name = "label13";
            // 
            // td_pagewidth
            // 
            this.td_pagewidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.td_pagewidth, "td_pagewidth");
            this.td_pagewidth.Name = "td_pagewidth";
            this.td_pagewidth.TextChanged += new System.EventHandler(this.td_pagewidth_TextChanged);
            // 
            // choboxkind3
            // 
            resources.ApplyResources(this.choboxkind3, "choboxkind3");
            this.choboxkind3.ForeColor = System.Drawing.Color.FromArgb(26, 29, 33);
            this.choboxkind3.Name = "choboxkind3";
            this.choboxkind3.TabStop = true;
            this.choboxkind3.UseVisualStyleBackColor = true;
            this.choboxkind3.CheckedChanged += new System.EventHandler(this.choboxkind_CheckedChanged);
            // 
            // choboxkind1
            // 
            resources.ApplyResources(this.choboxkind1, "choboxkind1");
            this.choboxkind1.Checked = true;
            this.choboxkind1.ForeColor = System.Drawing.Color.FromArgb(26, 29, 33);
            this.choboxkind1.Name = "choboxkind1";
            this.choboxkind1.TabStop = true;
            this.choboxkind1.UseVisualStyleBackColor = true;
            this.choboxkind1.CheckedChanged += new System.EventHandler(this.choboxkind_CheckedChanged);
            // 
            // choboxkind2
            // 
            resources.ApplyResources(this.choboxkind2, "choboxkind2");
            this.choboxkind2.ForeColor = System.Drawing.Color.FromArgb(26, 29, 33);
            this.choboxkind2.Name = "choboxkind2";
            this.choboxkind2.TabStop = true;
            this.choboxkind2.UseVisualStyleBackColor = true;
            this.choboxkind2.CheckedChanged += new System.EventHandler(this.choboxkind_CheckedChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.ForeColor = System.Drawing.Color.FromArgb(83, 93, 108);
            this.label11.Name = "label11";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.Color.FromArgb(26, 29, 33);
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.Color.FromArgb(26, 29, 33);
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.FromArgb(83, 93, 108);
            this.label10.Name = "label10";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.FromArgb(26, 29, 33);
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.FromArgb(26, 29, 33);
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.White;
            this.panelMain.Controls.Add(this.numCopies);
            this.panelMain.Controls.Add(this.label15);
            this.panelMain.Controls.Add(this.xinlineuo);
            this.panelMain.Controls.Add(this.label16);
            this.panelMain.Controls.Add(this.label17);
            this.panelMain.Controls.Add(this.DrawArea);
            this.panelMain.Controls.Add(this.FImg_PrintCheckBox);
            this.panelMain.Controls.Add(this.btn_lastpage);
            this.panelMain.Controls.Add(this.panel1);
            this.panelMain.Controls.Add(this.btn_nextpage);
            this.panelMain.Controls.Add(this.flowLayoutPanel1);
            this.panelMain.Controls.Add(this.panel2);
            this.panelMain.Controls.Add(this.btn_firstpage);
            this.panelMain.Controls.Add(this.btn_uppage);
            this.panelMain.Controls.Add(this.label13);
            this.panelMain.Controls.Add(this.td_pagewidth);
            this.panelMain.Controls.Add(this.label9);
            this.panelMain.Controls.Add(this.choboxkind3);
            this.panelMain.Controls.Add(this.choboxkind1);
            this.panelMain.Controls.Add(this.choboxkind2);
            this.panelMain.Controls.Add(this.label12);
            this.panelMain.Controls.Add(this.label11);
            this.panelMain.Controls.Add(this.btnClose);
            this.panelMain.Controls.Add(this.label10);
            this.panelMain.Controls.Add(this.label6);
            this.panelMain.Controls.Add(this.label5);
            this.panelMain.Controls.Add(this.printerList);
            this.panelMain.Controls.Add(this.label3);
            this.panelMain.Controls.Add(this.label2);
            this.panelMain.Controls.Add(this.btn_printer);
            this.panelMain.Controls.Add(this.panel3);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // numCopies
            // 
            this.numCopies.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.numCopies, "numCopies");
            this.numCopies.Name = "numCopies";
            this.numCopies.TextChanged += new System.EventHandler(this.numCopies_TextChanged);
            this.numCopies.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numCopies_KeyPress);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Name = "label15";
            // 
            // xinlineuo
            // 
            resources.ApplyResources(this.xinlineuo, "xinlineuo");
            this.xinlineuo.ForeColor = System.Drawing.Color.Black;
            this.xinlineuo.Name = "xinlineuo";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Name = "label16";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // DrawArea
            // 
            this.DrawArea.BackColor = System.Drawing.Color.FromArgb(245, 248, 252);
            resources.ApplyResources(this.DrawArea, "DrawArea");
            this.DrawArea.Controls.Add(this.minScale);
            this.DrawArea.Controls.Add(this.maxScale);
            this.DrawArea.Controls.Add(this.ReYmax);
            this.DrawArea.Controls.Add(this.ImgPanel);
            this.DrawArea.Name = "DrawArea";
            // 
            // ImgPanel
            // 
            resources.ApplyResources(this.ImgPanel, "ImgPanel");
            this.ImgPanel.Controls.Add(this.PicPreview);
            this.ImgPanel.Name = "ImgPanel";
            // 
            // PicPreview
            // 
            this.PicPreview.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.PicPreview, "PicPreview");
            this.PicPreview.Name = "PicPreview";
            this.PicPreview.TabStop = false;
            this.PicPreview.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicPreview_MouseDown);
            this.PicPreview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicPreview_MouseMove);
            // 
            // FImg_PrintCheckBox
            // 
            resources.ApplyResources(this.FImg_PrintCheckBox, "FImg_PrintCheckBox");
            this.FImg_PrintCheckBox.Name = "FImg_PrintCheckBox";
            this.FImg_PrintCheckBox.UseVisualStyleBackColor = true;
            this.FImg_PrintCheckBox.CheckedChanged += new System.EventHandler(this.FImg_PrintCheckBox_CheckedChanged);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Controls.Add(this.lb_uncape);
            this.flowLayoutPanel1.Controls.Add(this.label14);
            this.flowLayoutPanel1.Controls.Add(this.label4);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.btn_okSelData);
            this.panel2.Controls.Add(this.lb_number);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btn_okSelData
            // 
            resources.ApplyResources(this.btn_okSelData, "btn_okSelData");
            this.btn_okSelData.FlatAppearance.BorderSize = 0;
            this.btn_okSelData.Image = NorviTra.Properties.Resources.select_data;
            this.btn_okSelData.Name = "btn_okSelData";
            this.btn_okSelData.UseVisualStyleBackColor = true;
            this.btn_okSelData.Click += new System.EventHandler(this.btn_okSelData_Click);
            // 
            // lb_number
            // 
            resources.ApplyResources(this.lb_number, "lb_number");
            this.lb_number.Name = "lb_number";
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.label7);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // PrintPreview
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(127, 146, 178);
            this.Controls.Add(this.panelMain);
            this.Name = "PrintPreview";
            this.Activated += new System.EventHandler(this.PrintPreview_Activated);
            this.Load += new System.EventHandler(this.PrintPreview_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PrintPreview_Paint);
            this.Controls.SetChildIndex(this.panelMain, 0);
            this.panel1.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.DrawArea.ResumeLayout(false);
            this.ImgPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PicPreview)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
