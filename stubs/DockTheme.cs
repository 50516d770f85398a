// Stand-in for the docking theme of DockPanelSuite 3.1.1. The library draws everything through a theme and its theme
// packages are not served, so this small theme, written from the library's abstract types, gives the dock panel every
// factory the library checks for and draws the document tabs, the tool window caption and tabs and the splitters with
// the DockPanelSkin that MainForm's designer builds.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace NorviTra
{
    public class DockTheme : ThemeBase
    {
        public DockTheme(DockPanelSkin skin)
        {
            Skin = skin ?? new DockPanelSkin();
            Factories factories = new Factories();
            Extender.DockPaneStripFactory = factories;
            Extender.DockPaneCaptionFactory = factories;
            Extender.AutoHideStripFactory = factories;
            Extender.AutoHideWindowFactory = factories;
            Extender.DockPaneSplitterControlFactory = factories;
            Extender.WindowSplitterControlFactory = factories;
            Extender.DockWindowFactory = factories;
            Extender.PaneIndicatorFactory = factories;
            Extender.PanelIndicatorFactory = factories;
            Extender.DockIndicatorFactory = factories;
            Extender.DockOutlineFactory = factories;
        }

        const TextFormatFlags TabTextFlags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;

        static void Fill(Graphics g, Rectangle r, DockPanelGradient gradient)
        {
            if (r.Width <= 0 || r.Height <= 0)
                return;
            using (LinearGradientBrush brush = new LinearGradientBrush(r, gradient.StartColor, gradient.EndColor, gradient.LinearGradientMode))
                g.FillRectangle(brush, r);
        }

        class Factories : DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IDockPaneCaptionFactory,
            DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory,
            DockPanelExtender.IDockPaneSplitterControlFactory, DockPanelExtender.IWindowSplitterControlFactory,
            DockPanelExtender.IDockWindowFactory, DockPanelExtender.IPaneIndicatorFactory, DockPanelExtender.IPanelIndicatorFactory,
            DockPanelExtender.IDockIndicatorFactory, DockPanelExtender.IDockOutlineFactory
        {
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new Strip(pane); }
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new Caption(pane); }
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new AutoHideStrip(panel); }
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new AutoHideWindow(panel); }
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new DockPane.SplitterControlBase(pane); }
            public SplitterBase CreateSplitterControl(ISplitterHost host) { return new WindowSplitter(host); }
            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) { return new Window(dockPanel, dockState); }
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return new Indicator(DockStyle.None); }
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return new Indicator(style); }
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler dockDragHandler) { return new DockPanel.DockDragHandler.DockIndicator(dockDragHandler); }
            public DockOutlineBase CreateDockOutline() { return new Outline(); }
        }

        // The tabs of a pane: on top of the documents (one per document, with a close box) and under the tool windows.
        class Strip : DockPaneStripBase
        {
            public Strip(DockPane pane) : base(pane)
            {
            }

            bool IsDocument { get { return Appearance == DockPane.AppearanceStyle.Document; } }

            DockPaneStripSkin Skin { get { return DockPane.DockPanel.Theme.Skin.DockPaneStripSkin; } }

            DockPaneStripGradient Gradient { get { return IsDocument ? Skin.DocumentGradient : Skin.ToolWindowGradient; } }

            bool HasIcon { get { return IsDocument && DockPane.DockPanel.ShowDocumentIcon; } }

            bool HasCloseBox(IDockContent content)
            {
                return IsDocument && content.DockHandler.CloseButton && content.DockHandler.CloseButtonVisible;
            }

            static Rectangle CloseBox(Rectangle tab)
            {
                return new Rectangle(tab.Right - 16, tab.Y + (tab.Height - 10) / 2, 10, 10);
            }

            protected override int MeasureHeight()
            {
                return Skin.TextFont.Height + 10;
            }

            // Each tab is as wide as its text; when they do not all fit, every tab gets the same share of the strip.
            void LayoutTabs()
            {
                int[] widths = new int[Tabs.Count];
                int total = 0;
                for (int i = 0; i < Tabs.Count; i++)
                {
                    IDockContent content = Tabs[i].Content;
                    widths[i] = TextRenderer.MeasureText(content.DockHandler.TabText, Skin.TextFont).Width + 12
                        + (HasIcon ? 20 : 0) + (HasCloseBox(content) ? 18 : 0);
                    total += widths[i];
                }
                int x = 2;
                for (int i = 0; i < Tabs.Count; i++)
                {
                    int width = total > Width - 4 ? (Width - 4) / Tabs.Count : widths[i];
                    Tabs[i].Rectangle = IsDocument ? new Rectangle(x, 3, width, Height - 3) : new Rectangle(x, 0, width, Height - 3);
                    x += width;
                }
            }

            /// <summary>
            /// Draws only the tabs. Unlike the library's own document strips, there is no
            /// window-list button or strip close button at the end, so each document is closed from
            /// its own tab's box.
            /// </summary>
            protected override void OnPaint(PaintEventArgs e)
            {
                LayoutTabs();
                Fill(e.Graphics, ClientRectangle, Gradient.DockStripGradient);
                for (int i = 0; i < Tabs.Count; i++)
                {
                    IDockContent content = Tabs[i].Content;
                    Rectangle tab = Tabs[i].Rectangle.Value;
                    bool active = content == DockPane.ActiveContent;
                    TabGradient gradient = active ? Gradient.ActiveTabGradient : Gradient.InactiveTabGradient;
                    Fill(e.Graphics, tab, gradient);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, tab.X, tab.Y, tab.Width - 1, tab.Height - 1);
                    if (active)
                        e.Graphics.FillRectangle(SystemBrushes.Highlight, tab.X, IsDocument ? tab.Y : tab.Bottom - 3, tab.Width, 3);
                    Rectangle text = new Rectangle(tab.X + 6, tab.Y, tab.Width - 12, tab.Height);
                    if (HasIcon && content.DockHandler.Icon != null)
                    {
                        e.Graphics.DrawIcon(content.DockHandler.Icon, new Rectangle(text.X, tab.Y + (tab.Height - 16) / 2, 16, 16));
                        text = new Rectangle(text.X + 20, text.Y, text.Width - 20, text.Height);
                    }
                    if (HasCloseBox(content))
                    {
                        Rectangle box = CloseBox(tab);
                        using (Pen pen = new Pen(gradient.TextColor, 2))
                        {
                            e.Graphics.DrawLine(pen, box.Left, box.Top, box.Right, box.Bottom);
                            e.Graphics.DrawLine(pen, box.Left, box.Bottom, box.Right, box.Top);
                        }
                        text.Width -= 18;
                    }
                    TextRenderer.DrawText(e.Graphics, content.DockHandler.TabText, Skin.TextFont, text, gradient.TextColor, TabTextFlags);
                }
            }

            // A click on a tab makes it the pane's active content (base class). Under Mono the library tracks no focus, so
            // the dock panel's active document (and ActiveDocumentChanged) is refreshed here, as ResumeLayout does.
            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                DockPane.DockPanel.SuspendLayout(true);
                DockPane.DockPanel.ResumeLayout(true, true);
            }

            // Releasing the left button over a tab's close box closes that document.
            protected override void OnMouseUp(MouseEventArgs e)
            {
                int index = HitTest(e.Location);
                if (e.Button == MouseButtons.Left && index >= 0 && HasCloseBox(Tabs[index].Content) && CloseBox(Tabs[index].Rectangle.Value).Contains(e.Location))
                    TryCloseTab(index);
                else
                    base.OnMouseUp(e);
            }

            protected override int HitTest(Point point)
            {
                LayoutTabs();
                for (int i = 0; i < Tabs.Count; i++)
                    if (Tabs[i].Rectangle.Value.Contains(point))
                        return i;
                return -1;
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                LayoutTabs();
                return tab.Rectangle ?? Rectangle.Empty;
            }

            public override GraphicsPath GetOutline(int index)
            {
                GraphicsPath path = new GraphicsPath();
                path.AddRectangle(RectangleToScreen(GetTabBounds(Tabs[index])));
                return path;
            }

            /// <summary>
            /// Only repaints. The library's own strips scroll a hidden document tab into view, but
            /// this one never scrolls, since LayoutTabs shrinks the tabs to fit.
            /// </summary>
            protected override void EnsureTabVisible(IDockContent content)
            {
                Invalidate();
            }

            protected override void OnRefreshChanges()
            {
                Invalidate();
            }
        }

        // The caption over the tool windows, showing the active one's text.
        class Caption : DockPaneCaptionBase
        {
            public Caption(DockPane pane) : base(pane)
            {
            }

            DockPaneStripSkin Skin { get { return DockPane.DockPanel.Theme.Skin.DockPaneStripSkin; } }

            protected override int MeasureHeight()
            {
                return Skin.TextFont.Height + 8;
            }

            /// <summary>
            /// Draws the caption text alone. The library's own captions also carry close and
            /// auto-hide buttons, so here a tool window cannot be closed or pinned from its
            /// caption.
            /// </summary>
            protected override void OnPaint(PaintEventArgs e)
            {
                DockPaneStripToolWindowGradient gradients = Skin.ToolWindowGradient;
                TabGradient gradient = DockPane.IsActivated ? gradients.ActiveCaptionGradient : gradients.InactiveCaptionGradient;
                Fill(e.Graphics, ClientRectangle, gradient);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
                TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Skin.TextFont, new Rectangle(4, 0, Width - 8, Height), gradient.TextColor, TabTextFlags);
            }

            protected override void OnRefreshChanges()
            {
                Invalidate();
            }
        }

        // The tabs of auto-hidden windows along the edges of the dock panel.
        class AutoHideStrip : AutoHideStripBase
        {
            static readonly DockState[] States = { DockState.DockTopAutoHide, DockState.DockBottomAutoHide, DockState.DockLeftAutoHide, DockState.DockRightAutoHide };
            readonly Dictionary<IDockContent, Rectangle> bounds = new Dictionary<IDockContent, Rectangle>();

            // The strip spans the whole panel and relies on its Region to show only along the edges; Mono does not clip
            // a child window to its Region, so the strip is kept behind the dock windows, which leave the edges free.
            public AutoHideStrip(DockPanel panel) : base(panel)
            {
                panel.Layout += delegate
                {
                    if (Parent != null && Parent.Controls.GetChildIndex(this) != Parent.Controls.Count - 1)
                        SendToBack();
                };
            }

            AutoHideStripSkin Skin { get { return DockPanel.Theme.Skin.AutoHideStripSkin; } }

            static bool IsVertical(DockState state)
            {
                return state == DockState.DockLeftAutoHide || state == DockState.DockRightAutoHide;
            }

            protected override int MeasureHeight()
            {
                return Skin.TextFont.Height + 8;
            }

            void LayoutTabs()
            {
                bounds.Clear();
                foreach (DockState state in States)
                {
                    Rectangle strip = GetTabStripRectangle(state);
                    int position = 0;
                    foreach (Pane pane in GetPanes(state))
                        foreach (Tab tab in pane.AutoHideTabs)
                        {
                            int length = TextRenderer.MeasureText(tab.Content.DockHandler.TabText, Skin.TextFont).Width + 12;
                            bounds[tab.Content] = IsVertical(state) ? new Rectangle(strip.X, strip.Y + position, strip.Width, length)
                                : new Rectangle(strip.X + position, strip.Y, length, strip.Height);
                            position += length + 2;
                        }
                }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                LayoutTabs();
                Fill(e.Graphics, ClientRectangle, Skin.DockStripGradient);
                using (SolidBrush brush = new SolidBrush(Skin.TabGradient.TextColor))
                    foreach (KeyValuePair<IDockContent, Rectangle> tab in bounds)
                    {
                        Fill(e.Graphics, tab.Value, Skin.TabGradient);
                        e.Graphics.DrawRectangle(SystemPens.ControlDark, tab.Value.X, tab.Value.Y, tab.Value.Width - 1, tab.Value.Height - 1);
                        GraphicsState state = e.Graphics.Save();
                        e.Graphics.TranslateTransform(tab.Value.X + 6, tab.Value.Y + 3);
                        if (IsVertical(tab.Key.DockHandler.DockState))
                        {
                            e.Graphics.TranslateTransform(tab.Value.Width - 9, 3);
                            e.Graphics.RotateTransform(90);
                        }
                        e.Graphics.DrawString(tab.Key.DockHandler.TabText, Skin.TextFont, brush, 0, 0);
                        e.Graphics.Restore(state);
                    }
            }

            protected override IDockContent HitTest(Point point)
            {
                LayoutTabs();
                foreach (KeyValuePair<IDockContent, Rectangle> tab in bounds)
                    if (tab.Value.Contains(point))
                        return tab.Key;
                return null;
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                LayoutTabs();
                Rectangle r;
                return bounds.TryGetValue(tab.Content, out r) ? r : Rectangle.Empty;
            }

            protected override void OnRefreshChanges()
            {
                Invalidate();
            }
        }

        // The window an auto-hidden tool window slides out in: its pane, and the splitter on the side facing the documents.
        class AutoHideWindow : DockPanel.AutoHideWindowControl
        {
            public AutoHideWindow(DockPanel panel) : base(panel)
            {
            }

            protected override void OnLayout(LayoutEventArgs levent)
            {
                if (DockState == DockState.DockLeftAutoHide)
                    m_splitter.Dock = DockStyle.Right;
                else if (DockState == DockState.DockRightAutoHide)
                    m_splitter.Dock = DockStyle.Left;
                else if (DockState == DockState.DockTopAutoHide)
                    m_splitter.Dock = DockStyle.Bottom;
                else if (DockState == DockState.DockBottomAutoHide)
                    m_splitter.Dock = DockStyle.Top;
                if (ActivePane != null)
                    ActivePane.Bounds = DisplayingRectangle;
                base.OnLayout(levent);
            }
        }

        // The splitter between a dock window (the docked tool windows) and the documents.
        class WindowSplitter : SplitterBase
        {
            readonly ISplitterHost host;

            public WindowSplitter(ISplitterHost host)
            {
                this.host = host;
                BackColor = SystemColors.ControlLight;
            }

            protected override int SplitterSize { get { return host.DockPanel.Theme.Measures.SplitterSize; } }

            protected override void StartDrag()
            {
                host.DockPanel.BeginDrag(host, ((Control)host).RectangleToScreen(Bounds));
            }
        }

        class Window : DockWindow
        {
            public Window(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState)
            {
            }
        }

        // The drop targets shown while a window is dragged: the five-way cross over a pane (DockStyle.None) or one
        // square at an edge of the panel.
        class Indicator : Control, DockPanel.IPaneIndicator, DockPanel.IPanelIndicator
        {
            const int Cell = 28;
            readonly DockStyle dock;

            public Indicator(DockStyle dock)
            {
                this.dock = dock;
                Size = dock == DockStyle.None ? new Size(3 * Cell, 3 * Cell) : new Size(Cell, Cell);
                if (dock == DockStyle.None)
                    Region = new Region(DisplayingGraphicsPath);
            }

            public DockStyle Status { get; set; }

            public GraphicsPath DisplayingGraphicsPath
            {
                get
                {
                    GraphicsPath path = new GraphicsPath();
                    path.AddRectangle(new Rectangle(Cell, 0, Cell, 3 * Cell));
                    path.AddRectangle(new Rectangle(0, Cell, 3 * Cell, Cell));
                    path.FillMode = FillMode.Winding;
                    return path;
                }
            }

            DockStyle At(Point client)
            {
                if (!ClientRectangle.Contains(client))
                    return DockStyle.None;
                if (dock != DockStyle.None)
                    return dock;
                int column = client.X / Cell, row = client.Y / Cell;
                if (row == 1)
                    return column == 0 ? DockStyle.Left : column == 2 ? DockStyle.Right : DockStyle.Fill;
                if (column == 1)
                    return row == 0 ? DockStyle.Top : DockStyle.Bottom;
                return DockStyle.None;
            }

            public DockStyle HitTest(Point pt)
            {
                return Visible ? At(PointToClient(pt)) : DockStyle.None;
            }

            /// <summary>
            /// Plain squares stand in for the images the library's own themes draw for the drop
            /// targets; the square matching Status is highlighted.
            /// </summary>
            protected override void OnPaint(PaintEventArgs e)
            {
                for (int x = 0; x < Width; x += Cell)
                    for (int y = 0; y < Height; y += Cell)
                    {
                        DockStyle style = At(new Point(x + 1, y + 1));
                        if (style == DockStyle.None)
                            continue;
                        e.Graphics.FillRectangle(style == Status ? SystemBrushes.Highlight : SystemBrushes.Control, x, y, Cell - 1, Cell - 1);
                        e.Graphics.DrawRectangle(SystemPens.ControlDark, x, y, Cell - 1, Cell - 1);
                    }
            }
        }

        // The shaded area that shows where a dragged window would land.
        class Outline : DockOutlineBase
        {
            readonly DragForm form = new DragForm();

            public Outline()
            {
                form.StartPosition = FormStartPosition.Manual;
                form.BackColor = SystemColors.Highlight;
                form.Opacity = 0.4;
            }

            protected override void OnShow()
            {
                Rectangle r = DockTo == null ? FloatWindowBounds : DockTo.RectangleToScreen(DockTo.ClientRectangle);
                if (DockTo != null && (Dock == DockStyle.Left || Dock == DockStyle.Right))
                    r = new Rectangle(Dock == DockStyle.Left ? r.X : r.X + r.Width / 2, r.Y, r.Width / 2, r.Height);
                if (DockTo != null && (Dock == DockStyle.Top || Dock == DockStyle.Bottom))
                    r = new Rectangle(r.X, Dock == DockStyle.Top ? r.Y : r.Y + r.Height / 2, r.Width, r.Height / 2);
                if (r.IsEmpty)
                {
                    form.Hide();
                    return;
                }
                form.Bounds = r;
                form.Show(false);
            }

            protected override void OnClose()
            {
                form.Dispose();
            }
        }
    }
}
