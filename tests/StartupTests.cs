/*
 * Tests the program's start: the main window's load in the saved language, its maximise button, a
 * late splash screen, the zoom control, the language files and saved language, cleanup of leftover
 * files, and the log. Start and Stop give each test its own MainForm; Start runs the idle refresh
 * once by hand, and Stop unhooks it from the static Application.Idle. The Startup collection,
 * defined here with parallel runs turned off, groups every class that touches the shared language
 * state and settings file, so none of them overlap.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using CustomControls;
using MultiLingual;
using NorviTra;
using Xunit;

/// <summary>
/// These tests change the shared language state and settings file, so they run alone.
/// </summary>
[CollectionDefinition("Startup", DisableParallelization = true)]
public class StartupCollection { }

[Collection("Startup")]
public class StartupTests
{
    static T Field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    /// <summary>
    /// Reads a key's text straight from a language file's XML, so that it can be compared with what
    /// the window shows.
    /// </summary>
    static string Shipped(string language, string key)
    {
        XmlDocument doc = new XmlDocument();
        doc.Load(Localization.LanguageFile(language));
        return doc.SelectSingleNode("/Language/Text[@key='" + key + "']").InnerText;
    }

    /// <summary>
    /// Creates the main window as Program.Main does, shows it and runs its load, then one idle pass.
    /// </summary>
    static MainForm Start()
    {
        MainForm form = new MainForm("");
        form.Show();
        for (int i = 0; i < 20; i++) Application.DoEvents();
        // One idle refresh is run directly, so the state it updates is set before the asserts.
        form.GetType().GetMethod("OnRefreshEvent", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
        return form;
    }

    static void Stop(MainForm form)
    {
        Application.Idle -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, "OnRefreshEvent");
        form.Dispose();
    }

    [Fact]
    public void MainFormLoadsInTheSavedLanguage()
    {
        MainForm form = Start();
        try
        {
            // The window title is the customer code.
            Assert.Equal(Default.CustomerCode, form.Text);
            Assert.False(string.IsNullOrEmpty(Field<Label>(form, "versionLabel").Text));
            Assert.Equal(Shipped("en-US", "tbtnNew"), Field<ToolStrip>(form, "mainToolBar").Items["tbtnNew"].Text);
            Assert.Equal(Shipped("en-US", "_Table"), PublicLanguage._Table);
            // The match-width button is disabled right after load.
            Assert.False(Field<ToolStripButton>(form, "matchWidthButton").Enabled);
        }
        finally
        {
            Stop(form);
        }
    }

    [Fact]
    public void TitleBarButtonMaximisesAndRestores()
    {
        MainForm form = Start();
        try
        {
            System.Drawing.Size size = form.Size;
            Button maximise = Field<Button>(form, "maximizeButton");
            maximise.PerformClick();
            // Maximising fills the working area, not the whole screen, and a second click restores
            // the size from before.
            Assert.Equal(SystemInformation.WorkingArea.Size, form.Size);
            maximise.PerformClick();
            Assert.Equal(size, form.Size);
        }
        finally
        {
            Stop(form);
        }
    }

    class LateSplash : Form, NorviTra.SplashScreen.ISplashForm
    {
        public static LateSplash Made;
        public static string Status;
        /// <summary>
        /// The constructor sleeps six seconds, so Status and Close are called before the splash
        /// exists, and the test checks that both still reach it.
        /// </summary>
        public LateSplash() { System.Threading.Thread.Sleep(6000); Made = this; }
        public void SetStatusInfo(string text) { Status = text; }
    }

    [Fact]
    public void SplashThatComesUpLateTakesTheStatusAndCloses()
    {
        NorviTra.SplashScreen.Splasher.Show(typeof(LateSplash));
        NorviTra.SplashScreen.Splasher.Status = "loaded";
        NorviTra.SplashScreen.Splasher.Close();
        // Polls until the late splash has been made and disposed, within a bounded wait.
        for (int i = 0; i < 100 && !(LateSplash.Made != null && LateSplash.Made.IsDisposed); i++) System.Threading.Thread.Sleep(50);
        Assert.Equal("loaded", LateSplash.Status);
        Assert.True(LateSplash.Made.IsDisposed);
    }

    [Fact]
    public void ZoomControlKeepsThePercentageInTag()
    {
        StatusStripZoomInOut zoom = new StatusStripZoomInOut();
        int changes = 0;
        zoom.ZoomChanged += delegate { changes++; };
        // Setvalue takes a factor and stores the percentage as a string, so 1.4 gives "140",
        // without raising ZoomChanged; the + button then steps to 150 and raises it once.
        zoom.Setvalue(1.4f);
        Assert.Equal("140", zoom.Tag);
        Assert.Equal(0, changes);
        zoom.Bar.Controls.OfType<Button>().Single(b => b.Text == "+").PerformClick();
        Assert.Equal("150", zoom.Tag);
        Assert.Equal(1, changes);
    }

    [Fact]
    public void LoadFailsOnAMissingLanguageFile()
    {
        try
        {
            // An unknown language fails to load and leaves none loaded, and the default is loaded
            // back so later tests have texts.
            Assert.False(Localization.Load("xx-XX"));
            Assert.False(Localization.HasLang);
        }
        finally
        {
            Assert.True(Localization.Load(Default._DefaultLanguage));
        }
    }

    [Fact]
    public void EveryLanguageHasEveryMessage()
    {
        // Every public field of PublicLanguage whose name starts with an underscore is a message
        // key that both language files must contain.
        string[] names = typeof(PublicLanguage).GetFields().Select(f => f.Name).Where(n => n.StartsWith("_")).ToArray();
        foreach (string language in new[] { "en-US", "zh-CN" })
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Localization.LanguageFile(language));
            foreach (string name in names)
                Assert.True(doc.SelectSingleNode("/Language/Text[@key='" + name + "']") != null, language + " lacks " + name);
        }
    }

    [Fact]
    public void ANewLanguageIsSavedForTheNextStart()
    {
        string saved = Default.ReadDefaultLanguage();
        try
        {
            Default.WriteDefaultLanguage("zh-CN");
            Assert.Equal("zh-CN", Default.ReadDefaultLanguage());
            // Writing the saved language does not change the language in use for this run.
            Assert.Equal(saved, Default._DefaultLanguage);
        }
        finally
        {
            Default.WriteDefaultLanguage(saved);
        }
    }

    [Fact]
    public void CleanupRemovesLeftoverPreviewAndTemporaryFiles()
    {
        // Leftover files are made in the scratch and Temp folders, and then the two cleanup calls
        // must remove all of them.
        string scratch = PublicTool.CleanupTasks.Folder(Common.Globals.ScratchFolder), temp = PublicTool.CleanupTasks.Folder("Temp");
        Directory.CreateDirectory(scratch);
        Directory.CreateDirectory(temp);
        string[] files = { Path.Combine(scratch, "a" + Common.Globals.PicExtension), Path.Combine(scratch, "a" + Default.Suffix), Path.Combine(temp, "a.png") };
        foreach (string file in files) File.WriteAllText(file, "x");
        PublicTool.CleanupTasks.Instance.DeletePreviewFile();
        PublicTool.CleanupTasks.Instance.DeleteTempFile();
        Assert.DoesNotContain(files, File.Exists);
    }

    [Fact]
    public void LogLinesAreAppendedWithTheirTime()
    {
        string message = "startup test " + Guid.NewGuid();
        SimpleLog.Log(message);
        string line = File.ReadAllLines(SimpleLog.LogFile).Last();
        Assert.EndsWith(message, line);
        // A line starts with a 19-character timestamp and ends with the message, and the time must
        // be less than a minute old.
        Assert.True(DateTime.TryParse(line.Substring(0, 19), out DateTime time) && (DateTime.Now - time).TotalMinutes < 1);
    }
}
