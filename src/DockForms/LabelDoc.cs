using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DrawToolLib;
using WeifenLuo.WinFormsUI.Docking;

namespace DockForms
{
    /// <summary>
    /// One label tab: a DrawArea filling the tab. The tab text is the label name, with "*" while it has unsaved changes.
    /// </summary>
    public class LabelDoc : DockContent
    {
        // The Tags of the left-column buttons and menu items, and the kind names themselves, to the tool they arm.
        static readonly Dictionary<string, string> Tools = new Dictionary<string, string>
        {
            { "btnReFresh", "Text" }, { "cc5f325bac5a4ad9ab6fc107b295bb88", "Text" }, { "Text", "Text" },
            { "[LKYTAG:Menu.DrawingScale]", "Barcode" }, { "25e494b9350b4b70855fd1efa1cb7f66", "Barcode" }, { "Barcode", "Barcode" },
            { "btnRiderHouzuzi", "QRCode" }, { "QRCode", "QRCode" }, { "btnHideObject", "Image" }, { "Image", "Image" },
            { "btnBreakBroach", "Table" }, { "Table", "Table" },
            { "btnDaoHangLan", "Rectangle" }, { "a9d936e2f6674b3bac571ad9fc1702a7", "Rectangle" }, { "Rectangle", "Rectangle" },
            { "btnNoTransparency", "Line" }, { "f04908745e3b4d50b8bd0dc1bec61b37", "Line" }, { "Line", "Line" },
            { "Pointer", "Pointer" }
        };
        DrawArea drawArea = new DrawArea();
        EventManager eventManager;

        public LabelDoc()
        {
            drawArea.Dock = DockStyle.Fill;
            Controls.Add(drawArea);
            DocName = "";
        }

        public string DocName { get; private set; }
        public string FileName { get; set; }
        public string OpentFilePath { get; set; }
        public bool Dirty { get { return drawArea.Dirty; } }
        public bool IsNewDoc { get; private set; }

        public DrawArea GetDrawArea()
        {
            return drawArea;
        }

        /// <summary>
        /// name is the label name of a new label, or the path of an opened file.
        /// </summary>
        public void Initialize(string name, EventManager eventManager, bool isNew, FormClosingEventHandler closing = null)
        {
            IsNewDoc = isNew;
            FileName = name;
            DocName = isNew ? name : Path.GetFileNameWithoutExtension(name);
            Name = DocName;
            if (this.eventManager != null)
                this.eventManager.DocDirtyEvent -= OnDocDirty;
            this.eventManager = eventManager;
            drawArea.EventManager = eventManager;
            eventManager.DocDirtyEvent += OnDocDirty;
            if (closing != null)
                FormClosing += closing;
            UpdateTabText();
        }

        public void AdjustZoom(float zoom)
        {
            drawArea.Zoom = zoom;
        }

        /// <summary>
        /// After a save: the tab takes the file's name and loses its "*".
        /// </summary>
        public void UpdateFileName(string fileName)
        {
            FileName = fileName;
            OpentFilePath = Path.GetDirectoryName(fileName);
            DocName = Path.GetFileNameWithoutExtension(fileName);
            Name = DocName;
            IsNewDoc = false;
            drawArea.Dirty = false;
            // The window title follows the tab's "*" through the dirty event.
            if (eventManager != null)
                eventManager.RaiseDocDirty(drawArea);
            else
                UpdateTabText();
        }

        /// <summary>
        /// Arms the tool a button's Tag names; any other name throws, so the caller shows its message.
        /// </summary>
        public void SetActiveTool(string tool, string arg = "")
        {
            string kind;
            if (tool == null || !Tools.TryGetValue(tool, out kind))
                throw new ArgumentException("No tool is called " + tool, "tool");
            drawArea.SetTool(kind);
        }

        /// <summary>
        /// The page dialog with the current settings; OK applies them to the page and keeps the elements.
        /// </summary>
        public void LabelSetting()
        {
            using (NorviTraPageDialog dialog = new NorviTraPageDialog(drawArea.PictureArea.AreaSize, DocName))
            {
                dialog.LabelPage = drawArea.PictureArea.PageSetting;
                dialog.StartPosition = FormStartPosition.CenterParent;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                LabelPage page = dialog.LabelPage;
                Name = DocName = dialog._LabelName;
                drawArea.SetPage(page, page.PixelSize());
            }
        }

        void OnDocDirty(object sender, EventArgs e)
        {
            if (sender == drawArea)
                UpdateTabText();
        }

        // FindDocumentByTitle strips one trailing "*" to find a label by name.
        void UpdateTabText()
        {
            Text = TabText = DocName + (Dirty ? "*" : "");
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (eventManager != null)
                eventManager.DocDirtyEvent -= OnDocDirty;
            base.OnFormClosed(e);
        }
    }
}
