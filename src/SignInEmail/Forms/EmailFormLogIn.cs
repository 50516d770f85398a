/*
 * Shows a borderless login dialog that takes either an email address or a phone number plus a
 * password, posts a signed form request to a login endpoint, and reports the outcome through
 * DialogResult. On success the reply's user data is copied into static fields on Public and
 * Struct, the remember-me choice is written through LanguageAdmin, and a second signed request
 * fetches a nickname. Both requests are signed the same way: every public field of a request
 * object goes into a key-sorted dictionary, which is hashed with Public.SHA over
 * Public.GetSignContent, and every field is then posted. Each text box's Tag holds "true" or
 * "false" to say whether its text is user input or a placeholder.
 */
using MultiLingual;
using Newtonsoft.Json;
using SignInHelper;
using static SignInHelper.Json;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;


namespace SignInEmail.Forms
{
    /// <summary>
    /// Modal login dialog: callers get DialogResult OK on success or No from the close panel, and
    /// Struct.accountNumber then holds the signed-in email or phone or is emptied.
    /// </summary>
    public class EmailFormLogIn : Form
    {
        #region 声明变量

        /// <summary>
        /// Email login payload, rebuilt on every click; its public fields are both signed and
        /// posted, so adding a field changes both the signature and the form body.
        /// </summary>
        private Struct.SignInEmail signInEmail;
        /// <summary>
        /// Phone login payload, used the same way as the email one.
        /// </summary>
        private Struct.SignIn signInphone;
        /// <summary>
        /// Profile request kept for the form's life: its constant fields are filled once in
        /// InitLoginView, while timestamp and userId are filled per call in LoadUserInfo.
        /// </summary>
        private Struct.GetUserInfo getUser = new Struct.GetUserInfo();

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose only forwards to
        /// the base class.
        /// </summary>
        private IContainer components = null;
        private Panel closePanel;
        private TextBox passwordTextBox;
        private TextBox accountTextBox;
        private Panel spareIconPanel;
        private Panel passwordIconPanel;
        private CheckBox rememberMeCheckBox;
        private Button loginButton;
        private Button registerButton;
        private Button resetPasswordButton;
        private Panel accountIconPanel;
        private Panel accountPanel;
        private Panel passwordPanel;
        private Label titleLabel;
        private Panel mainPanel;

        #endregion

        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public EmailFormLogIn()
        {
            // The culture is set before InitializeComponent so that
            // ComponentResourceManager.ApplyResources loads texts and layout for the configured
            // language.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(LanguageAdmin._DefaultLanguage);
            this.InitializeComponent();
            MultiLingual.Localization.RefreshFormLanguage(this);
            // The chained assignment gives the login button's background and both link buttons'
            // pressed colour the shared Struct.BackgroundColor, replacing the red set in
            // InitializeComponent, so it must come after that call.
            this.loginButton.BackColor = this.resetPasswordButton.FlatAppearance.MouseDownBackColor = this.registerButton.FlatAppearance.MouseDownBackColor = Struct.BackgroundColor;
            // Must run after InitializeComponent, because it writes to the text boxes, and before
            // the form is shown, because it sets the Tag values that TextBox_Enter parses.
            InitLoginView();
            this.ShowInTaskbar = false;

        }

        #endregion

        #region 初始化登录界面
        /// <summary>
        /// 初始化登录界面
        /// </summary>
        private void InitLoginView()
        {
            #region 保存密码界面赋值 
            // bool.Parse accepts only "true" or "false" text, in any case; any other stored value
            // throws here, so the form cannot be built.
            string rememberpsw = LanguageAdmin.Read("rememberme", "checked", "");
            bool isremember = bool.Parse(rememberpsw);
            if (isremember)
            {
                // Remembered state: the saved account and password are real input, so they are
                // masked, drawn in black and tagged "true".
                this.rememberMeCheckBox.Checked = true;

                // Masking is set here directly because TextBox_Enter only sets it when the box
                // gains focus.
                this.passwordTextBox.PasswordChar = '*';
                this.accountTextBox.Text = LanguageAdmin.Read("rememberme", "username", "");
                this.passwordTextBox.Text = LanguageAdmin.Read("rememberme", "psw", "");
                this.passwordTextBox.Tag = this.accountTextBox.Tag = "true";
                this.passwordTextBox.ForeColor = this.accountTextBox.ForeColor = Color.Black;

            }
            else
            {
                // Otherwise the boxes show localized placeholders in light gray, tagged "false",
                // so focus clears them and the password box stays unmasked.
                this.accountTextBox.Text = MultiLingual.PublicLanguage._Account;
                this.accountTextBox.ForeColor = Color.LightGray;
                this.accountTextBox.Tag = "false";
                this.passwordTextBox.Text = MultiLingual.PublicLanguage._Password;
                this.passwordTextBox.ForeColor = Color.LightGray;
                this.passwordTextBox.Tag = "false";
            }
            #endregion

            #region 获取个人信息 数据
            // Only the constant parts of the profile request are set now; LoadUserInfo adds the
            // per-call values just before signing.
            getUser.fun = "getuserinfo";
            getUser.requestType = "json";
            getUser.appId = Struct.appId;
            #endregion
        }

        #endregion

        #region 关闭窗体
        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseForm_Click(object sender, System.EventArgs e)
        {
            // Clearing the account number and answering No tells the caller that no one signed in.
            Struct.accountNumber = string.Empty;
            this.DialogResult = DialogResult.No;
            this.Dispose();
            this.Close();
        }
        #endregion

        #region 登录
        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void Login_Click(object sender, EventArgs e)
        {
            // Any failure below, such as a network error, unreadable JSON or ToString on a null
            // field, lands in the catch.
            try
            {
                string jsonString = "";
                #region email login
                // The account text, with every "Display" substring removed, picks the branch: an
                // email address takes the email path, a phone number the phone path, and anything
                // else sends nothing.
                if (Public.IsEmail(accountTextBox.Text.Replace("Display", "")))
                {
                    signInEmail = new Struct.SignInEmail();

                    #region 参数赋值
                    // Fields that an email login does not use are set to empty text, because every
                    // field's ToString is called when signing and posting.
                    signInEmail.phone = "";
                    signInEmail.signature = "";
                    signInEmail.requestType = "json";
                    signInEmail.fun = "login";
                    signInEmail.appId = Struct.appId;
                    signInEmail.email = accountTextBox.Text.Replace("Display", "");
                    signInEmail.accountType = "0";
                    signInEmail.password = passwordTextBox.Text.Replace("Display", "");
                    // The length rule is 6 to 16 characters inclusive: a 5-character password
                    // shows _Plsbb and returns before any request, while a 16-character one is
                    // sent.
                    if (signInEmail.password.Length < 6 || signInEmail.password.Length > 16)
                    {
                        MessageBox.Show(MultiLingual.PublicLanguage._Plsbb);
                        return;
                    }
                    // These ServicePointManager settings apply to the whole process, not only to
                    // this request.
                    ServicePointManager.Expect100Continue = true;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The timestamp is assigned before signing, so the signature covers it.
                    signInEmail.timestamp = Public.GettimeStamp(System.DateTime.Now);
                    #region 拼接签名
                    // Keys are ordered by the default string comparer. The appKey field is signed
                    // with Struct.appKey in its place, and signature is still empty here, so it is
                    // signed as an empty value.
                    IDictionary<string, string> sPara = new SortedDictionary<string, string>();
                    foreach (FieldInfo item in signInEmail.GetType().GetFields())
                    {
                        if (item.Name == "appKey")
                        {
                            sPara.Add("appKey", Struct.appKey);
                        }
                        else
                        {
                            sPara.Add(item.Name, item.GetValue(signInEmail).ToString());
                        }
                    }
                    signInEmail.signature = Public.SHA(Public.GetSignContent(sPara));
                    #endregion
                    // The body is read from the fields after the signature was assigned, so the
                    // computed signature is posted; appKey is posted with the payload's own field
                    // value.
                    var values = new NameValueCollection();
                    foreach (var p in signInEmail.GetType().GetFields())
                    {
                        values.Add(p.Name, p.GetValue(signInEmail).ToString());
                    }
                    WebClient WebClientPost = new WebClient();
                    WebClientPost.Headers.Add("Accept-Language", LanguageAdmin.LanguageMappingTable(LanguageAdmin._DefaultLanguage));
                    // UploadValues URL-encodes the fields and blocks the UI thread until the reply
                    // arrives; an HTTP error status throws WebException into the catch.
                    Byte[] ResultByte = WebClientPost.UploadValues(Public.GeturlRegister, "POST", values);
                    jsonString = System.Text.Encoding.UTF8.GetString(ResultByte);
                    UserInfoReturn reply = JsonConvert.DeserializeObject<UserInfoReturn>(jsonString);
                    #endregion
                    // Success is compared as text in lower case, so "True" and "true" both count.
                    if (reply.Success.ToLower() == "true")
                    {
                        //登陆成功 赋值
                        #region 登陆成功 赋值
                        Public.userId = reply.data.userid;
                        // The rest of the program reads the logged-in user from these static
                        // Public fields.
                        Public.head_pic = reply.data.head_pic;
                        Public.token = reply.data.token;
                        Public.phone = reply.data.phone;
                        Public.email = reply.data.email;
                        Public.userName = reply.data.username;
                        // The stored credentials are the stripped values checked above; with the
                        // box unticked, the saved username and password are overwritten with empty
                        // text.
                        if (rememberMeCheckBox.Checked)
                            SaveUserInfo("true", signInEmail.email, signInEmail.password);
                        else
                            SaveUserInfo("false", "", "");

                        Struct.accountNumber = signInEmail.email;
                        // LoadUserInfo must come after Public.userId is set, since it sends that
                        // id; its own failures are swallowed, so the login still completes.
                        LoadUserInfo();
                        // Setting DialogResult on a modal form already ends ShowDialog with OK.
                        DialogResult = DialogResult.OK;
                        Close();
                        #endregion
                    }
                    else
                    {
                        // On a refused login the server's Reason is shown and the form stays open
                        // for another try.
                        Struct.accountNumber = string.Empty;
                        MessageBox.Show(reply.Reason);
                    }
                    #endregion
                }
                else if (Public.IsPhoneNumber(accountTextBox.Text.Replace("Display", "")))
                {
                    #region 手机登录
                    // Mirrors the email path with the same length rule, signing and post, but
                    // fills phone instead of email and sends accountType "1" instead of "0".
                    signInphone = new Struct.SignIn();

                    #region 参数赋值
                    signInphone.phone = accountTextBox.Text.Replace("Display", "");
                    signInphone.signature = "";
                    signInphone.requestType = "json";
                    signInphone.fun = "login";
                    signInphone.appId = Struct.appId;
                    signInphone.accountType = "1";
                    signInphone.password = passwordTextBox.Text.Replace("Display", "");
                    if (signInphone.password.Length < 6 || signInphone.password.Length > 16)
                    {
                        MessageBox.Show(MultiLingual.PublicLanguage._Plsbb);
                        return;
                    }
                    signInphone.timestamp = Public.GettimeStamp(DateTime.Now);

                    #region 拼接签名
                    IDictionary<string, string> sPara = new SortedDictionary<string, string>();
                    foreach (FieldInfo item in signInphone.GetType().GetFields())
                    {
                        if (item.Name == "appKey")
                        {
                            sPara.Add("appKey", Struct.appKey);
                        }
                        else
                        {
                            sPara.Add(item.Name, item.GetValue(signInphone).ToString());
                        }
                    }
                    signInphone.signature = Public.SHA(Public.GetSignContent(sPara));
                    #endregion

                    var values = new NameValueCollection();
                    foreach (var p in signInphone.GetType().GetFields())
                    {
                        values.Add(p.Name, p.GetValue(signInphone).ToString());
                    }

                    WebClient WebClientPost = new WebClient();

                    ServicePointManager.Expect100Continue = true;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    WebClientPost.Headers.Add("Accept-Language", LanguageAdmin.LanguageMappingTable(LanguageAdmin._DefaultLanguage));
                    Byte[] ResultByte = WebClientPost.UploadValues(Public.GeturlRegister, "POST", values);
                    jsonString = System.Text.Encoding.UTF8.GetString(ResultByte);
                    UserInfoReturn reply = JsonConvert.DeserializeObject<UserInfoReturn>(jsonString);
                    #endregion

                    if (reply.Success.ToLower() == "true")
                    {
                        #region 赋值
                        //登陆成功 赋值
                        Public.userId = reply.data.userid;
                        Public.head_pic = reply.data.head_pic;
                        Public.token = reply.data.token;
                        Public.phone = reply.data.phone;
                        Public.email = reply.data.email;
                        Public.userName = reply.data.username;
                        // This branch stores the raw text box contents rather than the stripped
                        // phone and password fields.
                        if (rememberMeCheckBox.Checked)
                            SaveUserInfo("true", accountTextBox.Text, passwordTextBox.Text);
                        else
                            SaveUserInfo("false", "", "");

                        Struct.accountNumber = signInphone.phone;
                        LoadUserInfo();
                        DialogResult = DialogResult.OK;
                        Close();
                        #endregion
                    }
                    else
                    {
                        // This branch does not clear Struct.accountNumber before showing the
                        // server's Reason.
                        MessageBox.Show(reply.Reason);
                    }
                    #endregion
                }
                else
                {
                    // Text that is neither an email address nor a phone number shows _Petca and
                    // sends no request.
                    MessageBox.Show(MultiLingual.PublicLanguage._Petca);
                }
            }
            catch (Exception ex)
            {
                //更换http和https的请求发送
                if (!Public.IShttp)
                {
                    // On the first exception the flag is set to true and the whole handler runs
                    // once more; because the flag stays true, a second failure is only logged. The
                    // first failure is logged after the retry returns.
                    Public.IShttp = true;
                    Login_Click(null, null);
                }
                SimpleLog.Log("错误", ex.Message);
            }
        }
        #endregion

        #region 保存登录信息
        /// <summary>
        /// Writes the three remember-me values under the same section and keys that InitLoginView
        /// reads; "false" with empty strings clears the saved credentials.
        /// </summary>
        private void SaveUserInfo(string remember, string userName, string password)
        {
            LanguageAdmin.updateinfo("rememberme", "checked", "", remember);
            LanguageAdmin.updateinfo("rememberme", "username", "", userName);
            LanguageAdmin.updateinfo("rememberme", "psw", "", password);
        }
        #endregion


        #region 点击注册账号
        /// <summary>
        /// 点击注册账号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Register_Click(object sender, EventArgs e)
        {
            // The register dialog opens modally and centred; nothing on this form changes
            // afterwards, whatever it returns.
            using (EmailFormRegister registerForm = new EmailFormRegister())
            {
                registerForm.StartPosition = FormStartPosition.CenterParent;
                if (registerForm.ShowDialog() == DialogResult.OK)
                {
                }
            }
        }
        #endregion

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetPassword_Click(object sender, EventArgs e)
        {
            // The reset dialog is shown the same way, and its result leaves this form unchanged.
            using (EmailFormResetPassword resetPasswordForm = new EmailFormResetPassword())
            {
                resetPasswordForm.StartPosition = FormStartPosition.CenterParent;
                if (resetPasswordForm.ShowDialog() == DialogResult.OK)
                {

                }
            }
        }

        #region 鼠标获取焦点 失去焦点

        /// <summary>
        /// 鼠标获取焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_Enter(object sender, EventArgs e)
        {
            // Shared by both text boxes, which are the only controls wired to it, so the cast
            // holds.
            TextBox textBox = (TextBox)sender;
            // Tag "false" marks placeholder text, which is cleared on focus; Tag "true" keeps the
            // user's text. Tag must already be set, or ToString throws.
            if (!Convert.ToBoolean(textBox.Tag.ToString()))
            {
                textBox.Text = "";
            }
            textBox.ForeColor = Color.Black;
            // "Y8nXGnW2T" is the password box's Name from InitializeComponent; renaming the
            // control means changing this string as well.
            if (textBox.Name == "Y8nXGnW2T")
            {
                // ForeColor was set to Black just above, so this branch always masks the password
                // box on entry.
                if (textBox.ForeColor == Color.Black)
                    textBox.PasswordChar = '*';
                else
                    textBox.PasswordChar = '\0';
            }
        }
        /// <summary>
        /// 鼠标失去焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_Leave(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;

            // Leaving a box empty restores its placeholder, grays it and tags it "false"; any
            // other text is tagged "true" as real input.
            if (textBox.Text == "")
            {
                switch (textBox.Name)
                {
                    // "he5P3Rrye" is the account box's Name and must match InitializeComponent.
                    case "he5P3Rrye":
                        textBox.Text = MultiLingual.PublicLanguage._Account;
                        break;
                    case "Y8nXGnW2T":
                        textBox.Text = MultiLingual.PublicLanguage._Password;
                        break;
                    default:
                        break;
                }
                textBox.ForeColor = Color.LightGray;
                textBox.Tag = "false";
            }
            else
            {
                textBox.Tag = "true";
            }

            // Black (real) text is masked, while the gray placeholder is left unmasked so it stays
            // readable. For example, leaving the password box empty sets LightGray and
            // PasswordChar '\0'.
            if (textBox.Name == "Y8nXGnW2T")
            {
                if (textBox.ForeColor == Color.Black)
                    textBox.PasswordChar = '*';
                else
                    textBox.PasswordChar = '\0';
            }
        }

        #endregion

        #region 获取用户名
        /// <summary>
        /// 获取个人信息
        /// </summary>
        private void LoadUserInfo()
        {
            // Every failure is swallowed, so Public.userName keeps the value taken from the login
            // reply.
            try
            {
                string jsonString = "";
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                // Timestamp and userId are set before signing, so the signature covers them.
                getUser.timestamp = Public.GettimeStamp(DateTime.Now);
                getUser.userId = Public.userId;
                // Uses the same signing scheme as Login_Click, again with Struct.appKey in place
                // of the appKey field.
                SortedDictionary<string, string> sPara = new SortedDictionary<string, string>();
                foreach (FieldInfo item in getUser.GetType().GetFields())
                {
                    if (item.Name == "appKey")
                    {
                        sPara.Add("appKey", Struct.appKey);
                    }
                    else
                    {
                        sPara.Add(item.Name, item.GetValue(getUser).ToString());
                    }
                }
                getUser.signature = Public.SHA(Public.GetSignContent(sPara));
                var values = new NameValueCollection();

                foreach (var p in getUser.GetType().GetFields())
                {
                    values.Add(p.Name, p.GetValue(getUser).ToString());
                }



                WebClient WebClientPost = new WebClient();
                // Posts to Public.urlRegister, not GeturlRegister, and sends no Accept-Language
                // header.
                Byte[] ResultByte = WebClientPost.UploadValues(Public.urlRegister, "POST", values);
                jsonString = System.Text.Encoding.UTF8.GetString(ResultByte);

                UserInfoReturn reply = JsonConvert.DeserializeObject<UserInfoReturn>(jsonString);
                if (reply.Success.ToLower() == "true")
                {
                    // The nickname replaces userName only when it is non-empty; a null or empty
                    // nickname keeps the username from the login reply.
                    string nickname = reply.data.nickname;

                    if (!string.IsNullOrEmpty(nickname))
                    {
                        Public.userName = nickname;
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region 窗体关闭时回调函数 释放资源
        /// <summary>
        /// components is always null here, so this only forwards to base.Dispose.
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

        #region 界面布局
        /// <summary>
        /// Creates the controls and applies layout and text from resources in the current UI
        /// culture. The text boxes' resource keys and Names are "Y8nXGnW2T" and "he5P3Rrye", which
        /// the focus handlers compare against. Layout is suspended until all children are added and
        /// resumed once at the end; the form has no border, so closePanel is the close control
        /// shown here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EmailFormLogIn));
            this.registerButton = new Button();
            this.rememberMeCheckBox = new CheckBox();
            this.resetPasswordButton = new Button();
            this.loginButton = new Button();
            this.titleLabel = new Label();
            this.closePanel = new Panel();
            this.passwordPanel = new Panel();
            this.passwordIconPanel = new Panel();
            this.passwordTextBox = new TextBox();
            this.accountPanel = new Panel();
            this.accountIconPanel = new Panel();
            this.accountTextBox = new TextBox();
            this.spareIconPanel = new Panel();
            this.mainPanel = new Panel();
            this.passwordPanel.SuspendLayout();
            this.accountPanel.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // registerButton
            // 
            this.registerButton.FlatAppearance.BorderColor = Color.White;
            this.registerButton.FlatAppearance.BorderSize = 0;
            this.registerButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(199, 0, 10);
            this.registerButton.FlatAppearance.MouseOverBackColor = Color.White;
            resources.ApplyResources(this.registerButton, "registerButton");
            this.registerButton.Name = "registerButton";
            this.registerButton.UseVisualStyleBackColor = true;
            this.registerButton.Click += new EventHandler(this.Register_Click);
            // 
            // rememberMeCheckBox
            // 
            resources.ApplyResources(this.rememberMeCheckBox, "rememberMeCheckBox");
            this.rememberMeCheckBox.Name = "rememberMeCheckBox";
            this.rememberMeCheckBox.UseVisualStyleBackColor = true;
            // 
            // resetPasswordButton
            // 
            this.resetPasswordButton.FlatAppearance.BorderColor = Color.White;
            this.resetPasswordButton.FlatAppearance.BorderSize = 0;
            this.resetPasswordButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(199, 0, 10);
            this.resetPasswordButton.FlatAppearance.MouseOverBackColor = Color.White;
            resources.ApplyResources(this.resetPasswordButton, "resetPasswordButton");
            this.resetPasswordButton.Name = "resetPasswordButton";
            this.resetPasswordButton.UseVisualStyleBackColor = true;
            this.resetPasswordButton.Click += new EventHandler(this.ResetPassword_Click);
            // 
            // loginButton
            // 
            this.loginButton.BackColor = Color.FromArgb(199, 0, 10);
            this.loginButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.loginButton, "loginButton");
            this.loginButton.ForeColor = Color.White;
            this.loginButton.Name = "loginButton";
            this.loginButton.UseVisualStyleBackColor = false;
            this.loginButton.Click += new EventHandler(this.Login_Click);
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            // 
            // closePanel
            // 
            this.closePanel.BackgroundImage = NorviTra.Properties.Resources.CloseIcon;
            resources.ApplyResources(this.closePanel, "closePanel");
            this.closePanel.Name = "closePanel";
            this.closePanel.Click += new EventHandler(this.CloseForm_Click);
            // 
            // passwordPanel
            // 
            this.passwordPanel.BackgroundImage = NorviTra.Properties.Resources.InputBox;
            resources.ApplyResources(this.passwordPanel, "passwordPanel");
            this.passwordPanel.Controls.Add(this.passwordIconPanel);
            this.passwordPanel.Controls.Add(this.passwordTextBox);
            this.passwordPanel.Name = "passwordPanel";
            // 
            // passwordIconPanel
            // 
            this.passwordIconPanel.BackgroundImage = NorviTra.Properties.Resources.PasswordIcon;
            resources.ApplyResources(this.passwordIconPanel, "passwordIconPanel");
            this.passwordIconPanel.Name = "passwordIconPanel";
            // 
            // passwordTextBox
            // 
            resources.ApplyResources(this.passwordTextBox, "Y8nXGnW2T");
            this.passwordTextBox.BackColor = Color.White;
            this.passwordTextBox.BorderStyle = BorderStyle.None;
            this.passwordTextBox.ForeColor = Color.FromArgb(150, 150, 150);
            this.passwordTextBox.Name = "Y8nXGnW2T";
            this.passwordTextBox.Enter += new EventHandler(this.TextBox_Enter);
            this.passwordTextBox.Leave += new EventHandler(this.TextBox_Leave);
            // 
            // accountPanel
            // 
            this.accountPanel.BackgroundImage = NorviTra.Properties.Resources.InputBox;
            resources.ApplyResources(this.accountPanel, "accountPanel");
            this.accountPanel.Controls.Add(this.accountIconPanel);
            this.accountPanel.Controls.Add(this.accountTextBox);
            this.accountPanel.Name = "accountPanel";
            // 
            // accountIconPanel
            // 
            this.accountIconPanel.BackgroundImage = NorviTra.Properties.Resources.AccountIcon;
            resources.ApplyResources(this.accountIconPanel, "accountIconPanel");
            this.accountIconPanel.Name = "accountIconPanel";
            // 
            // accountTextBox
            // 
            this.accountTextBox.BackColor = Color.White;
            this.accountTextBox.BorderStyle = BorderStyle.None;
            resources.ApplyResources(this.accountTextBox, "he5P3Rrye");
            this.accountTextBox.ForeColor = Color.FromArgb(150, 150, 150);
            this.accountTextBox.Name = "he5P3Rrye";
            this.accountTextBox.Enter += new EventHandler(this.TextBox_Enter);
            this.accountTextBox.Leave += new EventHandler(this.TextBox_Leave);
            // 
            // spareIconPanel
            // 
            this.spareIconPanel.BackgroundImage = NorviTra.Properties.Resources.AccountIcon;
            resources.ApplyResources(this.spareIconPanel, "spareIconPanel");
            this.spareIconPanel.Name = "spareIconPanel";
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = Color.White;
            this.mainPanel.Controls.Add(this.titleLabel);
            this.mainPanel.Controls.Add(this.loginButton);
            this.mainPanel.Controls.Add(this.closePanel);
            this.mainPanel.Controls.Add(this.resetPasswordButton);
            this.mainPanel.Controls.Add(this.registerButton);
            this.mainPanel.Controls.Add(this.accountPanel);
            this.mainPanel.Controls.Add(this.passwordPanel);
            this.mainPanel.Controls.Add(this.rememberMeCheckBox);
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Name = "mainPanel";
            // 
            // EmailFormLogIn
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = Color.FromArgb(129, 146, 178);
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mainPanel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "EmailFormLogIn";
            this.passwordPanel.ResumeLayout(false);
            this.passwordPanel.PerformLayout();
            this.accountPanel.ResumeLayout(false);
            this.accountPanel.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion


    }
}
