/*
 * Reuses the cloud template list but turns a choice into a share request instead of a download.
 * The constructor searches all open forms depth-first for the first docking panel. When that
 * panel's active document is a label document, it keeps the document's file name without
 * extension, and OnLoad selects the row with exactly that name. FileType must be set before the
 * form is shown, because the base OnLoad reads the list through Load.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace PublicTool.Forms
{
    /// <summary>
    /// Shares a label with the community. FileType 0: the labels of the user's cloud, the active
    /// label chosen first.
    /// </summary>
    public class CloudData : CloudShareTemplates
    {
        private readonly string userId;
        private readonly string activeLabel;

        public int FileType { get; set; }

        public CloudData(string userId) : base(userId)
        {
            this.userId = userId;
            WeifenLuo.WinFormsUI.Docking.DockPanel dock = null;
            foreach (Form form in Application.OpenForms)
                dock = dock ?? FindDockPanel(form);
            DockForms.LabelDoc doc = dock?.ActiveDocument as DockForms.LabelDoc;
            if (doc != null)
                activeLabel = System.IO.Path.GetFileNameWithoutExtension(doc.FileName);
        }

        private static WeifenLuo.WinFormsUI.Docking.DockPanel FindDockPanel(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                WeifenLuo.WinFormsUI.Docking.DockPanel found = c as WeifenLuo.WinFormsUI.Docking.DockPanel ?? FindDockPanel(c);
                if (found != null)
                    return found;
            }
            return null;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Text = Zh ? "分享到社区" : "Share with the community";
            foreach (ListViewItem item in list.Items)
                if (item.Text == activeLabel)
                    item.Selected = true;
            // Runs after base.OnLoad, so this message replaces the base's status text. With no
            // active label, nothing is selected and no message is set.
            if (activeLabel != null && list.SelectedItems.Count == 0)
                status.Text = Zh ? "请先上传当前标签" : "Upload the active label first";
        }

        protected override JArray Load()
        {
            // Any FileType other than 0 gives an empty list, which the base then reports as having
            // no templates.
            return FileType == 0 ? base.Load() : new JArray();
        }

        protected override bool Choose(JToken template)
        {
            JObject reply = CloudRequest.Send("api/cloud/share", new NameValueCollection { { "UserID", userId }, { "id", (string)template["id"] } });
            // A code of 200 returns true, and the base closes the dialog with OK. Any other code
            // shows the server's message and leaves the dialog open for another try.
            if ((int)reply["code"] == 200)
            {
                MessageBox.Show(this, Zh ? "已分享到社区" : "Shared with the community");
                return true;
            }
            status.Text = (string)reply["message"];
            return false;
        }
    }
}
