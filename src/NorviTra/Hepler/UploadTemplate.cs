/*
 * Uploads a label template to cloud storage and registers it with a cloud template service. After
 * the user picks a destination folder, the background picture and the personalization file from
 * the scratch folder are each uploaded under a fresh key. The returned keys, user, template name,
 * label size, language and chosen folder id are signed and posted to the add-file endpoint. A 405
 * reply asks the user whether to re-post the same form to the cover endpoint, and true is returned
 * only on a 200 reply from either post.
 */
using NorviTra.Hepler;
using MultiLingual;
using Newtonsoft.Json;
using PublicTool.Forms;
using PublicTool.HeplerClass;
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Tools;

namespace NorviTra.Hepler
{
    public class UploadTemplate
    {
        /// <summary>
        /// 上传云模板
        /// </summary>
        /// <param name="fm">调用的窗口</param>
        /// <param name="currentlang">语言</param>
        /// <param name="userid">用户</param>
        /// <param name="imagename">模板名字</param>
        /// <param name="size">标签大小</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Upload(Form fm, string currentlang, string userid, string imagename, Size size)
        {
            // Any exception from the dialog, the uploads, the web request or the JSON parsing ends
            // in the upload-failed message and yields false.
            try
            {
                //模板路径
                string sFilepath = AppDomain.CurrentDomain.BaseDirectory + Common.Globals.ScratchFolder + Path.GetFileNameWithoutExtension(imagename) + Common.Globals.PicExtension;    //背景模板

                // Both local paths share the template's base name and differ only by extension, so
                // an imagename of "a.png" maps to "a" plus each extension in the scratch folder.
                string sMarkFile = AppDomain.CurrentDomain.BaseDirectory + Common.Globals.ScratchFolder + Path.GetFileNameWithoutExtension(imagename) + MultiLingual.Default.Suffix; //个性化模板

                // The dialog supplies FGuid, which is sent as fileID. Cancelling it skips
                // everything and returns false with no message.
                using (var sFolderDialog = new SelectFolderDialog(currentlang, userid))
                {
                    sFolderDialog.StartPosition = FormStartPosition.CenterParent;
                    if (sFolderDialog.ShowDialog() == DialogResult.OK)
                    {
                        // The remote key is a timestamp plus a GUID, so each upload gets a new
                        // name regardless of the local file name.
                        Tools.UploadToQiniuCloud.QiniuResult sRetFilepath = Tools.UploadToQiniuCloud.UploadData(PublicTool.HeplerClass.Update.GettimeStamp() + PublicTool.HeplerClass.Update.GetRandomByGuid() + ".net", sFilepath, false);

                        // A null result counts as failure, and the personalization file is then
                        // never uploaded.
                        if (sRetFilepath == null)
                        {
                            MessageBox.Show(PublicLanguage._UploadFailed);
                            return false;
                        }

                        Tools.UploadToQiniuCloud.QiniuResult sRetMarkFile = Tools.UploadToQiniuCloud.UploadData(PublicTool.HeplerClass.Update.GettimeStamp() + PublicTool.HeplerClass.Update.GetRandomByGuid() + MultiLingual.Default.Suffix, sMarkFile, false);

                        if (sRetMarkFile == null)
                        {
                            MessageBox.Show(PublicLanguage._UploadFailed);
                            return false;
                        }

                        //获取json
                        WebClient webClient = new WebClient();
                        webClient.Headers.Add("currentlang", currentlang);
                        NameValueCollection nvcFormData = new NameValueCollection();
                        nvcFormData["UserID"] = userid;
                        nvcFormData["current_template"] = Path.GetFileNameWithoutExtension(imagename);
                        nvcFormData["label_width"] = size.Width.ToString();
                        nvcFormData["label_hight"] = size.Height.ToString();
                        // Any value other than "zh" or "JP" maps to "en-us", and the comparison is
                        // case-sensitive, so "jp" gives "en-us".
                        nvcFormData["currentlang"] = currentlang == "zh" ? "zh-cn" : (currentlang == "JP" ? "ja-jp" : "en-us");
                        nvcFormData["key"] = sRetFilepath.key;
                        nvcFormData["markkey"] = sRetMarkFile.key;
                        nvcFormData["fileID"] = sFolderDialog.FGuid;
                        nvcFormData["cover"] = "zh-cn";

                        // Signing happens after every field is set. The cover post reuses this
                        // same signed collection, so the fields must not change in between.
                        Post.Sign(nvcFormData);

                        byte[] retBytes = webClient.UploadValues(Post.urlCloudTemplateAddFile, "POST", nvcFormData);

                        string retString = Encoding.UTF8.GetString(retBytes);

                        var sReply = JsonConvert.DeserializeObject<Post.CloudReply>(retString);

                        // Only code 200 is success. A 405 leads to a yes/no prompt, and answering
                        // No returns false silently.
                        if (sReply != null && sReply.code == 200)
                            return true;
                        else if (sReply != null && sReply.code == 405)
                        {
                            if (DialogResult.Yes == MessageBoxEx.Show(fm, PublicLanguage._FileCobertura, "",
                                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                // The same client and signed form are sent again, this time to the
                                // cover endpoint.
                                retBytes = webClient.UploadValues(Post.urlCloudTemplateCoverFile, "POST", nvcFormData);

                                retString = Encoding.UTF8.GetString(retBytes);

                                var sCoverReply = JsonConvert.DeserializeObject<Post.CloudReply>(retString);
                                // On failure the server's message is shown, or the generic
                                // upload-failed text when the reply did not parse.
                                if (sCoverReply != null && sCoverReply.code == 200)
                                    return true;
                                else
                                    MessageBoxEx.Show(fm, sCoverReply == null ? PublicLanguage._UploadFailed : sCoverReply.message);
                            }
                        }
                        else
                            MessageBoxEx.Show(fm, sReply == null ? PublicLanguage._UploadFailed : sReply.message);
                    }

                }
            }
            catch (Exception)
            {
                // The exception detail is discarded, and only the generic message is shown.
                MessageBox.Show(PublicLanguage._UploadFailed);
            }

            // Reached on cancel, a declined overwrite, a non-success reply or an exception.
            return false;
        }
    }
}
