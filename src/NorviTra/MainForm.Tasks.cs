/*
 * Runs the main form's tasks: saving the active label under a new name, turning the borderless
 * window's edges into resize handles, uploading the active label as an image plus template, and a
 * background start-up job. That job sends a signed visitor registration to a web service, then
 * reads the registry to decide whether to show a .NET Framework update dialog. Saving and
 * uploading both cast the active dock document to LabelDoc and use the scratch folder under the
 * application directory. Visitor registration runs on a separate task, and any failure in its web
 * call is swallowed so the version check still runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DocManagerNamespace;
using System.IO;
using System.Threading.Tasks;
using DrawToolLib;
using DockForms;
using PublicTool.HeplerClass;
using WeifenLuo.WinFormsUI.Docking;
using Newtonsoft.Json;
using PublicTool;
using SignInHelper;
using NorviTra.Hepler;
using System.Windows.Forms.VisualStyles;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Net;
using Microsoft.Win32;

namespace NorviTra
{
    public partial class MainForm : Form
    {
        #region 属性
        /// <summary>
        /// 游客注册接口的函数名
        /// </summary>
        private const string VisitorFunction = "VISITOR_FUNCTION";
        /// <summary>
        /// 游客注册接口的请求类型
        /// </summary>
        private const string VisitorRequestType = "VISITOR_REQUEST_TYPE";
        /// <summary>
        /// 云平台应用ID
        /// </summary>
        private const string CloudAppId = "YOUR_APP_ID";
        /// <summary>
        /// 游客编号前缀
        /// </summary>
        private const string TouristPrefix = "TOURIST_PREFIX";
        /// <summary>
        /// 签名时被替换的字段名
        /// </summary>
        private const string SignFieldName = "SIGN_FIELD_NAME";
        /// <summary>
        /// 签名密钥的参数名
        /// </summary>
        private const string SignKeyName = "SIGN_KEY_NAME";
        /// <summary>
        /// 签名密钥
        /// </summary>
        private const string SignKeyValue = "YOUR_SIGN_SECRET";
        /// <summary>
        /// 语言请求头
        /// </summary>
        private const string LanguageHeader = "LANGUAGE_HEADER";
        /// <summary>
        /// 游客注册地址
        /// </summary>
        private const string VisitorServiceUrl = "https://api.example/visitor";
        /// <summary>
        /// 上传方式
        /// </summary>
        private const string UploadMethod = "UPLOAD_METHOD";
        #endregion

        #region 事件
        /// <summary>
        /// 另存为
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSaveAsClick(object sender, EventArgs e)
        {
            // Clears the scratch folder first, so the record file copied below is the one this save
            // writes and not one left by an earlier save.
            string path = AppDomain.CurrentDomain.BaseDirectory + Common.Globals.ScratchFolder;
            // Creates the folder if it is missing, so the clear below and the later copy have a
            // directory to work in.
            Directory.CreateDirectory(path);
            NorviTra.Hepler.Preview.ClearDir(path);
            // The active document must be a LabelDoc, or this cast throws.
            LabelDoc doc = (LabelDoc)dockPanel.ActiveDocument;
            string fileName = doc.FileName;
            string opentFilePath = doc.OpentFilePath;
            // SaveDocument gets fileName by ref and leaves the name the user chose in it, which
            // the rest of this method uses.
            bool saved = docManager.SaveDocument(SaveType.SaveNew, ref fileName);
            if (saved)
            {
                doc.UpdateFileName(fileName);//刷新选项卡的文件名
                RefreshExplorer();
                // File.Copy without an overwrite flag throws if the target exists, so any file
                // already at the chosen name is removed first.
                if (File.Exists(fileName))
                    File.Delete(fileName);
                // Moves the record file from the scratch folder to the chosen name. The copy must
                // come before the delete, or the content is lost.
                File.Copy(path + DocManager.RecordFileName + MultiLingual.Default.Suffix, fileName);
                File.Delete(path + DocManager.RecordFileName + MultiLingual.Default.Suffix);
            }
            else
            {
                // A cancelled or failed save leaves the method here, so SaveActiveDocument below
                // runs only after a successful save-as.
                return;
            }
            try
            {
                // Any exception from this follow-up save is logged and not shown to the user.
                SaveActiveDocument();
            }
            catch (Exception ex)
            {
                SimpleLog.Log(ex);
            }
        }
        /// <summary>
        /// 拖动窗口大小
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // The default handling runs first and sets a result; the cases below only replace it
            // where the cursor is in a resize band.
            base.WndProc(ref m);
            // Width in pixels of the band along each edge that acts as a resize handle.
            const int RESIZE_HANDLE_SIZE = 5;

            switch (m.Msg)
            {
                // This is the Windows hit-test message, which asks which part of the window lies
                // under the cursor.
                case 0x0084:

                    // LParam holds screen coordinates: x in the low 16 bits and y in the high 16
                    // bits, each signed (negative left of or above the primary screen).
                    Point vPoint = new Point((short)(m.LParam.ToInt64() & 0xFFFF),
                        (short)(m.LParam.ToInt64() >> 16 & 0xFFFF));

                    // The bands are measured against ClientSize, so the point is converted from
                    // screen to client coordinates first.
                    vPoint = PointToClient(vPoint);

                    // Corners are tested before plain edges, so a point within 5 pixels of both
                    // the left and top edges reports the top-left corner, not the left edge.
                    if (vPoint.X <= RESIZE_HANDLE_SIZE)
                    {
                        if (vPoint.Y <= RESIZE_HANDLE_SIZE)
                        {
                            m.Result = (IntPtr)13;
                        }
                        else if (vPoint.Y >= ClientSize.Height - RESIZE_HANDLE_SIZE)
                        {
                            m.Result = (IntPtr)16;
                        }
                        else m.Result = (IntPtr)10;
                    }

                    else if (vPoint.X >= ClientSize.Width - RESIZE_HANDLE_SIZE)
                    {
                        if (vPoint.Y <= RESIZE_HANDLE_SIZE)
                        {
                            m.Result = (IntPtr)14;
                        }
                        else if (vPoint.Y >= ClientSize.Height - RESIZE_HANDLE_SIZE)
                        {
                            m.Result = (IntPtr)17;
                        }
                        else m.Result = (IntPtr)11;
                    }

                    else
                    {
                        // A point inside the middle band that is near neither the top nor the
                        // bottom keeps the result set by base.WndProc.
                        if (vPoint.Y <= RESIZE_HANDLE_SIZE)
                        {
                            m.Result = (IntPtr)12;
                        }
                        else if (vPoint.Y >= ClientSize.Height - RESIZE_HANDLE_SIZE)
                        {
                            m.Result = (IntPtr)15;
                        }
                    }
                    break;
                // Non-client left mouse button down.
                case 0x00A1:
                    if (m.WParam.ToInt32() == HTCAPTION)
                        return;
                    break;
                case 0x00A3:
                    break;
                default:
                    break;
            }
        }


        private void StartVisitorRegistration()
        {
            // The task starts at once and is not awaited, so the caller returns while registration
            // and the version check run on another thread.
            Task task = new Task(RegisterVisitor);
            task.Start();
        }

        /// <summary>
        /// 判断已安装的 .NET Framework 版本是否高于指定版本
        /// </summary>
        /// <returns></returns>
        private bool IsInstalledNetFrameworkNewer(string version)
        {
            string highestVersion = "1.0.0.0";
            // An empty machine name opens the local machine's registry.
            using (RegistryKey localKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, ""))
            {
                using (RegistryKey templateKey = localKey.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP"))
                {
                    // Only subkeys whose names start with "v" are read, such as per-version
                    // entries under NDP.
                    foreach (string versionKeyName in templateKey.GetSubKeyNames())
                    {
                        if (versionKeyName.StartsWith("v"))
                        using (RegistryKey versionKey = templateKey.OpenSubKey(versionKeyName))
                        {
                            // A missing Version value reads as "" and is skipped. Versions are
                            // compared by number, part by part.
                            string name = (string)versionKey.GetValue("Version", "");
                            if (name != "" && new Version(name) > new Version(highestVersion))
                            {
                                highestVersion = name;
                            }
                            // When a version key has its own Version value, its subkeys are
                            // skipped; otherwise each subkey (for example a Full or Client entry)
                            // is checked for one.
                            if (name != "")
                                continue;
                            foreach (string subKeyName in versionKey.GetSubKeyNames())
                            using (RegistryKey subKey = versionKey.OpenSubKey(subKeyName))
                            {
                                name = (string)subKey.GetValue("Version", "");
                                // A Version value that is not a dotted number makes the Version
                                // constructor throw.
                                if (name != "" && new Version(name) > new Version(highestVersion))
                                {
                                    highestVersion = name;
                                }
                            }
                        }
                    }
                }
            }
            return new Version(highestVersion) > new Version(version);
        }

        private void OnRefreshEvent(object sender, EventArgs e)
        {
            UpdateToolButtonStates();
        }

        private void ShowAddElementGuideAfterOpen()
        {
            ShowAddElementGuide();
        }

        private void ShowNewGuideAtStart()
        {
            ShowNewGuide();
        }

        private void ShowAddElementGuideAfterNew()
        {
            ShowAddElementGuide();
        }

        private void OpenDocumentLink()
        {
            // Each of these handlers hands targetPath to the shell, which opens it with whatever
            // program is registered for it.
            Process.Start(targetPath);
        }
        private void OpenDocumentFolder()
        {
            Process.Start(targetPath);
        }
        private void OpenDocumentFile()
        {
            Process.Start(targetPath);
        }
        private void OpenDocumentTarget()
        {
            Process.Start(targetPath);
        }
        private void OpenDocumentItem()
        {
            Process.Start(targetPath);
        }

        private void RunUpload()
        {
            InvokeUploadOnUiThread();
        }
        /// <summary>
        /// 上传
        /// </summary>
        /// <param name="text"></param>
        private void UploadLabel(string text)
        {
            // The button stays disabled while the upload runs and is re-enabled at the end whether
            // or not the save succeeded.
            uploadButton.Enabled = false;
            LabelDoc labelDoc = (LabelDoc)dockPanel.ActiveDocument;
            // The label is saved before rendering; if the save fails, no image is made and nothing
            // is uploaded.
            bool saved = NorviTra.Hepler.Preview.Save(docManager, labelDoc.FileName, labelDoc.OpentFilePath, labelDoc);
            if (saved)
            {
                // The bitmap is sized to the picture area in pixels and filled white, so areas the
                // cards leave undrawn come out white, not transparent.
                Bitmap bitmap = new Bitmap(drawArea.PictureArea.AreaSize.Width, drawArea.PictureArea.AreaSize.Height);
                Graphics graphics = Graphics.FromImage(bitmap);
                graphics.FillRectangle(Brushes.White, new RectangleF(0, 0,
                    bitmap.Width, bitmap.Height));
                drawArea.GraphicsList.CardsDraw(graphics);
                // 保存图片文件
                bitmap.Save((AppDomain.CurrentDomain.BaseDirectory + Common.Globals.ScratchFolder + Path.GetFileNameWithoutExtension(labelDoc.FileName) + Common.Globals.PicExtension).Replace('\\', Path.DirectorySeparatorChar));
                graphics.Dispose();
                bitmap.Dispose();
                // Size is pixels times 8, divided by PageSetting.Note and then by the Dpi, in
                // decimal, and rounded by Convert.ToInt32. For example a width of 800 with Note 1
                // and Dpi 200 gives 6400 / 1 / 200 = 32.
                Size labelSize = new Size(Convert.ToInt32((decimal)(drawArea.PictureArea.AreaSize.Width * 8) / drawArea.PictureArea.PageSetting.Note / XmlDocumentHelper.Dpi),
                                    Convert.ToInt32((decimal)(drawArea.PictureArea.AreaSize.Height * 8) / drawArea.PictureArea.PageSetting.Note / XmlDocumentHelper.Dpi));
                //上传模板
                if (UploadTemplate.Upload(this, currentLanguage, Post.CloudUserid, labelDoc.FileName, labelSize))
                    MessageBoxEx.Show(this, MultiLingual.PublicLanguage._UploadSucceeded);
            }
            uploadButton.Enabled = true;
        }

        private void RunPanelsGuide()
        {
            StartPanelsGuide();
        }

        /// <summary>
        /// 游客注册，并检查 .NET Framework 版本
        /// </summary>
        private void RegisterVisitor()
        {
            try
            {
                // The signature starts empty and is filled only after the other fields are hashed.
                SignInHelper.Struct.VisitorLogin visitor = default(SignInHelper.Struct.VisitorLogin);
                visitor.signature = "";
                visitor.fun = VisitorFunction;
                visitor.requestType = VisitorRequestType;
                visitor.appId = CloudAppId;
                visitor.timestamp = SignInHelper.Public.GettimeStamp(DateTime.Now);
                // The tourist number joins the fixed prefix to the disk serial number read from
                // the registry helper, so the same machine sends the same number each time.
                visitor.tourist_num = TouristPrefix + RegistryAccess.RegistryHelper.ReadDiskSerialNumber();
                // A sorted dictionary gives the fields to be signed in key order, so the content
                // passed to GetSignContent does not depend on reflection order.
                IDictionary<string, string> signParams = new SortedDictionary<string, string>();
                foreach (System.Reflection.FieldInfo field in visitor.GetType().GetFields())
                {
                    // The field whose name matches SignFieldName is not signed with its own value;
                    // the secret key name and value take its place in the signed set.
                    if (field.Name == SignFieldName)
                        signParams.Add(SignKeyName, SignKeyValue);
                    else
                        signParams.Add(field.Name, field.GetValue(visitor).ToString());
                }
                // The signature is the SHA hash of the sorted content built from all fields, with
                // the key in place of the signature field.
                visitor.signature = SignInHelper.Public.SHA(SignInHelper.Public.GetSignContent(signParams));
                System.Collections.Specialized.NameValueCollection values = new System.Collections.Specialized.NameValueCollection();
                // The second pass posts every field, now including the computed signature; the
                // secret key entry is only in signParams and is not sent.
                foreach (System.Reflection.FieldInfo field in visitor.GetType().GetFields())
                {
                    values.Add(field.Name, field.GetValue(visitor).ToString());
                }
                WebClient client = new WebClient();
                // These ServicePointManager settings are process-wide, so later web requests from
                // this process also use TLS 1.2.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                client.Headers.Add(LanguageHeader, SignInHelper.LanguageAdmin.LanguageMappingTable(SignInHelper.LanguageAdmin._DefaultLanguage));
                // Any exception from building or sending the request is caught below and ignored,
                // so the version check after it always runs.
                client.UploadValues(VisitorServiceUrl, UploadMethod, values);
            }
            catch { }
            // The update prompt appears only when no installed version is newer than 4.5.2, whose
            // registry version is 4.5.51209.
            bool isNewer = IsInstalledNetFrameworkNewer("4.5.51209");
            if (!isNewer)
            {
                // The dialog gets the first two characters of currentLanguage, which must
                // therefore be at least two characters long.
                using (PublicTool.Forms.UpdateNetFramework updateNetFramework = new PublicTool.Forms.UpdateNetFramework(currentLanguage.Substring(0, 2)))
                {
                    updateNetFramework.StartPosition = FormStartPosition.CenterParent;
                    updateNetFramework.ShowDialog();
                }
            }
        }
        #endregion
    }
}
