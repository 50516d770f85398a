// Stand-in for the servers NorviTra talks to, which cannot be had here: the sign-in service, the
// member (billing) service, the template cloud and its file storage, and the printer-model/version
// list. One HttpListener on 127.0.0.1; it keeps what it is given (in memory) and answers from it.
// Billing always answers "not a member" unless a test sets a user's status through POST /test/member.
// Usage: mono StubServer.exe [port] [--models file.json] [--key secret]...   (port 8765 by default)
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace StubServer
{
    class User
    {
        public string Id, Account, Password, Email = "", Phone = "", Token, Status = "0";
        public long ExpireTime;
    }

    class Program
    {
        // The app keys the clients sign with: the sign-in forms get theirs from MainForm
        // (StringTable id 4674, whose marker stands for itself), Post the appKey of data/Settings.xml.
        static readonly List<string> keys = new List<string> { "#4674", "norvitra-app-key" };
        static readonly Dictionary<string, User> users = new Dictionary<string, User>();
        static readonly Dictionary<string, byte[]> storage = new Dictionary<string, byte[]>();
        static readonly List<JObject> folders = new List<JObject>();
        static readonly List<JObject> templates = new List<JObject>();
        static readonly List<JObject> community = new List<JObject>();
        static JArray models = new JArray();
        static readonly object sync = new object();

        static void Main(string[] args)
        {
            int port = 8765;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--models")
                    models = JArray.Parse(File.ReadAllText(args[++i]));
                else if (args[i] == "--key")
                    keys.Add(args[++i]);
                else
                    port = int.Parse(args[i]);
            }
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("StubServer listening on http://127.0.0.1:" + port + "/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                System.Threading.ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        static void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            byte[] reply;
            string type = "application/json; charset=utf-8";
            int status = 200;
            try
            {
                byte[] body;
                using (MemoryStream ms = new MemoryStream())
                {
                    request.InputStream.CopyTo(ms);
                    body = ms.ToArray();
                }
                string path = request.Url.AbsolutePath.TrimEnd('/');
                NameValueCollection form = request.HttpMethod == "POST" && path != "/storage/upload" && path != "/api/printers"
                    ? HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body)) : new NameValueCollection();
                string baseUrl = "http://" + request.Url.Authority + "/";
                lock (sync)
                {
                    if (path.StartsWith("/avatar/"))
                    {
                        type = "image/png";
                        reply = Avatar(path.Substring(8));
                    }
                    else if (path.StartsWith("/storage/") && request.HttpMethod == "GET")
                    {
                        string key = Uri.UnescapeDataString(path.Substring(9));
                        type = "application/octet-stream";
                        if (!storage.TryGetValue(key, out reply))
                        {
                            status = 404;
                            reply = new byte[0];
                        }
                    }
                    else
                    {
                        JObject json = Route(path, request, form, body, baseUrl, ref status);
                        reply = Encoding.UTF8.GetBytes(json.ToString(Formatting.None));
                    }
                }
            }
            catch (Exception ex)
            {
                status = 500;
                reply = Encoding.UTF8.GetBytes(new JObject { ["code"] = 500, ["message"] = ex.Message }.ToString());
            }
            try
            {
                context.Response.StatusCode = status;
                context.Response.ContentType = type;
                context.Response.ContentLength64 = reply.Length;
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
            }
        }

        static JObject Route(string path, HttpListenerRequest request, NameValueCollection form, byte[] body, string baseUrl, ref int status)
        {
            switch (path)
            {
                case "/api/user":
                    return SignIn(form, baseUrl);
                case "/api/printers":
                    if (request.HttpMethod == "POST")
                        models.Add(JObject.Parse(Encoding.UTF8.GetString(body)));
                    return new JObject { ["code"] = 200, ["message"] = "", ["data"] = models };
                case "/storage/upload":
                    {
                        string key = request.QueryString["key"];
                        if (string.IsNullOrEmpty(key) || (storage.ContainsKey(key) && request.QueryString["overwrite"] != "true"))
                        {
                            status = 409;
                            return new JObject { ["error"] = "file exists" };
                        }
                        storage[key] = body;
                        return new JObject { ["key"] = key, ["hash"] = Hex(MD5.Create().ComputeHash(body)) };
                    }
                case "/test/member":
                    {
                        User user = users.Values.FirstOrDefault(u => u.Id == form["id"]);
                        if (user == null)
                            return Code(404, "no such user");
                        user.Status = form["status"];
                        user.ExpireTime = long.Parse(form["expire_time"] ?? "0");
                        return Code(200, "");
                    }
            }
            if (!path.StartsWith("/api/member/") && !path.StartsWith("/api/cloud/"))
            {
                status = 404;
                return Code(404, "not found");
            }
            if (!keys.Any(k => Sha1(Hex(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(form["appid"] + form["time_stamp"] + k)))) == form["signature"]))
                return Code(401, "signature mismatch");
            string userId = form["UserID"] ?? form["id"];
            User owner = users.Values.FirstOrDefault(u => u.Id == userId);
            switch (path)
            {
                case "/api/member/status":
                    if (owner == null)
                        return Code(404, "no such user");
                    return new JObject { ["code"] = 200, ["message"] = "", ["data"] = new JObject { ["status"] = owner.Status, ["expire_time"] = owner.ExpireTime } };
                case "/api/cloud/community":
                    return new JObject { ["code"] = 200, ["message"] = "", ["data"] = new JArray(community) };
            }
            if (owner == null)
                return Code(404, "no such user");
            switch (path)
            {
                case "/api/cloud/folders":
                    return new JObject { ["code"] = 200, ["message"] = "", ["data"] = new JArray(folders.Where(f => (string)f["user"] == userId)) };
                case "/api/cloud/addfolder":
                    {
                        if (string.IsNullOrWhiteSpace(form["name"]))
                            return Code(400, "name missing");
                        if (folders.Any(f => (string)f["user"] == userId && (string)f["name"] == form["name"]))
                            return Code(405, "folder exists");
                        JObject folder = new JObject { ["id"] = Guid.NewGuid().ToString("N"), ["name"] = form["name"], ["user"] = userId };
                        folders.Add(folder);
                        return new JObject { ["code"] = 200, ["message"] = "", ["data"] = folder };
                    }
                case "/api/cloud/addfile":
                case "/api/cloud/coverfile":
                    {
                        JObject folder = folders.FirstOrDefault(f => (string)f["user"] == userId && (string)f["id"] == form["fileID"]);
                        if (folder == null)
                            return Code(404, "no such folder");
                        if (!storage.ContainsKey(form["key"] ?? "") || !storage.ContainsKey(form["markkey"] ?? ""))
                            return Code(404, "file not uploaded");
                        JObject existing = templates.FirstOrDefault(t => (string)t["folder"] == form["fileID"] && (string)t["name"] == form["current_template"]);
                        if (path == "/api/cloud/addfile" && existing != null)
                            return Code(405, "a template of that name is already in the folder");
                        if (path == "/api/cloud/coverfile" && existing == null)
                            return Code(404, "no template of that name in the folder");
                        JObject template = existing ?? new JObject { ["id"] = Guid.NewGuid().ToString("N"), ["user"] = userId };
                        template["name"] = form["current_template"];
                        template["folder"] = form["fileID"];
                        template["folderName"] = folder["name"];
                        template["key"] = form["key"];
                        template["markkey"] = form["markkey"];
                        template["width"] = form["label_width"];
                        template["height"] = form["label_hight"];
                        template["lang"] = form["currentlang"];
                        if (existing == null)
                            templates.Add(template);
                        return Code(200, "");
                    }
                case "/api/cloud/templates":
                    return new JObject { ["code"] = 200, ["message"] = "", ["data"] = new JArray(templates.Where(t => (string)t["user"] == userId)) };
                case "/api/cloud/share":
                    {
                        JObject template = templates.FirstOrDefault(t => (string)t["user"] == userId && (string)t["id"] == form["id"]);
                        if (template == null)
                            return Code(404, "no such template");
                        community.RemoveAll(c => (string)c["id"] == (string)template["id"]);
                        JObject shared = (JObject)template.DeepClone();
                        shared.Remove("folder");
                        shared.Remove("folderName");
                        shared["user"] = owner.Account;
                        community.Add(shared);
                        return Code(200, "");
                    }
            }
            status = 404;
            return Code(404, "not found");
        }

        static JObject SignIn(NameValueCollection form, string baseUrl)
        {
            SortedDictionary<string, string> map = new SortedDictionary<string, string>();
            foreach (string name in form.AllKeys)
                if (name != "appKey" && name != "Secret")
                    map[name] = form[name];
            map["signature"] = "";
            bool signed = keys.Any(k =>
            {
                map["appKey"] = k;
                return Sha1(string.Join("&", map.Select(p => p.Key + "=" + p.Value))) == form["signature"];
            });
            if (!signed)
                return Fail("signature mismatch");
            if (form["fun"] == "login")
            {
                string account = form["accountType"] == "0" ? form["email"] : form["phone"];
                string password = form["password"] ?? "";
                bool valid = form["accountType"] == "0"
                    ? Regex.IsMatch(account ?? "", @"^[\w.+-]+@[\w-]+(\.[\w-]+)+$")
                    : Regex.IsMatch(account ?? "", @"^\+?\d{7,15}$");
                if (!valid)
                    return Fail("the account is neither an e-mail address nor a phone number");
                if (password.Length < 6 || password.Length > 16)
                    return Fail("the password must have 6 to 16 characters");
                User user;
                if (!users.TryGetValue(account, out user))
                {
                    user = new User { Id = "u" + (users.Count + 1), Account = account, Password = password };
                    if (form["accountType"] == "0")
                        user.Email = account;
                    else
                        user.Phone = account;
                    users[account] = user;
                }
                else if (user.Password != password)
                {
                    return Fail("wrong password");
                }
                user.Token = Guid.NewGuid().ToString("N");
                return UserReply(user, baseUrl);
            }
            if (form["fun"] == "getuserinfo")
            {
                User user = users.Values.FirstOrDefault(u => u.Id == form["userId"]);
                return user == null ? Fail("no such user") : UserReply(user, baseUrl);
            }
            return Fail("'" + form["fun"] + "' is not offered by this server");
        }

        static JObject UserReply(User user, string baseUrl)
        {
            string name = user.Email != "" ? user.Email.Substring(0, user.Email.IndexOf('@')) : user.Phone;
            return new JObject
            {
                ["Success"] = "true",
                ["ResultCode"] = "1",
                ["Reason"] = "",
                ["data"] = new JObject
                {
                    ["userid"] = user.Id,
                    ["username"] = name,
                    ["nickname"] = name,
                    ["email"] = user.Email,
                    ["phone"] = user.Phone,
                    ["token"] = user.Token,
                    ["head_pic"] = baseUrl + "avatar/" + user.Id + ".png"
                }
            };
        }

        static byte[] Avatar(string file)
        {
            string id = Path.GetFileNameWithoutExtension(file);
            User user = users.Values.FirstOrDefault(u => u.Id == id);
            string letter = user == null ? "?" : user.Account.Substring(0, 1).ToUpper();
            using (Bitmap bitmap = new Bitmap(64, 64))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Font font = new Font(FontFamily.GenericSansSerif, 28, FontStyle.Bold))
            using (MemoryStream ms = new MemoryStream())
            {
                g.Clear(Color.FromArgb(0, 53, 145));
                SizeF size = g.MeasureString(letter, font);
                g.DrawString(letter, font, Brushes.White, (64 - size.Width) / 2, (64 - size.Height) / 2);
                bitmap.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        static JObject Code(int code, string message)
        {
            return new JObject { ["code"] = code, ["message"] = message };
        }

        static JObject Fail(string reason)
        {
            return new JObject { ["Success"] = "false", ["ResultCode"] = "0", ["Reason"] = reason };
        }

        static string Sha1(string text)
        {
            return Hex(SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(text)));
        }

        static string Hex(byte[] bytes)
        {
            return string.Concat(bytes.Select(b => b.ToString("x2")));
        }
    }
}
