/*
 * Hosts the main window of a label designer, where label documents open as docked tabs or MDI
 * children in a DockPanel beside an explorer window and a property window. The constructor applies
 * the saved language and printer and builds the side windows. The Load handler then creates the
 * DocManager and EventManager, restores the dock layout and opens a startup file or shows a guide.
 * Creating or opening a document points the shared drawArea field at that document's canvas.
 * Toolbar state, explorer refresh, property display and the XML save and load handlers all read
 * that field. DocManager's Save and Load events stream the current drawArea to and from XML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using System.Threading;
using DockForms;
using WeifenLuo.WinFormsUI.Docking;
using MultiLingual;
using PrinterManager;

using DrawToolLib;
using FormBase;
using Tools;
using CustomControls;
using System.Resources;
using PublicTool;
using PublicTool.Forms;
using PublicTool.HeplerClass;
using PublicTool.HeplerClass.ControlExtensions;
using Yaowi.Common.XmlSerializer;
using System.Globalization;
using System.Threading.Tasks;

namespace NorviTra
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Win32 constants holding the standard user32 values for the system-command message, the
        /// move system command and the caption hit-test code.
        /// </summary>
        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_MOVE = 0xF010;
        public const int HTCAPTION = 0x0002;

        [DllImport("user32.dll")]
        /// <summary>
        /// 释放Capture。该函数在Windows应用程序中释放消息捕获。
        /// </summary>
        /// <returns>如果成功，返回非零值；否则返回零值。</returns>
        public static extern Boolean ReleaseCapture();

        [DllImport("user32.dll")]
        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="hwnd">接收消息的窗口句柄 </param>
        /// <param name="wMsg"> 指定被发送的消息</param>
        /// <param name="wParam">指定附加的消息特定信息 </param>
        /// <param name="lParam">指定附加的消息特定信息</param> 
        /// <returns> 返回值指定消息处理的结果，依赖于所发送的消息 </returns>
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);


        //Current editing document
        DockForms.LabelDoc GetActiveDocument()
        {
            // Null when no document is open; a null ActiveDocument also casts to null, and any
            // other content type would make the cast throw.
            DockForms.LabelDoc _doc = null;
            if (dockPanel.DocumentsCount > 0)
                _doc = (DockForms.LabelDoc)dockPanel.ActiveDocument;
            return _doc;
        }
        /// <summary>
        /// Empty string when there is no active document, so callers can pass the result straight
        /// to the explorer.
        /// </summary>
        string GetActiveDocumentName() { return GetActiveDocument() == null ? "" : GetActiveDocument().DocName; }

        private bool keepLayout = true;
        private string cloudUserIdBackup = string.Empty;
        /// <summary>
        /// Built in the constructor and handed to LoadFromXml by ShowDockWindows, so it must exist
        /// before the Load event runs.
        /// </summary>
        DeserializeDockContent deserializeDockContent;
        DockForms.LabelExplorer labelExplorer;
        DockForms.PropertyWindow propertyWindow;
        /// <summary>
        /// Created only in InitializeManagers during Load; OpenFile and SaveActiveDocument use it
        /// and cannot run before the form has loaded.
        /// </summary>
        DocManager docManager;

        /// <summary>
        /// One instance shared by every LabelDoc through Initialize; it is null until
        /// InitializeManagers runs.
        /// </summary>
        EventManager eventManager;
        /// <summary>
        /// Set in the constructor and copied onto each draw area when a document is created or
        /// opened.
        /// </summary>
        public PrinterManager.Printer CurrentPrinter;
        string currentLanguage;
        /// <summary>
        /// Canvas of the document last created or opened here; the toolbar, explorer, property and
        /// serialization handlers all act on it, and it is null until the first document.
        /// </summary>
        DrawArea drawArea;



        /// <summary>
        /// Read by SetStateOfControls to choose the grid button image.
        /// </summary>
        bool gridVisible;

        private DateTime memberExpireTime;

        /// <summary>
        /// Empty means no file was passed at start, and OnFormLoad then offers the create guide
        /// instead of opening a file.
        /// </summary>
        string startupFilePath = "";
        string accountName = "";
        string accountType = "";
        string email = "";
        string appToken = "";
        PublicTool.HeplerClass.Post.PostStruct postData;
        string avatarUrl = "";
        bool isMember = false;
        /// <summary>
        /// Read by SetStateOfControls to choose the snap button image; snapping starts on.
        /// </summary>
        bool snapEnabled = true;
        int gridSize = 16;
        bool controlPressed = false;
        System.Drawing.Size lastWindowSize;
        System.Drawing.Point lastWindowLocation;



        PublicTool.Forms.frmMenbro memberForm;

        private string searchText = "";
        string targetPath = string.Empty;
        string serverUrl = PublicTool.HeplerClass.Post.webURL;
        System.Threading.Tasks.Task backgroundTask;
        PublicTool.Forms.FCommonIconsII iconSet;
        Dictionary<string, ToolTip> toolTips = new Dictionary<string, ToolTip>();
        private System.ComponentModel.IContainer components = null;

        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;
        private System.Windows.Forms.ToolStripStatusLabel customerLabel;
        private System.Windows.Forms.ToolStripStatusLabel zoomLabel;
        private System.Windows.Forms.ToolStripStatusLabel cursorLabel;
        private System.Windows.Forms.ToolStripStatusLabel unitLabel;
        private System.Windows.Forms.ToolStripDropDownButton gridToggleButton;
        private System.Windows.Forms.ToolStripDropDownButton snapToggleButton;
        private System.Windows.Forms.ToolStripStatusLabel messageLabel;
        private System.Windows.Forms.TableLayoutPanel headerLayout;
        private System.Windows.Forms.Panel toolBarPanel;
        private System.Windows.Forms.Panel toolColumnPanel;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Panel canvasPanel;
        private System.Windows.Forms.Panel rulerPanel;
        private System.Windows.Forms.ToolStripStatusLabel pageLabel;
        private System.Windows.Forms.StatusStrip statusBar;
        private CustomControls.StatusStripZoomInOut zoomControl;
        private System.Windows.Forms.TableLayoutPanel titleBarLayout;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.Button minimizeButton;
        private System.Windows.Forms.Button maximizeButton;
        private System.Windows.Forms.Button exitButton;
        private System.Windows.Forms.TableLayoutPanel toolColumnLayout;
        private System.Windows.Forms.TableLayoutPanel rectangleToolLayout;
        private System.Windows.Forms.TableLayoutPanel lineToolLayout;
        private System.Windows.Forms.TableLayoutPanel imageToolLayout;
        private System.Windows.Forms.TableLayoutPanel barcodeToolLayout;
        private System.Windows.Forms.TableLayoutPanel qrCodeToolLayout;
        private System.Windows.Forms.Panel flatLinePanel;
        private System.Windows.Forms.Panel splitLinePanel;
        private System.Windows.Forms.Panel toolColumnEdgePanel;
        private System.Windows.Forms.ContextMenuStrip rectangleToolMenu;
        private System.Windows.Forms.ToolStripMenuItem rectangleMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cascadeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tileVerticalMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tileHorizontalMenuItem;
        private System.Windows.Forms.ToolStripMenuItem arrangeIconsMenuItem;
        private System.Windows.Forms.Button textToolButton;
        private System.Windows.Forms.Button barcodeToolButton;
        private System.Windows.Forms.Button imageToolButton;
        private System.Windows.Forms.Button qrCodeToolButton;
        private System.Windows.Forms.Button rectangleToolButton;
        private System.Windows.Forms.Button lineToolButton;
        private System.Windows.Forms.ContextMenuStrip lineToolMenu;
        private System.Windows.Forms.ToolStripMenuItem lineMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearImageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cameraImageMenuItem;
        private System.Windows.Forms.ContextMenuStrip pageContextMenu;
        private System.Windows.Forms.ToolStripMenuItem exportPictureMenuItem;
        private System.Windows.Forms.ContextMenuStrip tabContextMenu;
        private System.Windows.Forms.ToolStripMenuItem textMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pinRecoveryMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeWindowsMenuItem;
        private System.Windows.Forms.Button tableToolButton;
        private System.Windows.Forms.ToolStrip mainToolBar;
        private System.Windows.Forms.ToolStripButton newButton;
        private System.Windows.Forms.ToolStripButton openButton;
        private System.Windows.Forms.ToolStripButton saveButton;
        private System.Windows.Forms.ToolStripButton printButton;
        private System.Windows.Forms.ToolStripButton labelSetupButton;
        private System.Windows.Forms.ToolStripButton myTemplatesButton;
        private System.Windows.Forms.ToolStripButton shareButton;
        private System.Windows.Forms.ToolStripButton communityButton;
        private System.Windows.Forms.ToolStripButton uploadButton;
        private System.Windows.Forms.TableLayoutPanel toolBarLayout;
        private System.Windows.Forms.ToolStrip drawToolStrip;
        private System.Windows.Forms.ToolStripButton undoButton;
        private System.Windows.Forms.ToolStripButton redoButton;
        private System.Windows.Forms.ToolStripSeparator toolSeparator1;
        private System.Windows.Forms.ToolStripButton alignLeftButton;
        private System.Windows.Forms.ToolStripButton alignVCenterButton;
        private System.Windows.Forms.ToolStripButton alignRightButton;
        private System.Windows.Forms.ToolStripButton alignTopButton;
        private System.Windows.Forms.Panel brandPanel;
        private System.Windows.Forms.ToolStripButton alignHCenterButton;
        private System.Windows.Forms.ToolStripButton alignBottomButton;
        private System.Windows.Forms.ToolStripButton spaceAcrossButton;
        private System.Windows.Forms.ToolStripButton spaceDownButton;
        private System.Windows.Forms.ToolStripButton matchHeightButton;
        private System.Windows.Forms.ToolStripButton matchWidthButton;
        private System.Windows.Forms.ToolStripButton alignHorizontallyButton;
        private System.Windows.Forms.ToolStripButton alignVerticalCenterButton;
        private System.Windows.Forms.ToolStripSeparator toolSeparator2;
        private System.Windows.Forms.Panel avatarPanel;
        private System.Windows.Forms.Button avatarButton;
        private System.Windows.Forms.Panel logoPanel;

        public MainForm(string path)
        {
            // The UI culture is set before InitializeComponent so the designer resources load in
            // the saved language.
            currentLanguage = MultiLingual.Default.ReadDefaultLanguage();
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(currentLanguage);
            this.InitializeComponent();
            // The splash stays up while the language, printer and dock windows are prepared, and
            // it closes once they are done.
            SplashScreen.Splasher.Show(typeof(SplashScreen.SplashFrm));

            LoadLocalization();
            startupFilePath = path;
            SplashScreen.Splasher.Status = MultiLingual.PublicLanguage._UserRegister;
            SetCurrentPrinter(PrinterManager.PrinterSet.GetSavePrinter());
            this.MouseWheel += OnFormMouseWheel;

            // The explorer and property windows must exist before the language refresh and before
            // the explorer's RightToLeftLayout is copied.
            InitializeDockWindows();
            this.RefreshLanguage();
            // RightToLeftLayout mirrors a form only when RightToLeft is Yes; the value is copied
            // so the explorer matches the main form.
            RightToLeftLayout = true;
            labelExplorer.RightToLeftLayout = RightToLeftLayout;


            // Maps persist strings back to windows when a saved layout is restored in
            // ShowDockWindows.
            deserializeDockContent = new WeifenLuo.WinFormsUI.Docking.DeserializeDockContent(ResolvePersistedContent);
            SplashScreen.Splasher.Status = MultiLingual.PublicLanguage._InitializationComplete;
            SplashScreen.Splasher.Close();
            StartVisitorRegistration();
        }

        void OnFormLoad(object sender, System.EventArgs e)
        {          

            // Managers come first: showing the dock windows and opening a file both need
            // docManager and eventManager to exist.
            this.InitializeManagers();
            this.ShowDockWindows();
            // Application.Idle fires every time the message queue empties, so OnRefreshEvent runs
            // repeatedly while the app waits for input.
            Application.Idle += new EventHandler(OnRefreshEvent);

            this.Controls.Add(this.statusBar);


            // A temporary LabelDoc is built only to read the version number from its draw area's
            // file info.
            versionLabel.Text = new DockForms.LabelDoc().GetDrawArea().fileInfo.VersionNumber;
            customerLabel.Text += MultiLingual.Default.CustomerCode;
            // Both cleanup jobs run on pool threads and are not awaited, so loading goes on while
            // they work.
            Task.Factory.StartNew(CleanupTasks.Instance.DeletePreviewFile);
            Task.Factory.StartNew(CleanupTasks.Instance.DeleteTempFile);

            Text = MultiLingual.Default.CustomerCode;
            // A Type of 0 selects the Banner resource, and any other value selects banner_en.
            brandPanel.BackgroundImage = MultiLingual.Default.Type == 0 ? NorviTra.Properties.Resources.Banner() : NorviTra.Properties.Resources.banner_en();
            MultiLingual.Default.Scale = 1F;
            // A non-empty startup path is opened directly; otherwise the create guide is queued
            // when MultiLingual.Default.Create is set.
            if (startupFilePath != "")
            {
                OpenFile(startupFilePath);
                if (MultiLingual.Default.AddElement)
                {
                    Action a = ShowAddElementGuideAfterOpen;
                    // BeginInvoke defers the guide until the load handler has returned and
                    // the opened document is fully shown.
                    this.BeginInvoke(a);
                }
            }
            else
            {
                if (MultiLingual.Default.Create)
                {
                    Action a = ShowNewGuideAtStart;
                    this.BeginInvoke(a);
                }

            }
        }

        /// <summary>
        /// 更新主工具栏状态
        /// </summary>
        void UpdateToolButtonStates() 
        {
            // Both a nonzero document count and a non-null LabelDoc are needed, so a null active
            // document disables the file and tool buttons.
            bool HasDocument = false;
            if (dockPanel.DocumentsCount > 0 && GetActiveDocument() != null)
                HasDocument = true;
            saveButton.Enabled = HasDocument;
            printButton.Enabled = HasDocument;
            labelSetupButton.Enabled = HasDocument;
            textToolButton.Enabled = HasDocument;
            barcodeToolButton.Enabled = HasDocument;
            qrCodeToolButton.Enabled = HasDocument;
            imageToolButton.Enabled = HasDocument;
            lineToolButton.Enabled = HasDocument;
            rectangleToolButton.Enabled = HasDocument;
            tableToolButton.Enabled = HasDocument;
            uploadButton.Enabled = HasDocument;

            bool CanUndo = true, CanRedo = true, CanAlign = true, CanCentre = true;
            // With no draw area every undo, redo and alignment button is disabled; otherwise each
            // follows the matching drawArea flag.
            if (drawArea == null)
            {
                CanUndo = false;
                CanRedo = false;
                CanAlign = false;
                CanCentre = false;
            }
            else
            {
                CanUndo = drawArea.CanUndo;
                CanRedo = drawArea.CanRedo;
                CanAlign = drawArea.CanAlign;
                // The two centring buttons need one selected element (HasSelection), the other alignments two.
                CanCentre = drawArea.HasSelection;
            }
            undoButton.Enabled = CanUndo;
            redoButton.Enabled = CanRedo;
            alignBottomButton.Enabled = CanAlign;
            alignTopButton.Enabled = CanAlign;
            alignHCenterButton.Enabled = CanAlign;
            alignLeftButton.Enabled = CanAlign;
            alignRightButton.Enabled = CanAlign;
            alignVCenterButton.Enabled = CanAlign;
            spaceAcrossButton.Enabled = CanAlign;
            spaceDownButton.Enabled = CanAlign;
            matchHeightButton.Enabled = CanAlign;
            matchWidthButton.Enabled = CanAlign;
            alignHorizontallyButton.Enabled = CanCentre;
            alignVerticalCenterButton.Enabled = CanCentre;
        }

        void OpenFile(string fileName)
        {
            // FileInfo yields the folder that is stored on the document as OpentFilePath; an empty
            // or malformed path throws here, before any document is created.
            string directory = new System.IO.FileInfo(fileName).DirectoryName;
            // The file path doubles as the document name, and the document is initialized as not
            // new.
            DockForms.LabelDoc doc = CreateLabelDocFromFile(fileName);
            doc.OpentFilePath = directory;
            // drawArea must point at the new canvas before OpenDocument runs, because
            // LoadDocumentData reads the stream into that field.
            drawArea = doc.GetDrawArea();
            drawArea.CurrentPrinter = CurrentPrinter;
            // SystemMdi shows the document as an MDI child of this form; every other style docks
            // it as a tab in dockPanel.
            if (dockPanel.DocumentStyle == DocumentStyle.SystemMdi)
            {
                doc.MdiParent = this;
                doc.Show();
            }
            else
                doc.Show(dockPanel);
            // As in FormCreateNewDoc: the opened tab becomes the active document.
            dockPanel.SuspendLayout(true);
            dockPanel.ResumeLayout(true, true);
            // The document is shown before it is loaded. If loading fails (the load error is
            // already shown) or throws, the half-opened tab is closed.
            try
            {
                // The document view is set up only after a successful load; both the false result
                // and the exception path fall through to closing the tab.
                if (docManager.OpenDocument(fileName))
                {
                    InitializeDocumentView(doc);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(this, ex.Message);
                SimpleLog.Log(ex);
            }
            doc.Close();
            // The closed tab's draw area must not stay the current one.
            OnActiveDocumentChanged(this, EventArgs.Empty);
        }

        void InitializeDockWindows() 
        {
            // Creates the side windows and routes their events back to this form: node clicks and
            // moves go to the active draw area, property edits to ApplyPropertyChange, and
            // navigation to ShowGuideWhenIdle.
            labelExplorer = new DockForms.LabelExplorer();
            propertyWindow = new DockForms.PropertyWindow();
            labelExplorer.TreeNodeClickEvent += new DockForms.LabelExplorer.TreeNodeClickEventHandler(ExplorerNodeClickEvent);
            labelExplorer.TreeNodeMoveEvent += new DockForms.LabelExplorer.TreeNodeMoveEventHandler(ExplorerNodeMoveEvent);
            propertyWindow.PropertyChangeEvent += new DockForms.PropertyWindow.ApplyPropertyEventHandler(ApplyPropertyChange);

            propertyWindow.OnNavigation += new DockForms.PropertyWindow.NavigationEventHandler(ShowGuideWhenIdle);
        }

        void InitializeManagers()
        {
            // DocManager receives this form; its Save and Load events go to handlers that stream
            // the drawArea field, and its change event goes to OnDocumentChanged.
            docManager = new DocManager(this);
            docManager.SaveEvent += new SaveEventHandler(SaveDocumentData);
            docManager.LoadEvent += new LoadEventHandler(LoadDocumentData);
            docManager.DocChangedEvent += new EventHandler(OnDocumentChanged);

            // Property-change requests from the drawing tools reach OnSetProperty, and dirty
            // notices reach eventManager_DocDirtyEvent.
            eventManager = new DrawToolLib.EventManager();
            eventManager.SetPropertyEvent += new EventManager.SetPropertyEventHandler(OnSetProperty);
            eventManager.DocDirtyEvent += new EventManager.DocDirtyEventHandler(eventManager_DocDirtyEvent);
        }

        void ShowDockWindows()
        {
            // The layout SaveLayoutOnClosing wrote, when there is one; the default layout otherwise.
            string configFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "_DockPanel.config.xml");
            // If the layout file exists but fails to load, the error is logged and the default
            // layout below is used instead.
            if (System.IO.File.Exists(configFile))
            {
                try
                {
                    // LoadFromXml calls deserializeDockContent for each saved content to turn its
                    // persist string back into a window.
                    dockPanel.LoadFromXml(configFile, deserializeDockContent);
                    return;
                }
                catch (Exception ex) { SimpleLog.Log(ex); }
            }
            // Default layout: the explorer docks on the right, and the property window opens in
            // the explorer's own pane.
            labelExplorer.Show(dockPanel, DockState.DockRight);
            propertyWindow.Show(labelExplorer.Pane, labelExplorer);
        }


        /// <summary>
        /// 菜单新建事件
        /// </summary>
        public void FormCreateNewDoc()
        {
            // Kept so that a cancelled page dialog can put back the canvas that was current
            // before.
            DrawArea previousDrawArea = drawArea;
            // CreateNewLabelDoc gives the document the first free generated name; the dialog may
            // replace it.
            DockForms.LabelDoc doc = CreateNewLabelDoc();
            drawArea = doc.GetDrawArea();
            // The new canvas's picture size is passed to the page dialog as its starting size.
            Size size = new Size(drawArea.PictureArea.Width, drawArea.PictureArea.Height);
            using (DrawToolLib.NorviTraPageDialog pageDialog = new DrawToolLib.NorviTraPageDialog(size, doc.FileName))
            {
                pageDialog.StartPosition = FormStartPosition.CenterParent;
                DialogResult dr = pageDialog.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    drawArea.CurrentPrinter = CurrentPrinter;
                    // Note is the unit multiplier: the dialog's inch value when the unit is
                    // inches, and 1 otherwise.
                    if (pageDialog.LabelPage.Unit == PublicLanguage._inch)
                    {
                        pageDialog.LabelPage.Note = pageDialog.inch;
                    }
                    else
                    {
                        pageDialog.LabelPage.Note = 1;
                    }
                    // For example, with Dpi 200, LabelWidth 40 and Note 1, the width is 200*40*1/8
                    // = 1000; the int cast drops any fraction.
                    size.Width = (int)(XmlDocumentHelper.Dpi * pageDialog.LabelPage.LabelWidth * pageDialog.LabelPage.Note / 8);//换算成单位厘米
                    size.Height = (int)(XmlDocumentHelper.Dpi * pageDialog.LabelPage.LabelHeight * pageDialog.LabelPage.Note / 8);
                    drawArea.PictureArea.AreaSize = size;
                    drawArea.PictureArea.PageSetting = pageDialog.LabelPage;
                    drawArea.RulerUnit(pageDialog.LabelPage.Unit);
                    // The document is initialized a second time, now with the label name entered
                    // in the dialog.
                    doc.Initialize(pageDialog._LabelName, eventManager, true);
                    // The zoom control and the document both start at 1.4, and AdjustZoom applies
                    // the same value to the document after it is shown.
                    zoomControl.Setvalue(1.4F);
                }
                else
                {
                    // On cancel the previous draw area is restored and the new LabelDoc is disposed
                    // unshown, so the active document stays the one that was current before.
                    drawArea = previousDrawArea;
                    // Disposing here releases the unshown form, which never reached the dock
                    // panel.
                    doc.Dispose();
                    return;
                }
            }
            if (dockPanel.DocumentStyle == DocumentStyle.SystemMdi)
            {
                doc.MdiParent = this;
                doc.Show();
            }
            else
                doc.Show(dockPanel);
            // Under mono DockPanel has no focus hook and takes the new tab as its active document
            // only when a layout resumes.
            dockPanel.SuspendLayout(true);
            dockPanel.ResumeLayout(true, true);

            doc.AdjustZoom(1.4F);
            if (MultiLingual.Default.AddElement)
            {
                Action a = ShowAddElementGuideAfterNew;
                this.BeginInvoke(a);
            }
        }

        /// <summary>
        /// 判断当前文件是否已经打开
        /// </summary>
        /// <param name="text">文件名</param>
        /// <returns></returns>
        IDockContent FindDocumentByTitle(string text)
        {
            // A trailing asterisk is stripped before comparing, so a title of Label2* matches
            // Label2; the match is exact and case-sensitive, and the first hit wins.
            if (dockPanel.DocumentStyle == DocumentStyle.SystemMdi)
            {
                foreach (Form form in MdiChildren)
                {
                    string formText = form.Text;
                    if (formText.EndsWith("*"))
                        formText = formText.Substring(0, formText.Length - 1);
                    if (formText == text)
                        return form as IDockContent;
                }
                return null;
            }
            else
            {
                // Outside SystemMdi, tab texts are compared instead of form texts.
                foreach (IDockContent content in dockPanel.Documents)
                {
                    string tabText = content.DockHandler.TabText;
                    if (tabText.EndsWith("*"))
                        tabText = tabText.Substring(0, tabText.Length - 1);
                    if (tabText == text)
                        return content;
                }
                return null;
            }
        }

        /// <summary>
        /// Tries the prefix plus 1, 2, 3 and so on until a name is free: with Label1 and Label2
        /// open it picks 3, and with only Label2 open it reuses 1.
        /// </summary>
        DockForms.LabelDoc CreateNewLabelDoc()
        {
            DockForms.LabelDoc dockDoc = new DockForms.LabelDoc();
            int number = 1;
            string strDocumentName = PublicLanguage._label + number.ToString();

            while (FindDocumentByTitle(strDocumentName) != null)
            {
                number++;
                strDocumentName = PublicLanguage._label + number.ToString();
            }
            // The same wiring appears in CreateLabelDocFromFile, so both methods need to change
            // together.
            dockDoc.GetDrawArea().MouseMove += new MouseEventHandler(DrawAreaMouseMove);
            dockDoc.GetDrawArea().ContextMenuStrip = pageContextMenu;
            dockDoc.TabPageContextMenuStrip = tabContextMenu;
            dockDoc.Initialize(strDocumentName, eventManager, true, new FormClosingEventHandler(OnDocumentClosing));
            return dockDoc;
        }

        /// <summary>
        /// Same setup as CreateNewLabelDoc, but the given name is used as is and the document is
        /// marked as not new.
        /// </summary>
        DockForms.LabelDoc CreateLabelDocFromFile(string name)
        {
            DockForms.LabelDoc dockDoc = new DockForms.LabelDoc();
            dockDoc.GetDrawArea().MouseMove += new MouseEventHandler(DrawAreaMouseMove);
            dockDoc.GetDrawArea().ContextMenuStrip = pageContextMenu;
            dockDoc.TabPageContextMenuStrip = tabContextMenu;
            dockDoc.Initialize(name, eventManager, false, new FormClosingEventHandler(OnDocumentClosing));
            return dockDoc;
        }


        /// <summary>
        /// Needs an active LabelDoc, since ActiveDocument is cast and used without a null check;
        /// documents that are not dirty are skipped entirely.
        /// </summary>
        void SaveActiveDocument()
        {
            DockForms.LabelDoc doc = (DockForms.LabelDoc)dockPanel.ActiveDocument;
            if (doc.Dirty)
            {
                string fileName = doc.FileName;
                // New documents go through the New save path and existing ones through the Exist
                // path; fileName comes back by ref holding the path that was actually written.
                bool saved = docManager.SaveDocument(doc.IsNewDoc ? SaveType.New : SaveType.Exist, ref fileName);
                // Only after a successful save is the document renamed to the written path and the
                // explorer refreshed, so the explorer picks up the new name through
                // GetActiveDocumentName.
                if (saved)
                {
                    doc.UpdateFileName(fileName);
                    RefreshExplorer();
                }
            }
        }



        /// <summary>
        /// 文件布局序列化
        /// </summary>
        /// <param name="persistString"></param>
        /// <returns></returns>
        IDockContent ResolvePersistedContent(string persistString)
        {
            // The two side windows are matched by full type name and returned as the existing
            // instances, so restoring a layout never creates a second explorer or property window.
            if (persistString == typeof(DockForms.LabelExplorer).ToString())
                return labelExplorer;
            else if (persistString == typeof(DockForms.PropertyWindow).ToString())
                return propertyWindow;
            else
            {
                // Any other persist string must have three comma-separated parts: the DockContent
                // type name, a file name and a title; any other count, including a name that
                // contains a comma, returns null.
                string[] parsedStrings = persistString.Split(new char[] { ',' });
                if (parsedStrings.Length != 3)
                    return null;
                if (parsedStrings[0] != typeof(WeifenLuo.WinFormsUI.Docking.DockContent).ToString())
                    return null;
                DockForms.LabelDoc doc = new DockForms.LabelDoc();
                // An empty part leaves that property of the new document at its default.
                if (parsedStrings[1] != string.Empty)
                    doc.FileName = parsedStrings[1];
                if (parsedStrings[2] != string.Empty)
                    doc.Text = parsedStrings[2];
                return doc;
            }
        }
        /// <summary>
        /// 更新相应控件的状态
        /// </summary>
        public void SetStateOfControls()
        {
            // Only the grid and snap button images are updated here; SetZoom calls this after
            // every zoom change.
            bool IsDirty = false;
            if (dockPanel.DocumentsCount > 0 && GetActiveDocument() != null)
                IsDirty = GetActiveDocument().Dirty;
            bool CanUndo = true, CanRedo = true, CanAlign = true, CanText = true;
            if (drawArea == null)
            {
                CanUndo = false;
                CanRedo = false;
                CanAlign = false;
                CanText = false;
            }
            else
            {
                CanRedo = drawArea.CanUndo;
                CanAlign = drawArea.CanRedo;
                CanText = drawArea.CanAlign;
            }
            // The images follow the gridVisible and snapEnabled fields.
            UpdateGridButtonImage(gridVisible);
            UpdateSnapButtonImage(snapEnabled);
        }

        /// <summary>
        /// 设置文档标题
        /// </summary>
        void UpdateWindowTitle(DockForms.LabelDoc doc)
        {
            // The format ignores the UI culture: with customer code ABC and a dirty file Tag1.lbl
            // the title reads ABC - Tag1.lbl *, and a clean file leaves a trailing space instead
            // of the asterisk.
            this.Text = string.Format(CultureInfo.InvariantCulture, "{0} - {1} {2}", MultiLingual.Default.CustomerCode, System.IO.Path.GetFileName(doc.FileName), doc.Dirty ? "*" : "");
        }
        /// <summary>
        /// 设置指定的缩放值
        /// </summary>
        /// <param name="zoom"></param>
        void SetZoom(float zoom)
        {
            // The zoom is applied only when there is a canvas, and Invalidate queues a repaint of
            // it; the button images are refreshed either way.
            if (drawArea != null)
            {
                drawArea.Zoom = zoom;
                drawArea.Invalidate();
            }
            SetStateOfControls();
        }

        /// <summary>
        /// 选择标签浏览器中的项点击事件
        /// </summary>
        public void ExplorerNodeClickEvent(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // The index comes from the sender's Tag rather than from e.Node: a Tag of 3 selects
            // item 3, while a null or non-numeric Tag changes nothing.
            Control treeView = (Control)sender;
            int _index = 0;
            if (treeView.Tag == null)
                return;
            if (int.TryParse(treeView.Tag.ToString(), out _index))
                if (drawArea != null)
                    drawArea.ChangeSelection(_index);
        }
        /// <summary>
        /// 调整标签浏览器中选择项的层次
        /// </summary>
        public void ExplorerNodeMoveEvent(object sender, DockForms.NodeMoveEventArgs e)
        {
            // The Tag must still parse as an integer, but the move uses e.SourceIndex and
            // e.DestIndex to reorder the elements.
            Control treeView = (Control)sender;
            int _index = 0;
            if (treeView.Tag == null)
                return;
            if (int.TryParse(treeView.Tag.ToString(), out _index))
                if (drawArea != null)
                    drawArea.ZmoveObject(e.SourceIndex, e.DestIndex);
        }
        //重新加载数据
        void RefreshExplorer()
        {
            // With no canvas the explorer is reset to the current document name, which is empty
            // when nothing is open; otherwise it is rebuilt from the draw area.
            if (drawArea == null)
            {
                labelExplorer.ResetExplorer(GetActiveDocumentName());
            }
            else
            {
                labelExplorer.RefreshExplorer(GetActiveDocumentName(), drawArea);
            }
        }

        /// <summary>
        /// 显示属性界面
        /// </summary>
        void RefreshPropertyWindow()
        {
            // drawArea may be null here, for example before any document exists.
            propertyWindow.SetProperty(drawArea);
        }

        /// <summary>
        /// Attached to every document's draw area by both document factories.
        /// </summary>
        public void DrawAreaMouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// 文件布局反序列化
        /// </summary>
        void LoadDocumentData(object sender, SerializationEventArgs e)
        {

            // Raised by docManager during OpenDocument and reads into drawArea, which OpenFile has
            // already pointed at the new canvas.
            try
            {
                // Only three exception types are logged and reported here; any other exception
                // propagates into OpenFile's catch, which closes the tab.
                drawArea.LoadFromXML(e.SerializationStream);
            }
            catch (ArgumentNullException ex) { SimpleLog.Log(ex); ShowSerializationError(ex, e); }
            catch (System.Runtime.Serialization.SerializationException ex) { SimpleLog.Log(ex); ShowSerializationError(ex, e); }
            catch (SecurityException ex) { SimpleLog.Log(ex); ShowSerializationError(ex, e); }

        }
        /// <summary>
        /// 文件布局系列化
        /// </summary>
        void SaveDocumentData(object sender, SerializationEventArgs e)
        {
            // Writes the whole drawArea to the stream DocManager supplies; the three listed
            // exception types give a warning without logging, and others reach SaveDocument's
            // caller.
            try
            {
                DrawDataSerialization serialization = new DrawDataSerialization();
                serialization.Area = drawArea.PictureArea;
                serialization.List = drawArea.GraphicsList;
                drawArea.Save2XML(e.SerializationStream);
            }
            catch (ArgumentNullException ex) { ShowSerializationWarning(ex, e); }
            catch (System.Runtime.Serialization.SerializationException ex) { ShowSerializationWarning(ex, e); }
            catch (SecurityException ex) { ShowSerializationWarning(ex, e); }
        }

        /// <summary>
        /// 文件状态改变后处理
        /// </summary>
        void OnDocumentChanged(object sender, EventArgs e)
        {
            // Needs a non-null drawArea; clearing the history stops undo from reaching states from
            // before the change, and the explorer and property window are then rebuilt.
            drawArea.Refresh();
            drawArea.ClearHistory();
            RefreshExplorer();
            RefreshPropertyWindow();
        }
        /// <summary>
        /// 属性改变后重新浏览面板处理
        /// </summary>   
        void OnSetProperty(object sender, PropertyEventArgs e)
        {
            // The grid is bound to the draw area carried by the event, not to the drawArea field,
            // and the window is brought up only when the change came from the right-click menu.
            propertyWindow.SetPropertyGrid(e.DrawArea);
            if (e.IsRightMenu)
                propertyWindow.Show();
        }
    }
}
