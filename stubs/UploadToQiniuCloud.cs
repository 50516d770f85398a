// Stand-in for the cloud storage client (the product's Qiniu upload library, not available here):
// it sends the file to the server stand-in's storage (stubs/server), which keeps the bytes under the key.
using System;
using System.Net;
using Newtonsoft.Json;

namespace Tools
{
    public static class UploadToQiniuCloud
    {
        public class QiniuResult
        {
            public string key { get; set; }
        }

        /// <summary>
        /// Uploads filePath under key; null when the file is missing or the storage refuses it
        /// (an existing key without overwrite).
        /// </summary>
        public static QiniuResult UploadData(string key, string filePath, bool overwrite)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    string url = PublicTool.HeplerClass.Post.Url("storage/upload?key=" + Uri.EscapeDataString(key) + "&overwrite=" + overwrite.ToString().ToLower());
                    byte[] reply = client.UploadData(url, "POST", System.IO.File.ReadAllBytes(filePath));
                    return JsonConvert.DeserializeObject<QiniuResult>(System.Text.Encoding.UTF8.GetString(reply));
                }
            }
            catch (Exception ex)
            {
                SimpleLog.Log(ex.Message);
                return null;
            }
        }
    }
}
