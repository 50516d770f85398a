/*
 * Lists the user's cloud folders and returns the chosen folder's id in FGuid with an OK result.
 * Reload fetches the folders, rebuilds the list and can select one id. Adding a folder posts its
 * name and then reloads with the new id selected. Each entry is a ListViewItem whose Text is the
 * folder name, shown through DisplayMember, and whose Tag is the folder id.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

namespace PublicTool.Forms
{
    /// <summary>
    /// Lists the user's cloud folders (a new one can be added) and gives the chosen one's FGuid.
    /// </summary>
    public class SelectFolderDialog : Form
    {
        private readonly string userId;
        private readonly bool zh;
        private ListBox folders = new ListBox { Location = new Point(10, 10), Size = new Size(300, 200), DisplayMember = "Text" };
        private TextBox newName = new TextBox { Location = new Point(10, 218), Size = new Size(200, 24) };
        private Label status = new Label { Location = new Point(10, 282), Size = new Size(300, 20) };

        public string FGuid { get; private set; }

        public SelectFolderDialog(string currentLang, string userId)
        {
            this.userId = userId;
            zh = SignInHelper.LanguageAdmin.IsChinese(currentLang);
            Text = zh ? "选择文件夹" : "Choose a folder";
            Size = new Size(340, 350);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            Controls.Add(folders);
            Controls.Add(newName);
            Controls.Add(status);
            CloudRequest.AddButton(this, zh ? "新建" : "New folder", 220, 216, AddFolderClick);
            CloudRequest.AddButton(this, zh ? "确定" : "OK", 120, 250, OkClick);
            CloudRequest.AddButton(this, zh ? "取消" : "Cancel", 220, 250, (s, e) => Close());
            folders.DoubleClick += OkClick;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The first fill selects nothing.
            Reload(null);
        }

        private void Reload(string select)
        {
            try
            {
                // The list is cleared first, so each reload replaces it rather than appending to
                // it.
                folders.Items.Clear();
                foreach (JToken folder in (JArray)CloudRequest.Send("api/cloud/folders", new NameValueCollection { { "UserID", userId } })["data"])
                {
                    int i = folders.Items.Add(new ListViewItem((string)folder["name"]) { Tag = (string)folder["id"] });
                    // Selects the row whose id matches, for example the folder just created.
                    if ((string)folder["id"] == select)
                        folders.SelectedIndex = i;
                }
                status.Text = folders.Items.Count == 0 ? (zh ? "请先新建文件夹" : "Add a folder first") : "";
            }
            catch (Exception ex)
            {
                // Folders read before the failure stay listed.
                status.Text = ex.Message;
                SimpleLog.Log(ex.Message);
            }
        }

        private void AddFolderClick(object sender, EventArgs e)
        {
            // An empty or whitespace-only name is ignored.
            if (newName.Text.Trim() == "")
                return;
            try
            {
                JObject reply = CloudRequest.Send("api/cloud/addfolder", new NameValueCollection { { "UserID", userId }, { "name", newName.Text.Trim() } });
                // The box is cleared whether or not the server accepts the name.
                newName.Text = "";
                // When the reply has no data or no id, the list is reloaded with nothing selected.
                Reload((string)reply["data"]?["id"]);
                // This comes after Reload, which would otherwise overwrite the server's error
                // message.
                if ((int)reply["code"] != 200)
                    status.Text = (string)reply["message"];
            }
            catch (Exception ex)
            {
                // Unlike a failure in Reload, this failure is shown but not logged.
                status.Text = ex.Message;
            }
        }

        private void OkClick(object sender, EventArgs e)
        {
            if (folders.SelectedItem == null)
                return;
            // The id comes from the Tag; the displayed name is never returned.
            FGuid = (string)((ListViewItem)folders.SelectedItem).Tag;
            DialogResult = DialogResult.OK;
        }
    }
}
