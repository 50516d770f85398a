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
            this.headerLayout = new System.Windows.Forms.TableLayoutPanel();
            this.toolBarPanel = new System.Windows.Forms.Panel();
            this.toolBarLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mainToolBar = new System.Windows.Forms.ToolStrip();
            this.newButton = new System.Windows.Forms.ToolStripButton();
            this.openButton = new System.Windows.Forms.ToolStripButton();
            this.saveButton = new System.Windows.Forms.ToolStripButton();
            this.printButton = new System.Windows.Forms.ToolStripButton();
            this.labelSetupButton = new System.Windows.Forms.ToolStripButton();
            this.myTemplatesButton = new System.Windows.Forms.ToolStripButton();
            this.shareButton = new System.Windows.Forms.ToolStripButton();
            this.communityButton = new System.Windows.Forms.ToolStripButton();
            this.uploadButton = new System.Windows.Forms.ToolStripButton();
            this.brandPanel = new System.Windows.Forms.Panel();
            this.avatarPanel = new System.Windows.Forms.Panel();
            this.logoPanel = new System.Windows.Forms.Panel();
            this.avatarButton = new System.Windows.Forms.Button();
            this.flatLinePanel = new System.Windows.Forms.Panel();
            this.splitLinePanel = new System.Windows.Forms.Panel();
            this.titleBarLayout = new System.Windows.Forms.TableLayoutPanel();
            this.versionLabel = new System.Windows.Forms.Label();
            this.minimizeButton = new System.Windows.Forms.Button();
            this.maximizeButton = new System.Windows.Forms.Button();
            this.exitButton = new System.Windows.Forms.Button();
            this.toolColumnPanel = new System.Windows.Forms.Panel();
            this.toolColumnEdgePanel = new System.Windows.Forms.Panel();
            this.toolColumnLayout = new System.Windows.Forms.TableLayoutPanel();
            this.rectangleToolLayout = new System.Windows.Forms.TableLayoutPanel();
            this.rectangleToolButton = new System.Windows.Forms.Button();
            this.lineToolLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lineToolButton = new System.Windows.Forms.Button();
            this.imageToolLayout = new System.Windows.Forms.TableLayoutPanel();
            this.imageToolButton = new System.Windows.Forms.Button();
            this.barcodeToolLayout = new System.Windows.Forms.TableLayoutPanel();
            this.barcodeToolButton = new System.Windows.Forms.Button();
            this.qrCodeToolLayout = new System.Windows.Forms.TableLayoutPanel();
            this.qrCodeToolButton = new System.Windows.Forms.Button();
            this.textToolButton = new System.Windows.Forms.Button();
            this.tableToolButton = new System.Windows.Forms.Button();
            this.topPanel = new System.Windows.Forms.Panel();
            this.drawToolStrip = new System.Windows.Forms.ToolStrip();
            this.undoButton = new System.Windows.Forms.ToolStripButton();
            this.redoButton = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.alignLeftButton = new System.Windows.Forms.ToolStripButton();
            this.alignVCenterButton = new System.Windows.Forms.ToolStripButton();
            this.alignRightButton = new System.Windows.Forms.ToolStripButton();
            this.alignTopButton = new System.Windows.Forms.ToolStripButton();
            this.alignHCenterButton = new System.Windows.Forms.ToolStripButton();
            this.alignBottomButton = new System.Windows.Forms.ToolStripButton();
            this.spaceAcrossButton = new System.Windows.Forms.ToolStripButton();
            this.spaceDownButton = new System.Windows.Forms.ToolStripButton();
            this.matchWidthButton = new System.Windows.Forms.ToolStripButton();
            this.matchHeightButton = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.alignHorizontallyButton = new System.Windows.Forms.ToolStripButton();
            this.alignVerticalCenterButton = new System.Windows.Forms.ToolStripButton();
            this.pageLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.snapToggleButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.gridToggleButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.zoomControl = new CustomControls.StatusStripZoomInOut();
            this.rectangleToolMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.rectangleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cascadeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileVerticalMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileHorizontalMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.arrangeIconsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeWindowsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lineToolMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.lineMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearImageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cameraImageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pageContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.exportPictureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.textMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pinRecoveryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.headerLayout.SuspendLayout();
            this.toolBarPanel.SuspendLayout();
            this.toolBarLayout.SuspendLayout();
            this.mainToolBar.SuspendLayout();
            this.avatarPanel.SuspendLayout();
            this.titleBarLayout.SuspendLayout();
            this.toolColumnPanel.SuspendLayout();
            this.toolColumnLayout.SuspendLayout();
            this.rectangleToolLayout.SuspendLayout();
            this.lineToolLayout.SuspendLayout();
            this.imageToolLayout.SuspendLayout();
            this.barcodeToolLayout.SuspendLayout();
            this.qrCodeToolLayout.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.drawToolStrip.SuspendLayout();
            this.statusBar.SuspendLayout();
            this.rectangleToolMenu.SuspendLayout();
            this.lineToolMenu.SuspendLayout();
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
            // headerLayout
            // 
            this.headerLayout.BackColor = System.Drawing.Color.FromArgb(244, 248, 249);
            resources.ApplyResources(this.headerLayout, "tableBody");
            this.headerLayout.Controls.Add(this.toolBarPanel, 0, 1);
            this.headerLayout.Controls.Add(this.titleBarLayout, 0, 0);
            this.headerLayout.Name = "tableBody";
            this.headerLayout.Tag = "[LKYTAG:TableBody]";
            // 
            // toolBarPanel
            // 
            this.toolBarPanel.BackColor = System.Drawing.Color.White;
            this.toolBarPanel.Controls.Add(this.toolBarLayout);
            this.toolBarPanel.Controls.Add(this.flatLinePanel);
            this.toolBarPanel.Controls.Add(this.splitLinePanel);
            resources.ApplyResources(this.toolBarPanel, "panToolStrip");
            this.toolBarPanel.Name = "panToolStrip";
            this.toolBarPanel.Tag = "[LKYTAG:TableBody]";
            // 
            // toolBarLayout
            // 
            this.toolBarLayout.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.toolBarLayout, "tableAlarmTool");
            this.toolBarLayout.Controls.Add(this.mainToolBar, 1, 0);
            this.toolBarLayout.Controls.Add(this.brandPanel, 0, 0);
            this.toolBarLayout.Controls.Add(this.avatarPanel, 2, 0);
            this.toolBarLayout.Name = "tableAlarmTool";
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
            this.printButton,
            this.labelSetupButton,
            this.myTemplatesButton,
            this.shareButton,
            this.communityButton,
            this.uploadButton});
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
            // printButton
            // 
            resources.ApplyResources(this.printButton, "tbtnPrintView");
            this.printButton.ForeColor = System.Drawing.Color.FromArgb(83, 93, 108);
            this.printButton.Image = global::NorviTra.Properties.Resources.PrintPreview;
            this.printButton.Name = "tbtnPrintView";
            this.printButton.Click += new System.EventHandler(this.OnPrintClick);
            // 
            // labelSetupButton
            // 
            resources.ApplyResources(this.labelSetupButton, "tbtnPrint");
            this.labelSetupButton.ForeColor = System.Drawing.Color.FromArgb(83, 93, 108);
            this.labelSetupButton.Image = global::NorviTra.Properties.Resources.PrintJob;
            this.labelSetupButton.Name = "tbtnPrint";
            this.labelSetupButton.Click += new System.EventHandler(this.OnLabelSettingClick);
            // 
            // myTemplatesButton
            // 
            resources.ApplyResources(this.myTemplatesButton, "btnAdd");
            this.myTemplatesButton.ForeColor = System.Drawing.Color.FromArgb(83, 93, 108);
            this.myTemplatesButton.Image = global::NorviTra.Properties.Resources.HTH_ZF;
            this.myTemplatesButton.Name = "btnAdd";
            this.myTemplatesButton.Tag = "共享模板";
            this.myTemplatesButton.Click += new System.EventHandler(this.OnCloudToolClick);
            // 
            // shareButton
            // 
            resources.ApplyResources(this.shareButton, "btnCloudDownload");
            this.shareButton.ForeColor = System.Drawing.Color.FromArgb(83, 93, 108);
            this.shareButton.Image = global::NorviTra.Properties.Resources.CloudDownload;
            this.shareButton.Name = "btnCloudDownload";
            this.shareButton.Tag = "分享到社区";
            this.shareButton.Click += new System.EventHandler(this.OnCloudToolClick);
            // 
            // communityButton
            // 
            resources.ApplyResources(this.communityButton, "btnDownload");
            this.communityButton.ForeColor = System.Drawing.Color.FromArgb(83, 93, 108);
            this.communityButton.Image = global::NorviTra.Properties.Resources.CloudData;
            this.communityButton.Name = "btnDownload";
            this.communityButton.Tag = "打开社区模板";
            this.communityButton.Click += new System.EventHandler(this.OnCloudToolClick);
            // 
            // uploadButton
            // 
            resources.ApplyResources(this.uploadButton, "btnUpload");
            this.uploadButton.ForeColor = System.Drawing.Color.FromArgb(83, 93, 108);
            this.uploadButton.Image = global::NorviTra.Properties.Resources.ArchiveSequence;
            this.uploadButton.Name = "btnUpload";
            this.uploadButton.Click += new System.EventHandler(this.OnUploadClick);
            // 
            // brandPanel
            // 
            this.brandPanel.BackgroundImage = global::NorviTra.Properties.Resources.arrow;
            resources.ApplyResources(this.brandPanel, "panBrand");
            this.brandPanel.Name = "panBrand";
            // 
            // avatarPanel
            // 
            this.avatarPanel.Controls.Add(this.logoPanel);
            this.avatarPanel.Controls.Add(this.avatarButton);
            resources.ApplyResources(this.avatarPanel, "panTitle");
            this.avatarPanel.Name = "panTitle";
            // 
            // logoPanel
            // 
            resources.ApplyResources(this.logoPanel, "panLogo");
            this.logoPanel.Name = "panLogo";
            // 
            // avatarButton
            // 
            this.avatarButton.BackgroundImage = global::NorviTra.Properties.Resources.Logo;
            resources.ApplyResources(this.avatarButton, "btnBrand");
            this.avatarButton.FlatAppearance.BorderSize = 0;
            this.avatarButton.Name = "btnBrand";
            this.avatarButton.Tag = "dc6c28fb074f4086b2ed72fab3968f3f";
            this.avatarButton.UseVisualStyleBackColor = true;
            this.avatarButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleToolButtonClick);
            // 
            // Langlogin: the member badge beside the avatar button, hidden until a member status is known
            // 
            this.Langlogin = new System.Windows.Forms.Panel();
            this.Langlogin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Langlogin.Location = new System.Drawing.Point(88, 36);
            this.Langlogin.Size = new System.Drawing.Size(24, 16);
            this.Langlogin.Name = "Langlogin";
            this.Langlogin.Visible = false;
            this.avatarPanel.Controls.Add(this.Langlogin);
            // labelContextMenu: the label page's context menu, so that RefreshLanguage reaches its items
            this.labelContextMenu = this.pageContextMenu;
            // 
            // flatLinePanel
            // 
            this.flatLinePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(240)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.flatLinePanel, "panFlat");
            this.flatLinePanel.Name = "panFlat";
            // 
            // splitLinePanel
            // 
            this.splitLinePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(240)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.splitLinePanel, "panSplit");
            this.splitLinePanel.Name = "panSplit";
            // 
            // titleBarLayout
            // 
            this.titleBarLayout.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(248)))), ((int)(((byte)(251)))));
            resources.ApplyResources(this.titleBarLayout, "tableTitle");
            this.titleBarLayout.Controls.Add(this.versionLabel, 0, 0);
            this.titleBarLayout.Controls.Add(this.minimizeButton, 6, 0);
            this.titleBarLayout.Controls.Add(this.maximizeButton, 7, 0);
            this.titleBarLayout.Controls.Add(this.exitButton, 8, 0);
            this.titleBarLayout.Name = "tableTitle";
            this.titleBarLayout.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnTitleBarMouseDown);
            // 
            // versionLabel
            // 
            resources.ApplyResources(this.versionLabel, "lblTitle2");
            this.versionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.versionLabel.Name = "lblTitle2";
            // 
            // minimizeButton
            // 
            resources.ApplyResources(this.minimizeButton, "btnSkinFlat");
            this.minimizeButton.FlatAppearance.BorderSize = 0;
            this.minimizeButton.Name = "btnSkinFlat";
            this.minimizeButton.UseVisualStyleBackColor = true;
            this.minimizeButton.Click += new System.EventHandler(this.OnMinimizeClick);
            // 
            // maximizeButton
            // 
            resources.ApplyResources(this.maximizeButton, "btnBrandHollow");
            this.maximizeButton.FlatAppearance.BorderSize = 0;
            this.maximizeButton.Name = "btnBrandHollow";
            this.maximizeButton.UseVisualStyleBackColor = true;
            this.maximizeButton.Click += new System.EventHandler(this.OnMaximizeToggleClick);
            // 
            // exitButton
            // 
            resources.ApplyResources(this.exitButton, "btnMax");
            this.exitButton.FlatAppearance.BorderSize = 0;
            this.exitButton.Name = "btnMax";
            this.exitButton.UseVisualStyleBackColor = true;
            this.exitButton.Click += new System.EventHandler(this.OnExitClick);
            // 
            // toolColumnPanel
            // 
            this.toolColumnPanel.BackColor = System.Drawing.Color.White;
            this.toolColumnPanel.Controls.Add(this.toolColumnEdgePanel);
            this.toolColumnPanel.Controls.Add(this.toolColumnLayout);
            resources.ApplyResources(this.toolColumnPanel, "panContront");
            this.toolColumnPanel.Name = "panContront";
            // 
            // toolColumnEdgePanel
            // 
            this.toolColumnEdgePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(240)))), ((int)(((byte)(241)))));
            resources.ApplyResources(this.toolColumnEdgePanel, "panBottom");
            this.toolColumnEdgePanel.Name = "panBottom";
            // 
            // toolColumnLayout
            // 
            resources.ApplyResources(this.toolColumnLayout, "tableMenu");
            this.toolColumnLayout.Controls.Add(this.rectangleToolLayout, 0, 6);
            this.toolColumnLayout.Controls.Add(this.lineToolLayout, 0, 5);
            this.toolColumnLayout.Controls.Add(this.imageToolLayout, 0, 4);
            this.toolColumnLayout.Controls.Add(this.barcodeToolLayout, 0, 2);
            this.toolColumnLayout.Controls.Add(this.qrCodeToolLayout, 0, 3);
            this.toolColumnLayout.Controls.Add(this.textToolButton, 0, 1);
            this.toolColumnLayout.Controls.Add(this.tableToolButton, 0, 7);
            this.toolColumnLayout.Name = "tableMenu";
            // 
            // rectangleToolLayout
            // 
            resources.ApplyResources(this.rectangleToolLayout, "tableMaterial");
            this.rectangleToolLayout.Controls.Add(this.rectangleToolButton, 0, 0);
            this.rectangleToolLayout.Name = "tableMaterial";
            // 
            // rectangleToolButton
            // 
            resources.ApplyResources(this.rectangleToolButton, "btnDaoHangLan");
            this.rectangleToolButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.rectangleToolButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.rectangleToolButton.Name = "a9d936e2f6674b3bac571ad9fc1702a7";
            this.rectangleToolButton.Tag = "a9d936e2f6674b3bac571ad9fc1702a7";
            this.rectangleToolButton.UseVisualStyleBackColor = true;
            this.rectangleToolButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleToolButtonClick);
            this.rectangleToolButton.MouseHover += new System.EventHandler(this.ShowButtonTooltip);
            // 
            // lineToolLayout
            // 
            resources.ApplyResources(this.lineToolLayout, "tableCopyTo");
            this.lineToolLayout.Controls.Add(this.lineToolButton, 0, 0);
            this.lineToolLayout.Name = "tableCopyTo";
            // 
            // lineToolButton
            // 
            resources.ApplyResources(this.lineToolButton, "btnNoTransparency");
            this.lineToolButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.lineToolButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.lineToolButton.Name = "f04908745e3b4d50b8bd0dc1bec61b37";
            this.lineToolButton.Tag = "f04908745e3b4d50b8bd0dc1bec61b37";
            this.lineToolButton.UseVisualStyleBackColor = true;
            this.lineToolButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleToolButtonClick);
            this.lineToolButton.MouseHover += new System.EventHandler(this.ShowButtonTooltip);
            // 
            // imageToolLayout
            // 
            resources.ApplyResources(this.imageToolLayout, "tableProperty");
            this.imageToolLayout.Controls.Add(this.imageToolButton, 0, 0);
            this.imageToolLayout.Name = "tableProperty";
            // 
            // imageToolButton
            // 
            resources.ApplyResources(this.imageToolButton, "btnHideObject");
            this.imageToolButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.imageToolButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.imageToolButton.Name = "dc6c28fb074f4086b2ed72fab3968f3f";
            this.imageToolButton.Tag = "btnHideObject";
            this.imageToolButton.UseVisualStyleBackColor = true;
            this.imageToolButton.Click += new System.EventHandler(this.OnToolButtonClick);
            this.imageToolButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleToolButtonClick);
            this.imageToolButton.MouseHover += new System.EventHandler(this.ShowButtonTooltip);
            // 
            // barcodeToolLayout
            // 
            resources.ApplyResources(this.barcodeToolLayout, "tableArrange");
            this.barcodeToolLayout.Controls.Add(this.barcodeToolButton, 0, 0);
            this.barcodeToolLayout.Name = "tableArrange";
            // 
            // barcodeToolButton
            // 
            resources.ApplyResources(this.barcodeToolButton, "btnDiaoBanLiangTo");
            this.barcodeToolButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.barcodeToolButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.barcodeToolButton.Name = "25e494b9350b4b70855fd1efa1cb7f66";
            this.barcodeToolButton.Tag = "25e494b9350b4b70855fd1efa1cb7f66";
            this.barcodeToolButton.UseVisualStyleBackColor = true;
            this.barcodeToolButton.Click += new System.EventHandler(this.OnToolButtonClick);
            this.barcodeToolButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleToolButtonClick);
            this.barcodeToolButton.MouseHover += new System.EventHandler(this.ShowButtonTooltip);
            // 
            // qrCodeToolLayout
            // 
            resources.ApplyResources(this.qrCodeToolLayout, "tableView");
            this.qrCodeToolLayout.Controls.Add(this.qrCodeToolButton, 0, 0);
            this.qrCodeToolLayout.Name = "tableView";
            // 
            // qrCodeToolButton
            // 
            resources.ApplyResources(this.qrCodeToolButton, "btnRiderHouzuzi");
            this.qrCodeToolButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.qrCodeToolButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.qrCodeToolButton.Name = "52e99a2848c94e958e757d2f78da14ca";
            this.qrCodeToolButton.Tag = "btnRiderHouzuzi";
            this.qrCodeToolButton.UseVisualStyleBackColor = true;
            this.qrCodeToolButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleToolButtonClick);
            this.qrCodeToolButton.MouseHover += new System.EventHandler(this.ShowButtonTooltip);
            // 
            // textToolButton
            // 
            resources.ApplyResources(this.textToolButton, "btnReFresh");
            this.textToolButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.textToolButton.FlatAppearance.BorderSize = 0;
            this.textToolButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.textToolButton.Name = "cc5f325bac5a4ad9ab6fc107b295bb88";
            this.textToolButton.Tag = "cc5f325bac5a4ad9ab6fc107b295bb88";
            this.textToolButton.UseVisualStyleBackColor = true;
            this.textToolButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleToolButtonClick);
            this.textToolButton.MouseHover += new System.EventHandler(this.ShowButtonTooltip);
            // 
            // tableToolButton
            // 
            resources.ApplyResources(this.tableToolButton, "btnBreakBroach");
            this.tableToolButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.tableToolButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.tableToolButton.Name = "9f21cdbfa87b4714aca5758dc1d5f819";
            this.tableToolButton.Tag = "btnBreakBroach";
            this.tableToolButton.UseVisualStyleBackColor = true;
            this.tableToolButton.Click += new System.EventHandler(this.OnToolButtonClick);
            this.tableToolButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleToolButtonClick);
            this.tableToolButton.MouseHover += new System.EventHandler(this.ShowButtonTooltip);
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
            this.alignLeftButton,
            this.alignVCenterButton,
            this.alignRightButton,
            this.alignTopButton,
            this.alignHCenterButton,
            this.alignBottomButton,
            this.spaceAcrossButton,
            this.spaceDownButton,
            this.matchWidthButton,
            this.matchHeightButton,
            this.toolSeparator2,
            this.alignHorizontallyButton,
            this.alignVerticalCenterButton});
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
            // alignLeftButton
            // 
            resources.ApplyResources(this.alignLeftButton, "tbtnSampleWelding");
            this.alignLeftButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.alignLeftButton.Image = global::NorviTra.Properties.Resources.Baoxian;
            this.alignLeftButton.Name = "tbtnSampleWelding";
            this.alignLeftButton.Click += new System.EventHandler(this.OnAlignLeftClick);
            // 
            // alignVCenterButton
            // 
            resources.ApplyResources(this.alignVCenterButton, "tbtnRapidSampleWelding");
            this.alignVCenterButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.alignVCenterButton.Image = global::NorviTra.Properties.Resources.KousiDian;
            this.alignVCenterButton.Name = "tbtnRapidSampleWelding";
            this.alignVCenterButton.Click += new System.EventHandler(this.OnAlignMiddleClick);
            // 
            // alignRightButton
            // 
            resources.ApplyResources(this.alignRightButton, "tbtnElectricDrawingTube");
            this.alignRightButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.alignRightButton.Image = global::NorviTra.Properties.Resources.DianhuaQc;
            this.alignRightButton.Name = "tbtnElectricDrawingTube";
            this.alignRightButton.Click += new System.EventHandler(this.OnAlignRightClick);
            // 
            // alignTopButton
            // 
            resources.ApplyResources(this.alignTopButton, "tbtnCreatePipe");
            this.alignTopButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.alignTopButton.Image = global::NorviTra.Properties.Resources.Guanjiang;
            this.alignTopButton.Name = "tbtnCreatePipe";
            this.alignTopButton.Click += new System.EventHandler(this.OnAlignTopClick);
            // 
            // alignHCenterButton
            // 
            resources.ApplyResources(this.alignHCenterButton, "tbtnForceAdjustment");
            this.alignHCenterButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.alignHCenterButton.Image = global::NorviTra.Properties.Resources.guanjian;
            this.alignHCenterButton.Name = "tbtnForceAdjustment";
            this.alignHCenterButton.Click += new System.EventHandler(this.OnAlignCenterClick);
            // 
            // alignBottomButton
            // 
            resources.ApplyResources(this.alignBottomButton, "tbtnBasicGraph");
            this.alignBottomButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.alignBottomButton.Image = global::NorviTra.Properties.Resources.Jiben;
            this.alignBottomButton.Name = "tbtnBasicGraph";
            this.alignBottomButton.Click += new System.EventHandler(this.OnAlignBottomClick);
            // 
            // spaceAcrossButton
            // 
            resources.ApplyResources(this.spaceAcrossButton, "tbtnGenerateReport");
            this.spaceAcrossButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.spaceAcrossButton.Image = global::NorviTra.Properties.Resources.Baobiao;
            this.spaceAcrossButton.Name = "tbtnGenerateReport";
            this.spaceAcrossButton.Click += new System.EventHandler(this.OnSpaceAcrossClick);
            // 
            // spaceDownButton
            // 
            resources.ApplyResources(this.spaceDownButton, "tbtnIrregularFigure");
            this.spaceDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.spaceDownButton.Image = global::NorviTra.Properties.Resources.Yixin;
            this.spaceDownButton.Name = "tbtnIrregularFigure";
            this.spaceDownButton.Click += new System.EventHandler(this.OnSpaceDownClick);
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
            // alignHorizontallyButton
            // 
            resources.ApplyResources(this.alignHorizontallyButton, "tbtnAdd");
            this.alignHorizontallyButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.alignHorizontallyButton.Image = global::NorviTra.Properties.Resources.AddData;
            this.alignHorizontallyButton.Name = "tbtnAdd";
            this.alignHorizontallyButton.Click += new System.EventHandler(this.OnAlignHorizontallyClick);
            // 
            // alignVerticalCenterButton
            // 
            resources.ApplyResources(this.alignVerticalCenterButton, "tbtnEdit");
            this.alignVerticalCenterButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.alignVerticalCenterButton.Image = global::NorviTra.Properties.Resources.EditData;
            this.alignVerticalCenterButton.Name = "tbtnEdit";
            this.alignVerticalCenterButton.Click += new System.EventHandler(this.OnAlignVerticalCenterClick);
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
            // rectangleToolMenu
            // 
            resources.ApplyResources(this.rectangleToolMenu, "cmsTop");
            this.rectangleToolMenu.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.rectangleToolMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rectangleMenuItem,
            this.cascadeMenuItem,
            this.tileVerticalMenuItem,
            this.tileHorizontalMenuItem,
            this.arrangeIconsMenuItem,
            this.closeWindowsMenuItem});
            this.rectangleToolMenu.Name = "cmsTop";
            this.rectangleToolMenu.Tag = "[LKYTAG:cmsTop]";
            // 
            // rectangleMenuItem
            // 
            this.rectangleMenuItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.rectangleMenuItem.Image = global::NorviTra.Properties.Resources.SwitchWinTop;
            resources.ApplyResources(this.rectangleMenuItem, "WindowsMenuItem_ListTop");
            this.rectangleMenuItem.Name = "WindowsMenuItem_ListTop";
            this.rectangleMenuItem.Tag = "btnDaoHangLan";
            this.rectangleMenuItem.Click += new System.EventHandler(this.OnToolMenuItemClick);
            // 
            // cascadeMenuItem
            // 
            this.cascadeMenuItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.cascadeMenuItem.Image = global::NorviTra.Properties.Resources.CascadeWinTop;
            resources.ApplyResources(this.cascadeMenuItem, "WindowsMenuItem_CascadeTop");
            this.cascadeMenuItem.Name = "WindowsMenuItem_CascadeTop";
            this.cascadeMenuItem.Tag = "[LKYTAG:recent_file_01]";
            this.cascadeMenuItem.Click += new System.EventHandler(this.OnToolMenuItemClick);
            // 
            // tileVerticalMenuItem
            // 
            this.tileVerticalMenuItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.tileVerticalMenuItem.Image = global::NorviTra.Properties.Resources.TileVerticalTop;
            resources.ApplyResources(this.tileVerticalMenuItem, "WindowsMenuItem_TileVerticalTop");
            this.tileVerticalMenuItem.Name = "WindowsMenuItem_TileVerticalTop";
            this.tileVerticalMenuItem.Tag = "[LKYTAG:recent_file_04]";
            this.tileVerticalMenuItem.Click += new System.EventHandler(this.OnToolMenuItemClick);
            // 
            // tileHorizontalMenuItem
            // 
            this.tileHorizontalMenuItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.tileHorizontalMenuItem.Image = global::NorviTra.Properties.Resources.TileHorizontalWinTop;
            resources.ApplyResources(this.tileHorizontalMenuItem, "WindowsMenuItem_TileHorizontalTop");
            this.tileHorizontalMenuItem.Name = "WindowsMenuItem_TileHorizontalTop";
            this.tileHorizontalMenuItem.Tag = "[LKYTAG:recent_file_02]";
            this.tileHorizontalMenuItem.Click += new System.EventHandler(this.OnToolMenuItemClick);
            // 
            // arrangeIconsMenuItem
            // 
            this.arrangeIconsMenuItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.arrangeIconsMenuItem.Image = global::NorviTra.Properties.Resources.IconArrangeWindowsTop;
            resources.ApplyResources(this.arrangeIconsMenuItem, "WindowsMenuItem_IconArrangeTop");
            this.arrangeIconsMenuItem.Name = "WindowsMenuItem_IconArrangeTop";
            this.arrangeIconsMenuItem.Tag = "[LKYTAG:recent_file_03]";
            this.arrangeIconsMenuItem.Click += new System.EventHandler(this.OnToolMenuItemClick);
            // 
            // closeWindowsMenuItem
            // 
            this.closeWindowsMenuItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.closeWindowsMenuItem.Image = global::NorviTra.Properties.Resources.CloseWindowsTop;
            resources.ApplyResources(this.closeWindowsMenuItem, "WindowsMenuItem_CloseTop");
            this.closeWindowsMenuItem.Name = "WindowsMenuItem_CloseTop";
            this.closeWindowsMenuItem.Tag = "[LKYTAG:recent_file_05]";
            this.closeWindowsMenuItem.Click += new System.EventHandler(this.OnToolMenuItemClick);
            // 
            // lineToolMenu
            // 
            this.lineToolMenu.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lineToolMenu, "docImageEditMenu");
            this.lineToolMenu.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.lineToolMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lineMenuItem,
            this.clearImageMenuItem,
            this.cameraImageMenuItem});
            this.lineToolMenu.Name = "docImageEditMenu";
            this.lineToolMenu.Tag = "docImageEditMenu";
            // 
            // lineMenuItem
            // 
            resources.ApplyResources(this.lineMenuItem, "ctms_ImageEdit");
            this.lineMenuItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.lineMenuItem.Image = global::NorviTra.Properties.Resources.Xg321;
            this.lineMenuItem.Name = "ctms_ImageEdit";
            this.lineMenuItem.Tag = "btnNoTransparency";
            this.lineMenuItem.Click += new System.EventHandler(this.OnToolMenuItemClick);
            // 
            // clearImageMenuItem
            // 
            resources.ApplyResources(this.clearImageMenuItem, "ctms_ClearImage");
            this.clearImageMenuItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.clearImageMenuItem.Image = global::NorviTra.Properties.Resources.Baoge1;
            this.clearImageMenuItem.Name = "ctms_ClearImage";
            this.clearImageMenuItem.Tag = "[LKYTAG:Menu.ClearImage]";
            this.clearImageMenuItem.Click += new System.EventHandler(this.OnToolMenuItemClick);
            // 
            // cameraImageMenuItem
            // 
            this.cameraImageMenuItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.cameraImageMenuItem.Image = global::NorviTra.Properties.Resources.CameraImage;
            resources.ApplyResources(this.cameraImageMenuItem, "ctms_CameraImage");
            this.cameraImageMenuItem.Name = "ctms_CameraImage";
            this.cameraImageMenuItem.Tag = "[LKYTAG:Menu.CameraImage]";
            this.cameraImageMenuItem.Click += new System.EventHandler(this.OnToolMenuItemClick);
            // 
            // pageContextMenu
            // 
            this.pageContextMenu.BackColor = System.Drawing.Color.White;
            this.pageContextMenu.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.pageContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportPictureMenuItem});
            this.pageContextMenu.Name = "docImageEditMenu";
            resources.ApplyResources(this.pageContextMenu, "docMarkEditMenu");
            // On the page only: a right-click on an element selects it and shows the element's own menu.
            this.pageContextMenu.Opening += (s, e) => e.Cancel = this.drawArea != null && this.drawArea.HasSelection;
            // 
            // exportPictureMenuItem
            // 
            resources.ApplyResources(this.exportPictureMenuItem, "ctms_MarkEdit");
            this.exportPictureMenuItem.Name = "ctms_MarkEdit";
            this.exportPictureMenuItem.Tag = "btnNoTransparency";
            this.exportPictureMenuItem.Click += new System.EventHandler(this.ExportLabelDocument);
            // 
            // tabContextMenu
            // 
            this.tabContextMenu.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.tabContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.textMenuItem,
            this.pinRecoveryMenuItem});
            this.tabContextMenu.Name = "docPinEditMenu";
            resources.ApplyResources(this.tabContextMenu, "docPinEditMenu");
            this.tabContextMenu.Tag = "docPinEditMenu";
            // 
            // textMenuItem
            // 
            this.textMenuItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.textMenuItem.Image = global::NorviTra.Properties.Resources.ht_xg;
            resources.ApplyResources(this.textMenuItem, "ctms_PinEdit");
            this.textMenuItem.Name = "ctms_PinEdit";
            this.textMenuItem.Tag = "btnReFresh";
            this.textMenuItem.Click += new System.EventHandler(this.OnToolMenuItemClick);
            // 
            // pinRecoveryMenuItem
            // 
            this.pinRecoveryMenuItem.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(137)))), ((int)(((byte)(161)))));
            this.pinRecoveryMenuItem.Image = global::NorviTra.Properties.Resources.hf_ht;
            resources.ApplyResources(this.pinRecoveryMenuItem, "ctms_PinRecovery");
            this.pinRecoveryMenuItem.Name = "ctms_PinRecovery";
            this.pinRecoveryMenuItem.Tag = "[LKYTAG:Menu.CopyTo]";
            this.pinRecoveryMenuItem.Click += new System.EventHandler(this.OnToolMenuItemClick);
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
            this.Controls.Add(this.toolColumnPanel);
            this.Controls.Add(this.headerLayout);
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
            this.headerLayout.ResumeLayout(false);
            this.toolBarPanel.ResumeLayout(false);
            this.toolBarLayout.ResumeLayout(false);
            this.toolBarLayout.PerformLayout();
            this.mainToolBar.ResumeLayout(false);
            this.mainToolBar.PerformLayout();
            this.avatarPanel.ResumeLayout(false);
            this.titleBarLayout.ResumeLayout(false);
            this.titleBarLayout.PerformLayout();
            this.toolColumnPanel.ResumeLayout(false);
            this.toolColumnLayout.ResumeLayout(false);
            this.rectangleToolLayout.ResumeLayout(false);
            this.lineToolLayout.ResumeLayout(false);
            this.imageToolLayout.ResumeLayout(false);
            this.barcodeToolLayout.ResumeLayout(false);
            this.qrCodeToolLayout.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.drawToolStrip.ResumeLayout(false);
            this.drawToolStrip.PerformLayout();
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.rectangleToolMenu.ResumeLayout(false);
            this.lineToolMenu.ResumeLayout(false);
            this.pageContextMenu.ResumeLayout(false);
            this.tabContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel Langlogin;
        private System.Windows.Forms.ContextMenuStrip labelContextMenu;
        private System.Windows.Forms.ContextMenuStrip cmsystemSettings;
    }
}
