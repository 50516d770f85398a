/*
 * Handles the main form's cloud-account and toolbar interactions. A left click on the avatar
 * button opens a member popup, and the action strings it raises come back into HandleMemberAction;
 * right clicks open context menus or an icon picker placed beside their buttons.
 * HandleMemberAction sends each action string to sign-in, sign-out, a language change, an update
 * check, or a background task after setting the shared fields searchText, targetPath and
 * backgroundTask. LoginToCloud runs the email sign-in dialog, stores the returned account fields,
 * fetches the avatar and then calls RefreshMemberStatus, which posts a signed request and sets
 * isMember, memberExpireTime and the Langlogin badge. The cloud template and upload handlers first
 * try to sign in when Post.CloudUserid is empty, and stop if it stays empty.
 */
using DockForms;
using NorviTra.Hepler;
using NorviTra.AidForm;
using System;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using Yaowi.Common.XmlSerializer;
using Newtonsoft.Json;
using ExpandMethod;
using System.Management;
using System.Runtime;
using System.Runtime.CompilerServices;
using PublicTool.Forms;
using DataSourceManager;
using PublicTool.HeplerClass;
using NorviTra.Controls.Prints;
using System.Diagnostics;
using ICSharpCode.SharpZipLib.Zip;
using PublicTool.GQ;
using System.Media;
using NorviTra.Hepler.Convert;
using PageLayoutExport;
using ExpandMethod;
using SignInAdapter;
using PublicTool.Controls;

namespace NorviTra
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// A left click opens the member popup for the avatar tag and passes every other button to
        /// OnToolButtonClick; any other mouse button opens the context menu or icon picker chosen
        /// by the sender's Tag. The sender must be a Button with a non-null Tag, or the cast or
        /// ToString throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleToolButtonClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                string tag = ((System.Windows.Forms.Button)sender).Tag.ToString();
                if (tag == "dc6c28fb074f4086b2ed72fab3968f3f")
                {
                    #region 头像登录

                    // The previous popup is closed first, so each avatar click builds a new one;
                    // Close disposes a shown modeless form, so the check below then passes.
                    memberForm?.Close();
                    if (memberForm == null || (memberForm != null && memberForm.IsDisposed))
                    {
                        // Placement example: with p at (1000, 50) and a form width of 1200, the
                        // popup's top-left corner lands at (1986, 123).
                        var p = PointToScreen(avatarButton.Location);
                        memberForm = new PublicTool.Forms.frmMenbro(currentLanguage, accountName, isMember, memberExpireTime, avatarUrl)
                        {
                            StartPosition = FormStartPosition.Manual,
                            Location = new Point(p.X + Size.Width - 214, p.Y + 73),
                            TopLevel = true
                        };
                        // The popup is 266 pixels tall when no cloud user id is set and 312 pixels
                        // once signed in.
                        if (string.IsNullOrEmpty(Post.CloudUserid))
                        {
                            memberForm.Size = new Size(200, 266);
                        }
                        else
                        {
                            memberForm.Size = new Size(200, 312);
                        }
                        // Every action string the popup raises is routed to HandleMemberAction;
                        // because a new popup is built each time, the handler is attached once per
                        // instance.
                        memberForm.OnReceived += HandleMemberAction;
                        memberForm.CurrentLanguage = currentLanguage;
                        if (memberForm != null && !memberForm.IsDisposed)
                            memberForm.Show(this);
                    }

                    #endregion
                }
                else
                {
                    OnToolButtonClick(sender, e);
                }
            }
            else//右键菜单
            {
                switch (((System.Windows.Forms.Button)sender).Tag.ToString())
                {
                    case "cc5f325bac5a4ad9ab6fc107b295bb88"://系统设置
                        // The menu is shown first and moved afterwards, beside its button like
                        // the other popups.
                        cmsystemSettings.Show();
                        // The offsets differ per button: for a text button at screen point (100,
                        // 200), the settings menu ends up at (182, 333).
                        var textButtonAt = this.PointToScreen(textToolButton.Location);
                        cmsystemSettings.Location = new Point(textButtonAt.X + 82, textButtonAt.Y + 133);
                        break;
                    case "f04908745e3b4d50b8bd0dc1bec61b37"://帮助
                        lineToolMenu.Show();
                        var lineButtonAt = this.PointToScreen(lineToolButton.Location);
                        lineToolMenu.Location = new Point(lineButtonAt.X + 82, lineButtonAt.Y + 402);
                        break;
                    case "a9d936e2f6674b3bac571ad9fc1702a7"://工具箱
                        rectangleToolMenu.Show();
                        var rectangleButtonAt = this.PointToScreen(rectangleToolButton.Location);
                        rectangleToolMenu.Location = new Point(rectangleButtonAt.X + 82, rectangleButtonAt.Y + 471);
                        break;
                    case "25e494b9350b4b70855fd1efa1cb7f66"://扫描
                        // This follows the same recreate pattern as the member popup: the old
                        // picker is closed so a fresh one is placed at the image button with the
                        // current language.
                        if (iconSet != null)
                            iconSet.Close();
                        if (iconSet == null || (iconSet != null && iconSet.IsDisposed))
                        {
                            var imageButtonAt = this.PointToScreen(imageToolButton.Location);
                            iconSet = new PublicTool.Forms.FCommonIconsII
                            {
                                StartPosition = FormStartPosition.Manual,
                                Location = new Point(imageButtonAt.X + 82, imageButtonAt.Y + 334),
                                TopLevel = true
                            };//扫描对话框使用
                            // Only the first two characters are passed, so currentLanguage must be
                            // at least two characters long or Substring throws.
                            iconSet.CurrentLanguage = currentLanguage.Substring(0, 2);

                            // When the picker closes, it reports the chosen tool through
                            // OnToolSelected.
                            iconSet.CloseEvent += new FCommonIconsII.CloseEventdl(OnToolSelected);
                            if (iconSet != null && !iconSet.IsDisposed)
                                iconSet.Show(this);
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 会员窗体操作事件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleMemberAction(string e)
        {
            // Type 0 overwrites the serverUrl field itself, so the replaced value stays for every
            // later call and branch, not just this one.
            if (MultiLingual.Default.Type == 0)
                serverUrl = "refresh_token";
            #region 切换开关

            // Each branch compares e with a string-table entry. Branches that need a signed-in
            // user fall back to calling this method again with entry 4112, which runs
            // LoginToCloud.
            if (e == StringLookup.StringTable.zZJ3KV6DU5(4084))
            {
                if (!string.IsNullOrEmpty(PublicTool.HeplerClass.Post.CloudUserid))
                {
                    searchText = StringLookup.StringTable.zZJ3KV6DU5(4286);
                    // Wherever format entry 4298 is used, its arguments come in the same order:
                    // serverUrl, searchText, appToken, the cloud user id, accountType, email and
                    // accountName. Only searchText and the task method differ between branches.
                    targetPath = string.Format(StringLookup.StringTable.zZJ3KV6DU5(4298), serverUrl, searchText, appToken, PublicTool.HeplerClass.Post.CloudUserid, accountType, email, accountName);
                    // targetPath, searchText and backgroundTask are fields set before the task
                    // starts; a later action assigns them again even if an earlier task is still
                    // running.
                    backgroundTask = new Task(OpenDocumentLink);
                    backgroundTask.Start();
                }
                else
                {
                    HandleMemberAction(StringLookup.StringTable.zZJ3KV6DU5(4112));
                }
            }
            else if (e == StringLookup.StringTable.zZJ3KV6DU5(4112))
            {
                LoginToCloud(null, null);
            }
            else if (e == "退出登录")
            {
                // Sign-out only clears the user id, resets the avatar image and hides Langlogin;
                // appToken, email, accountName and isMember keep their values.
                PublicTool.HeplerClass.Post.CloudUserid = string.Empty;
                avatarButton.BackgroundImage = NorviTra.Properties.Resources.fYMG7PMgCO();
                if (Langlogin != null)
                {
                    Langlogin.Visible = false;
                }
            }
            else if (e == StringLookup.StringTable.zZJ3KV6DU5(76)
                || e == StringLookup.StringTable.zZJ3KV6DU5(90)
                || e == StringLookup.StringTable.zZJ3KV6DU5(4142)
                || e == StringLookup.StringTable.zZJ3KV6DU5(4156)
                || e == StringLookup.StringTable.zZJ3KV6DU5(4170))
            {
                // Five language entries lead to the restart prompt, which does nothing when e
                // already equals currentLanguage.
                PromptLanguageRestart(e);
            }
            else if (e == StringLookup.StringTable.zZJ3KV6DU5(4184))
            {
                if (!string.IsNullOrEmpty(PublicTool.HeplerClass.Post.CloudUserid))
                {
                    searchText = StringLookup.StringTable.zZJ3KV6DU5(4452);
                    targetPath = string.Format(StringLookup.StringTable.zZJ3KV6DU5(4298), serverUrl, searchText, appToken, PublicTool.HeplerClass.Post.CloudUserid, accountType, email, accountName);
                    backgroundTask = new Task(OpenDocumentFolder);
                    backgroundTask.Start();
                }
                else
                {
                    HandleMemberAction(StringLookup.StringTable.zZJ3KV6DU5(4112));
                }
            }
            else if (e == StringLookup.StringTable.zZJ3KV6DU5(4204))
            {
                ShowUpdateDialog(null, null);
            }
            else if (e == StringLookup.StringTable.zZJ3KV6DU5(4220))
            {
                // Unlike the branches around it, this one has no sign-in check, so the link can be
                // built with an empty cloud user id.
                searchText = StringLookup.StringTable.zZJ3KV6DU5(4466);
                targetPath = string.Format(StringLookup.StringTable.zZJ3KV6DU5(4298), serverUrl, searchText, appToken, PublicTool.HeplerClass.Post.CloudUserid, accountType, email, accountName);
                backgroundTask = new Task(OpenDocumentFile);
                backgroundTask.Start();
            }
            else if (e == StringLookup.StringTable.zZJ3KV6DU5(4234))
            {
                if (!string.IsNullOrEmpty(PublicTool.HeplerClass.Post.CloudUserid))
                {
                    searchText = StringLookup.StringTable.zZJ3KV6DU5(4466);
                    targetPath = string.Format(StringLookup.StringTable.zZJ3KV6DU5(4298), serverUrl, searchText, appToken, PublicTool.HeplerClass.Post.CloudUserid, accountType, email, accountName);
                    backgroundTask = new Task(OpenDocumentTarget);
                    backgroundTask.Start();
                }
                else
                {
                    HandleMemberAction(StringLookup.StringTable.zZJ3KV6DU5(4112));
                }
            }
            else if (e == StringLookup.StringTable.zZJ3KV6DU5(4258))
            {
                // The link takes serverUrl through the format string. When
                // MultiLingual.Default.Type is 0, a fixed address without it is used instead.
                targetPath = string.Format(StringLookup.StringTable.zZJ3KV6DU5(4482), serverUrl);
                if (MultiLingual.Default.Type == 0)
                    targetPath = StringLookup.StringTable.zZJ3KV6DU5(4502);
                backgroundTask = new Task(OpenDocumentItem);
                backgroundTask.Start();
            }
            #endregion
        }
        /// <summary>
        /// Action 用于重启
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PromptLanguageRestart(string language)
        {
            // The new language is written before the question is asked, so answering No still
            // applies it on the next start. Answering Yes exits the application and starts the
            // running assembly's executable again.
            if (!currentLanguage.Equals(language))
            {
                MultiLingual.Default.WriteDefaultLanguage(language);
                if (MessageBoxEx.Show(this, MultiLingual.PublicLanguage._Restart, MultiLingual.PublicLanguage._Prompt, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Application.Exit();
                    System.Diagnostics.Process.Start(System.Reflection.Assembly.GetExecutingAssembly().Location);
                }
            }
        }
        /// <summary>
        /// 获取信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshMemberStatus(string language)
        {
            try
            {
                using WebClient webClient = new WebClient();
                NameValueCollection postVars = new NameValueCollection();

                // The signature is the SHA of the MD5 string built from appid, the time stamp and
                // the app key, so it changes with each request's time stamp.
                postData.time_stamp = Post.GettimeStamp(DateTime.Now);
                postData.appid = Post.appID;
                postData.signature = Post.SHA(Post.GetStringMd5(postData.appid, postData.time_stamp, Post.appKey));

                // Every public field of postData is posted under its field name through
                // reflection; a field holding null makes ToString throw, which the catch rethrows.
                foreach (var item in postData.GetType().GetFields())
                {
                    postVars.Add(item.Name, item.GetValue(postData).ToString());
                }
                webClient.Headers.Add("Accept-Language", language);
                // Setting the indexer replaces any earlier "id" value instead of adding a second
                // one.
                postVars["id"] = Post.CloudUserid;
                //把  NameValueCollection 类的对象上传到指定的资源  
                //如果地址是HTTP，则地址必须以HTTP开始  
                //POST表示上传数据的的方式  
                //上面3个参数是上传到目标地址  
                byte[] responseArray = webClient.UploadValues(Post.GetMemberStatus, "POST", postVars);
                string returnResults = Encoding.UTF8.GetString(responseArray);
                // Only code 200 updates membership. Any other reply, or a null result, is written
                // to the log and leaves isMember and memberExpireTime as they were.
                var m = JsonConvert.DeserializeObject<PublicTool.HeplerClass.Post.NewRoot.Root1>(returnResults);
                if (m != null && m.code == 200)
                {
                    // status must parse as an integer, or int.Parse throws. A value of 1 marks the
                    // user as a member and sets the expiry; any other number clears isMember but
                    // keeps the old memberExpireTime. Both cases show Langlogin, each with its own
                    // image.
                    int status = int.Parse(m.data.status);
                    if (status == 1)
                    {
                        isMember = true;
                        memberExpireTime = GetTime(m.data.expire_time);
                        Langlogin.Visible = true;
                        Langlogin.BackgroundImage = NorviTra.Properties.Resources.ou9pDRPjKN();
                    }
                    else
                    {
                        isMember = false;
                        Langlogin.Visible = true;
                        Langlogin.BackgroundImage = NorviTra.Properties.Resources.AQvGBmXH1Q();
                    }
                }
                else
                {
                    SimpleLog.Log(returnResults, "获取信息");
                }
            }
            catch (Exception ex)
            {
                // Failures in the request, the parsing or the field reads leave this method, so
                // callers such as LoginToCloud receive them.
                throw ex;
            }
        }
        /// <summary>
        /// long转换成DateTime时间格式
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime GetTime(long TimeStamp, bool AccurateToMilliseconds = false)
        {
            // The 1970-01-01 epoch is converted to local time and the stamp is added as
            // 100-nanosecond ticks. In seconds, 86400 becomes 864,000,000,000 ticks, one day after
            // the epoch; with AccurateToMilliseconds, 1500 becomes 15,000,000 ticks, or 1.5
            // seconds.
            DateTime ConvertBack = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            if (AccurateToMilliseconds)//精确到毫秒
            {
                return ConvertBack.AddTicks(TimeStamp * 10000);
            }
            else
            {
                // A result outside DateTime's range makes AddTicks throw.
                return ConvertBack.AddTicks(TimeStamp * 10000000);
            }
        }
        /// <summary>
        /// 对话框使用
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnToolSelected(string tool)
        {
            try
            {
                // Runs when the icon picker closes; an empty or null tool means nothing was picked
                // and is ignored.
                if (!string.IsNullOrEmpty(tool))
                {
                    // Without an open document, the user is asked to create one first; an
                    // exception while setting the tool shows the same message.
                    if (GetActiveDocument() == null)
                    {
                        MessageBox.Show(MultiLingual.PublicLanguage._CreateTheTaskFirst);
                        return;
                    }
                    GetActiveDocument()?.SetActiveTool(tool);
                }
            }
            catch
            {
                MessageBox.Show(MultiLingual.PublicLanguage._CreateTheTaskFirst);
            }
        }

        /// <summary>
        /// 按钮标签提示
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowButtonTooltip(object sender, EventArgs e)
        {
            // toolTips keeps one ToolTip per control name. When none exists, FirstOrDefault
            // returns a default pair with a null Key, which leads to creating and caching a new
            // one.
            var pair = toolTips.FirstOrDefault(ii => ii.Key == (sender as System.Windows.Forms.Control).Name);
            ToolTip toolTip;
            if (string.IsNullOrEmpty(pair.Key))
            {
                toolTip = new ToolTip()
                {
                    AutoPopDelay = 5000,
                    InitialDelay = 500,
                    ReshowDelay = 500,
                    ShowAlways = true
                };
                toolTips.AddOrReplace((sender as System.Windows.Forms.Control).Name, toolTip);
            }
            else
            {
                toolTip = pair.Value;
            }
            toolTip.Active = true;
            // Each known name sets its localized text on one specific button; for unknown names
            // the tooltip is activated but no text is set here.
            switch ((sender as System.Windows.Forms.Control).Name)
            {
                case "cc5f325bac5a4ad9ab6fc107b295bb88":
                    toolTip.SetToolTip(textToolButton, MultiLingual.PublicLanguage._WinText);
                    break;
                case "25e494b9350b4b70855fd1efa1cb7f66":
                    toolTip.SetToolTip(barcodeToolButton, MultiLingual.PublicLanguage._Barcode);
                    break;
                case "52e99a2848c94e958e757d2f78da14ca":
                    toolTip.SetToolTip(qrCodeToolButton, MultiLingual.PublicLanguage._QRCode);
                    break;
                case "dc6c28fb074f4086b2ed72fab3968f3f":
                    toolTip.SetToolTip(imageToolButton, MultiLingual.PublicLanguage._Image);
                    break;
                case "9f21cdbfa87b4714aca5758dc1d5f819":
                    toolTip.SetToolTip(tableToolButton, MultiLingual.PublicLanguage._Table);
                    break;
                case "f04908745e3b4d50b8bd0dc1bec61b37":
                    toolTip.SetToolTip(lineToolButton, MultiLingual.PublicLanguage._Line);
                    break;
                case "a9d936e2f6674b3bac571ad9fc1702a7":
                    toolTip.SetToolTip(rectangleToolButton, MultiLingual.PublicLanguage._Rectangle);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 保存图片
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportLabelDocument(object sender, EventArgs e)
        {
            try
            {
                // The Temp folder is created if missing and then emptied on every export.
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "Temp\\");
                NorviTra.Hepler.Preview.ClearDir(AppDomain.CurrentDomain.BaseDirectory + "Temp\\");
                // SaveDocumentWithSuffix below writes the label into the scratch folder first.
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + Common.Globals.ScratchFolder);
                // If the active document is missing or is not a LabelDoc, the cast or the FileName
                // read throws. The catch then shows the export-failure message, as it does for any
                // failure in saving or converting.
                var doc = (LabelDoc)this.dockPanel.ActiveDocument;
                string fileName = doc.FileName;
                // fileName is passed by ref and comes back as the path chosen by the user. The false
                // result, returned when cancelled, skips conversion.
                bool saved = docManager.SaveDocumentWithSuffix(SaveType.SaveNew, ref fileName, doc.OpentFilePath, ".png");
                if (saved)
                {
                    // Conversion runs on the path returned through ref, not on the document's
                    // original file name.
                    ReportConverter.ConvertLayoutFile(fileName);
                    MessageBoxEx.Show(this, MultiLingual.PublicLanguage._Exportsuccessful);
                }
            }
            catch
            {
                MessageBoxEx.Show(this, MultiLingual.PublicLanguage._EFPCANTP);
            }
        }

        /// <summary>
        /// 用户登录
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoginToCloud(object sender, EventArgs e)
        {
            // Sign-in is attempted only while no cloud user id is set; an already signed-in user
            // goes straight to the membership refresh at the end.
            string accountNumber = string.Empty;
            string userId = string.Empty;
            if (string.IsNullOrEmpty(PublicTool.HeplerClass.Post.CloudUserid))
            {
                // The out arguments write straight into the avatarUrl, accountType, email,
                // appToken and accountName fields, so these are assigned whenever the dialog
                // returns, even when it returns false.
                if (EmailSignIn.SignInWithEmail(currentLanguage, StringLookup.StringTable.zZJ3KV6DU5(4674), StringLookup.StringTable.zZJ3KV6DU5(4750),
                    Color.FromArgb(0, 53, 145), out accountNumber, out userId,
                    out avatarUrl, out accountType,
                    out email, out appToken, out accountName))
                {
                    // The id is copied to both Post.CloudUserid and cloudUserIdBackup.
                    PublicTool.HeplerClass.Post.CloudUserid = cloudUserIdBackup = userId;

                    // A successful dialog can still return an empty user id. In that case
                    // nothing more is done.
                    if (string.IsNullOrEmpty(PublicTool.HeplerClass.Post.CloudUserid))
                        return;

                    // Without an avatar address, a built-in image is shown. Otherwise any old
                    // portrait.jpg is deleted and the picture is downloaded again.
                    if (string.IsNullOrEmpty(avatarUrl))
                    {
                        avatarButton.BackgroundImage = NorviTra.Properties.Resources.CH8pfhnh9Y();
                    }
                    else
                    {
                        string portraitPath = AppDomain.CurrentDomain.BaseDirectory + "portrait.jpg";
                        if (System.IO.File.Exists(portraitPath))
                        {
                            System.IO.File.Delete(portraitPath);
                        }
                        bool success = HttpDown.HttpDownload(avatarUrl, portraitPath);
                        if (!success)
                        {
                            // A failed download removes whatever file was left behind; File.Delete
                            // does nothing when the file does not exist.
                            System.IO.File.Delete(portraitPath);
                        }
                        if (success)
                        {
                            // The loaded image is copied into a new Bitmap and the original is
                            // disposed. This releases the lock Image.FromFile holds on
                            // portrait.jpg, so the next sign-in can delete it.
                            System.Drawing.Image ImgPhoto = Image.FromFile(portraitPath);
                            Image img = new Bitmap(ImgPhoto);
                            avatarButton.BackgroundImage = img;
                            ImgPhoto.Dispose();
                        }
                    }
                }
            }
            // Runs both after a fresh sign-in and for a user who was already signed in; exceptions
            // from RefreshMemberStatus are not caught here and pass to the caller.
            if (!string.IsNullOrEmpty(PublicTool.HeplerClass.Post.CloudUserid))
            {
                RefreshMemberStatus(currentLanguage);
            }
        }
        /// <summary>
        /// 云模板
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCloudToolClick(object sender, EventArgs e)
        {
            //登录操作
            if (PublicTool.HeplerClass.Post.CloudUserid == string.Empty)
                LoginToCloud(null, null);

            // The id is checked again after the sign-in attempt, so a cancelled or failed sign-in
            // ends the click here.
            if (PublicTool.HeplerClass.Post.CloudUserid == string.Empty) return;

            // The ToolStripButton Tag selects the dialog. The shared-template and
            // community-template dialogs open the chosen file through OpenFile on OK, while the
            // share dialog's result is not used.
            switch (((System.Windows.Forms.ToolStripButton)sender).Tag.ToString())
            {
                case "共享模板":
                    using (var frm = new PublicTool.Forms.CloudShareTemplates(PublicTool.HeplerClass.Post.CloudUserid))
                    {
                        frm.StartPosition = FormStartPosition.CenterParent;
                        // Each dialog gets only the first two characters of currentLanguage.
                        frm.Currentlang = currentLanguage.Substring(0, 2);

                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            OpenFile(frm.Path);
                        }
                    }
                    break;
                case "分享到社区":
                    using (var frm = new PublicTool.Forms.CloudData(PublicTool.HeplerClass.Post.CloudUserid))
                    {
                        frm.StartPosition = FormStartPosition.CenterParent;
                        frm.Currentlang = currentLanguage.Substring(0, 2);
                        frm.FileType = 0;
                        if (frm.ShowDialog() == DialogResult.OK)
                        {

                        }
                    }
                    break;
                case "打开社区模板":
                    using (var frm = new SharedTemplates())
                    {
                        frm.StartPosition = FormStartPosition.CenterParent;
                        frm.Currentlang = currentLanguage.Substring(0, 2);
                        if (frm.ShowDialog() == DialogResult.OK)
                        {

                            OpenFile(frm.Path);
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 检查更新
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowUpdateDialog(object sender, EventArgs e)
        {
            // The update dialog is modal, and its result has no effect.
            using (var frm = new PublicTool.Forms.UpdateDialog(currentLanguage.Substring(0, 2)))
            {
                frm.StartPosition = FormStartPosition.CenterParent;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                }
            }
        }
        /// <summary>
        /// 分享标签
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnUploadClick(object sender, EventArgs e)
        {
            //登录操作
            if (PublicTool.HeplerClass.Post.CloudUserid == string.Empty)
                LoginToCloud(null, null);

            // An upload needs both a signed-in user and an open document; otherwise the click does
            // nothing.
            if (PublicTool.HeplerClass.Post.CloudUserid == string.Empty || GetActiveDocument() == null)
                return;

            // RunUpload runs on a thread-pool task, so the click handler returns at once.
            Task task = new Task(RunUpload);
            task.Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InvokeUploadOnUiThread()
        {
            // Invoke runs UploadLabel with an empty string on the thread that owns the form and
            // blocks the caller until it finishes.
            Action<string> action = UploadLabel;
            this.Invoke(action, new object[] { "" });
        }
    }
}
