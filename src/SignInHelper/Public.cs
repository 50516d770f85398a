using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace SignInHelper
{
    /// <summary>
    /// The signed-in user, the sign-in service address and the signing helpers.
    /// </summary>
    public class Public
    {
        public static string userId = "";
        public static string head_pic = "";
        public static string token = "";
        public static string userName = "";
        public static string email = "";
        public static string phone = "";

        /// <summary>
        /// After a failed request the forms set this and try again over plain http.
        /// </summary>
        public static bool IShttp = false;

        public static string urlRegister
        {
            get { return MultiLingual.Default.ServerUrl.TrimEnd('/') + "/api/user"; }
        }

        public static string GeturlRegister
        {
            get
            {
                string url = urlRegister;
                return IShttp ? "http://" + url.Substring(url.IndexOf("://") + 3) : url;
            }
        }

        public static bool IsEmail(string text)
        {
            return text != null && Regex.IsMatch(text, @"^[\w.+-]+@[\w-]+(\.[\w-]+)+$");
        }

        public static bool IsPhoneNumber(string text)
        {
            return text != null && Regex.IsMatch(text, @"^\+?\d{7,15}$");
        }

        public static string GettimeStamp(DateTime time)
        {
            return ((long)(time.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
        }

        public static string SHA(string text)
        {
            using (SHA1 sha = SHA1.Create())
                return Hash(sha, text);
        }

        /// <summary>
        /// The algorithm's hash of the text's UTF-8 bytes, in lower-case hex.
        /// </summary>
        public static string Hash(HashAlgorithm algorithm, string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in algorithm.ComputeHash(Encoding.UTF8.GetBytes(text)))
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }

        /// <summary>
        /// key=value pairs joined by '&amp;' in the dictionary's own order.
        /// </summary>
        public static string GetSignContent(IDictionary<string, string> parameters)
        {
            List<string> pairs = new List<string>();
            foreach (KeyValuePair<string, string> pair in parameters)
                pairs.Add(pair.Key + "=" + pair.Value);
            return string.Join("&", pairs);
        }
    }
}
