/*
 * Holds shared sign-in settings as static fields that any code may change, plus one plain struct
 * per kind of sign-in request; callers fill in a struct's fields before it is sent.
 */
using System.Drawing;

namespace SignInHelper
{
    /// <summary>
    /// The sign-in settings and the request structs the sign-in forms post field by field.
    /// Every field starts non-null, since each one is posted with ToString().
    /// </summary>
    public class Struct
    {
        public static string appKey = "";
        public static string appId = "";
        /// <summary>
        /// The same blue as the title bar of iDPRTFormBase1.
        /// </summary>
        public static Color BackgroundColor = Color.FromArgb(0, 53, 145);
        public static string accountNumber = "";

        public struct SignInEmail
        {
            /// <summary>
            /// These initializers run only through the explicit parameterless constructor;
            /// default(SignInEmail) or an array element skips it and leaves every string null.
            /// </summary>
            public string phone = "", signature = "", requestType = "", fun = "", appId = "", email = "", accountType = "", password = "", timestamp = "";
            public static readonly string appKey = "";
            public SignInEmail() { }
        }

        public struct SignIn
        {
            public string phone = "", signature = "", requestType = "", fun = "", appId = "", accountType = "", password = "", timestamp = "";
            public static readonly string appKey = "";
            public SignIn() { }
        }

        public struct GetUserInfo
        {
            public string fun = "", requestType = "", appId = "", timestamp = "", userId = "", signature = "";
            public static readonly string appKey = "";
            public GetUserInfo() { }
        }

        public struct ResetPassword
        {
            public string signature = "", requestType = "", fun = "", appId = "", email = "", code = "", accountType = "", newPwd = "", phone = "", timestamp = "";
            public static readonly string Secret = "";
            public ResetPassword() { }
        }

        public struct MailboxVerification
        {
            public string signature = "", requestType = "", fun = "", appId = "", email = "", timestamp = "";
            /// <summary>
            /// Has no initializer, so it starts at 0.
            /// </summary>
            public int event_;
            public static readonly string Secret = "";
            public MailboxVerification() { }
        }

        public struct VerificationCode
        {
            public string signature = "", requestType = "", fun = "", appId = "", smsType = "", phone = "", timestamp = "";
            public static readonly string Secret = "";
            public VerificationCode() { }
        }

        public struct Register
        {
            /// <summary>
            /// Unlike the structs above, Register has no initializers: new Register() leaves every
            /// string null and every int 0, so each field must be set before it is turned into
            /// text.
            /// </summary>
            public string signature, requestType, fun, appId, userName, password, phone, address, email, thirdType, code, ip, head_pic, province, city, trade, customTrade, timestamp;
            public int userType, accountType, source;
        }

        public struct VisitorLogin
        {
            /// <summary>
            /// Likewise, every field starts null.
            /// </summary>
            public string signature, fun, requestType, appId, timestamp, tourist_num;
        }
    }
}
