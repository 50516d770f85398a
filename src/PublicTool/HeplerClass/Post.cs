/*
 * Supplies the cloud server's addresses and signs form posts sent to it. Every address is built on
 * demand from MultiLingual.Default.ServerUrl through Url, and the app id and key are also read
 * from MultiLingual.Default on each access. Sign adds a time stamp, the app id and a signature to
 * a NameValueCollection. The signature is SignInHelper.Public's SHA of an MD5 hash taken over the
 * app id, the time stamp and the app key. CloudReply and NewRoot only hold reply values, Update
 * makes parts of upload names, and HttpDown saves a URL to a file and logs any failure through
 * SimpleLog.
 */
using System;
using System.Collections.Specialized;
using System.Security.Cryptography;

namespace PublicTool.HeplerClass
{
    /// <summary>
    /// The cloud user, the member and template-cloud addresses and the request signing.
    /// </summary>
    public class Post
    {
        /// <summary>
        /// Shared by all callers and starts empty; nothing in this class changes it.
        /// </summary>
        public static string CloudUserid { get; set; } = string.Empty;

        /// <summary>
        /// Read through on every access, so a change to MultiLingual.Default is seen by the next
        /// request.
        /// </summary>
        public static string appID
        {
            get { return MultiLingual.Default.AppID; }
        }

        public static string appKey
        {
            get { return MultiLingual.Default.AppKey; }
        }

        public static string webURL
        {
            get { return MultiLingual.Default.ServerUrl; }
        }

        public static string GetMemberStatus
        {
            get { return Url("api/member/status"); }
        }

        public static string urlCloudTemplateAddFile
        {
            get { return Url("api/cloud/addfile"); }
        }

        public static string urlCloudTemplateCoverFile
        {
            get { return Url("api/cloud/coverfile"); }
        }

        public static string Url(string path)
        {
            // TrimEnd drops every trailing slash from the server address, so an address ending in
            // one or more slashes and one ending in none give the same result, with exactly one
            // slash before path; path itself is appended as given.
            return MultiLingual.Default.ServerUrl.TrimEnd('/') + "/" + path;
        }

        public static string GettimeStamp(DateTime time)
        {
            return SignInHelper.Public.GettimeStamp(time);
        }

        public static string SHA(string text)
        {
            return SignInHelper.Public.SHA(text);
        }

        public static string GetStringMd5(string appid, string timeStamp, string appKey)
        {
            // A new MD5 instance is made and disposed on each call; the three parts are joined
            // with no separator, in the order app id, time stamp, key.
            using (MD5 md5 = MD5.Create())
                return SignInHelper.Public.Hash(md5, appid + timeStamp + appKey);
        }

        /// <summary>
        /// Adds the request signature to the form values: every public field of PostStruct, under
        /// its own name, signed from a fresh time stamp, the app id and the app key.
        /// </summary>
        public static void Sign(NameValueCollection values)
        {
            PostStruct sStruct = new PostStruct();
            // The time stamp and app id are set before the signature because the signature is
            // computed from them.
            sStruct.time_stamp = GettimeStamp(DateTime.Now);
            sStruct.appid = appID;
            sStruct.signature = SHA(GetStringMd5(sStruct.appid, sStruct.time_stamp, appKey));
            // All three fields are set by now, so ToString never meets a null. Add appends rather
            // than replaces, so signing the same collection twice leaves two comma-joined values
            // under each name.
            foreach (var item in sStruct.GetType().GetFields())
                values.Add(item.Name, item.GetValue(sStruct).ToString());
        }

        public struct PostStruct
        {
            public string time_stamp, appid, signature;
        }

        public class CloudReply
        {
            public int code { get; set; }
            public string message { get; set; }
        }

        public class NewRoot
        {
            public class Root1
            {
                public int code { get; set; }
                public Data data { get; set; }
            }

            public class Data
            {
                public string status { get; set; }
                public long expire_time { get; set; }
            }
        }
    }

    /// <summary>
    /// Builds the storage names of uploaded files.
    /// </summary>
    public static class Update
    {
        public static string GettimeStamp()
        {
            // Whole milliseconds since the Unix epoch, in UTC; the cast drops the fraction, so 1.9
            // ms after the epoch gives "1".
            return ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds).ToString();
        }

        public static string GetRandomByGuid()
        {
            // Format "N" gives 32 hex digits without hyphens; only the first 8 are kept.
            return Guid.NewGuid().ToString("N").Substring(0, 8);
        }
    }

    public static class HttpDown
    {
        /// <summary>
        /// Downloads url into fileName; false when the download fails.
        /// </summary>
        public static bool HttpDownload(string url, string fileName)
        {
            // Any exception, such as a bad URL or an unwritable path, is caught; only its message
            // is logged and the caller just sees false.
            try
            {
                using (System.Net.WebClient client = new System.Net.WebClient())
                    client.DownloadFile(url, fileName);
                return true;
            }
            catch (Exception ex)
            {
                SimpleLog.Log(ex.Message);
                return false;
            }
        }
    }
}
