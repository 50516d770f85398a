/*
 * Shows a borderless sign-up dialog that registers an account by email address or phone number and
 * first requests a verification code for it. InitRequests prepares three request structs; each
 * send reads their public fields by reflection, sorts them into a dictionary with the app key
 * swapped in, hashes that with Public.SHA into the signature and posts every field as form values
 * to Public.GeturlRegister. Text-box handlers copy the code and confirm-password text into
 * registerRequest as the user types, and Text_Enter and Text_Leave switch each box between
 * placeholder and typed states recorded in its Tag. After a successful code request, CountDown
 * runs on its own thread and keeps the send button locked through its Tag while it counts. An
 * exception in either send handler retries the handler once, controlled by the shared
 * Public.IShttp flag.
 */
using MultiLingual;
using Newtonsoft.Json;
using SignInHelper;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace SignInEmail.Forms
{
    public class EmailFormRegister : Form
    {
        /// <summary>
        /// Registration request; the code and password fields are kept current by the TextChanged
        /// handlers, and the account fields are filled only when the register button is clicked.
        /// </summary>
        private SignInHelper.Struct.Register registerRequest;
        /// <summary>
        /// Code request used when the account text is an email address; InitRequests sets its
        /// event_ to 1.
        /// </summary>
        private SignInHelper.Struct.MailboxVerification mailboxRequest;
        /// <summary>
        /// Code request used when the account text is a phone number.
        /// </summary>
        private SignInHelper.Struct.VerificationCode smsRequest;
        private IContainer components;

        private Panel panel4;

        private Button btn_sendVerificationCode;

        private TextBox txt_identifyingCode;

        private TextBox txt_Account;

        private Panel panel7;

        private Button btn_point;

        private TextBox txt_confirmPassword;

        private Panel panel3;

        private Button btn_register;

        private TextBox txt_password;

        private Panel panel9;

        private Panel panel10;

        private Panel panel8;

        private Panel panel5;

        private Panel panel6;

        private Panel panel2;

        private Label label1;

        private Panel panel1;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EmailFormRegister()
        {
            components = null;
            // The UI culture is set before InitializeComponent so the resource lookups there use
            // the default language.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(LanguageAdmin._DefaultLanguage);
            InitializeComponent();
            Localization.RefreshFormLanguage(this);
            // Overrides the red colours set in InitializeComponent with Struct.BackgroundColor for
            // the register button and the two flat buttons' pressed state.
            btn_sendVerificationCode.FlatAppearance.MouseDownBackColor = btn_point.FlatAppearance.MouseDownBackColor = btn_register.BackColor = Struct.BackgroundColor;
            ShowInTaskbar = false;
            // Runs after InitializeComponent because it writes placeholder text and colours into
            // text boxes that are created there.
            InitRequests();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitRequests()
        {
            // Starts from default and sets each string field it later signs to "", so the ToString
            // calls in the signing loops have a value to read for those fields.
            registerRequest = default(SignInHelper.Struct.Register);
            registerRequest.signature = "";
            registerRequest.requestType = StringLookup.StringTable.zZJ3KV6DU5(1414);
            registerRequest.fun = StringLookup.StringTable.zZJ3KV6DU5(1900);
            registerRequest.appId = Struct.appId;
            registerRequest.userName = "";
            registerRequest.userType = 1;
            registerRequest.password = "";
            registerRequest.phone = "";
            registerRequest.address = "";
            registerRequest.email = "";
            registerRequest.thirdType = StringLookup.StringTable.zZJ3KV6DU5(1516);
            registerRequest.code = "";
            registerRequest.ip = "";
            registerRequest.head_pic = "";
            registerRequest.accountType = 2;
            registerRequest.province = "";
            registerRequest.city = "";
            registerRequest.trade = "";
            registerRequest.customTrade = "";
            registerRequest.source = 4;
            // Timestamp, signature and the address field (email or phone) of each request are
            // filled in just before sending, not here.
            mailboxRequest = default(SignInHelper.Struct.MailboxVerification);
            mailboxRequest.signature = "";
            mailboxRequest.requestType = StringLookup.StringTable.zZJ3KV6DU5(1414);
            mailboxRequest.fun = StringLookup.StringTable.zZJ3KV6DU5(1932);
            mailboxRequest.appId = Struct.appId;
            mailboxRequest.event_ = 1;
            smsRequest = default(SignInHelper.Struct.VerificationCode);
            smsRequest.signature = "";
            smsRequest.requestType = StringLookup.StringTable.zZJ3KV6DU5(1414);
            smsRequest.fun = StringLookup.StringTable.zZJ3KV6DU5(1954);
            smsRequest.appId = Struct.appId;
            smsRequest.smsType = StringLookup.StringTable.zZJ3KV6DU5(1516);
            // Placeholder text in light gray; Text_Enter clears it on focus because the Tag below
            // is not entry 1364.
            txt_Account.Text = MultiLingual.PublicLanguage._Account;
            txt_identifyingCode.Text = MultiLingual.PublicLanguage._IdentifyingCode;
            txt_password.Text = MultiLingual.PublicLanguage._Password;
            txt_confirmPassword.Text = MultiLingual.PublicLanguage._ConfirmPassword;
            txt_Account.ForeColor = txt_identifyingCode.ForeColor = txt_password.ForeColor = txt_confirmPassword.ForeColor = Color.LightGray;
            // All four boxes start in placeholder state.
            txt_Account.Tag = txt_identifyingCode.Tag = txt_password.Tag = txt_confirmPassword.Tag = StringLookup.StringTable.zZJ3KV6DU5(1376);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void txt_identifyingCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets only backspace and the digits 0 to 9 through; for example 'a' or '-' is marked
            // handled and never reaches the box.
            if (e.KeyChar != '\b' && (e.KeyChar < '0' || e.KeyChar > '9'))
            {
                e.Handled = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btn_register_Click(object sender, EventArgs e)
        {
            // registerRequest.password is written only by txt_confirmPassword_TextChanged, so this
            // measures the confirm box's text: 6 to 16 characters pass, so 5 is rejected and 16
            // accepted.
            if (registerRequest.password.Length < 6 || registerRequest.password.Length > 16)
            {
                MessageBox.Show(MultiLingual.PublicLanguage._Plsbb);
                return;
            }

            if (txt_password.Text != txt_confirmPassword.Text)
            {
                MessageBox.Show(MultiLingual.PublicLanguage._PasswordsDiffer);
                return;
            }

            try
            {
                // Entry 1426 is stripped before each test; the email test runs first, so text that
                // passes both tests is registered as an email account (accountType 2).
                if (Public.IsEmail(txt_Account.Text.Replace(StringLookup.StringTable.zZJ3KV6DU5(1426), "")))
                {
                    registerRequest.email = txt_Account.Text.Replace(StringLookup.StringTable.zZJ3KV6DU5(1426), "");
                    registerRequest.accountType = 2;
                    registerRequest.userName = registerRequest.email;
                }
                else if (Public.IsPhoneNumber(txt_Account.Text.Replace(StringLookup.StringTable.zZJ3KV6DU5(1426), "")))
                {
                    registerRequest.phone = txt_Account.Text.Replace(StringLookup.StringTable.zZJ3KV6DU5(1426), "");
                    registerRequest.accountType = 1;
                    registerRequest.userName = registerRequest.phone;
                }
                else
                {
                    MessageBox.Show(MultiLingual.PublicLanguage._Petca);
                    return;
                }

                // Copied again here as well as in txt_identifyingCode_TextChanged, so the request
                // carries the box's current text.
                registerRequest.code = txt_identifyingCode.Text;
                using WebClient webClient = new WebClient();
                // These ServicePointManager settings are process-wide and are set again before
                // every request in this form.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                webClient.Headers.Add(StringLookup.StringTable.zZJ3KV6DU5(1496), LanguageAdmin.LanguageMappingTable(LanguageAdmin._DefaultLanguage));
                registerRequest.timestamp = Public.GettimeStamp(DateTime.Now);
                // Cleared before signing so the signature field adds an empty value to the signed
                // content rather than an earlier signature.
                registerRequest.signature = "";
                IDictionary<string, string> dictionary = new SortedDictionary<string, string>();
                // Every public field goes into the sorted dictionary, except the field named entry
                // 1458, which is replaced by key entry 1480 holding Struct.appKey; a null field
                // value throws here and ends in the catch below.
                foreach (FieldInfo fieldInfo in registerRequest.GetType().GetFields())
                {
                    if (fieldInfo.Name == StringLookup.StringTable.zZJ3KV6DU5(1458))
                    {
                        dictionary.Add(StringLookup.StringTable.zZJ3KV6DU5(1480), Struct.appKey);
                    }
                    else
                    {
                        dictionary.Add(fieldInfo.Name, fieldInfo.GetValue(registerRequest).ToString());
                    }
                }

                registerRequest.signature = Public.SHA(Public.GetSignContent(dictionary));
                NameValueCollection nameValueCollection = new NameValueCollection();
                // The posted collection holds every field by its own name, now including the
                // computed signature; the app key added only to the signed dictionary is not
                // posted.
                foreach (FieldInfo fieldInfo in registerRequest.GetType().GetFields())
                {
                    nameValueCollection.Add(fieldInfo.Name, fieldInfo.GetValue(registerRequest).ToString());
                }

                byte[] bytes = webClient.UploadValues(Public.GeturlRegister, StringLookup.StringTable.zZJ3KV6DU5(216), nameValueCollection);
                string reply = Encoding.UTF8.GetString(bytes);
                // Any parse failure, or a null Success, throws into the catch and so counts as a
                // failed attempt.
                SignInHelper.Json.RegistrationReturn registrationReturn = JsonConvert.DeserializeObject<SignInHelper.Json.RegistrationReturn>(reply);
                // The reply's reason is shown whatever the outcome; the form closes only when
                // Success, lowercased, equals entry 1364.
                MessageBox.Show(registrationReturn.Reason);
                if (registrationReturn.Success.ToLower() == StringLookup.StringTable.zZJ3KV6DU5(1364))
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                // The handler runs itself once more while Public.IShttp is false. The flag is set
                // before the call, so a second failure shows the failure message and logs. The null
                // sender and args are never read by the handler.
                if (!Public.IShttp)
                {
                    // Nothing shown here resets IShttp, so once it is set, later failures in
                    // either handler go straight to the else branch instead of retrying.
                    Public.IShttp = true;
                    btn_register_Click(null, null);
                }
                else
                {
                    MessageBox.Show(MultiLingual.PublicLanguage._RegisteFail);
                }
                // Runs after any retry returns, so each failed attempt writes its own log entry.
                SimpleLog.Log(MultiLingual.PublicLanguage._RegisteFail, ex.Message);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btn_sendVerificationCode_Click(object sender, EventArgs e)
        {
            // The button's Tag works as the send lock. CountDown swaps it for entry 1376 while
            // counting down and restores entry 1364 when done. Any other Tag makes a click do
            // nothing.
            if (!(btn_sendVerificationCode.Tag.ToString() == StringLookup.StringTable.zZJ3KV6DU5(1364)))
            {
                return;
            }

            try
            {
                string reply = "";
                SignInHelper.Json.RegistrationReturn registrationReturn;
                // The email branch signs and posts mailboxRequest; the else branch does the same
                // with smsRequest, or stops when the text is neither email nor phone.
                if (Public.IsEmail(txt_Account.Text.Replace(StringLookup.StringTable.zZJ3KV6DU5(1426), "")))
                {
                    mailboxRequest.email = txt_Account.Text.Replace(StringLookup.StringTable.zZJ3KV6DU5(1426), "");
                    using WebClient webClient = new WebClient();
                    ServicePointManager.Expect100Continue = true;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webClient.Headers.Add(StringLookup.StringTable.zZJ3KV6DU5(1496), LanguageAdmin.LanguageMappingTable(LanguageAdmin._DefaultLanguage));
                    mailboxRequest.timestamp = Public.GettimeStamp(DateTime.Now);
                    mailboxRequest.signature = "";
                    IDictionary<string, string> dictionary = new SortedDictionary<string, string>();
                    foreach (FieldInfo fieldInfo in mailboxRequest.GetType().GetFields())
                    {
                        if (fieldInfo.Name == StringLookup.StringTable.zZJ3KV6DU5(1458))
                        {
                            dictionary.Add(StringLookup.StringTable.zZJ3KV6DU5(1480), Struct.appKey);
                            continue;
                        }

                        // The field named entry 1980 is signed and posted under the name entry
                        // 1996; both loops apply the same renaming, so the signed names match the
                        // posted names.
                        if (fieldInfo.Name == StringLookup.StringTable.zZJ3KV6DU5(1980))
                        {
                            dictionary.Add(StringLookup.StringTable.zZJ3KV6DU5(1996), fieldInfo.GetValue(mailboxRequest).ToString());
                        }
                        else
                        {
                            dictionary.Add(fieldInfo.Name, fieldInfo.GetValue(mailboxRequest).ToString());
                        }
                    }

                    mailboxRequest.signature = Public.SHA(Public.GetSignContent(dictionary));
                    NameValueCollection nameValueCollection = new NameValueCollection();
                    foreach (FieldInfo fieldInfo in mailboxRequest.GetType().GetFields())
                    {
                        if (fieldInfo.Name == StringLookup.StringTable.zZJ3KV6DU5(1980))
                        {
                            nameValueCollection.Add(StringLookup.StringTable.zZJ3KV6DU5(1996), fieldInfo.GetValue(mailboxRequest).ToString());
                        }
                        else
                        {
                            nameValueCollection.Add(fieldInfo.Name, fieldInfo.GetValue(mailboxRequest).ToString());
                        }
                    }

                    // All three request kinds post to the same Public.GeturlRegister address with
                    // method entry 216.
                    byte[] bytes = webClient.UploadValues(Public.GeturlRegister, StringLookup.StringTable.zZJ3KV6DU5(216), nameValueCollection);
                    reply = Encoding.UTF8.GetString(bytes);
                }
                else
                {
                    if (!Public.IsPhoneNumber(txt_Account.Text.Replace(StringLookup.StringTable.zZJ3KV6DU5(1426), "")))
                    {
                        MessageBox.Show(MultiLingual.PublicLanguage._Petca);
                        return;
                    }

                    smsRequest.phone = txt_Account.Text.Replace(StringLookup.StringTable.zZJ3KV6DU5(1426), "");
                    using WebClient webClient = new WebClient();
                    ServicePointManager.Expect100Continue = true;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    webClient.Headers.Add(StringLookup.StringTable.zZJ3KV6DU5(1496), LanguageAdmin.LanguageMappingTable(LanguageAdmin._DefaultLanguage));
                    smsRequest.timestamp = Public.GettimeStamp(DateTime.Now);
                    smsRequest.signature = "";
                    IDictionary<string, string> dictionary = new SortedDictionary<string, string>();
                    foreach (FieldInfo fieldInfo in smsRequest.GetType().GetFields())
                    {
                        if (fieldInfo.Name == StringLookup.StringTable.zZJ3KV6DU5(1458))
                        {
                            dictionary.Add(StringLookup.StringTable.zZJ3KV6DU5(1480), Struct.appKey);
                        }
                        else
                        {
                            dictionary.Add(fieldInfo.Name, fieldInfo.GetValue(smsRequest).ToString());
                        }
                    }

                    smsRequest.signature = Public.SHA(Public.GetSignContent(dictionary));
                    NameValueCollection nameValueCollection = new NameValueCollection();
                    foreach (FieldInfo fieldInfo in smsRequest.GetType().GetFields())
                    {
                        nameValueCollection.Add(fieldInfo.Name, fieldInfo.GetValue(smsRequest).ToString());
                    }

                    byte[] bytes = webClient.UploadValues(Public.GeturlRegister, StringLookup.StringTable.zZJ3KV6DU5(216), nameValueCollection);
                    reply = Encoding.UTF8.GetString(bytes);
                }

                // Both branches leave the reply text in reply. The early return for an invalid account
                // skips this parse.
                registrationReturn = JsonConvert.DeserializeObject<SignInHelper.Json.RegistrationReturn>(reply);
                if (registrationReturn.Success.ToLower() == StringLookup.StringTable.zZJ3KV6DU5(1364))
                {
                    Thread thread = new Thread(CountDown);
                    // Passes 60 as the number of seconds the send button stays locked.
                    thread.Start(60);
                }
                else
                {
                    MessageBox.Show(registrationReturn.Reason);
                }
            }
            catch (Exception ex)
            {
                if (!Public.IShttp)
                {
                    Public.IShttp = true;
                    // Unlike the register handler, a second failure here only logs and shows no
                    // message.
                    btn_sendVerificationCode_Click(null, null);
                }
                SimpleLog.Log(MultiLingual.PublicLanguage._SendVerificationCode, ex.Message);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CountDown(object overTime)
        {
            try
            {
                // Throws InvalidCastException, caught below, if overTime is not a boxed int.
                int i = (int)overTime;
                // Takes the send lock at once, so clicks during the countdown return at the Tag
                // check in btn_sendVerificationCode_Click.
                btn_sendVerificationCode.Tag = StringLookup.StringTable.zZJ3KV6DU5(1376);
                while (i > 0)
                {
                    // Decrements before showing, so 60 displays 59 down to 0, each followed by a
                    // one-second sleep, about 60 seconds in all.
                    i--;
                    // This is true whenever CountDown runs on its own thread, as it does from
                    // btn_sendVerificationCode_Click.
                    if (btn_sendVerificationCode.InvokeRequired)
                    {
                        Action<string> showCount = delegate (string j)
                        {
                            // Puts the remaining seconds in place of entry 2010 inside the
                            // localized _RIS text, for example 59 on the first pass.
                            btn_sendVerificationCode.Text = MultiLingual.PublicLanguage._RIS.Replace(StringLookup.StringTable.zZJ3KV6DU5(2010), j.ToString());
                        };
                        btn_sendVerificationCode.Invoke(showCount, i.ToString());
                    }
                    else
                    {
                        btn_sendVerificationCode.Text = MultiLingual.PublicLanguage._RIS.Replace(StringLookup.StringTable.zZJ3KV6DU5(2010), i.ToString());
                    }

                    Thread.Sleep(1000);
                }

                // Restores the caption and frees the lock on the UI thread; if Invoke throws, for
                // example after the form has closed, the exception is logged and the Tag stays at
                // entry 1376.
                Action restore = delegate
                {
                    btn_sendVerificationCode.Text = MultiLingual.PublicLanguage._SendVerificationCode;
                    btn_sendVerificationCode.Tag = StringLookup.StringTable.zZJ3KV6DU5(1364);
                };
                Invoke(restore);
            }
            catch (Exception ex)
            {
                SimpleLog.Log(ex.Message);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Register_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks every key press handled, so no character reaches whatever raises this event.
            e.Handled = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void txt_identifyingCode_TextChanged(object sender, EventArgs e)
        {
            // Keeps registerRequest.code equal to the box text, placeholder included when the box
            // shows one.
            registerRequest.code = txt_identifyingCode.Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void txt_confirmPassword_TextChanged(object sender, EventArgs e)
        {
            // This is the only place registerRequest.password is written, so the password sent is
            // the confirm box's text.
            registerRequest.password = txt_confirmPassword.Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void panel1_MouseEnter(object sender, EventArgs e)
        {
            // Hover image for the close panel; MouseLeave puts back the image InitializeComponent
            // sets.
            panel1.BackgroundImage = NorviTra.Properties.Resources.ijE4vBtjs5;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void panel1_MouseLeave(object sender, EventArgs e)
        {
            panel1.BackgroundImage = NorviTra.Properties.Resources.uWN4jTbUij;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Text_Enter(object sender, EventArgs e)
        {
            // Shared Enter handler for all four text boxes; it assumes the sender is a TextBox
            // whose Tag is not null.
            TextBox textBox = (TextBox)sender;
            // A Tag other than entry 1364 (set by Text_Leave for typed text) means the box shows
            // its placeholder, so the placeholder is cleared before typing. Typed text is kept.
            if (textBox.Tag.ToString() != StringLookup.StringTable.zZJ3KV6DU5(1364))
            {
                textBox.Text = "";
            }

            textBox.ForeColor = Color.Black;
            // Because ForeColor was just set to black, the two password boxes (names entries 1530
            // and 2018) always get '*' masking here.
            if (textBox.Name == StringLookup.StringTable.zZJ3KV6DU5(1530) || textBox.Name == StringLookup.StringTable.zZJ3KV6DU5(2018))
            {
                if (textBox.ForeColor == Color.Black)
                {
                    textBox.PasswordChar = '*';
                }
                else
                {
                    textBox.PasswordChar = '\0';
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Text_Leave(object sender, EventArgs e)
        {
            // Shared Leave handler: an empty box gets its placeholder by control name, gray text
            // and Tag entry 1376; otherwise Tag entry 1364 marks the text as typed.
            TextBox textBox = (TextBox)sender;
            // Only an exactly empty string counts as empty; a box holding just spaces keeps them
            // and is tagged as typed.
            if (textBox.Text == "")
            {
                string name = textBox.Name;
                if (name == StringLookup.StringTable.zZJ3KV6DU5(1556))
                {
                    textBox.Text = MultiLingual.PublicLanguage._Account;
                }
                else if (name == StringLookup.StringTable.zZJ3KV6DU5(2062))
                {
                    textBox.Text = MultiLingual.PublicLanguage._IdentifyingCode;
                }
                else if (name == StringLookup.StringTable.zZJ3KV6DU5(1530))
                {
                    textBox.Text = MultiLingual.PublicLanguage._Password;
                }
                else if (name == StringLookup.StringTable.zZJ3KV6DU5(2018))
                {
                    textBox.Text = MultiLingual.PublicLanguage._ConfirmPassword;
                }

                textBox.ForeColor = Color.LightGray;
                textBox.Tag = StringLookup.StringTable.zZJ3KV6DU5(1376);
            }
            else
            {
                textBox.Tag = StringLookup.StringTable.zZJ3KV6DU5(1364);
            }

            // Gray placeholder text in a password box is shown plainly, while typed black text
            // stays masked with '*'.
            if (textBox.Name == StringLookup.StringTable.zZJ3KV6DU5(1530) || textBox.Name == StringLookup.StringTable.zZJ3KV6DU5(2018))
            {
                if (textBox.ForeColor == Color.Black)
                {
                    textBox.PasswordChar = '*';
                }
                else
                {
                    textBox.PasswordChar = '\0';
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer code assigns it, and this form's
            // InitializeComponent does not.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and nests the four input rows, title, close panel and buttons inside
        /// panel4, with designer resources applied by name. It wires Enter and Leave for all four
        /// boxes, TextChanged only for the code and confirm boxes, and both panel1 and btn_point to
        /// Close_Click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(EmailFormRegister));
            btn_register = new Button();
            btn_point = new Button();
            label1 = new Label();
            panel5 = new Panel();
            txt_confirmPassword = new TextBox();
            panel2 = new Panel();
            panel6 = new Panel();
            txt_identifyingCode = new TextBox();
            panel3 = new Panel();
            panel7 = new Panel();
            btn_sendVerificationCode = new Button();
            panel8 = new Panel();
            txt_Account = new TextBox();
            panel1 = new Panel();
            panel9 = new Panel();
            txt_password = new TextBox();
            panel4 = new Panel();
            panel10 = new Panel();
            panel5.SuspendLayout();
            panel6.SuspendLayout();
            panel7.SuspendLayout();
            panel9.SuspendLayout();
            panel4.SuspendLayout();
            SuspendLayout();
            btn_register.BackColor = Color.FromArgb(199, 0, 10);
            btn_register.FlatAppearance.BorderSize = 0;
            componentResourceManager.ApplyResources(btn_register, StringLookup.StringTable.zZJ3KV6DU5(2104));
            btn_register.ForeColor = Color.White;
            btn_register.Name = StringLookup.StringTable.zZJ3KV6DU5(2104);
            btn_register.UseVisualStyleBackColor = false;
            btn_register.Click += new EventHandler(btn_register_Click);
            btn_point.FlatAppearance.BorderColor = Color.White;
            btn_point.FlatAppearance.BorderSize = 0;
            btn_point.FlatAppearance.MouseDownBackColor = Color.FromArgb(199, 0, 10);
            btn_point.FlatAppearance.MouseOverBackColor = Color.White;
            componentResourceManager.ApplyResources(btn_point, StringLookup.StringTable.zZJ3KV6DU5(2130));
            btn_point.Name = StringLookup.StringTable.zZJ3KV6DU5(2130);
            btn_point.UseVisualStyleBackColor = true;
            btn_point.Click += new EventHandler(Close_Click);
            componentResourceManager.ApplyResources(label1, StringLookup.StringTable.zZJ3KV6DU5(1716));
            label1.Name = StringLookup.StringTable.zZJ3KV6DU5(1716);
            panel5.BackgroundImage = NorviTra.Properties.Resources.eYv4nIvRWW;
            componentResourceManager.ApplyResources(panel5, StringLookup.StringTable.zZJ3KV6DU5(2152));
            panel5.Controls.Add(txt_confirmPassword);
            panel5.Controls.Add(panel2);
            panel5.Name = StringLookup.StringTable.zZJ3KV6DU5(2152);
            txt_confirmPassword.BackColor = Color.White;
            txt_confirmPassword.BorderStyle = BorderStyle.None;
            componentResourceManager.ApplyResources(txt_confirmPassword, StringLookup.StringTable.zZJ3KV6DU5(2018));
            txt_confirmPassword.ForeColor = Color.FromArgb(150, 150, 150);
            txt_confirmPassword.Name = StringLookup.StringTable.zZJ3KV6DU5(2018);
            txt_confirmPassword.TextChanged += new EventHandler(txt_confirmPassword_TextChanged);
            txt_confirmPassword.Enter += new EventHandler(Text_Enter);
            txt_confirmPassword.Leave += new EventHandler(Text_Leave);
            panel2.BackgroundImage = NorviTra.Properties.Resources.IoI4Y9AN7o;
            componentResourceManager.ApplyResources(panel2, StringLookup.StringTable.zZJ3KV6DU5(1806));
            panel2.Name = StringLookup.StringTable.zZJ3KV6DU5(1806);
            panel6.BackgroundImage = NorviTra.Properties.Resources.eYv4nIvRWW;
            componentResourceManager.ApplyResources(panel6, StringLookup.StringTable.zZJ3KV6DU5(2170));
            panel6.Controls.Add(txt_password);
            panel6.Controls.Add(panel3);
            panel6.Name = StringLookup.StringTable.zZJ3KV6DU5(2170);
            txt_password.BackColor = Color.White;
            txt_password.BorderStyle = BorderStyle.None;
            componentResourceManager.ApplyResources(txt_password, StringLookup.StringTable.zZJ3KV6DU5(1530));
            txt_password.ForeColor = Color.FromArgb(150, 150, 150);
            txt_password.Name = StringLookup.StringTable.zZJ3KV6DU5(1530);
            txt_password.Enter += new EventHandler(Text_Enter);
            txt_password.Leave += new EventHandler(Text_Leave);
            panel3.BackgroundImage = NorviTra.Properties.Resources.IoI4Y9AN7o;
            componentResourceManager.ApplyResources(panel3, StringLookup.StringTable.zZJ3KV6DU5(1774));
            panel3.Name = StringLookup.StringTable.zZJ3KV6DU5(1774);
            panel7.BackgroundImage = NorviTra.Properties.Resources.eYv4nIvRWW;
            componentResourceManager.ApplyResources(panel7, StringLookup.StringTable.zZJ3KV6DU5(1838));
            panel7.Controls.Add(btn_sendVerificationCode);
            panel7.Controls.Add(panel8);
            panel7.Controls.Add(txt_identifyingCode);
            panel7.Name = StringLookup.StringTable.zZJ3KV6DU5(1838);
            btn_sendVerificationCode.FlatAppearance.BorderColor = Color.White;
            btn_sendVerificationCode.FlatAppearance.BorderSize = 0;
            btn_sendVerificationCode.FlatAppearance.MouseDownBackColor = Color.FromArgb(199, 0, 10);
            btn_sendVerificationCode.FlatAppearance.MouseOverBackColor = Color.White;
            componentResourceManager.ApplyResources(btn_sendVerificationCode, StringLookup.StringTable.zZJ3KV6DU5(2188));
            btn_sendVerificationCode.Name = StringLookup.StringTable.zZJ3KV6DU5(2188);
            btn_sendVerificationCode.Tag = StringLookup.StringTable.zZJ3KV6DU5(1364);
            btn_sendVerificationCode.UseVisualStyleBackColor = true;
            btn_sendVerificationCode.Click += new EventHandler(btn_sendVerificationCode_Click);
            panel8.BackgroundImage = NorviTra.Properties.Resources.SRi4h2FF0X;
            componentResourceManager.ApplyResources(panel8, StringLookup.StringTable.zZJ3KV6DU5(2236));
            panel8.Name = StringLookup.StringTable.zZJ3KV6DU5(2236);
            txt_identifyingCode.BackColor = Color.White;
            txt_identifyingCode.BorderStyle = BorderStyle.None;
            componentResourceManager.ApplyResources(txt_identifyingCode, StringLookup.StringTable.zZJ3KV6DU5(2062));
            txt_identifyingCode.ForeColor = Color.FromArgb(150, 150, 150);
            txt_identifyingCode.Name = StringLookup.StringTable.zZJ3KV6DU5(2062);
            txt_identifyingCode.TextChanged += new EventHandler(txt_identifyingCode_TextChanged);
            txt_identifyingCode.Enter += new EventHandler(Text_Enter);
            txt_identifyingCode.Leave += new EventHandler(Text_Leave);
            panel1.BackgroundImage = NorviTra.Properties.Resources.uWN4jTbUij;
            componentResourceManager.ApplyResources(panel1, StringLookup.StringTable.zZJ3KV6DU5(1732));
            panel1.Name = StringLookup.StringTable.zZJ3KV6DU5(1732);
            panel1.Click += new EventHandler(Close_Click);
            panel1.MouseEnter += new EventHandler(panel1_MouseEnter);
            panel1.MouseLeave += new EventHandler(panel1_MouseLeave);
            panel9.BackgroundImage = NorviTra.Properties.Resources.eYv4nIvRWW;
            componentResourceManager.ApplyResources(panel9, StringLookup.StringTable.zZJ3KV6DU5(1790));
            panel9.Controls.Add(panel10);
            panel9.Controls.Add(txt_Account);
            panel9.Name = StringLookup.StringTable.zZJ3KV6DU5(1790);
            panel10.BackgroundImage = NorviTra.Properties.Resources.KZT4RmYpFw;
            componentResourceManager.ApplyResources(panel10, StringLookup.StringTable.zZJ3KV6DU5(1758));
            panel10.Name = StringLookup.StringTable.zZJ3KV6DU5(1758);
            txt_Account.BackColor = Color.White;
            txt_Account.BorderStyle = BorderStyle.None;
            componentResourceManager.ApplyResources(txt_Account, StringLookup.StringTable.zZJ3KV6DU5(1556));
            txt_Account.ForeColor = Color.FromArgb(150, 150, 150);
            txt_Account.Name = StringLookup.StringTable.zZJ3KV6DU5(1556);
            txt_Account.Enter += new EventHandler(Text_Enter);
            txt_Account.Leave += new EventHandler(Text_Leave);
            panel4.BackColor = Color.White;
            panel4.Controls.Add(label1);
            panel4.Controls.Add(panel1);
            panel4.Controls.Add(panel5);
            panel4.Controls.Add(btn_register);
            panel4.Controls.Add(panel6);
            panel4.Controls.Add(btn_point);
            panel4.Controls.Add(panel7);
            panel4.Controls.Add(panel9);
            componentResourceManager.ApplyResources(panel4, StringLookup.StringTable.zZJ3KV6DU5(1822));
            panel4.Name = StringLookup.StringTable.zZJ3KV6DU5(1822);
            AutoScaleMode = AutoScaleMode.Inherit;
            BackColor = Color.FromArgb(129, 146, 178);
            componentResourceManager.ApplyResources(this, StringLookup.StringTable.zZJ3KV6DU5(1854));
            Controls.Add(panel4);
            FormBorderStyle = FormBorderStyle.None;
            Name = StringLookup.StringTable.zZJ3KV6DU5(2252);
            panel5.ResumeLayout(false);
            panel5.PerformLayout();
            panel6.ResumeLayout(false);
            panel6.PerformLayout();
            panel7.ResumeLayout(false);
            panel7.PerformLayout();
            panel9.ResumeLayout(false);
            panel9.PerformLayout();
            panel4.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
