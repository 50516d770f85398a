/*
 * Drives MainForm's tool buttons, popups and menus through reflection on its private fields and
 * methods, with a fresh form for each test. A test arms a tool with a simulated button click and
 * then proves it with Drag, which feeds a mouse down, move and up into the draw area and reads the
 * kind of the newest element. Modal dialogs block the calling thread, so Automate runs scripted
 * steps from a WinForms timer whose ticks are dispatched inside the dialogs' own message loops.
 * Before each step, Automate records and dismisses any message box, and the tests compare those
 * texts in order. Membership in the Startup collection keeps these tests from running alongside
 * the others that change the shared language and settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MultiLingual;
using NorviTra;
using Xunit;

/// <summary>
/// The left-column buttons, their popups and tool picker, the system-settings menu (language, property
/// window, export picture), the page and tab menus, the exports and the help, through MainForm.
/// </summary>
[Collection("Startup")]
public class MenusTests : IDisposable
{
    /// <summary>
    /// Texts of the message boxes Automate dismissed, in the order they came up; the tests compare
    /// the whole sequence, so an extra or a missing box fails them.
    /// </summary>
    readonly List<string> messages = new List<string>();
    /// <summary>
    /// xunit constructs the class anew for every Fact, so each test gets its own form, and Dispose
    /// releases it.
    /// </summary>
    readonly MainForm main = new MainForm("");

    public MenusTests()
    {
        // Show creates the handle and raises Load; the DoEvents passes let the messages queued by
        // loading run before the test begins.
        main.Show();
        for (int i = 0; i < 10; i++) Application.DoEvents();
    }

    public void Dispose()
    {
        // A delegate made for the same target and method compares equal to one already added, so
        // this removes the form's idle handler if it has one. Application.Idle is static, so a
        // handler left on it would keep a disposed form reachable and called in later tests.
        Application.Idle -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, "OnRefreshEvent");
        main.Dispose();
    }

    T Field<T>(string name)
    {
        // Finds the field whether it is private or public; a misspelt name gives a null FieldInfo
        // and throws here.
        return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(main);
    }

    object Call(string method, params object[] args)
    {
        // Only private instance methods are searched; an exception thrown inside the method
        // arrives wrapped in a TargetInvocationException.
        return typeof(MainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, args);
    }

    DockForms.LabelDoc NewDoc()
    {
        // The document is docked into the form's DockPanel and the queue is pumped, so the drags
        // and menu calls that follow act on this page.
        DockForms.LabelDoc doc = (DockForms.LabelDoc)Call("CreateNewLabelDoc");
        doc.Show(Field<WeifenLuo.WinFormsUI.Docking.DockPanel>("dockPanel"));
        Application.DoEvents();
        return doc;
    }

    /// <summary>A drag on the active page with the armed tool; the kind of the element it made.</summary>
    string Drag(int x)
    {
        // Calls Control's protected mouse handlers directly, without real input. The press is at
        // (x, 40) and the move and release at (x + 60, 90); for x = 20 the element spans (20, 40)
        // to (80, 90).
        DrawToolLib.DrawArea area = Field<DrawToolLib.DrawArea>("drawArea");
        foreach (string m in new[] { "OnMouseDown", "OnMouseMove", "OnMouseUp" })
            typeof(Control).GetMethod(m, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(area,
                new object[] { new MouseEventArgs(MouseButtons.Left, 1, m == "OnMouseDown" ? x : x + 60, m == "OnMouseDown" ? 40 : 90, 0) });
        // The newest element is last in GraphicsList; if the drag made nothing, this reads an
        // older element, or throws when the list is empty.
        return area.GraphicsList[area.GraphicsList.Count - 1].Kind;
    }

    void Click(string button, MouseButtons which)
    {
        // The button goes in as the sender, and the mouse button chooses between arming the tool
        // (left) and its popup (right).
        Call("HandleToolButtonClick", Field<Button>(button), new MouseEventArgs(which, 1, 5, 5, 0));
    }

    /// <summary>
    /// Runs the steps from a UI timer while modal forms are up; message boxes met on the way are
    /// recorded and answered with No if they offer it (the restart question), else with their first button.
    /// </summary>
    Timer Automate(params Func<bool>[] steps)
    {
        // Steps run in order, and each one is retried on every tick until it returns true; a step
        // returns false while its dialog is not up yet.
        Queue<Func<bool>> queue = new Queue<Func<bool>>(steps);
        // This is the System.Windows.Forms.Timer, whose Tick is dispatched by any message loop
        // that is pumping, including a modal dialog's, which lets the steps run while ShowDialog
        // blocks the test.
        Timer timer = new Timer { Interval = 150 };
        timer.Tick += (s, e) =>
        {
            // Boxes are found by runtime type name and are handled before the next step, so a box
            // raised by a step is cleared before the queue moves on.
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
            if (box != null)
            {
                // The shown text is read from the box's private msgbox_text field.
                messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                Button[] answers = box.Controls.OfType<Button>().ToArray();
                (answers.FirstOrDefault(b => b.Text.Replace("&", "") == "No") ?? answers.First()).PerformClick();
            }
            else if (queue.Count > 0 && queue.Peek()())
                queue.Dequeue();
        };
        // Callers stop the timer in finally; one left running would go on answering boxes in later
        // tests.
        timer.Start();
        return timer;
    }

    static T Open<T>() where T : Form
    {
        // Returns null until a form of that type is visible, which makes a step wait for its
        // dialog.
        return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
    }

    /// <summary>Answers the save dialog with a file under the temp folder.</summary>
    static Func<bool> SaveAs(string file)
    {
        return () =>
        {
            // Returns false until a visible DialogForm exists, so Automate tries again on the next
            // tick.
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible);
            if (dialog == null)
                return false;
            // The name box is the plain ComboBox, not a subclass, with an editable drop-down; it
            // gets the full temp path, and then the accept button is pressed.
            dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = Path.Combine(Path.GetTempPath(), file);
            ((Button)dialog.AcceptButton).PerformClick();
            return true;
        };
    }

    [Fact]
    public void EachLeftColumnButtonTipsAndArmsItsOwnElement()
    {
        NewDoc();
        // Each row holds the button field, the Kind its drag must make, and the PublicLanguage
        // field with its tooltip text.
        string[,] buttons = { { "textToolButton", "Text", "_WinText" }, { "barcodeToolButton", "Barcode", "_Barcode" },
            { "qrCodeToolButton", "QRCode", "_QRCode" }, { "imageToolButton", "Image", "_Image" }, { "tableToolButton", "Table", "_Table" },
            { "lineToolButton", "Line", "_Line" }, { "rectangleToolButton", "Rectangle", "_Rectangle" } };
        for (int i = 0; i < buttons.GetLength(0); i++)
        {
            Button button = Field<Button>(buttons[i, 0]);
            Call("ShowButtonTooltip", button, EventArgs.Empty);
            // toolTips keeps one ToolTip per button name, and its text must equal the localized
            // string in PublicLanguage's static field.
            Assert.Equal(typeof(PublicLanguage).GetField(buttons[i, 2]).GetValue(null), Field<Dictionary<string, ToolTip>>("toolTips")[button.Name].GetToolTip(button));
            // The image button is checked only for its tooltip; it is not armed or dragged.
            if (buttons[i, 1] == "Image")
                continue;
            Click(buttons[i, 0], MouseButtons.Left);
            // Each drag starts at 20 * i, so every element has its own x; row 5, Line, runs from
            // 100 to 160.
            Assert.Equal(buttons[i, 1], Drag(20 * i));
        }
    }

    [Fact]
    public void RightClickPopupsBelongToTheirButtonsAndThePickerArmsTheChosenTool()
    {
        NewDoc();
        // A right click shows a button's own popup: the rectangle and line buttons each open their
        // menu.
        Click("rectangleToolButton", MouseButtons.Right);
        Assert.True(Field<ContextMenuStrip>("rectangleToolMenu").Visible);
        Click("lineToolButton", MouseButtons.Right);
        Assert.True(Field<ContextMenuStrip>("lineToolMenu").Visible);
        Click("textToolButton", MouseButtons.Right);
        // A right click on the text button opens the system-settings menu. Closing it and opening
        // it again must show it at the same location.
        ContextMenuStrip settings = Field<ContextMenuStrip>("cmsystemSettings");
        System.Drawing.Point first = settings.Location;
        settings.Close();
        Click("textToolButton", MouseButtons.Right);
        Assert.True(settings.Visible);
        Assert.Equal(first, settings.Location);
        // The items appear in exactly this order: language, property window, export picture.
        Assert.Equal(new[] { "ctms_Language", "ctms_PropertyWindow", "ctms_ExportPicture" }, settings.Items.Cast<ToolStripItem>().Select(t => t.Name));
        settings.Close();

        // The barcode button's right click opens the icon picker; choosing QRCode disposes the
        // picker and arms that tool, which the drag then proves.
        Click("barcodeToolButton", MouseButtons.Right);
        PublicTool.Forms.FCommonIconsII picker = Field<PublicTool.Forms.FCommonIconsII>("iconSet");
        Assert.True(picker.Visible);
        ((Button)picker.Controls.Find("QRCode", true).Single()).PerformClick();
        Assert.True(picker.IsDisposed);
        Assert.Equal("QRCode", Drag(10));
    }

    [Fact]
    public void LanguageDialogListsTheShippedLanguagesAndTheChoiceIsSaved()
    {
        string current = null;
        string[] listed = null;
        // Reads the dialog's current language and its list, picks zh-CN by its culture's native
        // name, and accepts.
        Func<bool> choose = () =>
        {
            NorviTra.AidForm.LanguageDialog dialog = Open<NorviTra.AidForm.LanguageDialog>();
            if (dialog == null)
                return false;
            ListBox list = (ListBox)dialog.Controls.Find("languageList", true).Single();
            current = dialog.currentlang;
            listed = list.Items.Cast<object>().Select(o => o.ToString()).ToArray();
            // FindString matches by prefix, so the entry must start with the native name; the
            // entries end in the culture code in parentheses, which the assert below cuts out.
            list.SelectedIndex = list.FindString(new System.Globalization.CultureInfo("zh-CN").NativeName);
            dialog.AcceptButton.PerformClick();
            return true;
        };
        Timer timer = Automate(choose);
        try
        {
            // The click returns only after the modal dialog and the restart question have closed,
            // so the asserts below see what the timer step stored.
            Field<ContextMenuStrip>("cmsystemSettings").Items["ctms_Language"].PerformClick();
            Assert.Equal("en-US", current);
            Assert.Equal(new[] { "en-US", "zh-CN" }, listed.Select(o => o.Split('(').Last().TrimEnd(')')).OrderBy(c => c));
            // Exactly one box came up, the restart question, and Automate answered it No.
            Assert.Equal(new[] { PublicLanguage._Restart }, messages);
            Assert.Equal("zh-CN", Default.ReadDefaultLanguage());
        }
        finally
        {
            timer.Stop();
            // en-US is written back whatever the asserts did, because other tests expect it.
            Default.WriteDefaultLanguage("en-US");
        }
    }

    [Fact]
    public void BothExportsEndInTheirFailureMessageAndThePageMenuLeavesElementsToTheirOwn()
    {
        DockForms.LabelDoc doc = NewDoc();
        ContextMenuStrip page = Field<ContextMenuStrip>("pageContextMenu");
        // The page menu belongs to the draw area and the tab menu to the document's tab.
        Assert.Same(page, doc.GetDrawArea().ContextMenuStrip);
        Assert.Same(Field<ContextMenuStrip>("tabContextMenu"), doc.TabPageContextMenuStrip);
        // The scratch folder is removed so the export finds no files left by earlier runs.
        string scratch = AppDomain.CurrentDomain.BaseDirectory + Common.Globals.ScratchFolder;
        if (Directory.Exists(scratch))
            Directory.Delete(scratch, true);
        // With its layout present, the picture export opens its output before it fails; the failure closes it.
        string layout = Environment.CurrentDirectory + StringLookup.StringTable.zZJ3KV6DU5(2992) + "menus.png";
        File.WriteAllText(layout, "<r/>");
        // A file left by an earlier run would stop the save dialog at its overwrite question.
        string png = Path.Combine(Path.GetTempPath(), "menus.png");
        File.Delete(png);
        // The second export saves under menus.box, which is cleared for the same reason.
        File.Delete(Path.Combine(Path.GetTempPath(), "menus.box"));
        // Two save dialogs come up in turn: first the picture export from the menu item, then the
        // one from the settings menu.
        Timer timer = Automate(SaveAs("menus.png"), SaveAs("menus.box"));
        try
        {
            Field<ToolStripMenuItem>("exportPictureMenuItem").PerformClick();
            Field<ContextMenuStrip>("cmsystemSettings").Items["ctms_ExportPicture"].PerformClick();
        }
        finally
        {
            timer.Stop();
            File.Delete(layout);
        }
        // Each export ends in its own message: first _EFPCANTP, then _SaveFailed.
        Assert.Equal(new[] { PublicLanguage._EFPCANTP, PublicLanguage._SaveFailed }, messages);
        // An exclusive open succeeds only if no handle is still held, which proves the failed
        // export closed its output.
        File.Open(png, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        File.Delete(png);

        // While the new element is selected, the page menu does not open and leaves the right
        // click to the element; after ClearSelection it opens.
        doc.SetActiveTool("Text");
        Drag(10);
        page.Show(doc.GetDrawArea(), 5, 5);
        Assert.False(page.Visible);
        doc.GetDrawArea().ClearSelection();
        page.Show(doc.GetDrawArea(), 5, 5);
        Assert.True(page.Visible);
        page.Close();
    }

    [Fact]
    public void CtrlHShowsEveryShortcutInBothLanguagesAndTheVersion()
    {
        NewDoc();
        ListView list = null;
        string version = null;
        Func<bool> read = () =>
        {
            NorviTra.AidForm.HelpDialog help = Open<NorviTra.AidForm.HelpDialog>();
            if (help == null)
                return false;
            list = (ListView)help.Controls.Find("shortcutList", true).Single();
            version = help.Controls.Find("versionLabel", true).Single().Text;
            help.AcceptButton.PerformClick();
            return true;
        };
        Timer timer = Automate(read);
        try
        {
            // Ctrl+H opens the help dialog modally, and the timer step reads it and closes it.
            Call("HandleKeyDown", main, new KeyEventArgs(Keys.Control | Keys.H));
        }
        finally
        {
            timer.Stop();
        }
        Assert.Contains("Ctrl+O", list.Items.Cast<ListViewItem>().Select(i => i.Text));
        // The version label contains the version number from LabelFileInfo.
        Assert.Contains(new DrawToolLib.LabelFileInfo().VersionNumber, version);
        var en = Localization.Read("en-US").Where(t => t.Key.StartsWith("Help_")).ToList();
        // The second column holds exactly the English Help_ texts, compared as sorted lists; zh-CN
        // must have the same set of Help_ keys.
        Assert.Equal(en.Select(t => t.Value).OrderBy(v => v), list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).OrderBy(v => v));
        Assert.Equal(en.Select(t => t.Key).OrderBy(k => k), Localization.Read("zh-CN").Keys.Where(k => k.StartsWith("Help_")).OrderBy(k => k));
    }
}
