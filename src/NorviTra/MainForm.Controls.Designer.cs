namespace NorviTra
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            WeifenLuo.WinFormsUI.Docking.DockPanelSkin dockPanelSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPanelSkin();
            WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin autoHideStripSkin1 = new WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient1 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin dockPaneStripSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient dockPaneStripGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient2 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient3 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient4 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient5 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient3 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient6 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient7 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            this.customerLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.unitLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.zoomLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.messageLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.cursorLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.mainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.leftPanel = new System.Windows.Forms.Panel();
            this.drawToolLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mainToolBar = new System.Windows.Forms.ToolStrip();
            this.newButton = new System.Windows.Forms.ToolStripButton();
            this.openButton = new System.Windows.Forms.ToolStripButton();
            this.saveButton = new System.Windows.Forms.ToolStripButton();
            this.saveAsButton = new System.Windows.Forms.ToolStripButton();
            this.printToolButton = new System.Windows.Forms.ToolStripButton();
            this.previewButton = new System.Windows.Forms.ToolStripButton();
            this.downloadButton = new System.Windows.Forms.ToolStripButton();
            this.importButton = new System.Windows.Forms.ToolStripButton();
            this.pageSetupButton = new System.Windows.Forms.ToolStripButton();
            this.backgroundPanel = new System.Windows.Forms.Panel();
            this.footerPanel = new System.Windows.Forms.Panel();
            this.logoPanel = new System.Windows.Forms.Panel();
            this.closeButton = new System.Windows.Forms.Button();
            this.explorerPanel = new System.Windows.Forms.Panel();
            this.propertyPanel = new System.Windows.Forms.Panel();
            this.buttonLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.versionLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.helpButton = new System.Windows.Forms.Button();
            this.rightPanel = new System.Windows.Forms.Panel();
            this.previewPanel = new System.Windows.Forms.Panel();
            this.fileToolLayout = new System.Windows.Forms.TableLayoutPanel();
            this.editToolLayout = new System.Windows.Forms.TableLayoutPanel();
            this.groupButton = new System.Windows.Forms.Button();
            this.alignToolLayout = new System.Windows.Forms.TableLayoutPanel();
            this.arrangeButton = new System.Windows.Forms.Button();
            this.viewToolLayout = new System.Windows.Forms.TableLayoutPanel();
            this.alignTopButton = new System.Windows.Forms.Button();
            this.insertToolLayout = new System.Windows.Forms.TableLayoutPanel();
            this.alignRightButton = new System.Windows.Forms.Button();
            this.formatToolLayout = new System.Windows.Forms.TableLayoutPanel();
            this.alignBottomButton = new System.Windows.Forms.Button();
            this.alignLeftButton = new System.Windows.Forms.Button();
            this.printButton = new System.Windows.Forms.Button();
            this.topPanel = new System.Windows.Forms.Panel();
            this.drawToolStrip = new System.Windows.Forms.ToolStrip();
            this.undoButton = new System.Windows.Forms.ToolStripButton();
            this.redoButton = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.alignButton = new System.Windows.Forms.ToolStripButton();
            this.distributeButton = new System.Windows.Forms.ToolStripButton();
            this.sameSizeButton = new System.Windows.Forms.ToolStripButton();
            this.sameWidthButton = new System.Windows.Forms.ToolStripButton();
            this.bringToFrontButton = new System.Windows.Forms.ToolStripButton();
            this.sendToBackButton = new System.Windows.Forms.ToolStripButton();
            this.bringForwardButton = new System.Windows.Forms.ToolStripButton();
            this.sendBackwardButton = new System.Windows.Forms.ToolStripButton();
            this.matchWidthButton = new System.Windows.Forms.ToolStripButton();
            this.matchHeightButton = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.zoomInButton = new System.Windows.Forms.ToolStripButton();
            this.zoomOutButton = new System.Windows.Forms.ToolStripButton();
            this.pageLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.snapToggleButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.gridToggleButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.zoomControl = new CustomControls.StatusStripZoomInOut();
            this.canvasContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.renameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveUpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveDownMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveTabMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.canvasContextMenu2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pageContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pageSetupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.closeTabMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeAllTabsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainLayoutPanel.SuspendLayout();
            this.leftPanel.SuspendLayout();
            this.drawToolLayout.SuspendLayout();
            this.mainToolBar.SuspendLayout();
            this.footerPanel.SuspendLayout();
            this.buttonLayoutPanel.SuspendLayout();
            this.rightPanel.SuspendLayout();
            this.fileToolLayout.SuspendLayout();
            this.editToolLayout.SuspendLayout();
            this.alignToolLayout.SuspendLayout();
            this.viewToolLayout.SuspendLayout();
            this.insertToolLayout.SuspendLayout();
            this.formatToolLayout.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.drawToolStrip.SuspendLayout();
            this.statusBar.SuspendLayout();
            this.canvasContextMenu.SuspendLayout();
            this.canvasContextMenu2.SuspendLayout();
            this.pageContextMenu.SuspendLayout();
            this.tabContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // customerLabel
            // 
            resources.ApplyResources(this.customerLabel, "lblLeftCaption");
            this.customerLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.customerLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.customerLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.customerLabel.Name = "lblLeftCaption";
            // 
            // unitLabel
            // 
            resources.ApplyResources(this.unitLabel, "lblDrawTool");
            this.unitLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.unitLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.unitLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.unitLabel.Name = "lblDrawTool";
            // 
            // zoomLabel
            // 
            this.zoomLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.zoomLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.zoomLabel.Name = "lblUnitName";
            resources.ApplyResources(this.zoomLabel, "lblUnitName");
            this.zoomLabel.Spring = true;
            // 
            // messageLabel
            // 
            resources.ApplyResources(this.messageLabel, "lblRightCaption");
            this.messageLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.messageLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.messageLabel.Name = "lblRightCaption";
            // 
            // cursorLabel
            // 
            resources.ApplyResources(this.cursorLabel, "lblColor");
            this.cursorLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.cursorLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.cursorLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.cursorLabel.Name = "lblColor";
            // 
            // dockPanel
            // 
            this.dockPanel.AllowEndUserDocking = false;
            resources.ApplyResources(this.dockPanel, "docPanel");
            this.dockPanel.DockBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.dockPanel.DockBottomPortion = 150D;
            this.dockPanel.DockLeftPortion = 200D;
            this.dockPanel.DockRightPortion = 250D;
            this.dockPanel.DockTopPortion = 150D;
            this.dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            this.dockPanel.Name = "docPanel";
            this.dockPanel.RightToLeftLayout = true;
            this.dockPanel.ShowDocumentIcon = true;
            dockPanelGradient1.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient1.StartColor = System.Drawing.SystemColors.ControlLight;
            autoHideStripSkin1.DockStripGradient = dockPanelGradient1;
            tabGradient1.EndColor = System.Drawing.SystemColors.Control;
            tabGradient1.StartColor = System.Drawing.SystemColors.Control;
            tabGradient1.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            autoHideStripSkin1.TabGradient = tabGradient1;
            autoHideStripSkin1.TextFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dockPanelSkin1.AutoHideStripSkin = autoHideStripSkin1;
            tabGradient2.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(242)))), ((int)(((byte)(247)))));
            tabGradient2.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(242)))), ((int)(((byte)(247)))));
            tabGradient2.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.ActiveTabGradient = tabGradient2;
            dockPanelGradient2.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(146)))), ((int)(((byte)(178)))));
            dockPanelGradient2.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(146)))), ((int)(((byte)(178)))));
            dockPaneStripGradient1.DockStripGradient = dockPanelGradient2;
            tabGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.InactiveTabGradient = tabGradient3;
            dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
            dockPaneStripSkin1.TextFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tabGradient4.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(235)))), ((int)(((byte)(243)))));
            tabGradient4.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient4.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(235)))), ((int)(((byte)(243)))));
            tabGradient4.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
            dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient4;
            tabGradient5.EndColor = System.Drawing.SystemColors.Control;
            tabGradient5.StartColor = System.Drawing.SystemColors.Control;
            tabGradient5.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient5;
            dockPanelGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient3;
            tabGradient6.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            tabGradient6.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient6.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            tabGradient6.TextColor = System.Drawing.Color.Black;
            dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient6;
            tabGradient7.EndColor = System.Drawing.Color.Transparent;
            tabGradient7.StartColor = System.Drawing.Color.Transparent;
            tabGradient7.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient7;
            dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
            dockPanelSkin1.DockPaneStripSkin = dockPaneStripSkin1;
            this.dockPanel.Theme = new DockTheme(dockPanelSkin1);
            this.dockPanel.ActiveDocumentChanged += new System.EventHandler(this.OnActiveDocumentChanged);
            // 
            // mainLayoutPanel
            // 
            this.mainLayoutPanel.BackColor = System.Drawing.Color.FromArgb(244, 248, 249);
            resources.ApplyResources(this.mainLayoutPanel, "tableBody");
            this.mainLayoutPanel.Controls.Add(this.leftPanel, 0, 1);
            this.mainLayoutPanel.Controls.Add(this.buttonLayoutPanel, 0, 0);
            this.mainLayoutPanel.Name = "tableBody";
            this.mainLayoutPanel.Tag = "[LKYTAG:TableBody]";
            // 
            // leftPanel
            // 
            this.leftPanel.BackColor = System.Drawing.Color.White;
            this.leftPanel.Controls.Add(this.drawToolLayout);
            this.leftPanel.Controls.Add(this.explorerPanel);
            this.leftPanel.Controls.Add(this.propertyPanel);
            resources.ApplyResources(this.leftPanel, "panToolStrip");
            this.leftPanel.Name = "panToolStrip";
            this.leftPanel.Tag = "[LKYTAG:TableBody]";
            // 
            // drawToolLayout
            // 
            this.drawToolLayout.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.drawToolLayout, "tableAlarmTool");
            this.drawToolLayout.Controls.Add(this.mainToolBar, 1, 0);
            this.drawToolLayout.Controls.Add(this.backgroundPanel, 0, 0);
            this.drawToolLayout.Controls.Add(this.footerPanel, 2, 0);
            this.drawToolLayout.Name = "tableAlarmTool";
            // 
            // mainToolBar
            // 
            this.mainToolBar.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.mainToolBar, "tsToolBar");
            this.mainToolBar.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.mainToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newButton,
            this.openButton,
            this.saveButton,
            this.saveAsButton,
            this.printToolButton,
            this.previewButton,
            this.downloadButton,
            this.importButton,
            this.pageSetupButton});
            this.mainToolBar.Name = "tsToolBar";
            this.mainToolBar.Tag = "[LKYTAG:TS.Alarm.ToolBar]";
            // 
            // newButton
            // 
            resources.ApplyResources(this.newButton, "tbtnNew");
            this.newButton.ForeColor = System.Drawing.Color.FromArgb(83, 93, 108);
            this.newButton.Image = global::NorviTra.Properties.Resources.New;
            this.newButton.Name = "tbtnNew";
            this.newButton.Click += new System.EventHandler(this.OnNewDocumentClick);
            // 
            // openButton
            // 
            resources.ApplyResources(this.openButton, "tbtnOpen");
            this.openButton.ForeColor = System.Drawing.Color.FromArgb(83, 93, 108);
            this.openButton.Image = global::NorviTra.Properties.Resources.OpenJob;
            this.openButton.Name = "tbtnOpen";
            this.openButton.Click += new System.EventHandler(this.OpenDocumentDialog);
            // 
            // saveButton
            // 
            resources.ApplyResources(this.saveButton, "tbtnSave");
            this.saveButton.ForeColor = System.Drawing.Color.FromArgb(83, 93, 108);
            this.saveButton.Image = global::NorviTra.Properties.Resources.SafeJob;
            this.saveButton.Name = "tbtnSave";
            this.saveButton.Click += new System.EventHandler(this.SaveDocumentAs);
            // 
            // saveAsButton
            // 
            resources.ApplyResources(this.saveAsButton, "tbtnPrintView");
            this.saveAsButton.ForeColor = System.Drawing.Color.FromArgb(83, 93, 108);
            this.saveAsButton.Image = global::NorviTra.Properties.Resources.PrintPreview;
            this.saveAsButton.Name = "tbtnPrintView";
            this.saveAsButton.Click += new System.EventHandler(this.FileMenuItem_PrintView_Click);
            // 
            // printToolButton
            // 
            resources.ApplyResources(this.printToolButton, "tbtnPrint");
            this.printToolButton.ForeColor = System.Drawing.Color.FromArgb(83, 93, 108);
            this.printToolButton.Image = global::NorviTra.Properties.Resources.PrintJob;
            this.printToolButton.Name = "tbtnPrint";
            this.printToolButton.Click += new System.EventHandler(this.OnLabelSettingClick);
            // 
            // previewButton
            // 
            resources.ApplyResources(this.previewButton, "btnAdd");
            this.previewButton.ForeColor = System.Drawing.Color.FromArgb(83, 93, 108);
            this.previewButton.Image = global::NorviTra.Properties.Resources.HTH_ZF;
            this.previewButton.Name = "btnAdd";
            this.previewButton.Tag = "共享模板";
            this.previewButton.Click += new System.EventHandler(this.OnCloudToolClick);
            // 
            // downloadButton
            // 
            resources.ApplyResources(this.downloadButton, "btnCloudDownload");
            this.downloadButton.ForeColor = System.Drawing.Color.FromArgb(83, 93, 108);
            this.downloadButton.Image = global::NorviTra.Properties.Resources.CloudDownload;
            this.downloadButton.Name = "btnCloudDownload";
            this.downloadButton.Tag = "分享到社区";
            this.downloadButton.Click += new System.EventHandler(this.OnCloudToolClick);
            // 
            // importButton
            // 
            resources.ApplyResources(this.importButton, "btnDownload");
            this.importButton.ForeColor = System.Drawing.Color.FromArgb(83, 93, 108);
            this.importButton.Image = global::NorviTra.Properties.Resources.CloudData;
            this.importButton.Name = "btnDownload";
            this.importButton.Tag = "打开社区模板";
            this.importButton.Click += new System.EventHandler(this.OnCloudToolClick);
            // 
            // pageSetupButton
            // 
            resources.ApplyResources(this.pageSetupButton, "btnUpload");
            this.pageSetupButton.ForeColor = System.Drawing.Color.FromArgb(83, 93, 108);
            this.pageSetupButton.Image = global::NorviTra.Properties.Resources.ArchiveSequence;
            this.pageSetupButton.Name = "btnUpload";
            this.pageSetupButton.Click += new System.EventHandler(this.StartBackgroundSync);
            // 
            // backgroundPanel
            // 
            this.backgroundPanel.BackgroundImage = global::NorviTra.Properties.Resources.arrow;
            resources.ApplyResources(this.backgroundPanel, "panBrand");
            this.backgroundPanel.Name = "panBrand";
            // 
            // footerPanel
            // 
            this.footerPanel.Controls.Add(this.logoPanel);
            this.footerPanel.Controls.Add(this.closeButton);
            resources.ApplyResources(this.footerPanel, "panTitle");
            this.footerPanel.Name = "panTitle";
            // 
            // logoPanel
            // 
            resources.ApplyResources(this.logoPanel, "panLogo");
            this.logoPanel.Name = "panLogo";
            // 
            // closeButton
            // 
            this.closeButton.BackgroundImage = global::NorviTra.Properties.Resources.Logo;
            resources.ApplyResources(this.closeButton, "btnBrand");
            this.closeButton.FlatAppearance.BorderSize = 0;
            this.closeButton.Name = "btnBrand";
            this.closeButton.Tag = "dc6c28fb074f4086b2ed72fab3968f3f";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleToolButtonClick);
            // 
            // Langlogin: the member badge beside the avatar button, hidden until a member status is known
            // 
            this.Langlogin = new System.Windows.Forms.Panel();
            this.Langlogin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Langlogin.Location = new System.Drawing.Point(88, 36);
            this.Langlogin.Size = new System.Drawing.Size(24, 16);
            this.Langlogin.Name = "Langlogin";
            this.Langlogin.Visible = false;
            this.footerPanel.Controls.Add(this.Langlogin);
            // labelContextMenu: the label page's context menu, so that RefreshLanguage reaches its items
            this.labelContextMenu = this.pageContextMenu;
            // 
            // explorerPanel
            // 
            this.explorerPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(240)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.explorerPanel, "panFlat");
            this.explorerPanel.Name = "panFlat";
            // 
            // propertyPanel
            // 
            this.propertyPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(240)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.propertyPanel, "panSplit");
            this.propertyPanel.Name = "panSplit";
            // 
            // buttonLayoutPanel
            // 
            this.buttonLayoutPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(248)))), ((int)(((byte)(251)))));
            resources.ApplyResources(this.buttonLayoutPanel, "tableTitle");
            this.buttonLayoutPanel.Controls.Add(this.versionLabel, 0, 0);
            this.buttonLayoutPanel.Controls.Add(this.okButton, 6, 0);
            this.buttonLayoutPanel.Controls.Add(this.cancelButton, 7, 0);
            this.buttonLayoutPanel.Controls.Add(this.helpButton, 8, 0);
            this.buttonLayoutPanel.Name = "tableTitle";
            this.buttonLayoutPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnTitleBarMouseDown);
            // 
            // versionLabel
            // 
            resources.ApplyResources(this.versionLabel, "lblTitle2");
            this.versionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.versionLabel.Name = "lblTitle2";
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "btnSkinFlat");
            this.okButton.FlatAppearance.BorderSize = 0;
            this.okButton.Name = "btnSkinFlat";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OnMinimizeClick);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "btnBrandHollow");
            this.cancelButton.FlatAppearance.BorderSize = 0;
            this.cancelButton.Name = "btnBrandHollow";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.OnMaximizeToggleClick);
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "btnMax");
            this.helpButton.FlatAppearance.BorderSize = 0;
            this.helpButton.Name = "btnMax";
            this.helpButton.UseVisualStyleBackColor = true;
            this.helpButton.Click += new System.EventHandler(this.OnExitClick);
            // 
            // rightPanel
            // 
            this.rightPanel.BackColor = System.Drawing.Color.White;
            this.rightPanel.Controls.Add(this.previewPanel);
            this.rightPanel.Controls.Add(this.fileToolLayout);
            resources.ApplyResources(this.rightPanel, "panContront");
            this.rightPanel.Name = "panContront";
            // 
            // previewPanel
            // 
            this.previewPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(240)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.previewPanel, "panBottom");
            this.previewPanel.Name = "panBottom";
            // 
            // fileToolLayout
            // 
            resources.ApplyResources(this.fileToolLayout, "tableMenu");
            this.fileToolLayout.Controls.Add(this.editToolLayout, 0, 6);
            this.fileToolLayout.Controls.Add(this.alignToolLayout, 0, 5);
            this.fileToolLayout.Controls.Add(this.viewToolLayout, 0, 4);
            this.fileToolLayout.Controls.Add(this.insertToolLayout, 0, 2);
            this.fileToolLayout.Controls.Add(this.formatToolLayout, 0, 3);
            this.fileToolLayout.Controls.Add(this.alignLeftButton, 0, 1);
            this.fileToolLayout.Controls.Add(this.printButton, 0, 7);
            this.fileToolLayout.Name = "tableMenu";
            // 
            // editToolLayout
            // 
            resources.ApplyResources(this.editToolLayout, "tableMaterial");
            this.editToolLayout.Controls.Add(this.groupButton, 0, 0);
            this.editToolLayout.Name = "tableMaterial";
            // 
            // groupButton
            // 
            resources.ApplyResources(this.groupButton, "btnDaoHangLan");
            this.groupButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.groupButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.groupButton.Name = "a9d936e2f6674b3bac571ad9fc1702a7";
            this.groupButton.Tag = "a9d936e2f6674b3bac571ad9fc1702a7";
            this.groupButton.UseVisualStyleBackColor = true;
            this.groupButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleToolButtonClick);
            this.groupButton.MouseHover += new System.EventHandler(this.ShowButtonTooltip);
            // 
            // alignToolLayout
            // 
            resources.ApplyResources(this.alignToolLayout, "tableCopyTo");
            this.alignToolLayout.Controls.Add(this.arrangeButton, 0, 0);
            this.alignToolLayout.Name = "tableCopyTo";
            // 
            // arrangeButton
            // 
            resources.ApplyResources(this.arrangeButton, "btnNoTransparency");
            this.arrangeButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.arrangeButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.arrangeButton.Name = "f04908745e3b4d50b8bd0dc1bec61b37";
            this.arrangeButton.Tag = "f04908745e3b4d50b8bd0dc1bec61b37";
            this.arrangeButton.UseVisualStyleBackColor = true;
            this.arrangeButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleToolButtonClick);
            this.arrangeButton.MouseHover += new System.EventHandler(this.ShowButtonTooltip);
            // 
            // viewToolLayout
            // 
            resources.ApplyResources(this.viewToolLayout, "tableProperty");
            this.viewToolLayout.Controls.Add(this.alignTopButton, 0, 0);
            this.viewToolLayout.Name = "tableProperty";
            // 
            // alignTopButton
            // 
            resources.ApplyResources(this.alignTopButton, "btnHideObject");
            this.alignTopButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.alignTopButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.alignTopButton.Name = "dc6c28fb074f4086b2ed72fab3968f3f";
            this.alignTopButton.Tag = "btnHideObject";
            this.alignTopButton.UseVisualStyleBackColor = true;
            this.alignTopButton.Click += new System.EventHandler(this.OnToolButtonClick);
            this.alignTopButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleToolButtonClick);
            this.alignTopButton.MouseHover += new System.EventHandler(this.ShowButtonTooltip);
            // 
            // insertToolLayout
            // 
            resources.ApplyResources(this.insertToolLayout, "tableArrange");
            this.insertToolLayout.Controls.Add(this.alignRightButton, 0, 0);
            this.insertToolLayout.Name = "tableArrange";
            // 
            // alignRightButton
            // 
            resources.ApplyResources(this.alignRightButton, "btnDiaoBanLiangTo");
            this.alignRightButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.alignRightButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.alignRightButton.Name = "25e494b9350b4b70855fd1efa1cb7f66";
            this.alignRightButton.Tag = "25e494b9350b4b70855fd1efa1cb7f66";
            this.alignRightButton.UseVisualStyleBackColor = true;
            this.alignRightButton.Click += new System.EventHandler(this.OnToolButtonClick);
            this.alignRightButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleToolButtonClick);
            this.alignRightButton.MouseHover += new System.EventHandler(this.ShowButtonTooltip);
            // 
            // formatToolLayout
            // 
            resources.ApplyResources(this.formatToolLayout, "tableView");
            this.formatToolLayout.Controls.Add(this.alignBottomButton, 0, 0);
            this.formatToolLayout.Name = "tableView";
            // 
            // alignBottomButton
            // 
            resources.ApplyResources(this.alignBottomButton, "btnRiderHouzuzi");
            this.alignBottomButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.alignBottomButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.alignBottomButton.Name = "52e99a2848c94e958e757d2f78da14ca";
            this.alignBottomButton.Tag = "btnRiderHouzuzi";
            this.alignBottomButton.UseVisualStyleBackColor = true;
            this.alignBottomButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleToolButtonClick);
            this.alignBottomButton.MouseHover += new System.EventHandler(this.ShowButtonTooltip);
            // 
            // alignLeftButton
            // 
            resources.ApplyResources(this.alignLeftButton, "btnReFresh");
            this.alignLeftButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.alignLeftButton.FlatAppearance.BorderSize = 0;
            this.alignLeftButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.alignLeftButton.Name = "cc5f325bac5a4ad9ab6fc107b295bb88";
            this.alignLeftButton.Tag = "cc5f325bac5a4ad9ab6fc107b295bb88";
            this.alignLeftButton.UseVisualStyleBackColor = true;
            this.alignLeftButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleToolButtonClick);
            this.alignLeftButton.MouseHover += new System.EventHandler(this.ShowButtonTooltip);
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, "btnBreakBroach");
            this.printButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.printButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.printButton.Name = "9f21cdbfa87b4714aca5758dc1d5f819";
            this.printButton.Tag = "btnBreakBroach";
            this.printButton.UseVisualStyleBackColor = true;
            this.printButton.Click += new System.EventHandler(this.OnToolButtonClick);
            this.printButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleToolButtonClick);
            this.printButton.MouseHover += new System.EventHandler(this.ShowButtonTooltip);
            // 
            // topPanel
            // 
            resources.ApplyResources(this.topPanel, "panToolBar");
            this.topPanel.BackColor = System.Drawing.Color.White;
            this.topPanel.Controls.Add(this.drawToolStrip);
            this.topPanel.Name = "panToolBar";
            // 
            // drawToolStrip
            // 
            this.drawToolStrip.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.drawToolStrip, "tsOperator");
            this.drawToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoButton,
            this.redoButton,
            this.toolSeparator1,
            this.alignButton,
            this.distributeButton,
            this.sameSizeButton,
            this.sameWidthButton,
            this.bringToFrontButton,
            this.sendToBackButton,
            this.bringForwardButton,
            this.sendBackwardButton,
            this.matchWidthButton,
            this.matchHeightButton,
            this.toolSeparator2,
            this.zoomInButton,
            this.zoomOutButton});
            this.drawToolStrip.Name = "tsOperator";
            this.drawToolStrip.Tag = "ToolBarList1";
            // 
            // undoButton
            // 
            resources.ApplyResources(this.undoButton, "tbtnUndo");
            this.undoButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.undoButton.Image = global::NorviTra.Properties.Resources.Undo;
            this.undoButton.Name = "tbtnUndo";
            this.undoButton.Click += new System.EventHandler(this.OnUndoClick);
            // 
            // redoButton
            // 
            resources.ApplyResources(this.redoButton, "tbtnRedo");
            this.redoButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.redoButton.Image = global::NorviTra.Properties.Resources.Redo2;
            this.redoButton.Name = "tbtnRedo";
            this.redoButton.Click += new System.EventHandler(this.OnRedoClick);
            // 
            // toolSeparator1
            // 
            this.toolSeparator1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolSeparator1, "toolStripMenuItem1");
            // 
            // alignButton
            // 
            resources.ApplyResources(this.alignButton, "tbtnSampleWelding");
            this.alignButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.alignButton.Image = global::NorviTra.Properties.Resources.Baoxian;
            this.alignButton.Name = "tbtnSampleWelding";
            this.alignButton.Click += new System.EventHandler(this.OnAlignLeftClick);
            // 
            // distributeButton
            // 
            resources.ApplyResources(this.distributeButton, "tbtnRapidSampleWelding");
            this.distributeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.distributeButton.Image = global::NorviTra.Properties.Resources.KousiDian;
            this.distributeButton.Name = "tbtnRapidSampleWelding";
            this.distributeButton.Click += new System.EventHandler(this.OnAlignMiddleClick);
            // 
            // sameSizeButton
            // 
            resources.ApplyResources(this.sameSizeButton, "tbtnElectricDrawingTube");
            this.sameSizeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.sameSizeButton.Image = global::NorviTra.Properties.Resources.DianhuaQc;
            this.sameSizeButton.Name = "tbtnElectricDrawingTube";
            this.sameSizeButton.Click += new System.EventHandler(this.OnAlignRightClick);
            // 
            // sameWidthButton
            // 
            resources.ApplyResources(this.sameWidthButton, "tbtnCreatePipe");
            this.sameWidthButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.sameWidthButton.Image = global::NorviTra.Properties.Resources.Guanjiang;
            this.sameWidthButton.Name = "tbtnCreatePipe";
            this.sameWidthButton.Click += new System.EventHandler(this.OnAlignTopClick);
            // 
            // bringToFrontButton
            // 
            resources.ApplyResources(this.bringToFrontButton, "tbtnForceAdjustment");
            this.bringToFrontButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bringToFrontButton.Image = global::NorviTra.Properties.Resources.guanjian;
            this.bringToFrontButton.Name = "tbtnForceAdjustment";
            this.bringToFrontButton.Click += new System.EventHandler(this.OnAlignCenterClick);
            // 
            // sendToBackButton
            // 
            resources.ApplyResources(this.sendToBackButton, "tbtnBasicGraph");
            this.sendToBackButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.sendToBackButton.Image = global::NorviTra.Properties.Resources.Jiben;
            this.sendToBackButton.Name = "tbtnBasicGraph";
            this.sendToBackButton.Click += new System.EventHandler(this.OnAlignBottomClick);
            // 
            // bringForwardButton
            // 
            resources.ApplyResources(this.bringForwardButton, "tbtnGenerateReport");
            this.bringForwardButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bringForwardButton.Image = global::NorviTra.Properties.Resources.Baobiao;
            this.bringForwardButton.Name = "tbtnGenerateReport";
            this.bringForwardButton.Click += new System.EventHandler(this.OnSpaceAcrossClick);
            // 
            // sendBackwardButton
            // 
            resources.ApplyResources(this.sendBackwardButton, "tbtnIrregularFigure");
            this.sendBackwardButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.sendBackwardButton.Image = global::NorviTra.Properties.Resources.Yixin;
            this.sendBackwardButton.Name = "tbtnIrregularFigure";
            this.sendBackwardButton.Click += new System.EventHandler(this.OnSpaceDownClick);
            // 
            // matchWidthButton
            // 
            resources.ApplyResources(this.matchWidthButton, "tbtnHideData");
            this.matchWidthButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.matchWidthButton.Image = global::NorviTra.Properties.Resources.YinciData;
            this.matchWidthButton.Name = "tbtnHideData";
            this.matchWidthButton.Click += new System.EventHandler(this.OnSameWidthClick);
            // 
            // matchHeightButton
            // 
            resources.ApplyResources(this.matchHeightButton, "tbtnDrawingScaleData");
            this.matchHeightButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.matchHeightButton.Image = global::NorviTra.Properties.Resources.ScaleData;
            this.matchHeightButton.Name = "tbtnDrawingScaleData";
            this.matchHeightButton.Click += new System.EventHandler(this.OnSameHeightClick);
            // 
            // toolSeparator2
            // 
            this.toolSeparator2.Name = "tseventname";
            resources.ApplyResources(this.toolSeparator2, "tseventname");
            // 
            // zoomInButton
            // 
            resources.ApplyResources(this.zoomInButton, "tbtnAdd");
            this.zoomInButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomInButton.Image = global::NorviTra.Properties.Resources.AddData;
            this.zoomInButton.Name = "tbtnAdd";
            this.zoomInButton.Click += new System.EventHandler(this.OnAlignHorizontallyClick);
            // 
            // zoomOutButton
            // 
            resources.ApplyResources(this.zoomOutButton, "tbtnEdit");
            this.zoomOutButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomOutButton.Image = global::NorviTra.Properties.Resources.EditData;
            this.zoomOutButton.Name = "tbtnEdit";
            this.zoomOutButton.Click += new System.EventHandler(this.OnAlignVerticalCenterClick);
            // 
            // pageLabel
            // 
            this.pageLabel.Name = "lblPageInfo";
            resources.ApplyResources(this.pageLabel, "lblPageInfo");
            // 
            // statusBar
            // 
            resources.ApplyResources(this.statusBar, "tsStatusStrip");
            this.statusBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(248)))), ((int)(((byte)(249)))));
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.customerLabel,
            this.unitLabel,
            this.zoomLabel,
            this.snapToggleButton,
            this.gridToggleButton,
            this.messageLabel,
            this.cursorLabel,
            this.zoomControl});
            this.statusBar.Name = "tsStatusStrip";
            this.statusBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this.statusBar.Tag = "[LKYTAG:StatusStrip]";
            // 
            // snapToggleButton
            // 
            this.snapToggleButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.snapToggleButton, "tsbtPrintPageSetup");
            this.snapToggleButton.Name = "tsbtPrintPageSetup";
            this.snapToggleButton.ShowDropDownArrow = false;
            this.snapToggleButton.Click += new System.EventHandler(this.ToggleSnap);
            // 
            // gridToggleButton
            // 
            this.gridToggleButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.gridToggleButton, "tsbtGrid");
            this.gridToggleButton.Name = "tsbtGrid";
            this.gridToggleButton.ShowDropDownArrow = false;
            this.gridToggleButton.Click += new System.EventHandler(this.ToggleGrid);
            // 
            // zoomControl
            // 
            resources.ApplyResources(this.zoomControl, "statusSlider");
            this.zoomControl.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.zoomControl.Name = "statusSlider";
            this.zoomControl.ZoomChanged += new CustomControls.ZoomInOutBar.ZoomValueChangedEventHandler(this.OnZoomChanged);
            // 
            // canvasContextMenu
            // 
            resources.ApplyResources(this.canvasContextMenu, "cmsTop");
            this.canvasContextMenu.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.canvasContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.renameMenuItem,
            this.deleteMenuItem,
            this.moveUpMenuItem,
            this.moveDownMenuItem,
            this.propertiesMenuItem,
            this.saveTabMenuItem});
            this.canvasContextMenu.Name = "cmsTop";
            this.canvasContextMenu.Tag = "[LKYTAG:cmsTop]";
            // 
            // renameMenuItem
            // 
            this.renameMenuItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.renameMenuItem.Image = global::NorviTra.Properties.Resources.SwitchWinTop;
            resources.ApplyResources(this.renameMenuItem, "WindowsMenuItem_ListTop");
            this.renameMenuItem.Name = "WindowsMenuItem_ListTop";
            this.renameMenuItem.Tag = "btnDaoHangLan";
            this.renameMenuItem.Click += new System.EventHandler(this.OnToolMenuItemClick);
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.deleteMenuItem.Image = global::NorviTra.Properties.Resources.CascadeWinTop;
            resources.ApplyResources(this.deleteMenuItem, "WindowsMenuItem_CascadeTop");
            this.deleteMenuItem.Name = "WindowsMenuItem_CascadeTop";
            this.deleteMenuItem.Tag = "[LKYTAG:recent_file_01]";
            this.deleteMenuItem.Click += new System.EventHandler(this.OnToolMenuItemClick);
            // 
            // moveUpMenuItem
            // 
            this.moveUpMenuItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.moveUpMenuItem.Image = global::NorviTra.Properties.Resources.TileVerticalTop;
            resources.ApplyResources(this.moveUpMenuItem, "WindowsMenuItem_TileVerticalTop");
            this.moveUpMenuItem.Name = "WindowsMenuItem_TileVerticalTop";
            this.moveUpMenuItem.Tag = "[LKYTAG:recent_file_04]";
            this.moveUpMenuItem.Click += new System.EventHandler(this.OnToolMenuItemClick);
            // 
            // moveDownMenuItem
            // 
            this.moveDownMenuItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.moveDownMenuItem.Image = global::NorviTra.Properties.Resources.TileHorizontalWinTop;
            resources.ApplyResources(this.moveDownMenuItem, "WindowsMenuItem_TileHorizontalTop");
            this.moveDownMenuItem.Name = "WindowsMenuItem_TileHorizontalTop";
            this.moveDownMenuItem.Tag = "[LKYTAG:recent_file_02]";
            this.moveDownMenuItem.Click += new System.EventHandler(this.OnToolMenuItemClick);
            // 
            // propertiesMenuItem
            // 
            this.propertiesMenuItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.propertiesMenuItem.Image = global::NorviTra.Properties.Resources.IconArrangeWindowsTop;
            resources.ApplyResources(this.propertiesMenuItem, "WindowsMenuItem_IconArrangeTop");
            this.propertiesMenuItem.Name = "WindowsMenuItem_IconArrangeTop";
            this.propertiesMenuItem.Tag = "[LKYTAG:recent_file_03]";
            this.propertiesMenuItem.Click += new System.EventHandler(this.OnToolMenuItemClick);
            // 
            // saveTabMenuItem
            // 
            this.saveTabMenuItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.saveTabMenuItem.Image = global::NorviTra.Properties.Resources.CloseWindowsTop;
            resources.ApplyResources(this.saveTabMenuItem, "WindowsMenuItem_CloseTop");
            this.saveTabMenuItem.Name = "WindowsMenuItem_CloseTop";
            this.saveTabMenuItem.Tag = "[LKYTAG:recent_file_05]";
            this.saveTabMenuItem.Click += new System.EventHandler(this.OnToolMenuItemClick);
            // 
            // canvasContextMenu2
            // 
            this.canvasContextMenu2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.canvasContextMenu2, "docImageEditMenu");
            this.canvasContextMenu2.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.canvasContextMenu2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutMenuItem,
            this.copyMenuItem,
            this.pasteMenuItem});
            this.canvasContextMenu2.Name = "docImageEditMenu";
            this.canvasContextMenu2.Tag = "docImageEditMenu";
            // 
            // cutMenuItem
            // 
            resources.ApplyResources(this.cutMenuItem, "ctms_ImageEdit");
            this.cutMenuItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.cutMenuItem.Image = global::NorviTra.Properties.Resources.Xg321;
            this.cutMenuItem.Name = "ctms_ImageEdit";
            this.cutMenuItem.Tag = "btnNoTransparency";
            this.cutMenuItem.Click += new System.EventHandler(this.OnToolMenuItemClick);
            // 
            // copyMenuItem
            // 
            resources.ApplyResources(this.copyMenuItem, "ctms_ClearImage");
            this.copyMenuItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.copyMenuItem.Image = global::NorviTra.Properties.Resources.Baoge1;
            this.copyMenuItem.Name = "ctms_ClearImage";
            this.copyMenuItem.Tag = "[LKYTAG:Menu.ClearImage]";
            this.copyMenuItem.Click += new System.EventHandler(this.OnToolMenuItemClick);
            // 
            // pasteMenuItem
            // 
            this.pasteMenuItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.pasteMenuItem.Image = global::NorviTra.Properties.Resources.CameraImage;
            resources.ApplyResources(this.pasteMenuItem, "ctms_CameraImage");
            this.pasteMenuItem.Name = "ctms_CameraImage";
            this.pasteMenuItem.Tag = "[LKYTAG:Menu.CameraImage]";
            this.pasteMenuItem.Click += new System.EventHandler(this.OnToolMenuItemClick);
            // 
            // pageContextMenu
            // 
            this.pageContextMenu.BackColor = System.Drawing.Color.White;
            this.pageContextMenu.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.pageContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pageSetupMenuItem});
            this.pageContextMenu.Name = "docImageEditMenu";
            resources.ApplyResources(this.pageContextMenu, "docMarkEditMenu");
            // On the page only: a right-click on an element selects it and shows the element's own menu.
            this.pageContextMenu.Opening += (s, e) => e.Cancel = this.drawArea != null && this.drawArea.CanAlign1;
            // 
            // pageSetupMenuItem
            // 
            resources.ApplyResources(this.pageSetupMenuItem, "ctms_MarkEdit");
            this.pageSetupMenuItem.Name = "ctms_MarkEdit";
            this.pageSetupMenuItem.Tag = "btnNoTransparency";
            this.pageSetupMenuItem.Click += new System.EventHandler(this.ExportLabelDocument);
            // 
            // tabContextMenu
            // 
            this.tabContextMenu.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.tabContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.closeTabMenuItem,
            this.closeAllTabsMenuItem});
            this.tabContextMenu.Name = "docPinEditMenu";
            resources.ApplyResources(this.tabContextMenu, "docPinEditMenu");
            this.tabContextMenu.Tag = "docPinEditMenu";
            // 
            // closeTabMenuItem
            // 
            this.closeTabMenuItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.closeTabMenuItem.Image = global::NorviTra.Properties.Resources.ht_xg;
            resources.ApplyResources(this.closeTabMenuItem, "ctms_PinEdit");
            this.closeTabMenuItem.Name = "ctms_PinEdit";
            this.closeTabMenuItem.Tag = "btnReFresh";
            this.closeTabMenuItem.Click += new System.EventHandler(this.OnToolMenuItemClick);
            // 
            // closeAllTabsMenuItem
            // 
            this.closeAllTabsMenuItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.closeAllTabsMenuItem.Image = global::NorviTra.Properties.Resources.hf_ht;
            resources.ApplyResources(this.closeAllTabsMenuItem, "ctms_PinRecovery");
            this.closeAllTabsMenuItem.Name = "ctms_PinRecovery";
            this.closeAllTabsMenuItem.Tag = "[LKYTAG:Menu.CopyTo]";
            this.closeAllTabsMenuItem.Click += new System.EventHandler(this.OnToolMenuItemClick);
            // 
            // cmsystemSettings
            // 
            this.cmsystemSettings = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsystemSettings.Name = "cmsystemSettings";
            this.cmsystemSettings.Items.Add("Language", null, this.OnLanguageClick).Name = "ctms_Language";
            this.cmsystemSettings.Items.Add("Properties", null, this.OnShowPropertyWindow).Name = "ctms_PropertyWindow";
            this.cmsystemSettings.Items.Add("Export", null, this.ExportPicture).Name = "ctms_ExportPicture";
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(248)))), ((int)(((byte)(249)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.rightPanel);
            this.Controls.Add(this.mainLayoutPanel);
            this.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.ShowIcon = false;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SaveLayoutOnClosing);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnMainFormClosing);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleKeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleKeyUp);
            this.mainLayoutPanel.ResumeLayout(false);
            this.leftPanel.ResumeLayout(false);
            this.drawToolLayout.ResumeLayout(false);
            this.drawToolLayout.PerformLayout();
            this.mainToolBar.ResumeLayout(false);
            this.mainToolBar.PerformLayout();
            this.footerPanel.ResumeLayout(false);
            this.buttonLayoutPanel.ResumeLayout(false);
            this.buttonLayoutPanel.PerformLayout();
            this.rightPanel.ResumeLayout(false);
            this.fileToolLayout.ResumeLayout(false);
            this.editToolLayout.ResumeLayout(false);
            this.alignToolLayout.ResumeLayout(false);
            this.viewToolLayout.ResumeLayout(false);
            this.insertToolLayout.ResumeLayout(false);
            this.formatToolLayout.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.drawToolStrip.ResumeLayout(false);
            this.drawToolStrip.PerformLayout();
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.canvasContextMenu.ResumeLayout(false);
            this.canvasContextMenu2.ResumeLayout(false);
            this.pageContextMenu.ResumeLayout(false);
            this.tabContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel Langlogin;
        private System.Windows.Forms.ContextMenuStrip labelContextMenu;
        private System.Windows.Forms.ContextMenuStrip cmsystemSettings;
    }
}
