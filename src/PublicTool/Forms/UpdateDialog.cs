/*
 * Reports the running assembly version against the newest version the server lists. LatestVersion
 * asks SignInHelper.Json to load the list from a URL and then reads the models left in
 * SignInHelper.Json.data, so it depends on that call having filled them. OnLoad calls it with the
 * api/printers address and writes the result lines into one label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PublicTool.Forms
{
    /// <summary>
    /// The running version, the latest software version the server lists for the printer models,
    /// and whether there is an update.
    /// </summary>
    public class UpdateDialog : Form
    {
        private readonly bool zh;
        private Label info = new Label { Location = new Point(16, 16), Size = new Size(300, 90) };

        public UpdateDialog(string language)
        {
            zh = SignInHelper.LanguageAdmin.IsChinese(language);
            Text = zh ? "检查更新" : "Check for updates";
            Size = new Size(350, 190);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            Controls.Add(info);
            CloudRequest.AddButton(this, zh ? "确定" : "OK", 230, 110, (s, e) => { DialogResult = DialogResult.OK; });
        }

        /// <summary>
        /// The highest version the server lists, or null.
        /// </summary>
        public static Version LatestVersion(string url)
        {
            SignInHelper.Json.GetjsonText(url);
            Version latest = null;
            // A missing list of models or of versions counts as empty.
            foreach (SignInHelper.Json.printerModel model in SignInHelper.Json.data ?? new System.Collections.Generic.List<SignInHelper.Json.printerModel>())
            {
                foreach (SignInHelper.Json.HistoricalVersion version in model.data ?? new System.Collections.Generic.List<SignInHelper.Json.HistoricalVersion>())
                {
                    Version parsed;
                    // A leading v or V is stripped, so "v2.4" parses as 2.4. Names that still do
                    // not parse are skipped.
                    if (Version.TryParse(version.name.TrimStart('v', 'V'), out parsed) && (latest == null || parsed > latest))
                        latest = parsed;
                }
            }
            return latest;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Version running = typeof(UpdateDialog).Assembly.GetName().Version;
            string text = (zh ? "当前版本: " : "Running version: ") + running + Environment.NewLine;
            try
            {
                Version latest = LatestVersion(PublicTool.HeplerClass.Post.Url("api/printers"));
                text += (zh ? "最新版本: " : "Latest version: ") + (latest == null ? "-" : latest.ToString()) + Environment.NewLine;
                text += latest != null && latest > running ? (zh ? "有可用的更新。" : "An update is available.") : (zh ? "已是最新版本。" : "This is the latest version.");
            }
            catch (Exception ex)
            {
                // Network and parse errors become the last line in place of the result.
                text += (zh ? "无法检查更新: " : "Could not check for updates: ") + ex.Message;
                SimpleLog.Log(ex.Message);
            }
            info.Text = text;
        }
    }
}
