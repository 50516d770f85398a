/*
 * Drives the label editor's main window, page dialog, label tabs, property grid, explorer and dock
 * layout from xUnit tests. Call and Field reach private members by reflection, and Drag replays
 * mouse gestures on a DrawArea in page pixels. Answering answers each modal window a step opens,
 * one queued reply per window, and then checks that every reply was used. Tests that need the main
 * window open it with Start and close it with Stop in a finally block, so its idle handler does
 * not outlive it. NewLabel combines these to create a tab through the page dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DockForms;
using DrawToolLib;
using NorviTra;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

/// <summary>
/// The label tab, property window, explorer and page dialog, mostly as MainForm drives them. These start the
/// main window, so they run with the startup tests, one at a time.
/// </summary>
[Collection("Startup")]
public class DockFormsTests
{
    /// <summary>
    /// Invokes an instance method of any visibility by name on the runtime type. GetMethod throws
    /// an ambiguity error for an overloaded name, and a name it cannot find leaves null, so Invoke
    /// then fails with a null reference.
    /// </summary>
    static object Call(object o, string name, params object[] args)
    {
        return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
    }

    /// <summary>
    /// Reads a non-public instance field of the runtime type. Private fields declared on a base
    /// class are not found this way, so the name must belong to the object's own class.
    /// </summary>
    static T Field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    /// <summary>
    /// Runs action while each modal window that comes up gets the next answer, in turn.
    /// </summary>
    static void Answering(Action action, params Action<Form>[] answers)
    {
        // The answers are used in the order the modal windows appear, one answer per window.
        Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
        // A Windows Forms timer ticks on the UI thread, so it keeps firing from inside the message
        // loop that a ShowDialog runs while action is blocked on it.
        using (Timer timer = new Timer { Interval = 300 })
        {
            timer.Tick += delegate
            {
                // The last visible modal form in OpenForms is taken as the one on top, so a window
                // opened over the page dialog gets the answer rather than the dialog beneath it.
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                // While no modal form is up yet, or once all answers are used, the tick does
                // nothing and the next tick, 300 ms later, tries again.
                if (top != null && queue.Count > 0)
                {
                    Action<Form> answer = queue.Dequeue();
                    // BeginInvoke defers the answer until the tick handler has returned, so the
                    // form is filled and closed through its own message queue rather than from
                    // within the timer callback.
                    top.BeginInvoke((Action)(() => answer(top)));
                }
            };
            timer.Start();
            action();
        }
        // Every queued answer must have been consumed. A test that expects a refusal window
        // therefore fails if that extra window never came.
        Assert.Empty(queue);
    }

    static Action<Form> Reply(DialogResult result)
    {
        // Setting DialogResult on a form shown modally closes it with that result.
        return f => f.DialogResult = result;
    }

    /// <summary>
    /// Fills the page dialog's fields (by name: LabelWidth, Unit, ...) and presses its OK.
    /// </summary>
    static Action<Form> PageDialog(params string[] nameValues)
    {
        // nameValues holds pairs: a field name without its "txt" prefix, then the text to type, or
        // for a combo box the item index to select.
        return f =>
        {
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                // Find searches the whole control tree, and [0] throws if no control carries that
                // name.
                Control field = f.Controls.Find("txt" + nameValues[i], true)[0];
                if (field is ComboBox)
                    ((ComboBox)field).SelectedIndex = int.Parse(nameValues[i + 1]);
                else
                    field.Text = nameValues[i + 1];
            }
            ((Button)f.Controls.Find("btnPageOK", true)[0]).PerformClick();
        };
    }

    static void Drag(DrawArea area, string tool, int x0, int y0, int x1, int y1)
    {
        // A null tool keeps whatever tool the area already has armed.
        if (tool != null)
            area.SetTool(tool);
        float z = area.Zoom;
        // Maps a page pixel to control coordinates: 20 pixels of ruler plus the zoomed offset. For
        // example, at zoom 1.4 page x 10 becomes 20 + 14 = 34.
        Func<int, int> at = v => 20 + (int)Math.Round(v * z);
        Call(area, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, at(x0), at(y0), 0));
        // The pointer moves to the end point before the release, so the tool sees the final
        // position while the button is still down.
        Call(area, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 1, at(x1), at(y1), 0));
        Call(area, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, at(x1), at(y1), 0));
    }

    static MainForm Start()
    {
        MainForm form = new MainForm("");
        form.Show();
        // Pumps pending messages so the window's load, layout and first idle work are done before
        // the test acts.
        for (int i = 0; i < 20; i++) Application.DoEvents();
        return form;
    }

    static void Stop(MainForm form)
    {
        // Application.Idle is static. CreateDelegate builds a delegate equal to any handler for
        // this form's OnRefreshEvent, so removing it detaches that handler and later idle events
        // no longer reach the disposed form.
        Application.Idle -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, "OnRefreshEvent");
        form.Dispose();
    }

    // In the order opened (the active document follows the focus, which a test does not move).
    static LabelDoc[] Docs(MainForm form)
    {
        // The cast throws if any document tab is not a LabelDoc.
        return Field<DockPanel>(form, "dockPanel").Documents.Cast<LabelDoc>().ToArray();
    }

    static LabelDoc NewLabel(MainForm form, params Action<Form>[] answers)
    {
        // With no answers given, the page dialog is accepted with its default values.
        Answering(() => Call(form, "FormCreateNewDoc"), answers.Length > 0 ? answers : new[] { PageDialog() });
        // After a cancel this is the previous last tab, or null when there is none.
        return Docs(form).LastOrDefault();
    }

    /// <summary>
    /// The first dialog gets width 0. It is refused with a window answered OK, and the dialog then
    /// takes 60 by 40, which gives 720 by 480 pixels (12 per unit) at zoom 1.4. Names count up per
    /// new label, and a cancelled dialog adds no tab.
    /// </summary>
    [Fact]
    public void NewLabelTakesTheDialogsSizeAndTheNextFreeNameAndAZeroWidthIsRefused()
    {
        MainForm form = Start();
        try
        {
            LabelDoc first = NewLabel(form, PageDialog("LabelWidth", "0"), Reply(DialogResult.OK), PageDialog("LabelWidth", "60", "LabelHeight", "40"));
            Assert.Equal(MultiLingual.PublicLanguage._label + "1", first.TabText);
            Assert.Equal(new System.Drawing.Size(720, 480), first.GetDrawArea().PictureArea.AreaSize);
            Assert.Equal(1.4f, first.GetDrawArea().Zoom);
            LabelDoc second = NewLabel(form);
            Assert.Equal(MultiLingual.PublicLanguage._label + "2", second.TabText);
            // The new tab is the active document the toolbar, title and property window work on.
            Assert.Same(second, Field<DockPanel>(form, "dockPanel").ActiveDocument);
            NewLabel(form, Reply(DialogResult.Cancel));
            Assert.Equal(2, Field<DockPanel>(form, "dockPanel").DocumentsCount);
        }
        finally
        {
            Stop(form);
        }
    }

    /// <summary>
    /// "+" raises the active second tab from 1.4 to 1.5. After the first tab is activated, the
    /// control shows that tab's 1.4 as "140", and the next "+" acts on the first tab only.
    /// </summary>
    [Fact]
    public void ZoomControlShowsTheZoomOfTheLabelWhoseTabBecomesActive()
    {
        MainForm form = Start();
        try
        {
            LabelDoc first = NewLabel(form), second = NewLabel(form);
            CustomControls.StatusStripZoomInOut zoom = Field<CustomControls.StatusStripZoomInOut>(form, "zoomControl");
            zoom.Bar.Controls.OfType<Button>().Single(b => b.Text == "+").PerformClick();
            Assert.Equal(1.5f, second.GetDrawArea().Zoom);
            // A click on a tab, as Mono's DockPanel takes it: the pane's active content, then a layout.
            first.Pane.ActiveContent = first;
            Field<DockPanel>(form, "dockPanel").SuspendLayout(true);
            Field<DockPanel>(form, "dockPanel").ResumeLayout(true, true);
            Assert.Same(first, Field<DockPanel>(form, "dockPanel").ActiveDocument);
            Assert.Equal("140", zoom.Tag);
            zoom.Bar.Controls.OfType<Button>().Single(b => b.Text == "+").PerformClick();
            Assert.Equal(1.5f, first.GetDrawArea().Zoom);
        }
        finally
        {
            Stop(form);
        }
    }

    /// <summary>
    /// Uses the page dialog on its own. "x" for rows is refused with a window answered OK; then
    /// rows 2, width 2 and unit index 1 are accepted, and index 1 is expected to select inches with
    /// 25.4 in Note.
    /// </summary>
    [Fact]
    public void InchesGiveTheInchFactorAndNotANumberIsRefused()
    {
        using (NorviTraPageDialog dialog = new NorviTraPageDialog(new System.Drawing.Size(720, 480), "Label1"))
        {
            Answering(() => dialog.ShowDialog(), PageDialog("Rows", "x"), Reply(DialogResult.OK), PageDialog("Rows", "2", "LabelWidth", "2", "Unit", "1"));
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            Assert.Equal(2, dialog.LabelPage.Rows);
            Assert.Equal(MultiLingual.PublicLanguage._inch, dialog.LabelPage.Unit);
            Assert.Equal(25.4m, dialog.LabelPage.Note);
        }
    }

    [Fact]
    public void SavedLabelOpensAgainAndANonLabelFileClosesItsTab()
    {
        MainForm form = Start();
        // saved is where Preview.Save is expected to write: the scratch folder under the base
        // directory, named after the first label and given the default suffix.
        string text = Path.GetTempFileName(), saved = AppDomain.CurrentDomain.BaseDirectory + Common.Globals.ScratchFolder + MultiLingual.PublicLanguage._label + "1" + MultiLingual.Default.Suffix, folder = AppDomain.CurrentDomain.BaseDirectory + Common.Globals.ScratchFolder + "folder" + MultiLingual.Default.Suffix;
        try
        {
            LabelDoc doc = NewLabel(form);
            Drag(doc.GetDrawArea(), "Text", 10, 10, 100, 40);
            Drag(doc.GetDrawArea(), "Rectangle", 10, 60, 100, 90);
            // Drawing marks the tab changed with a trailing asterisk.
            Assert.Equal(doc.DocName + "*", doc.TabText);
            // The save the preview and upload use: through SaveEvent into the one scratch folder.
            Assert.True(NorviTra.Hepler.Preview.Save(Field<DocManager>(form, "docManager"), doc.FileName, "", doc));
            Assert.True(File.Exists(saved));
            Call(form, "OpenFile", saved);
            // Index 1 is the reopened copy, since Docs lists tabs in opening order.
            LabelDoc opened = Docs(form)[1];
            // The elements are compared pairwise, in order, by their text and bounds.
            Assert.Equal(doc.GetDrawArea().GraphicsList.Select(o => o.ToString() + o.Bounds), opened.GetDrawArea().GraphicsList.Select(o => o.ToString() + o.Bounds));
            Assert.False(opened.GetDrawArea().CanUndo || opened.Dirty);
            File.WriteAllText(text, "not a label");
            // The plain text file is reported in one window, and the tab it opened is closed
            // again, leaving only the two labels.
            Answering(() => Call(form, "OpenFile", text), Reply(DialogResult.OK));
            Assert.Equal(new[] { doc, opened }, Docs(form));
            // The main form's current draw area must still belong to an open label, not to the
            // closed tab.
            Assert.Contains(Field<DrawArea>(form, "drawArea"), new[] { doc.GetDrawArea(), opened.GetDrawArea() });
            // The formatter an open hands its load handlers takes no type, as a label holds none.
            using (FileStream f = File.Create(text))
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(f, new System.Collections.Hashtable());
            // A separate DocManager over the same form, so the checking handler is attached only
            // to it.
            DocManager manager = new DocManager(form);
            manager.LoadEvent += (s, e) => Assert.Throws<System.Runtime.Serialization.SerializationException>(() => e.Formatter.Deserialize(e.SerializationStream));
            // OpenDocument still returns true, because Assert.Throws inside the handler catches
            // the exception itself.
            Assert.True(manager.OpenDocument(text));
            // A path the program may not read or write (here a folder) gives the read and the save error.
            Directory.CreateDirectory(folder);
            Answering(() => Assert.False(manager.OpenDocument(folder)), Reply(DialogResult.OK));
            Answering(() => Assert.False(manager.SaveFile(folder, SaveType.SaveCurrent, ref folder, ".tprt")), Reply(DialogResult.OK));
        }
        finally
        {
            Stop(form);
            File.Delete(text);
            File.Delete(saved);
            if (Directory.Exists(folder)) Directory.Delete(folder);
        }
    }

    /// <summary>
    /// The Line makes the label changed, so every close asks first. Cancel keeps the tab, Cancel on
    /// the main window's closing sets Cancel, and No closes the tab without saving.
    /// </summary>
    [Fact]
    public void ClosePromptCancelKeepsAChangedLabelAndNoClosesIt()
    {
        MainForm form = Start();
        try
        {
            LabelDoc doc = NewLabel(form);
            Drag(doc.GetDrawArea(), "Line", 10, 10, 100, 40);
            Answering(() => doc.Close(), Reply(DialogResult.Cancel));
            Assert.Equal(1, Field<DockPanel>(form, "dockPanel").DocumentsCount);
            // The event arguments are built by hand and passed to the handler directly, so the
            // window itself stays open and closing.Cancel can be read afterwards.
            FormClosingEventArgs closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
            Answering(() => Call(form, "OnMainFormClosing", form, closing), Reply(DialogResult.Cancel));
            Assert.True(closing.Cancel);
            Answering(() => doc.Close(), Reply(DialogResult.No));
            Assert.Equal(0, Field<DockPanel>(form, "dockPanel").DocumentsCount);
        }
        finally
        {
            Stop(form);
        }
    }

    /// <summary>
    /// Uses a LabelDoc outside the main window. By the kinds asserted, the two tags arm the tools
    /// that make a QRCode and a Line, and each drag uses the armed tool because Drag gets no tool
    /// name.
    /// </summary>
    [Fact]
    public void ButtonTagsArmTheirToolAndAnUnknownTagIsRefused()
    {
        LabelDoc doc = new LabelDoc();
        doc.Initialize("Label1", new EventManager(), true);
        doc.SetActiveTool("btnRiderHouzuzi");
        Drag(doc.GetDrawArea(), null, 10, 10, 60, 60);
        doc.SetActiveTool("f04908745e3b4d50b8bd0dc1bec61b37", "");
        Drag(doc.GetDrawArea(), null, 10, 80, 60, 90);
        Assert.Equal(new[] { "QRCode", "Line" }, doc.GetDrawArea().GraphicsList.Select(o => o.Kind));
        // A tag that names no tool throws ArgumentException.
        Assert.Throws<ArgumentException>(() => doc.SetActiveTool("btnUnknown"));
    }

    /// <summary>
    /// Width 80 gives 960 pixels at 12 per unit. The name Shelf shows in the tab with an asterisk,
    /// while the file name stays Label1 and the element is kept. Cancelling with 10 typed leaves
    /// 960, and a single Undo brings back 720, so the settings change was one step.
    /// </summary>
    [Fact]
    public void LabelSettingRenamesTheTabAndResizesThePageKeepingTheElementsAndCancelChangesNothing()
    {
        LabelDoc doc = new LabelDoc();
        doc.Initialize("Label1", new EventManager(), true);
        Drag(doc.GetDrawArea(), "Text", 10, 10, 100, 40);
        Answering(doc.LabelSetting, PageDialog("LabelName", "Shelf", "LabelWidth", "80", "Columns", "3"));
        Assert.Equal("Shelf*", doc.TabText);
        Assert.Equal("Label1", doc.FileName);
        DrawArea area = doc.GetDrawArea();
        Assert.Equal(new System.Drawing.Size(960, 480), area.PictureArea.AreaSize);
        Assert.Equal(3, area.PictureArea.PageSetting.Columns);
        Assert.Equal(1, area.GraphicsList.Count);
        Answering(doc.LabelSetting, f => { f.Controls.Find("txtLabelWidth", true)[0].Text = "10"; f.DialogResult = DialogResult.Cancel; });
        Assert.Equal(960, area.PictureArea.AreaSize.Width);
        area.Undo();
        Assert.Equal(720, area.PictureArea.AreaSize.Width);
    }

    [Fact]
    public void PropertyEditIsOneUndoStepAndARefusedValueKeepsTheOld()
    {
        MainForm form = Start();
        try
        {
            LabelDoc doc = NewLabel(form);
            DrawArea area = doc.GetDrawArea();
            int navigations = 0;
            Field<PropertyWindow>(form, "propertyWindow").OnNavigation += () => navigations++;
            Drag(area, "Line", 10, 60, 100, 90);
            Drag(area, "Text", 10, 10, 100, 40);
            // The test expects the two drawn elements to raise only one navigation event.
            Assert.Equal(1, navigations);
            PropertyGrid grid = Field<PropertyWindow>(form, "propertyWindow").Controls.OfType<PropertyGrid>().Single();
            Func<string, GridItem> item = label =>
            {
                // Walks from the selected item up to the root, then flattens every item below it,
                // so a property is found by its label wherever its category puts it.
                GridItem root = grid.SelectedGridItem;
                while (root.Parent != null) root = root.Parent;
                // all is declared null first so the lambda can call itself recursively.
                Func<GridItem, IEnumerable<GridItem>> all = null;
                all = g => new[] { g }.Concat(g.GridItems.Cast<GridItem>().SelectMany(all));
                // Single throws if no item, or more than one, carries the label.
                return all(root).Single(g => g.Label == label);
            };
            // The grid's own commit of a typed value (Mono's GridEntry.SetValue), as pressing Enter does.
            Func<string, string, bool> type = (label, value) =>
            {
                GridItem entry = item(label);
                // args[1] receives the out string that SetValue fills, and the bool result tells
                // whether the value was taken.
                object[] args = { value, null };
                return (bool)entry.GetType().GetMethod("SetValue", new[] { typeof(object), typeof(string).MakeByRefType() }).Invoke(entry, args);
            };
            // The selection is the Text element drawn last, at index 1.
            Assert.True(type("Content", "Hello"));
            Assert.Equal("Hello", area.GraphicsList[1].Content);
            Assert.False(type("Width", "-5"));
            Assert.False(type("Height", "abc"));
            // The refused values leave the width at 90, page x 10 to 100.
            Assert.Equal(90, area.GraphicsList[1].Width);
            // One Undo reverts Content to "Text" while the count stays 2, so the accepted edit was
            // a single step and the refusals added none.
            area.Undo();
            Assert.Equal("Text", area.GraphicsList[1].Content);
            Assert.Equal(2, area.GraphicsList.Count);
        }
        finally
        {
            Stop(form);
        }
    }

    [Fact]
    public void ExplorerListsTheElementsAndANodeDroppedOnAnotherReordersThem()
    {
        MainForm form = Start();
        try
        {
            LabelDoc doc = NewLabel(form);
            DrawArea area = doc.GetDrawArea();
            Drag(area, "Text", 10, 10, 100, 40);
            Drag(area, "Barcode", 10, 60, 150, 120);
            LabelExplorer explorer = Field<LabelExplorer>(form, "labelExplorer");
            // Activating the explorer and pumping messages lets it fill its tree for the active
            // label.
            explorer.Activate();
            Application.DoEvents();
            TreeView tree = explorer.Controls.OfType<TreeView>().Single();
            Assert.Equal(doc.DocName, tree.Nodes[0].Text);
            Assert.Equal(area.GraphicsList.Select(o => o.ToString()), tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            TreeNode text = tree.Nodes[0].Nodes[0], barcode = tree.Nodes[0].Nodes[1];
            // DragEventArgs carries screen coordinates, so a point two pixels inside the barcode
            // node is converted from tree coordinates.
            System.Drawing.Point onBarcode = tree.PointToScreen(new System.Drawing.Point(barcode.Bounds.X + 2, barcode.Bounds.Y + 2));
            Call(explorer, "OnNodeDrop", tree, new DragEventArgs(new DataObject(text), 0, onBarcode.X, onBarcode.Y, DragDropEffects.Move, DragDropEffects.Move));
            // Dropping Text onto Barcode puts Text after it in the list.
            Assert.Equal(new[] { "Barcode", "Text" }, area.GraphicsList.Select(o => o.Kind));
            // Clicking the first node selects the element now first, the barcode.
            Call(explorer, "OnNodeMouseClick", tree, new TreeNodeMouseClickEventArgs(tree.Nodes[0].Nodes[0], MouseButtons.Left, 1, 0, 0));
            Assert.Equal(new[] { area.GraphicsList[0] }, area.GraphicsList.Selection);
        }
        finally
        {
            Stop(form);
        }
    }

    [Fact]
    public void TheSavedDockLayoutIsRestoredAndTheDefaultUsedWithoutOne()
    {
        // The layout file sits next to the executable. It is deleted at the end so later runs
        // start from the default layout.
        string file = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "_DockPanel.config.xml");
        MainForm form = Start();
        try
        {
            Field<DockPanel>(form, "dockPanel").DockRightPortion = 400;
            // Calls the closing handler directly to write the layout without closing the window.
            Call(form, "SaveLayoutOnClosing", form, new System.ComponentModel.CancelEventArgs());
            Stop(form);
            form = Start();
            DockPanel panel = Field<DockPanel>(form, "dockPanel");
            Assert.Equal(400, panel.DockRightPortion);
            Assert.Contains((IDockContent)Field<PropertyWindow>(form, "propertyWindow"), panel.Contents);
            Stop(form);
            // With the file gone, the next start falls back to the default layout: a right portion
            // of 250 and the explorer docked right.
            File.Delete(file);
            form = Start();
            Assert.Equal(250, Field<DockPanel>(form, "dockPanel").DockRightPortion);
            Assert.Equal(DockState.DockRight, Field<LabelExplorer>(form, "labelExplorer").DockState);
        }
        finally
        {
            File.Delete(file);
            Stop(form);
        }
    }
}
