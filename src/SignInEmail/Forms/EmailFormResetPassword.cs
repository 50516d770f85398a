/*
 * Runs a borderless dialog where a user asks for a verification code by email or phone and then
 * sets a new password. The constructor fixes the UI culture, builds and localizes the controls,
 * and InitRequests fills three request structs with fixed fields and puts gray placeholder text in
 * the boxes. As the user types, TextChanged handlers copy the code and password into the reset
 * request. Each button fills the matching struct, signs it by reflecting its public fields into a
 * sorted map, and POSTs the fields as form values, with the reply parsed as JSON. A successful
 * code request starts a 60-second countdown thread that blocks re-sending through the button's
 * Tag.
 */
using MultiLingual;
using Newtonsoft.Json;
using SignInHelper;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace SignInEmail.Forms
{
    public class EmailFormResetPassword : Form
    {
        #region Variable declaration
        /// <summary>
        /// Body of the new-password request; newPwd and code are kept current by the TextChanged
        /// handlers, while the account fields, timestamp and signature are filled just before
        /// sending.
        /// </summary>
        private Struct.ResetPassword resetPassword;
        /// <summary>
        /// Request that sends a code to an email address; its event_ field goes out under the key
        /// "event".
        /// </summary>
        private Struct.MailboxVerification mailboxVerification;
        private Struct.VerificationCode verificationCode;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelExit;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.TextBox textBoxAccount;
        private System.Windows.Forms.Panel panelPasswordIcon;
        private System.Windows.Forms.Button buttonChangePassword;
        private System.Windows.Forms.TextBox textBoxConfirmPassword;
        private System.Windows.Forms.Button buttonGetRegiste;
        private System.Windows.Forms.TextBox textBoxVerificationCode;
        private System.Windows.Forms.Panel panelAccount;
        private System.Windows.Forms.Panel panelAccountIcon;
        private System.Windows.Forms.Panel panelVerificationCode;
        private System.Windows.Forms.Panel panelVerificationCodeIcon;
        private System.Windows.Forms.Panel panelPassword;
        private System.Windows.Forms.Panel panelConfirmPassword;
        private System.Windows.Forms.Panel panelConfirmPasswordIcon;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Panel panelMain;
        #endregion
        #region Constructor
        public EmailFormResetPassword()
        {
            // Set before InitializeComponent because ApplyResources reads CurrentUICulture, so the
            // designer resources load in this language.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(LanguageAdmin._DefaultLanguage);
            InitializeComponent();
            Localization.RefreshFormLanguage(this);
            // Chained assignment gives all three the single Struct.BackgroundColor, overriding the
            // red set in the designer code.
            buttonGetRegiste.FlatAppearance.MouseDownBackColor = button2.FlatAppearance.MouseDownBackColor = buttonChangePassword.BackColor = Struct.BackgroundColor;
            // Must follow InitializeComponent, since InitRequests writes into the text boxes it
            // creates.
            InitRequests();
            this.ShowInTaskbar = false;
        }
        #endregion

        #region event
        private void Exit_Click(object sender, EventArgs e)
        {
            Dispose();
            this.Close();
        }
        /// <summary>
        /// Checks run in order and stop at the first failure: code, then password length, then
        /// match, then account kind; only after all pass is a request sent.
        /// </summary>
        private void buttonChangePassword_Click(object sender, EventArgs e)
        {
            try
            {
                if (resetPassword.code != textBoxVerificationCode.Text)
                {
                    MessageBox.Show(PublicLanguage._ErrorVerificationCode);
                    return;
                }
                // newPwd holds whichever password box changed last, so the 6 to 16 range is
                // inclusive on that text: 5 characters fail, 6 and 16 pass, 17 fail.
                if (resetPassword.newPwd.Length < 6 || resetPassword.newPwd.Length > 16)
                {
                    MessageBox.Show(PublicLanguage._Plsbb);
                    return;
                }
                if (textBoxPassword.Text != textBoxConfirmPassword.Text)
                {
                    MessageBox.Show(PublicLanguage._PasswordsDiffer);
                    return;
                }
                string content = "";
                // The suffix is stripped before classifying, and email is tested first, so text
                // that passed both tests would take the email path.
                if (Public.IsEmail(textBoxAccount.Text.Replace("@NorviTraEmail.com", "")))
                {
                    // accountType "2" marks an email account and "1" a phone account, matching the
                    // values set up in InitRequests.
                    resetPassword.accountType = "2";
                    resetPassword.email = textBoxAccount.Text.Replace("@NorviTraEmail.com", "");
                    // ServicePointManager settings are process-wide, so they also apply to any
                    // later HTTP request in the program.
                    ServicePointManager.Expect100Continue = true;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    resetPassword.timestamp = Public.GettimeStamp(DateTime.Now);
                    // Cleared so the signature from an earlier attempt is not hashed into the new
                    // one, because the loop below also reads the signature field.
                    resetPassword.signature = "";
                    // SortedDictionary orders the entries by key, so the signed string does not
                    // depend on field declaration order; Add throws on a repeated key.
                    IDictionary<string, string> map = new SortedDictionary<string, string>();
                    foreach (FieldInfo fi in resetPassword.GetType().GetFields())
                    {
                        // The Secret field's own value is not hashed; the map carries the key
                        // appKey with Struct.appKey in its place.
                        if (fi.Name == "Secret")
                        {
                            map.Add("appKey", Struct.appKey);
                        }
                        else
                        {
                            // ToString on a null field throws here, so every public field must
                            // hold a value before signing; InitRequests gives each string field it
                            // sets an empty string.
                            map.Add(fi.Name, fi.GetValue(resetPassword).ToString());
                        }
                    }
                    resetPassword.signature = Public.SHA(Public.GetSignContent(map));
                    NameValueCollection values = new NameValueCollection();
                    // This second pass runs after signing, so the posted values include the new
                    // signature.
                    foreach (FieldInfo fi in resetPassword.GetType().GetFields())
                    {
                        values.Add(fi.Name, fi.GetValue(resetPassword).ToString());
                    }
                    using WebClient client = new WebClient();
                    // The Language header carries the mapped form of the default language, the
                    // same language the culture was set from.
                    client.Headers.Add("Language", LanguageAdmin.LanguageMappingTable(LanguageAdmin._DefaultLanguage));
                    // UploadValues sends the collection as a form-encoded POST and returns the raw
                    // body, decoded below as UTF-8.
                    byte[] retval = client.UploadValues(Public.GeturlRegister, "POST", values);
                    content = Encoding.UTF8.GetString(retval);
                }
                else if (Public.IsPhoneNumber(textBoxAccount.Text.Replace("@NorviTraEmail.com", "")))
                {
                    resetPassword.accountType = "1";
                    // The phone path sends a fixed email value with accountType "1" and puts the
                    // account text in phone.
                    resetPassword.email = "hmarkemail.com";
                    resetPassword.phone = textBoxAccount.Text.Replace("@NorviTraEmail.com", "");
                    resetPassword.timestamp = Public.GettimeStamp(DateTime.Now);
                    resetPassword.signature = "";
                    IDictionary<string, string> map = new SortedDictionary<string, string>();
                    foreach (FieldInfo fi in resetPassword.GetType().GetFields())
                    {
                        if (fi.Name == "Secret")
                        {
                            map.Add("appKey", Struct.appKey);
                        }
                        else
                        {
                            map.Add(fi.Name, fi.GetValue(resetPassword).ToString());
                        }
                    }
                    resetPassword.signature = Public.SHA(Public.GetSignContent(map));
                    NameValueCollection values = new NameValueCollection();
                    foreach (FieldInfo fi in resetPassword.GetType().GetFields())
                    {
                        values.Add(fi.Name, fi.GetValue(resetPassword).ToString());
                    }
                    using WebClient client = new WebClient();
                    //解决 Error:Could not create SSL/TLS secure channel.----------这两个必须要加，否则无法访问
                    ServicePointManager.Expect100Continue = true;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    //解决 Error:Could not create SSL/TLS secure channel.----------这两个必须要加，否则无法访问
                    client.Headers.Add("Language", LanguageAdmin.LanguageMappingTable(LanguageAdmin._DefaultLanguage));
                    byte[] retval = client.UploadValues(Public.GeturlRegister, "POST", values);
                    content = Encoding.UTF8.GetString(retval);
                }
                else
                {
                    // Text that is neither an email nor a phone number gets a message and no
                    // request.
                    MessageBox.Show(PublicLanguage._Petca);
                    return;
                }
                // The server's Reason is shown whether or not it succeeded; the dialog closes only
                // when Success reads "true" in any letter case, and a null Success throws into the
                // catch.
                Json.RegistrationReturn reply = JsonConvert.DeserializeObject<Json.RegistrationReturn>(content);
                MessageBox.Show(reply.Reason);
                if (reply.Success.ToLower() == "true")
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // On the first failure the shared flag is set and the handler runs once more;
                // because the flag is set before recursing, a failure in the nested call is only
                // logged.
                if (!Public.IShttp)
                {
                    Public.IShttp = true;
                    buttonChangePassword_Click(null, null);
                }
                SimpleLog.Log(ex.Message);
            }
        }
        private void buttonGetRegiste_Click(object sender, EventArgs e)
        {
            #region Verification code
            // Tag is "true" from the designer and set to "false" by CountDown while it runs, so
            // clicks during the countdown do nothing.
            if (buttonGetRegiste.Tag.ToString() == "true")
            {
                try
                {
                    string content = "";
                    if (Public.IsEmail(textBoxAccount.Text.Replace("@NorviTraEmail.com", "")))
                    {
                        mailboxVerification.email = textBoxAccount.Text.Replace("@NorviTraEmail.com", "");
                        mailboxVerification.timestamp = Public.GettimeStamp(DateTime.Now);
                        mailboxVerification.signature = "";
                        IDictionary<string, string> map = new SortedDictionary<string, string>();
                        foreach (FieldInfo fi in mailboxVerification.GetType().GetFields())
                        {
                            if (fi.Name == "Secret")
                            {
                                map.Add("appKey", Struct.appKey);
                            }
                            else if (fi.Name == "event_")
                            {
                                // event is a C# keyword, so the field is named event_ and renamed
                                // to "event" here and in the posted values so the signed and sent
                                // names match.
                                map.Add("event", fi.GetValue(mailboxVerification).ToString());
                            }
                            else
                            {
                                map.Add(fi.Name, fi.GetValue(mailboxVerification).ToString());
                            }
                        }
                        mailboxVerification.signature = Public.SHA(Public.GetSignContent(map));
                        NameValueCollection values = new NameValueCollection();
                        foreach (FieldInfo fi in mailboxVerification.GetType().GetFields())
                        {
                            if (fi.Name == "event_")
                                values.Add("event", fi.GetValue(mailboxVerification).ToString());
                            else
                                values.Add(fi.Name, fi.GetValue(mailboxVerification).ToString());
                        }
                        using WebClient client = new WebClient();
                        //解决 Error:Could not create SSL/TLS secure channel.----------这两个必须要加，否则无法访问
                        ServicePointManager.Expect100Continue = true;
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        //解决 Error:Could not create SSL/TLS secure channel.----------这两个必须要加，否则无法访问
                        client.Headers.Add("Language", LanguageAdmin.LanguageMappingTable(LanguageAdmin._DefaultLanguage));
                        byte[] retval = client.UploadValues(Public.GeturlRegister, "POST", values);
                        content = Encoding.UTF8.GetString(retval);
                    }
                    else if (Public.IsPhoneNumber(textBoxAccount.Text.Replace("@NorviTraEmail.com", "")))
                    {
                        // The phone path fills the separate verificationCode request;
                        // mailboxVerification is left untouched.
                        verificationCode.phone = textBoxAccount.Text.Replace("@NorviTraEmail.com", "");
                        verificationCode.timestamp = Public.GettimeStamp(DateTime.Now);
                        verificationCode.signature = "";
                        IDictionary<string, string> map = new SortedDictionary<string, string>();
                        foreach (FieldInfo fi in verificationCode.GetType().GetFields())
                        {
                            if (fi.Name == "Secret")
                            {
                                map.Add("appKey", Struct.appKey);
                            }
                            else
                            {
                                map.Add(fi.Name, fi.GetValue(verificationCode).ToString());
                            }
                        }
                        verificationCode.signature = Public.SHA(Public.GetSignContent(map));
                        NameValueCollection values = new NameValueCollection();
                        foreach (FieldInfo fi in verificationCode.GetType().GetFields())
                        {
                            values.Add(fi.Name, fi.GetValue(verificationCode).ToString());
                        }
                        using WebClient client = new WebClient();
                        //解决 Error:Could not create SSL/TLS secure channel.----------这两个必须要加，否则无法访问
                        ServicePointManager.Expect100Continue = true;
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        //解决 Error:Could not create SSL/TLS secure channel.----------这两个必须要加，否则无法访问
                        client.Headers.Add("Language", LanguageAdmin.LanguageMappingTable(LanguageAdmin._DefaultLanguage));
                        byte[] retval = client.UploadValues(Public.GeturlRegister, "POST", values);
                        content = Encoding.UTF8.GetString(retval);
                    }
                    else
                    {
                        MessageBox.Show(PublicLanguage._Petca);
                        return;
                    }
                    Json.RegistrationReturn reply = JsonConvert.DeserializeObject<Json.RegistrationReturn>(content);
                    // Only a successful reply starts the countdown, so a failed request can be
                    // retried at once; on success no message is shown.
                    if (reply.Success.ToLower() == "true")
                    {
                        //开启获取验证码倒数
                        Thread threadTime = new Thread(new ParameterizedThreadStart(CountDown));
                        // CountDown runs on this new thread and unboxes the argument, so it must
                        // be an int.
                        threadTime.Start(60);
                    }
                    else
                    {
                        MessageBox.Show(reply.Reason);
                    }
                }
                catch (Exception ex)
                {
                    if (!Public.IShttp)
                    {
                        Public.IShttp = true;
                        buttonGetRegiste_Click(null, null);
                    }
                    // Logged with a label; the retry above follows the same one-shot rule as the
                    // password handler.
                    SimpleLog.Log(PublicLanguage._SendVerificationCode, ex.Message);
                }
            }
            #endregion
        }
        private void textBoxAccount_Click(object sender, EventArgs e)
        {
            // Clears the box only while it shows its placeholder, so text the user typed is kept.
            if (textBoxAccount.Text == PublicLanguage._Account)
            {
                textBoxAccount.Text = "";
            }
        }
        private void textBoxPassword_Click(object sender, EventArgs e)
        {
            if (textBoxPassword.Text == PublicLanguage._Password)
            {
                textBoxPassword.Text = "";
            }
        }
        private void textBoxVerificationCode_Click(object sender, EventArgs e)
        {
            if (textBoxVerificationCode.Text == PublicLanguage._IdentifyingCode)
            {
                textBoxVerificationCode.Text = "";
            }
        }
        private void textBoxConfirmPassword_Click(object sender, EventArgs e)
        {
            if (textBoxConfirmPassword.Text == PublicLanguage._ConfirmPassword)
            {
                textBoxConfirmPassword.Text = "";
            }
        }
        private void textBoxPassword_TextChanged(object sender, EventArgs e)
        {
            // Both password boxes write newPwd: typing "abc123" in the password box and then
            // "abc124" in the confirm box leaves "abc124" there, and the match check then rejects
            // the pair.
            resetPassword.newPwd = textBoxPassword.Text;
        }
        private void textBoxConfirmPassword_TextChanged(object sender, EventArgs e)
        {
            resetPassword.newPwd = textBoxConfirmPassword.Text;
        }
        private void textBoxVerificationCode_TextChanged(object sender, EventArgs e)
        {
            // The code mirrors the box on every change, including when TextBox_Leave puts the
            // placeholder back.
            resetPassword.code = textBoxVerificationCode.Text;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="overTime"></param>
        private void CountDown(object overTime)
        {
            try
            {
                // A non-int argument throws InvalidCastException here, which is caught and logged.
                int time = (int)overTime;
                //按钮倒数的方式描述多少秒后才能重新获取验证码及功能控制
                this.buttonGetRegiste.Tag = "false";
                while (time > 0)
                {
                    // Decrementing before the display means a start of 60 shows 59 down to 0,
                    // about one second each, about 60 seconds in all.
                    time--;
                    if (this.buttonGetRegiste.InvokeRequired)
                    {
                        // From the worker thread the text change is marshalled with Invoke; the
                        // {0} in the localized text is replaced by the seconds left.
                        Action<string> actionDelegate = (o) => { this.buttonGetRegiste.Text = PublicLanguage._RIS.Replace("{0}", o.ToString()); };
                        this.buttonGetRegiste.Invoke(actionDelegate, new object[] { time.ToString() });
                    }
                    else
                    {
                        this.buttonGetRegiste.Text = PublicLanguage._RIS.Replace("{0}", time.ToString());
                    }
                    Thread.Sleep(1000);
                }
                // After the loop the button text and Tag are restored on the UI thread; if the
                // form is already gone Invoke throws, and the catch logs it.
                Action action = delegate ()
                {
                    this.buttonGetRegiste.Text = PublicLanguage._SendVerificationCode;
                    this.buttonGetRegiste.Tag = "true";
                };
                this.Invoke(action);
            }
            catch (Exception ex)
            {
                SimpleLog.Log(ex.Message);
            }
        }
        private void BackToSignIn_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
        #region Custom method
        /// <summary>
        /// Sets the fixed request fields once per form and shows the placeholders; the account,
        /// code, password, timestamp and signature fields are filled later per click.
        /// </summary>
        private void InitRequests()
        {
            {//重置密码
                // A new struct starts with null strings, so the empty strings below keep the
                // reflection loops from calling ToString on null.
                resetPassword = new Struct.ResetPassword();
                resetPassword.signature = "";//签名
                resetPassword.requestType = "json";//请求返回类型 json/xml
                resetPassword.fun = "newPassword";//业务标识
                resetPassword.appId = Struct.appId;//您申请的appId
                resetPassword.email = "";
                resetPassword.code = "";
                resetPassword.accountType = "2";//账号类型 1:手机,2:邮箱
                resetPassword.newPwd = "";
                resetPassword.phone = "";
            }
            {//邮箱验证码
                mailboxVerification = new Struct.MailboxVerification();
                mailboxVerification.signature = "";//签名
                mailboxVerification.requestType = "json";//请求返回类型 json/xml
                mailboxVerification.fun = "smsSend";//业务标识
                mailboxVerification.appId = Struct.appId;//您申请的appId
                mailboxVerification.event_ = 2;//业务类型: 1:账号注册;2:密码修改;3:邮箱验证; 4:账户解锁等...
            }
            {
                verificationCode = new Struct.VerificationCode();
                verificationCode.signature = "";//签名
                verificationCode.requestType = "json";//请求返回类型 json/xml
                verificationCode.fun = "smsSend";//业务标识
                verificationCode.appId = Struct.appId;//您申请的appId
                // The phone request carries no event_ field; smsType is its only extra fixed
                // value.
                verificationCode.smsType = "2";
            }
            //背景
            textBoxAccount.Text =PublicLanguage._Account;
            textBoxVerificationCode.Text = PublicLanguage._IdentifyingCode;
            textBoxPassword.Text = PublicLanguage._Password;
            textBoxConfirmPassword.Text = PublicLanguage._ConfirmPassword;
            // Gray text with a Tag of "false" marks a box as showing its placeholder;
            // TextBox_Enter and TextBox_Leave rely on this pair.
            textBoxAccount.ForeColor = textBoxVerificationCode.ForeColor = textBoxPassword.ForeColor= textBoxConfirmPassword.ForeColor= Color.LightGray;
            textBoxAccount.Tag = textBoxConfirmPassword.Tag = textBoxPassword.Tag= textBoxVerificationCode.Tag = "false";
        }

        /// <summary>
        /// Tag "false" means the box shows its placeholder, so entering clears it;
        /// Convert.ToBoolean throws if the Tag is not "true" or "false".
        /// </summary>
        private void TextBox_Enter(object sender, EventArgs e)
        {
            TextBox SenderBox = (TextBox)sender;
            if (!Convert.ToBoolean(SenderBox.Tag.ToString()))
            {
                SenderBox.Text = "";
            }
            SenderBox.ForeColor = Color.Black;
            // ForeColor was set to Black just above, so password boxes always get '*' on entry.
            if (SenderBox.Name == "textBoxPassword" || SenderBox.Name == "textBoxConfirmPassword")
            {
                if (SenderBox.ForeColor == Color.Black)
                    SenderBox.PasswordChar = '*';
                else
                    SenderBox.PasswordChar = '\0';
            }
        }

        /// <summary>
        /// An empty box gets its placeholder back in gray with Tag "false"; any other text sets Tag
        /// "true" so the next Enter keeps it.
        /// </summary>
        private void TextBox_Leave(object sender, EventArgs e)
        {
            TextBox SenderBox = (TextBox)sender;
            //如果失去焦点时内容为空
            if (SenderBox.Text == "")
            {
                //注册界面控件问题填写问题
                switch (SenderBox.Name)
                {
                    case "textBoxAccount":
                        SenderBox.Text = PublicLanguage._Account;
                        break;
                    case "textBoxVerificationCode":
                        SenderBox.Text = PublicLanguage._IdentifyingCode;
                        break;
                    case "textBoxPassword":
                        SenderBox.Text = PublicLanguage._Password;
                        break;
                    case "textBoxConfirmPassword":
                        SenderBox.Text = PublicLanguage._ConfirmPassword;
                        break;
                }
                SenderBox.ForeColor = Color.LightGray;
                SenderBox.Tag = "false";
            }
            else
            {
                SenderBox.Tag = "true";
            }
            // A password box showing its placeholder is gray and gets '\0', so the hint stays
            // readable instead of masked.
            if (SenderBox.Name == "textBoxPassword" || SenderBox.Name == "textBoxConfirmPassword")
            {
                if (SenderBox.ForeColor == Color.Black)
                    SenderBox.PasswordChar = '*';
                else
                    SenderBox.PasswordChar = '\0';
            }
        }

        /// <summary>
        /// Releases the designer's components container, if any, before the base Form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the controls, applies localized text and layout from resources, and wires every
        /// event handler used above; textBoxAccount gets no TextChanged handler, and its text is
        /// read directly at click time.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmailFormResetPassword));
            this.buttonChangePassword = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.panelConfirmPassword = new System.Windows.Forms.Panel();
            this.panelConfirmPasswordIcon = new System.Windows.Forms.Panel();
            this.textBoxConfirmPassword = new System.Windows.Forms.TextBox();
            this.panelPassword = new System.Windows.Forms.Panel();
            this.panelPasswordIcon = new System.Windows.Forms.Panel();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.panelVerificationCode = new System.Windows.Forms.Panel();
            this.buttonGetRegiste = new System.Windows.Forms.Button();
            this.textBoxVerificationCode = new System.Windows.Forms.TextBox();
            this.panelVerificationCodeIcon = new System.Windows.Forms.Panel();
            this.panelAccount = new System.Windows.Forms.Panel();
            this.panelAccountIcon = new System.Windows.Forms.Panel();
            this.textBoxAccount = new System.Windows.Forms.TextBox();
            this.panelExit = new System.Windows.Forms.Panel();
            this.panelMain = new System.Windows.Forms.Panel();
            this.panelConfirmPassword.SuspendLayout();
            this.panelPassword.SuspendLayout();
            this.panelVerificationCode.SuspendLayout();
            this.panelAccount.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonChangePassword
            // 
            this.buttonChangePassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(0)))), ((int)(((byte)(10)))));
            this.buttonChangePassword.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonChangePassword, "buttonChangePassword");
            this.buttonChangePassword.ForeColor = System.Drawing.Color.White;
            this.buttonChangePassword.Name = "buttonChangePassword";
            this.buttonChangePassword.UseVisualStyleBackColor = false;
            this.buttonChangePassword.Click += new System.EventHandler(this.buttonChangePassword_Click);
            // 
            // labelTitle
            // 
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.Name = "labelTitle";
            // 
            // button2
            // 
            this.button2.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(0)))), ((int)(((byte)(10)))));
            this.button2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.BackToSignIn_Click);
            // 
            // panelConfirmPassword
            // 
            this.panelConfirmPassword.BackgroundImage = NorviTra.Properties.Resources.TextBoxBackground;
            resources.ApplyResources(this.panelConfirmPassword, "panelConfirmPassword");
            this.panelConfirmPassword.Controls.Add(this.panelConfirmPasswordIcon);
            this.panelConfirmPassword.Controls.Add(this.textBoxConfirmPassword);
            this.panelConfirmPassword.Name = "panelConfirmPassword";
            // 
            // panelConfirmPasswordIcon
            // 
            this.panelConfirmPasswordIcon.BackgroundImage = NorviTra.Properties.Resources.PasswordIcon;
            resources.ApplyResources(this.panelConfirmPasswordIcon, "panelConfirmPasswordIcon");
            this.panelConfirmPasswordIcon.Name = "panelConfirmPasswordIcon";
            // 
            // textBoxConfirmPassword
            // 
            this.textBoxConfirmPassword.BackColor = System.Drawing.Color.White;
            this.textBoxConfirmPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBoxConfirmPassword, "textBoxConfirmPassword");
            this.textBoxConfirmPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.textBoxConfirmPassword.Name = "textBoxConfirmPassword";
            this.textBoxConfirmPassword.Click += new System.EventHandler(this.textBoxConfirmPassword_Click);
            this.textBoxConfirmPassword.TextChanged += new System.EventHandler(this.textBoxConfirmPassword_TextChanged);
            this.textBoxConfirmPassword.Enter += new System.EventHandler(this.TextBox_Enter);
            this.textBoxConfirmPassword.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // panelPassword
            // 
            this.panelPassword.BackgroundImage = NorviTra.Properties.Resources.TextBoxBackground;
            resources.ApplyResources(this.panelPassword, "panelPassword");
            this.panelPassword.Controls.Add(this.panelPasswordIcon);
            this.panelPassword.Controls.Add(this.textBoxPassword);
            this.panelPassword.Name = "panelPassword";
            // 
            // panelPasswordIcon
            // 
            this.panelPasswordIcon.BackgroundImage = NorviTra.Properties.Resources.PasswordIcon;
            resources.ApplyResources(this.panelPasswordIcon, "panelPasswordIcon");
            this.panelPasswordIcon.Name = "panelPasswordIcon";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.BackColor = System.Drawing.Color.White;
            this.textBoxPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBoxPassword, "textBoxPassword");
            this.textBoxPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Click += new System.EventHandler(this.textBoxPassword_Click);
            this.textBoxPassword.TextChanged += new System.EventHandler(this.textBoxPassword_TextChanged);
            this.textBoxPassword.Enter += new System.EventHandler(this.TextBox_Enter);
            this.textBoxPassword.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // panelVerificationCode
            // 
            this.panelVerificationCode.BackgroundImage = NorviTra.Properties.Resources.TextBoxBackground;
            resources.ApplyResources(this.panelVerificationCode, "panelVerificationCode");
            this.panelVerificationCode.Controls.Add(this.buttonGetRegiste);
            this.panelVerificationCode.Controls.Add(this.textBoxVerificationCode);
            this.panelVerificationCode.Controls.Add(this.panelVerificationCodeIcon);
            this.panelVerificationCode.Name = "panelVerificationCode";
            // 
            // buttonGetRegiste
            // 
            this.buttonGetRegiste.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.buttonGetRegiste.FlatAppearance.BorderSize = 0;
            this.buttonGetRegiste.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(0)))), ((int)(((byte)(10)))));
            this.buttonGetRegiste.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.buttonGetRegiste, "buttonGetRegiste");
            this.buttonGetRegiste.Name = "buttonGetRegiste";
            this.buttonGetRegiste.Tag = "true";
            this.buttonGetRegiste.UseVisualStyleBackColor = true;
            this.buttonGetRegiste.Click += new System.EventHandler(this.buttonGetRegiste_Click);
            // 
            // textBoxVerificationCode
            // 
            this.textBoxVerificationCode.BackColor = System.Drawing.Color.White;
            this.textBoxVerificationCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBoxVerificationCode, "textBoxVerificationCode");
            this.textBoxVerificationCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.textBoxVerificationCode.Name = "textBoxVerificationCode";
            this.textBoxVerificationCode.Click += new System.EventHandler(this.textBoxVerificationCode_Click);
            this.textBoxVerificationCode.TextChanged += new System.EventHandler(this.textBoxVerificationCode_TextChanged);
            this.textBoxVerificationCode.Enter += new System.EventHandler(this.TextBox_Enter);
            this.textBoxVerificationCode.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // panelVerificationCodeIcon
            // 
            this.panelVerificationCodeIcon.BackgroundImage = NorviTra.Properties.Resources.VerificationCodeIcon;
            resources.ApplyResources(this.panelVerificationCodeIcon, "panelVerificationCodeIcon");
            this.panelVerificationCodeIcon.Name = "panelVerificationCodeIcon";
            // 
            // panelAccount
            // 
            this.panelAccount.BackgroundImage = NorviTra.Properties.Resources.TextBoxBackground;
            resources.ApplyResources(this.panelAccount, "panelAccount");
            this.panelAccount.Controls.Add(this.panelAccountIcon);
            this.panelAccount.Controls.Add(this.textBoxAccount);
            this.panelAccount.Name = "panelAccount";
            // 
            // panelAccountIcon
            // 
            this.panelAccountIcon.BackgroundImage = NorviTra.Properties.Resources.AccountIcon;
            resources.ApplyResources(this.panelAccountIcon, "panelAccountIcon");
            this.panelAccountIcon.Name = "panelAccountIcon";
            // 
            // textBoxAccount
            // 
            this.textBoxAccount.BackColor = System.Drawing.Color.White;
            this.textBoxAccount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBoxAccount, "textBoxAccount");
            this.textBoxAccount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.textBoxAccount.Name = "textBoxAccount";
            this.textBoxAccount.Click += new System.EventHandler(this.textBoxAccount_Click);
            this.textBoxAccount.Enter += new System.EventHandler(this.TextBox_Enter);
            this.textBoxAccount.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // panelExit
            // 
            this.panelExit.BackgroundImage = NorviTra.Properties.Resources.CloseIcon;
            resources.ApplyResources(this.panelExit, "panelExit");
            this.panelExit.Name = "panelExit";
            this.panelExit.Click += new System.EventHandler(this.Exit_Click);
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.White;
            this.panelMain.Controls.Add(this.labelTitle);
            this.panelMain.Controls.Add(this.button2);
            this.panelMain.Controls.Add(this.panelExit);
            this.panelMain.Controls.Add(this.buttonChangePassword);
            this.panelMain.Controls.Add(this.panelConfirmPassword);
            this.panelMain.Controls.Add(this.panelAccount);
            this.panelMain.Controls.Add(this.panelPassword);
            this.panelMain.Controls.Add(this.panelVerificationCode);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // EmailFormResetPassword
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(146)))), ((int)(((byte)(178)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "EmailFormResetPassword";
            this.panelConfirmPassword.ResumeLayout(false);
            this.panelConfirmPassword.PerformLayout();
            this.panelPassword.ResumeLayout(false);
            this.panelPassword.PerformLayout();
            this.panelVerificationCode.ResumeLayout(false);
            this.panelVerificationCode.PerformLayout();
            this.panelAccount.ResumeLayout(false);
            this.panelAccount.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
