/*
 * Posts signed form values to the template cloud and parses the UTF-8 reply as JSON, downloads a
 * template's two stored files into one local folder, and adds fixed-size buttons to the cloud
 * forms. In Send, signing runs before the upload.
 */
using Newtonsoft.Json.Linq;
using PublicTool.HeplerClass;
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace PublicTool.Forms
{
    /// <summary>
    /// Signed posts to the template cloud, shared by the cloud forms.
    /// </summary>
    static class CloudRequest
    {
        public static JObject Send(string path, NameValueCollection values)
        {
            // Sign runs before UploadValues, so anything it adds to values is posted with them.
            Post.Sign(values);
            using (WebClient client = new WebClient())
                return JObject.Parse(Encoding.UTF8.GetString(client.UploadValues(Post.Url(path), "POST", values)));
        }

        /// <summary>
        /// Downloads a template's label file (and its picture beside it) into the cloud folder;
        /// returns the label file's path.
        /// </summary>
        public static string Download(JToken template)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory + "CloudTemplates" + Path.DirectorySeparatorChar;
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(folder);
            // The template's name is used as it stands, so name "shop" gives
            // CloudTemplates\shop.net and shop plus the language suffix.
            string name = folder + (string)template["name"];
            using (WebClient client = new WebClient())
            {
                // Escaping keeps each key one path segment after "storage/".
                client.DownloadFile(Post.Url("storage/" + Uri.EscapeDataString((string)template["key"])), name + ".net");
                client.DownloadFile(Post.Url("storage/" + Uri.EscapeDataString((string)template["markkey"])), name + MultiLingual.Default.Suffix);
            }
            // The returned path is the second file downloaded.
            return name + MultiLingual.Default.Suffix;
        }

        public static Button AddButton(Control parent, string text, int x, int y, EventHandler click)
        {
            // Every button is 90 by 28 pixels; the caller chooses its position.
            Button button = new Button { Text = text, Location = new System.Drawing.Point(x, y), Size = new System.Drawing.Size(90, 28) };
            button.Click += click;
            parent.Controls.Add(button);
            return button;
        }
    }
}
