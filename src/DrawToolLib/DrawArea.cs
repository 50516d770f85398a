/*
 * Edits one label page and draws it. Mouse handling on this control turns drags into new elements,
 * moves, resizes or band selections. Each drag works on page coordinates that ToPage derives from
 * Zoom, the scroll position and the ruler width. Every change of the element list or the page goes
 * through Change, or through Commit with a snapshot taken at mouse down, so it becomes one undo
 * step and raises the dirty and property events. The align, spacing and clipboard commands act on
 * the current selection of graphicsList. Save2XML and LoadFromXML write and read the label as XML,
 * storing the page and each element's public read-write properties by reflection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace DrawToolLib
{
    /// <summary>
    /// The page of one label with its elements: draws them at Zoom below rulers, edits them with
    /// the mouse and the edit commands, keeps the undo history and reads and writes the label file.
    /// </summary>
    public class DrawArea : UserControl
    {
        /// <summary>
        /// RulerSize is the width in control pixels of each ruler strip, and the page starts this
        /// far right and down. HandleSize is the side of a resize handle in control pixels,
        /// independent of zoom.
        /// </summary>
        const int RulerSize = 20, HandleSize = 6;
        /// <summary>
        /// Each element kind and how to make a new one.
        /// </summary>
        static readonly Dictionary<string, Func<DrawObject>> Kinds = new Dictionary<string, Func<DrawObject>>
        {
            { "Text", () => new DrawText() }, { "Barcode", () => new DrawBarcode() }, { "QRCode", () => new DrawQRCode() },
            { "Image", () => new DrawImage() }, { "Table", () => new DrawTable() }, { "Line", () => new DrawLine() },
            { "Rectangle", () => new DrawRectangle() }
        };
        /// <summary>
        /// Copies of the last cut or copied elements, shared by every label of the program.
        /// </summary>
        static List<DrawObject> clipboard = new List<DrawObject>();

        /// <summary>
        /// Everything an undo step puts back.
        /// </summary>
        class State
        {
            /// <summary>
            /// Items holds clones of the elements in drawing order, and Page holds a clone of the
            /// page settings.
            /// </summary>
            public List<DrawObject> Items;
            public LabelPage Page;
            public Size Size;
        }

        /// <summary>
        /// None means no drag is in progress. Create drags the box of a new element, Move and
        /// Resize change elements directly, and Band drags a selection rectangle.
        /// </summary>
        enum Mode { None, Create, Move, Resize, Band }

        GraphicsList graphicsList = new GraphicsList();
        PictureArea area = new PictureArea();
        List<State> undo = new List<State>(), redo = new List<State>();
        string tool = "Pointer", unit;
        float zoom = 1f;
        int? gridSpacing;
        Mode mode;
        /// <summary>
        /// start and current are the page points where the drag began and where the mouse is now.
        /// target and handle name the element being resized and which of its eight handles is
        /// dragged. before is the state taken at mouse down. origins holds the bounds at drag
        /// start.
        /// </summary>
        Point start, current;
        DrawObject target;
        int handle;
        State before;
        List<Rectangle> origins;
        ContextMenuStrip menu = new ContextMenuStrip();

        public DrawArea()
        {
            DoubleBuffered = true;
            AutoScroll = true;
            BackColor = Color.FromArgb(230, 230, 230);
            graphicsList.Area = area;
            // Whenever the PictureArea reports a new size, the scroll extent is recomputed.
            area.Resized = UpdatePageSize;
            fileInfo = new LabelFileInfo();
            // The context menu's only item opens the element's properties, with isRightMenu set to
            // true.
            menu.Items.Add(MultiLingual.PublicLanguage._ElementAttribute, null, (s, e) => RaiseSelection(true));
            UpdatePageSize();
        }

        public EventManager EventManager { get; set; }
        public PictureArea PictureArea { get { return area; } }
        public GraphicsList GraphicsList { get { return graphicsList; } }
        public LabelFileInfo fileInfo { get; private set; }
        public PrinterManager.Printer CurrentPrinter { get; set; }
        public bool Dirty { get; set; }
        public bool CanUndo { get { return undo.Count > 0; } }
        public bool CanRedo { get { return redo.Count > 0; } }
        public bool CanAlign { get { return graphicsList.SelectionCount >= 2; } }
        public bool HasSelection { get { return graphicsList.SelectionCount >= 1; } }

        /// <summary>
        /// Grid spacing in page pixels; null hides the grid.
        /// </summary>
        public int? GridSpacing
        {
            get { return gridSpacing; }
            set { gridSpacing = value; Invalidate(); }
        }

        public float Zoom
        {
            get { return zoom; }
            set
            {
                // Zoom cannot be zero or negative, because ToPage divides by it and pens are
                // 1/zoom wide.
                if (value <= 0)
                    throw new ArgumentException("The zoom must be above zero.");
                zoom = value;
                UpdatePageSize();
            }
        }

        /// <summary>
        /// Sets the unit the rulers count in (PublicLanguage._inch, or millimetres for any other).
        /// </summary>
        public void RulerUnit(string unit)
        {
            this.unit = unit;
            Invalidate();
        }

        /// <summary>
        /// Arms the tool that the next drag on the page creates: "Pointer" or an element kind.
        /// </summary>
        public void SetTool(string toolName)
        {
            // "Pointer" is always allowed. Any other name, including null, must be a key of Kinds.
            if (toolName != "Pointer" && (toolName == null || !Kinds.ContainsKey(toolName)))
                throw new ArgumentException("No such tool: " + toolName);
            tool = toolName;
            Cursor = tool == "Pointer" ? Cursors.Default : Cursors.Cross;
        }

        public void CancelTool()
        {
            // Ending the mode drops any drag in progress; its snapshot in before is never
            // committed.
            mode = Mode.None;
            SetTool("Pointer");
            Invalidate();
        }

        #region Undo history

        State Snapshot()
        {
            // Items and page settings are cloned, so later edits of the live list do not alter the
            // stored state.
            return new State { Items = graphicsList.Items.Select(o => o.Clone()).ToList(), Page = area.PageSetting.Clone(), Size = area.AreaSize };
        }

        void Restore(State state)
        {
            // The state is cloned again rather than handed over, so the list the page edits is
            // never the one kept in State.
            graphicsList.Items = state.Items.Select(o => o.Clone()).ToList();
            area.PageSetting = state.Page.Clone();
            area.AreaSize = state.Size;
            Changed();
            RaiseSelection(false);
        }

        /// <summary>
        /// Makes the state taken before a change one undo step.
        /// </summary>
        void Commit(State state)
        {
            undo.Add(state);
            // A new change drops the redo history, so Redo only replays steps undone since the
            // last change.
            redo.Clear();
            Changed();
        }

        /// <summary>
        /// Runs a change of the label as one undo step.
        /// </summary>
        void Change(Action action)
        {
            // The snapshot is taken before the action runs. If the action throws, Commit is never
            // reached and no undo step is recorded.
            State state = Snapshot();
            action();
            Commit(state);
        }

        void Changed()
        {
            Dirty = true;
            Invalidate();
            if (EventManager != null)
                EventManager.RaiseDocDirty(this);
        }

        void RaiseSelection(bool isRightMenu)
        {
            Invalidate();
            if (EventManager != null)
                EventManager.RaiseSetProperty(this, new PropertyEventArgs(this, isRightMenu));
        }

        public void Undo()
        {
            Step(undo, redo);
        }

        public void Redo()
        {
            Step(redo, undo);
        }

        /// <summary>
        /// Puts back the last state of one history, keeping the current state in the other.
        /// </summary>
        void Step(List<State> from, List<State> to)
        {
            if (from.Count == 0)
                return;
            // The current state goes onto the other list first, so an Undo can be reversed by Redo
            // and the other way round. Example: after one change, undo holds the old state; Undo
            // moves the present state to redo and restores the old one.
            to.Add(Snapshot());
            State state = from[from.Count - 1];
            from.RemoveAt(from.Count - 1);
            Restore(state);
        }

        public void ClearHistory()
        {
            undo.Clear();
            redo.Clear();
        }

        #endregion

        #region Selection and edit commands

        /// <summary>
        /// Selects exactly these elements, as if selected one by one in drawing order.
        /// </summary>
        void Select(IEnumerable<DrawObject> objects)
        {
            // Every element is cleared first, so the selection is exactly the given elements and
            // no earlier ones stay selected.
            foreach (DrawObject o in graphicsList.Items)
                o.Selected = false;
            // The walk follows graphicsList.Items, not the given sequence, so elements are
            // selected in drawing order. Elements not in the list are ignored.
            foreach (DrawObject o in graphicsList.Items.Where(objects.Contains))
                o.Selected = true;
            RaiseSelection(false);
        }

        public void SelectAll()
        {
            Select(graphicsList.Items);
        }

        public void ClearSelection()
        {
            Select(new DrawObject[0]);
        }

        /// <summary>
        /// Selects only the element at index in the drawing order; any other index is ignored.
        /// </summary>
        public void ChangeSelection(int index)
        {
            if (index >= 0 && index < graphicsList.Count)
                Select(new[] { graphicsList[index] });
        }

        public void DeleteSelection()
        {
            if (HasSelection)
            {
                // The selection event is raised after the change, so the property window sees the
                // selection is empty.
                Change(() => graphicsList.Items.RemoveAll(o => o.Selected));
                RaiseSelection(false);
            }
        }

        public void CopySelection()
        {
            if (HasSelection)
                clipboard = graphicsList.Selection.Select(o => o.Clone()).ToList();
        }

        public void CutSelection()
        {
            // Each of the two calls checks HasSelection itself, so with nothing selected a cut
            // leaves both the clipboard and the label unchanged.
            CopySelection();
            DeleteSelection();
        }

        /// <summary>
        /// Adds copies of the clipboard 10 pixels down and right of where they were copied, selected.
        /// </summary>
        public void PasteSelection()
        {
            if (clipboard.Count == 0)
                return;
            // The clipboard elements themselves are shifted before they are cloned. Each paste
            // therefore lands another 10 pixels further: the first at +10, the second at +20.
            foreach (DrawObject o in clipboard)
                o.Bounds = new Rectangle(o.X + 10, o.Y + 10, o.Width, o.Height);
            List<DrawObject> copies = clipboard.Select(o => o.Clone()).ToList();
            Change(() => graphicsList.Items.AddRange(copies));
            Select(copies);
        }

        public void MoveObject(int dx, int dy)
        {
            if (HasSelection)
                Change(() => Arrange(o => o.Bounds = new Rectangle(o.X + dx, o.Y + dy, o.Width, o.Height)));
        }

        /// <summary>
        /// Moves an element from sourceIndex to destIndex in the drawing order.
        /// </summary>
        public void ZmoveObject(int sourceIndex, int destIndex)
        {
            // Equal or out-of-range indices do nothing and add no undo step.
            if (sourceIndex == destIndex || sourceIndex < 0 || destIndex < 0 || sourceIndex >= graphicsList.Count || destIndex >= graphicsList.Count)
                return;
            Change(() =>
            {
                DrawObject o = graphicsList.Items[sourceIndex];
                // The element is inserted after it has been removed, so destIndex counts in the
                // list without it. Example: in 5 elements, moving index 0 to 3 leaves it at index
                // 3 of 5.
                graphicsList.Items.RemoveAt(sourceIndex);
                graphicsList.Items.Insert(destIndex, o);
            });
        }

        /// <summary>
        /// Applies an edit from the property window as one undo step: data is an edited clone of
        /// the one selected element, or edited label settings.
        /// </summary>
        public void ApplyProperties(string toolName, object data)
        {
            // Only "EditSelection" is accepted; any other toolName throws before anything changes.
            if (toolName != "EditSelection")
                throw new ArgumentException("No such property change: " + toolName);
            LabelPage page = data as LabelPage;
            DrawObject edited = data as DrawObject;
            if (page != null)
            {
                // Label settings also resize the page, to the pixel size the settings themselves
                // compute.
                SetPage(page, page.PixelSize());
            }
            else if (edited != null && graphicsList.SelectionCount == 1)
            {
                // The branch runs only with exactly one selected element, so index always finds
                // it.
                int index = graphicsList.Items.FindIndex(o => o.Selected);
                Change(() => graphicsList.Items[index] = edited.Clone());
                // The clone is marked selected after the change, so the selection stays on the
                // replaced element.
                graphicsList.Items[index].Selected = true;
            }
        }

        /// <summary>
        /// Applies label settings and the page size they give, keeping the elements.
        /// </summary>
        public void SetPage(LabelPage page, Size areaSize)
        {
            Change(() =>
            {
                area.PageSetting = page.Clone();
                area.AreaSize = areaSize;
                // The ruler unit follows the page settings, so a unit change in the settings also
                // changes the rulers.
                unit = page.Unit;
            });
        }

        #endregion

        #region Align

        void Arrange(Action<DrawObject> action)
        {
            // The selection is copied with ToList before the action runs, so actions that change
            // elements cannot disturb the enumeration.
            foreach (DrawObject o in graphicsList.Selection.ToList())
                action(o);
        }

        void AlignTo(Func<DrawObject, DrawObject, Rectangle> place)
        {
            if (!CanAlign)
                return;
            // The reference element is the one with the lowest SelectedAt among the selected
            // elements. Every placement function returns its own bounds unchanged, so the
            // reference stays where it is.
            DrawObject first = graphicsList.Selection.OrderBy(o => o.SelectedAt).First();
            Change(() => Arrange(o => o.Bounds = place(first, o)));
        }

        /// <summary>
        /// Right and bottom alignment keep each size and move the element so its far edge meets the
        /// reference's. Example: reference right edge 200 and width 40 gives X 160.
        /// </summary>
        public void AlignLeft() { AlignTo((f, o) => new Rectangle(f.X, o.Y, o.Width, o.Height)); }
        public void AlignRight() { AlignTo((f, o) => new Rectangle(f.Bounds.Right - o.Width, o.Y, o.Width, o.Height)); }
        public void AlignTop() { AlignTo((f, o) => new Rectangle(o.X, f.Y, o.Width, o.Height)); }
        public void AlignBottom() { AlignTo((f, o) => new Rectangle(o.X, f.Bounds.Bottom - o.Height, o.Width, o.Height)); }
        /// <summary>
        /// Lines up the horizontal centres (one above the other) with the first one's.
        /// </summary>
        public void AlignHCenter() { AlignTo((f, o) => new Rectangle(f.X + (f.Width - o.Width) / 2, o.Y, o.Width, o.Height)); }
        /// <summary>
        /// Lines up the vertical centres (side by side) with the first one's.
        /// </summary>
        public void AlignVCenter() { AlignTo((f, o) => new Rectangle(o.X, f.Y + (f.Height - o.Height) / 2, o.Width, o.Height)); }
        public void SameWidth() { AlignTo((f, o) => new Rectangle(o.X, o.Y, f.Width, o.Height)); }
        public void SameHeight() { AlignTo((f, o) => new Rectangle(o.X, o.Y, o.Width, f.Height)); }

        /// <summary>
        /// Centres the selection across the page, keeping its layout.
        /// </summary>
        public void AlignHorizontally()
        {
            if (!HasSelection)
                return;
            Rectangle box = SelectionBox();
            // The shift moves the selection's bounding box to the page middle. Example: page width
            // 400 and box X 50 with width 100 gives (400 − 100) / 2 − 50 = 100, so the box starts
            // at 150.
            MoveObject((area.AreaSize.Width - box.Width) / 2 - box.X, 0);
        }

        /// <summary>
        /// Centres the selection down the page, keeping its layout.
        /// </summary>
        public void AlignVerticalCenter()
        {
            if (!HasSelection)
                return;
            Rectangle box = SelectionBox();
            // This is the vertical counterpart of AlignHorizontally, working on the box's Y and
            // height against the page height.
            MoveObject(0, (area.AreaSize.Height - box.Height) / 2 - box.Y);
        }

        /// <summary>
        /// The delegates pick the axis: position, extent and a setter for X with width, or for Y
        /// with height.
        /// </summary>
        public void SpaceAcross() { Space(o => o.X, o => o.Width, (o, v) => o.X = v); }
        public void SpaceDown() { Space(o => o.Y, o => o.Height, (o, v) => o.Y = v); }

        /// <summary>
        /// Spreads three or more elements so the gaps between them are equal, the outermost two staying.
        /// </summary>
        void Space(Func<DrawObject, int> pos, Func<DrawObject, int> size, Action<DrawObject, int> set)
        {
            // The elements are sorted by position, so the first and last are the outermost and
            // stay put.
            List<DrawObject> objects = graphicsList.Selection.OrderBy(pos).ToList();
            if (objects.Count < 3)
                return;
            DrawObject last = objects[objects.Count - 1];
            // The gap is the span from the first start to the last end, minus all sizes, split
            // among count − 1 gaps. Example: X 0 width 10, X 30 width 10, X 100 width 20 gives
            // (120 − 40) / 2 = 40, and the middle element moves to 50. Overlapping elements can
            // make the gap negative.
            float gap = (float)(pos(last) + size(last) - pos(objects[0]) - objects.Sum(size)) / (objects.Count - 1);
            Change(() =>
            {
                // Positions are accumulated as floats and rounded per element, so rounding errors
                // do not add up across many elements.
                float at = pos(objects[0]) + size(objects[0]) + gap;
                for (int i = 1; i < objects.Count - 1; i++)
                {
                    set(objects[i], (int)Math.Round(at));
                    at += size(objects[i]) + gap;
                }
            });
        }

        Rectangle SelectionBox()
        {
            // Aggregate without a seed throws on an empty sequence, so callers check HasSelection
            // first.
            return graphicsList.Selection.Select(o => o.Bounds).Aggregate(Rectangle.Union);
        }

        #endregion

        #region Label file

        /// <summary>
        /// Writes the label: fileInfo, the page and every element with its properties, in drawing order.
        /// </summary>
        public void Save2XML(Stream stream)
        {
            // The file is laid out as Label, then fileInfo/VersionNumber, then Page with AreaSize
            // attributes and PageSetting, then Elements with one Element per item carrying a Kind
            // attribute.
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = doc.CreateElement("Label");
            doc.AppendChild(root);
            XmlElement info = Add(root, "fileInfo", null);
            Add(info, "VersionNumber", fileInfo.VersionNumber);
            XmlElement page = Add(root, "Page", null);
            XmlElement size = Add(page, "AreaSize", null);
            size.SetAttribute("Width", area.AreaSize.Width.ToString(CultureInfo.InvariantCulture));
            size.SetAttribute("Height", area.AreaSize.Height.ToString(CultureInfo.InvariantCulture));
            WriteProperties(Add(page, "PageSetting", null), area.PageSetting);
            XmlElement elements = Add(root, "Elements", null);
            // Elements are written in list order, and LoadFromXML rebuilds the list in the same
            // order, so stacking survives a save and load.
            foreach (DrawObject o in graphicsList)
            {
                XmlElement element = Add(elements, "Element", null);
                element.SetAttribute("Kind", o.Kind);
                WriteProperties(element, o);
            }
            doc.Save(stream);
        }

        /// <summary>
        /// Reads a label that Save2XML wrote; anything else throws SerializationException.
        /// </summary>
        public void LoadFromXML(Stream stream)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, loading fetches no external resources the document refers to.
                doc.XmlResolver = null;
                doc.Load(stream);
                // Selecting from the document node finds only a root element named Label.
                XmlNode root = doc.SelectSingleNode("Label");
                if (root == null)
                    throw new SerializationException("The file is not a label.");
                XmlNode page = root.SelectSingleNode("Page");
                LabelPage setting = new LabelPage();
                // A missing Page or PageSetting node leads to a NullReferenceException, which the
                // catch below reports as SerializationException.
                ReadProperties(page.SelectSingleNode("PageSetting"), setting);
                List<DrawObject> items = new List<DrawObject>();
                foreach (XmlNode element in root.SelectNodes("Elements/Element"))
                {
                    // An unknown Kind throws ArgumentException, and a missing Kind attribute
                    // throws NullReferenceException. Both are wrapped below.
                    DrawObject o = Create(element.Attributes["Kind"].Value);
                    ReadProperties(element, o);
                    items.Add(o);
                }
                // The page settings and all elements are parsed into locals before these
                // assignments, so a bad element or setting leaves the shown elements and page
                // settings as they were.
                fileInfo.VersionNumber = XmlDocumentHelper.ReadXmlElement(root, "fileInfo/VersionNumber");
                area.AreaSize = XmlDocumentHelper.ReadSize4Xml(page, "AreaSize");
                area.PageSetting = setting;
                unit = setting.Unit;
                graphicsList.Items = items;
                Invalidate();
            }
            catch (SerializationException)
            {
                // A SerializationException is rethrown unchanged, so its own message is not
                // wrapped a second time.
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure while parsing or converting is reported as
                // SerializationException, with the original exception kept as the inner one.
                throw new SerializationException("The file is not a label: " + ex.Message, ex);
            }
        }

        static XmlElement Add(XmlNode parent, string name, string text)
        {
            XmlElement element = parent.OwnerDocument.CreateElement(name);
            if (text != null)
                element.InnerText = text;
            parent.AppendChild(element);
            return element;
        }

        /// <summary>
        /// The public read-write properties a label file keeps (not those marked XmlIgnore).
        /// </summary>
        static IEnumerable<System.Reflection.PropertyInfo> Saved(object o)
        {
            // Inherited XmlIgnore marks count as well, because IsDefined is called with inherit
            // set to true.
            return o.GetType().GetProperties().Where(p => p.CanRead && p.CanWrite && !p.IsDefined(typeof(XmlIgnoreAttribute), true));
        }

        static void WriteProperties(XmlElement element, object o)
        {
            foreach (var p in Saved(o))
            {
                object value = p.GetValue(o, null);
                Font font = value as Font;
                if (font != null)
                {
                    XmlElement f = Add(element, p.Name, null);
                    f.SetAttribute("Name", font.Name);
                    f.SetAttribute("Size", font.Size.ToString(CultureInfo.InvariantCulture));
                    // Fonts are written as Name, Size and Style attributes rather than through a
                    // type converter. Size uses the invariant culture, so the decimal separator is
                    // always a dot.
                    f.SetAttribute("Style", font.Style.ToString());
                }
                else
                    Add(element, p.Name, TypeDescriptor.GetConverter(p.PropertyType).ConvertToInvariantString(value));
            }
        }

        /// <summary>
        /// Sets the properties the node holds; Content goes last, as a table's cells follow its rows and columns.
        /// </summary>
        static void ReadProperties(XmlNode node, object o)
        {
            // OrderBy puts false before true and keeps the order otherwise, so only Content moves
            // to the end.
            foreach (var p in Saved(o).OrderBy(p => p.Name == "Content"))
            {
                // Properties with no node in the file are skipped and keep the value the new
                // object started with.
                if (node.SelectSingleNode(p.Name) == null)
                    continue;
                if (p.PropertyType == typeof(Font))
                    p.SetValue(o, XmlDocumentHelper.ReadFont2Xml(node, p.Name), null);
                else
                    p.SetValue(o, TypeDescriptor.GetConverter(p.PropertyType).ConvertFromInvariantString(XmlDocumentHelper.ReadXmlElement(node, p.Name)), null);
            }
        }

        #endregion

        #region Mouse

        static DrawObject Create(string kind)
        {
            Func<DrawObject> make;
            // Unknown kinds throw ArgumentException rather than returning null.
            if (!Kinds.TryGetValue(kind, out make))
                throw new ArgumentException("No such element: " + kind);
            return make();
        }

        /// <summary>
        /// Asks for the image file of a new image element; null when cancelled.
        /// </summary>
        protected virtual string AskImageFile()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Images|*.bmp;*.png;*.jpg;*.jpeg;*.gif|*.*|*.*";
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
            }
        }

        /// <summary>
        /// Page pixels (zoom 1) of a point on the control.
        /// </summary>
        Point ToPage(Point p)
        {
            // Scroll offset and ruler width are removed and the result divided by zoom. Example:
            // zoom 2, no scroll, control point (60, 40) gives page (20, 10). Floor makes points
            // over the rulers negative: x 10 gives −5.
            return new Point((int)Math.Floor((p.X - AutoScrollPosition.X - RulerSize) / zoom), (int)Math.Floor((p.Y - AutoScrollPosition.Y - RulerSize) / zoom));
        }

        /// <summary>
        /// The eight handles of a box on the control: corners and edge middles, clockwise from top-left.
        /// </summary>
        Rectangle[] Handles(Rectangle r)
        {
            // Handle positions are computed in control pixels, so handles keep HandleSize on
            // screen at any zoom.
            float x = RulerSize + AutoScrollPosition.X + r.X * zoom, y = RulerSize + AutoScrollPosition.Y + r.Y * zoom, w = r.Width * zoom, h = r.Height * zoom;
            // Handle indices 0 to 7 run top-left, top-middle, top-right, right-middle,
            // bottom-right, bottom-middle, bottom-left, left-middle; Resized depends on this
            // numbering.
            PointF[] points = { new PointF(x, y), new PointF(x + w / 2, y), new PointF(x + w, y), new PointF(x + w, y + h / 2),
                new PointF(x + w, y + h), new PointF(x + w / 2, y + h), new PointF(x, y + h), new PointF(x, y + h / 2) };
            return points.Select(p => new Rectangle((int)p.X - HandleSize / 2, (int)p.Y - HandleSize / 2, HandleSize, HandleSize)).ToArray();
        }

        DrawObject HitTest(Point page)
        {
            // The slack keeps the hit zone about 3 screen pixels wide at any zoom. Zoom 0.5 gives
            // 6 page pixels and zoom 2 gives 2, which also makes thin lines clickable.
            int slack = (int)Math.Ceiling(3 / zoom);
            // LastOrDefault picks the last matching element in the list, the one drawn on top of
            // the others.
            return graphicsList.Items.LastOrDefault(o => Rectangle.Inflate(o.Bounds, slack, slack).Contains(page));
        }

        /// <summary>
        /// The box of a handle being dragged from its place in r by the mouse at page point p.
        /// </summary>
        static Rectangle Resized(Rectangle r, int handle, Point p)
        {
            int left = r.Left, top = r.Top, right = r.Right, bottom = r.Bottom;
            // Handles 0–2 move the top, 4–6 the bottom, 0, 6 and 7 the left, and 2–4 the right, so
            // the middle handles move one edge and the corners two.
            if (handle <= 2) top = p.Y;
            if (handle >= 4 && handle <= 6) bottom = p.Y;
            if (handle == 0 || handle >= 6) left = p.X;
            if (handle >= 2 && handle <= 4) right = p.X;
            // Min and Max let a drag past the opposite edge flip the box instead of making it
            // negative. Example: handle 4 on (10, 10, 50, 20) with the mouse at (80, 40) gives
            // (10, 10, 70, 30).
            return Rectangle.FromLTRB(Math.Min(left, right), Math.Min(top, bottom), Math.Max(left, right), Math.Max(top, bottom));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            start = current = ToPage(e.Location);
            DrawObject hit = HitTest(start);
            if (e.Button == MouseButtons.Right)
            {
                // A right click on an unselected element selects only that element, while one on a
                // selected element keeps a multiple selection for the menu.
                if (hit != null)
                {
                    if (!hit.Selected)
                        Select(new[] { hit });
                    menu.Show(this, e.Location);
                }
                else
                    ClearSelection();
                return;
            }
            if (e.Button != MouseButtons.Left)
                return;
            // The state is taken at every left press, because a move or resize changes elements
            // live and only OnMouseUp decides whether to commit this snapshot.
            before = Snapshot();
            if (tool != "Pointer")
            {
                mode = Mode.Create;
                return;
            }
            // Handles of selected elements are tested before the hit element, so a handle wins
            // over whatever lies beneath it. The first selected element with a handle under the
            // mouse is resized.
            foreach (DrawObject o in graphicsList.Selection)
            {
                handle = Array.FindIndex(Handles(o.Bounds), h => h.Contains(e.Location));
                if (handle >= 0)
                {
                    target = o;
                    origins = new List<Rectangle> { o.Bounds };
                    mode = Mode.Resize;
                    return;
                }
            }
            if (hit == null)
            {
                // Without Ctrl, a press on empty page clears the selection. With Ctrl, the band
                // adds to the selection instead.
                if ((ModifierKeys & Keys.Control) == 0)
                    ClearSelection();
                mode = Mode.Band;
                return;
            }
            if ((ModifierKeys & Keys.Control) != 0)
            {
                hit.Selected = !hit.Selected;
                RaiseSelection(false);
            }
            else if (!hit.Selected)
                Select(new[] { hit });
            origins = graphicsList.Selection.Select(o => o.Bounds).ToList();
            // Ctrl-clicking a selected element deselects it and starts no drag. origins follows
            // the order of graphicsList.Selection, which OnMouseMove relies on seeing again.
            mode = hit.Selected ? Mode.Move : Mode.None;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            current = ToPage(e.Location);
            if (mode == Mode.Move)
            {
                // origins[i] is paired with the i-th selected element, so this relies on Selection
                // giving the same elements in the same order as at mouse down.
                int i = 0;
                foreach (DrawObject o in graphicsList.Selection)
                {
                    Rectangle r = origins[i++];
                    // Bounds are set from the drag-start bounds plus the total offset, not by
                    // adding each step, so rounding of page points does not accumulate.
                    o.Bounds = new Rectangle(r.X + current.X - start.X, r.Y + current.Y - start.Y, r.Width, r.Height);
                }
            }
            else if (mode == Mode.Resize)
                target.Bounds = Resized(origins[0], handle, current);
            else if (mode == Mode.None && tool == "Pointer")
            {
                Cursor cursor = Cursors.Default;
                // When a handle of a selected element is under the idle mouse, the cursor changes
                // to show a drag is possible.
                foreach (DrawObject o in graphicsList.Selection)
                    if (Handles(o.Bounds).Any(h => h.Contains(e.Location)))
                        cursor = Cursors.SizeAll;
                Cursor = cursor;
            }
            if (mode != Mode.None)
                Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Left)
                return;
            current = ToPage(e.Location);
            Rectangle box = Rectangle.FromLTRB(Math.Min(start.X, current.X), Math.Min(start.Y, current.Y), Math.Max(start.X, current.X), Math.Max(start.Y, current.Y));
            // The mode is reset before acting, so OnPaint no longer draws the dashed box and later
            // moves are idle.
            Mode done = mode;
            mode = Mode.None;
            if (done == Mode.Create)
                CreateElement(box);
            else if (done == Mode.Band)
            {
                // An element is picked up when it overlaps the band or its top-left corner lies
                // inside it.
                List<DrawObject> inBox = graphicsList.Items.Where(o => box.IntersectsWith(o.Bounds) || box.Contains(o.Bounds.Location)).ToList();
                if ((ModifierKeys & Keys.Control) == 0)
                    Select(inBox);
                else
                {
                    inBox.ForEach(o => o.Selected = true);
                    RaiseSelection(false);
                }
            }
            else if ((done == Mode.Move || done == Mode.Resize) && current != start)
            {
                Commit(before);
                RaiseSelection(false);
            }
            Invalidate();
        }

        /// <summary>
        /// Creates the armed element in the dragged box (a click gives it a default size) and selects it.
        /// </summary>
        void CreateElement(Rectangle box)
        {
            string kind = tool;
            // The tool returns to Pointer first, so the armed tool is disarmed even when the image
            // choice is cancelled below.
            SetTool("Pointer");
            DrawObject o = Create(kind);
            // A drag under 4 pixels in both directions counts as a click: the element gets a
            // default size with its top-left corner at the click. A line gets zero height.
            if (box.Width < 4 && box.Height < 4)
                box.Size = kind == "Line" ? new Size(120, 0) : new Size(120, 60);
            o.Bounds = box;
            DrawLine line = o as DrawLine;
            if (line != null)
                line.Rising = (current.X - start.X) * (current.Y - start.Y) < 0;
            if (o is DrawImage)
            {
                string file = AskImageFile();
                // Cancelling the dialog adds nothing and records no undo step.
                if (file == null)
                    return;
                o.Content = file;
            }
            Change(() => graphicsList.Items.Add(o));
            Select(new[] { o });
        }

        #endregion

        #region Drawing

        void UpdatePageSize()
        {
            // The scroll extent is the ruler, the zoomed page and a 20-pixel margin. Example: a
            // 400 × 300 page at zoom 1.5 gives 640 × 490.
            AutoScrollMinSize = new Size(RulerSize + (int)(area.AreaSize.Width * zoom) + 20, RulerSize + (int)(area.AreaSize.Height * zoom) + 20);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Size size = area.AreaSize;
            GraphicsState state = g.Save();
            // The origin moves to the page corner before the rulers are drawn and before any
            // scaling. Rulers therefore sit at negative coordinates and are not scaled; DrawRulers
            // applies zoom itself.
            g.TranslateTransform(RulerSize + AutoScrollPosition.X, RulerSize + AutoScrollPosition.Y);
            DrawRulers(g, size);
            g.ScaleTransform(zoom, zoom);
            g.FillRectangle(Brushes.White, 0, 0, size.Width, size.Height);
            if (gridSpacing.HasValue && gridSpacing.Value > 1)
                using (Pen pen = new Pen(Color.FromArgb(220, 220, 220), 1 / zoom))
                {
                    for (int x = gridSpacing.Value; x < size.Width; x += gridSpacing.Value)
                        g.DrawLine(pen, x, 0, x, size.Height);
                    for (int y = gridSpacing.Value; y < size.Height; y += gridSpacing.Value)
                        g.DrawLine(pen, 0, y, size.Width, y);
                }
            g.SmoothingMode = SmoothingMode.AntiAlias;
            graphicsList.CardsDraw(g);
            g.SmoothingMode = SmoothingMode.None;
            if (mode == Mode.Band || mode == Mode.Create)
                using (Pen pen = new Pen(Color.Blue, 1 / zoom) { DashStyle = DashStyle.Dash })
                    g.DrawRectangle(pen, Math.Min(start.X, current.X), Math.Min(start.Y, current.Y), Math.Abs(current.X - start.X), Math.Abs(current.Y - start.Y));
            // The handles are drawn after the transform is undone, because Handles already returns
            // control coordinates.
            g.Restore(state);
            foreach (DrawObject o in graphicsList.Selection)
                foreach (Rectangle h in Handles(o.Bounds))
                {
                    g.FillRectangle(Brushes.White, h);
                    g.DrawRectangle(Pens.Blue, h);
                }
        }

        /// <summary>
        /// Rulers along the top and left of the page, counting millimetres or tenths of an inch.
        /// </summary>
        void DrawRulers(Graphics g, Size size)
        {
            bool inch = unit != null && unit == MultiLingual.PublicLanguage._inch;
            // The inch step is 2.54 times the millimetre step. Every tenth tick is long and
            // labelled, every fifth is medium.
            float step = XmlDocumentHelper.Dpi / 8f * (inch ? 2.54f : 1f) * zoom;
            g.FillRectangle(Brushes.WhiteSmoke, 0, -RulerSize, size.Width * zoom, RulerSize);
            g.FillRectangle(Brushes.WhiteSmoke, -RulerSize, 0, RulerSize, size.Height * zoom);
            // One loop serves both rulers, running to the longer side, and each ruler draws only
            // ticks that fall within its own side.
            for (int i = 0; i * step <= Math.Max(size.Width, size.Height) * zoom; i++)
            {
                int tick = i % 10 == 0 ? 10 : i % 5 == 0 ? 6 : 3;
                float at = i * step;
                if (at <= size.Width * zoom)
                {
                    g.DrawLine(Pens.Gray, at, -tick, at, 0);
                    if (tick == 10)
                        g.DrawString((inch ? i / 10 : i).ToString(), Font, Brushes.Gray, at + 1, -RulerSize);
                }
                if (at <= size.Height * zoom)
                {
                    g.DrawLine(Pens.Gray, -tick, at, 0, at);
                    if (tick == 10)
                        g.DrawString((inch ? i / 10 : i).ToString(), Font, Brushes.Gray, -RulerSize, at + 1);
                }
            }
        }

        #endregion
    }
}
