/*
 * Shows an email sign-in dialog and returns the result through out parameters. The caller's
 * language name, given either as a code or as a Chinese display name, is first mapped to a code;
 * any result other than English or Simplified Chinese falls back to English. The app key, app id,
 * background colour and language are then written into shared static settings before the dialog is
 * created. When the dialog closes with OK, the account details are read back from the static
 * Struct and Public members.
 */
using SignInEmail.Forms;
using SignInHelper;
using System;
using System.Windows.Forms;
using System.Drawing;
using Yaowi.Common.Enums;
using Yaowi.Common.Languages;
using System.Resources;

namespace SignInAdapter
{
    class EmailSignIn
    {
        #region 方法

        /// <summary>
        ///     登陆账户
        /// </summary>
        /// <param name="languageName">界面语言</param>
        /// <param name="appKey">验证码</param>
        /// <param name="appId">应用id</param>
        /// <param name="backgroundColor">背景颜色</param>
        /// <param name="accountNumber">账户ID</param>
        /// <param name="userId">用户ID</param>
        /// <param name="iconUrl">用户头像</param>
        /// <param name="accountType">账户类型</param>
        /// <param name="email">邮箱</param>
        /// <param name="appToken">TOKEN缓存</param>
        /// <param name="userName">用户名</param>
        /// <returns> 登陆成功返回true </returns>
        public static
            bool
            SignInWithEmail(
                  string languageName
                , string appKey
                , string appId
                , System.Drawing.Color backgroundColor
                , out string accountNumber
                , out string userId
                , out string iconUrl
                , out string accountType
                , out string email
                , out string appToken
                , out string userName
                )
        {
            string language = languageName;
            // Maps each recognised value to its code and keeps an unknown value as it is; for
            // example "中文_繁体" becomes "zh_TW", which the next check then turns into "en".
            switch (languageName)
            {
                case "en":
                case "英语_美国":
                    {
                        language = "en";
                        break;
                    }
                case "cn":
                case "中文_简体":
                    {
                        language = "cn";
                        break;
                    }
                case "zh_HK":
                case "中文_香港":
                    {
                        language = "zh_HK";
                        break;
                    }
                case "zh_TW":
                case "中文_繁体":
                    {
                        language = "zh_TW";
                        break;
                    }
                case "fr":
                case "法语_法国":
                    {
                        language = "fr";
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            // Only "en" and "cn" pass this check, so the zh_HK, zh_TW and fr cases above and any
            // unknown name all end up as "en".
            language = (language == "en" || language == "cn") ? language : "en";
            // C# requires every out parameter to be assigned before any return, including the
            // cancel and exception paths, so all of them start empty.
            accountNumber = string.Empty; userId = string.Empty; iconUrl = string.Empty; accountType = string.Empty; email = string.Empty; appToken = string.Empty; userName = string.Empty;

            try
            {
                // These are written before the dialog is created, so any code in it that reads
                // these static values sees this call's values.
                Struct.appKey = appKey;
                Struct.appId = appId;
                Struct.BackgroundColor = backgroundColor;
                LanguageAdmin._DefaultLanguage = language;

                // The using block disposes the dialog on both returns; a form shown with
                // ShowDialog is not disposed when it closes.
                using (EmailFormLogIn view = new EmailFormLogIn())
                {
                    view.StartPosition = FormStartPosition.CenterParent;
                    if (view.ShowDialog() == DialogResult.OK)
                    {
                        accountNumber = Struct.accountNumber;
                        userId = Public.userId;
                        iconUrl = Public.head_pic;
                        appToken = Public.token;
                        // accountType is returned empty even when sign-in succeeds.
                        accountType = "";
                        userName = Public.userName;
                        email = Public.email;
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, from setting up, showing the dialog or reading the results, is
                // reported as a failed sign-in and is not rethrown.
                return false;
            }
        }
        #endregion
    }
}
