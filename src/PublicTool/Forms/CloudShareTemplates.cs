/*
 * Shows the user's cloud templates in a three-column list and acts on the selected row. OnLoad
 * fills the list from the virtual Load and keeps each row's whole JSON token in its Tag. OK or a
 * double-click passes that token to the virtual Choose, and a true result closes the dialog with
 * OK. Subclasses replace Load or Choose to change the source or the action. Currentlang must be
 * set before the form is shown, because the captions are chosen in OnLoad; it starts as English.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

namespace PublicTool.Forms
{
    /// <summary>
    /// The user's templates on the cloud; the chosen one is downloaded and its local Path given out.
    /// </summary>
    public class CloudShareTemplates : Form
    {
        private readonly string userId;
        protected ListView list = new ListView { View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, Location = new Point(10, 10), Size = new Size(460, 260) };
        protected Label status = new Label { Location = new Point(10, 280), Size = new Size(260, 28) };
        private string currentlang = "en";

        public string Path { get; private set; }

        public string Currentlang
        {
            set { currentlang = value; }
        }

        public CloudShareTemplates(string userId)
        {
            this.userId = userId;
            Size = new Size(500, 360);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            // The headers stay empty here and get their localized text in OnLoad.
            list.Columns.Add("", 200);
            list.Columns.Add("", 140);
            list.Columns.Add("", 100);
            list.DoubleClick += OpenClick;
            Controls.Add(list);
            Controls.Add(status);
            CloudRequest.AddButton(this, "OK", 280, 280, OpenClick);
            CloudRequest.AddButton(this, "Cancel", 380, 280, (s, e) => Close());
        }

        protected bool Zh
        {
            get { return SignInHelper.LanguageAdmin.IsChinese(currentlang); }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Text = Zh ? "云模板" : "Cloud templates";
            list.Columns[0].Text = Zh ? "名称" : "Name";
            list.Columns[1].Text = Zh ? "文件夹" : "Folder";
            list.Columns[2].Text = Zh ? "尺寸" : "Size";
            try
            {
                foreach (JToken template in Load())
                {
                    // The folder column falls back to the user when folderName is absent. A
                    // template 60 wide and 40 high shows as "60 x 40".
                    ListViewItem item = new ListViewItem(new[] { (string)template["name"], (string)template["folderName"] ?? (string)template["user"], template["width"] + " x " + template["height"] }) { Tag = template };
                    list.Items.Add(item);
                }
                status.Text = list.Items.Count == 0 ? (Zh ? "没有模板" : "No templates") : "";
            }
            catch (Exception ex)
            {
                // Rows added before the failure stay in the list.
                status.Text = ex.Message;
                SimpleLog.Log(ex.Message);
            }
        }

        protected virtual JArray Load()
        {
            // Throws when the reply's data is missing or is not an array; OnLoad catches the
            // exception.
            return (JArray)CloudRequest.Send("api/cloud/templates", new NameValueCollection { { "UserID", userId } })["data"];
        }

        protected virtual bool Choose(JToken template)
        {
            // Path stays null until a download succeeds.
            Path = CloudRequest.Download(template);
            return true;
        }

        private void OpenClick(object sender, EventArgs e)
        {
            if (list.SelectedItems.Count == 0)
                return;
            try
            {
                // A false result keeps the dialog open with the row still selected. Setting
                // DialogResult closes the dialog when it is shown modally.
                if (Choose((JToken)list.SelectedItems[0].Tag))
                    DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                status.Text = ex.Message;
                SimpleLog.Log(ex.Message);
            }
        }
    }
}
