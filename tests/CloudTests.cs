/*
 * Runs the client's sign-in, cloud upload, printer-model and update code against a local HTTP
 * server, which StubServerFixture starts once for the class or takes from NORVITRA_SERVER_URL.
 * Most of the code under test blocks in modal forms, so each test first calls Automate to queue UI
 * steps, then makes the blocking call, then stops the timer. Those steps run from timer ticks
 * during the modal loop and fill, click or close forms, and any message box is recorded into
 * messages. The tests then check that list and the static state the client left behind.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// Starts the server stand-in (stubs/server, built into stubs/server/bin when missing) on a free
/// port, or uses NORVITRA_SERVER_URL when that is set, and points the client at it.
/// </summary>
public class StubServerFixture : IDisposable
{
    /// <summary>
    /// Set only when this fixture started the server itself, and null when NORVITRA_SERVER_URL
    /// names one, so that Dispose leaves an outside server running.
    /// </summary>
    Process server;

    public StubServerFixture()
    {
        string url = Environment.GetEnvironmentVariable("NORVITRA_SERVER_URL");
        if (string.IsNullOrEmpty(url))
        {
            // Climbs from the test binary's directory, one parent at a time, until it reaches the
            // folder that holds stubs/server/StubServer.csproj.
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "stubs/server/StubServer.csproj")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            string exe = Path.Combine(root, "stubs/server/bin/StubServer.exe");
            // The build runs only while the exe is absent and is awaited, so the server is started
            // from a finished binary and later runs reuse it.
            if (!File.Exists(exe))
                Process.Start("dotnet", "build \"" + Path.Combine(root, "stubs/server/StubServer.csproj") + "\" -o \"" + Path.GetDirectoryName(exe) + "\"").WaitForExit();
            // Binding port 0 lets the system pick a free port. The port is read and then released
            // so that the server process can bind it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // Only the port is passed, so the server keeps its built-in key list and an empty
            // printer-model list.
            server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port) { UseShellExecute = false });
            url = "http://127.0.0.1:" + port + "/";
            // Polls up to 50 times, 200 ms apart (about 10 seconds), until the server answers.
            // api/printers is asked for because it needs no signature, and after the last failure
            // the fixture goes on without raising an error.
            for (int i = 0; i < 50; i++)
            {
                try { new WebClient().DownloadString(url + "api/printers"); break; }
                catch (WebException) { System.Threading.Thread.Sleep(200); }
            }
        }
        // The client builds its request URLs from this setting, so every test in the class talks
        // to this server.
        MultiLingual.Default.ServerUrl = url;
    }

    public void Dispose()
    {
        // Only a process this fixture started, and one still running, is killed.
        if (server != null && !server.HasExited)
            server.Kill();
    }
}

/// <summary>
/// The tests share static client state (ServerUrl, CloudUserid, IShttp, the rememberme settings)
/// and Application.OpenForms, so they must not run alongside each other.
/// </summary>
[CollectionDefinition("Cloud", DisableParallelization = true)]
public class CloudCollection
{
}

[Collection("Cloud")]
public class CloudTests : IClassFixture<StubServerFixture>
{
    /// <summary>
    /// Texts of the message boxes Automate met, in order. xUnit creates a new instance of the class
    /// for each test, so every test starts with an empty list.
    /// </summary>
    readonly List<string> messages = new List<string>();

    /// <summary>
    /// Runs the steps one after another from a UI timer while the code under test shows its modal
    /// forms; a step returns false to be tried again on the next tick. Message boxes met on the way
    /// are recorded and answered with their first button. After 30 seconds the modal forms still
    /// open are closed, so that a failing step ends the test instead of hanging it.
    /// </summary>
    Timer Automate(params Func<bool>[] steps)
    {
        Queue<Func<bool>> queue = new Queue<Func<bool>>(steps);
        // A Windows Forms timer ticks on the UI thread's message loop, and a modal form keeps
        // pumping that loop, so the steps run while the tested call waits in its dialog.
        Timer timer = new Timer { Interval = 150 };
        DateTime deadline = DateTime.Now.AddSeconds(30);
        timer.Tick += (s, e) =>
        {
            // Only visible forms owned by this thread are considered. The message box is
            // recognised by its type name, because its type is not referenced here.
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible && !f.InvokeRequired);
            // Once the deadline has passed, every later tick closes the remaining modal forms and
            // no further steps run.
            if (DateTime.Now > deadline)
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !f.InvokeRequired).ToList())
                    f.Close();
            }
            else if (box != null)
            {
                // The text is read from the private field msgbox_text by reflection. If that field
                // does not exist, GetField gives null and the tick throws.
                messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                // The first button in Controls order is clicked. In the upload test this is the
                // answer that lets the overwrite go ahead.
                box.Controls.OfType<Button>().First().PerformClick();
            }
            else if (queue.Count > 0 && queue.Peek()())
                queue.Dequeue();
        };
        timer.Start();
        return timer;
    }

    static T Open<T>() where T : Form
    {
        // Gives null while no such form is shown, which is how steps wait for a dialog to appear.
        return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && !f.InvokeRequired);
    }

    static Control Find(Control parent, string name)
    {
        // Searches all nested controls, and First throws when no control has that name.
        return parent.Controls.Find(name, true).First();
    }

    static Func<bool> FillLogin(string account, string password, bool remember = false)
    {
        return () =>
        {
            // Returns false until the login form is up, so the step is retried on the next tick.
            SignInEmail.Forms.EmailFormLogIn form = Open<SignInEmail.Forms.EmailFormLogIn>();
            if (form == null)
                return false;
            // Field names are used as they stand: he5P3Rrye takes the account and Y8nXGnW2T the
            // password.
            Find(form, "he5P3Rrye").Text = account;
            Find(form, "Y8nXGnW2T").Text = password;
            ((CheckBox)Find(form, "rememberMeCheckBox")).Checked = remember;
            // Clicked after the tick returns, so that the message box it may show gets ticks too.
            form.BeginInvoke((Action)((Button)Find(form, "loginButton")).PerformClick);
            return true;
        };
    }

    static object Call(object target, string method, params object[] args)
    {
        // When the target is itself a Type, a static method is invoked with a null instance.
        // Lookup is by name alone, so an overloaded method cannot be reached this way.
        Type type = target as Type ?? target.GetType();
        return type.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Invoke(target is Type ? null : target, args);
    }

    static object Field(object target, string name)
    {
        // Reads only instance fields declared on the object's runtime type.
        return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
    }

    static string NewAccount()
    {
        return "u" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";
    }

    [Fact]
    public void Sign_in_from_the_main_form_shows_the_avatar_and_the_non_member_badge()
    {
        // Cleared so that LoginToCloud must sign in afresh instead of reusing the user of an
        // earlier test.
        PublicTool.HeplerClass.Post.CloudUserid = string.Empty;
        using (NorviTra.MainForm main = new NorviTra.MainForm(""))
        {
            main.Show();
            string account = NewAccount();
            Timer timer = Automate(FillLogin(account, "secret12"));
            // The timer is already running, so FillLogin fills and submits the login form this
            // call shows. The two nulls are the handler's sender and event arguments.
            Call(main, "LoginToCloud", null, null);
            timer.Stop();

            Assert.Empty(messages);
            Assert.Equal(SignInHelper.Public.userId, PublicTool.HeplerClass.Post.CloudUserid);
            Assert.NotEqual("", PublicTool.HeplerClass.Post.CloudUserid);
            // The expected name is the account's part before '@', the same part the server returns
            // as username.
            Assert.Equal(account.Substring(0, account.IndexOf('@')), Field(main, "accountName"));
            // The server draws every avatar as a 64 by 64 PNG.
            Assert.Equal(new Size(64, 64), ((Button)Field(main, "avatarButton")).BackgroundImage.Size);
            // The server reports status "0" for every new user, so the badge must show a
            // non-member.
            Assert.False((bool)Field(main, "isMember"));
            Assert.True(((Panel)Field(main, "Langlogin")).Visible);
        }
    }

    [Fact]
    public void Login_form_answers_a_short_password_and_a_bad_account_with_their_messages_and_remembers_the_user()
    {
        string account = NewAccount();
        Type signIn = typeof(SignInHelper.Struct).Assembly.GetType("SignInAdapter.EmailSignIn");
        // Reflection copies out and ref values back into this array, which is why args[4] is read
        // after the call.
        object[] args = { "en", StringLookup.StringTable.zZJ3KV6DU5(4674), StringLookup.StringTable.zZJ3KV6DU5(4750), Color.Blue, null, null, null, null, null, null, null };
        // Three attempts in order: a 3-character password, then the account "abc", then valid
        // details with "remember me" ticked.
        Timer timer = Automate(FillLogin(account, "abc"), FillLogin("abc", "secret12"), FillLogin(account, "secret12", true));
        try
        {
            Assert.True((bool)Call(signIn, "SignInWithEmail", args));
        }
        finally
        {
            timer.Stop();
        }
        // Only the two rejected attempts produce a message; the valid sign-in shows none.
        Assert.Equal(new[] { MultiLingual.PublicLanguage._Plsbb, MultiLingual.PublicLanguage._Petca }, messages);
        Assert.Equal(account, args[4]);
        // A newly created form must come up with the remembered account and password already
        // filled in.
        using (SignInEmail.Forms.EmailFormLogIn again = new SignInEmail.Forms.EmailFormLogIn())
        {
            Assert.Equal(account, Find(again, "he5P3Rrye").Text);
            Assert.Equal("secret12", Find(again, "Y8nXGnW2T").Text);
        }
        // Clears the remembered user so that later tests open an empty login form.
        foreach (string key in new[] { "username", "psw" })
            SignInHelper.LanguageAdmin.updateinfo("rememberme", key, "", "");
        SignInHelper.LanguageAdmin.updateinfo("rememberme", "checked", "", "false");
    }

    [Fact]
    public void Register_and_reset_password_forms_open_and_end_in_their_own_message()
    {
        // Sets the app key, StringTable entry 4674, before the forms sign their requests.
        SignInHelper.Struct.appKey = StringLookup.StringTable.zZJ3KV6DU5(4674);
        using (SignInEmail.Forms.EmailFormLogIn login = new SignInEmail.Forms.EmailFormLogIn())
        {
            Func<bool> closeRegister = () =>
            {
                SignInEmail.Forms.EmailFormRegister register = Open<SignInEmail.Forms.EmailFormRegister>();
                register?.Close();
                // Returns true only after the register form was found and closed, which lets
                // Register_Click return.
                return register != null;
            };
            Func<bool> askCode = () =>
            {
                SignInEmail.Forms.EmailFormResetPassword reset = Open<SignInEmail.Forms.EmailFormResetPassword>();
                if (reset == null)
                    return false;
                Find(reset, "textBoxAccount").Text = NewAccount();
                reset.BeginInvoke((Action)((Button)Find(reset, "buttonGetRegiste")).PerformClick);
                return true;
            };
            // The code is asked for twice: the second request is signed like the first.
            Func<bool> askAgain = () =>
            {
                // Waits for the reply to the first request before asking again.
                if (messages.Count == 0)
                    return false;
                SignInEmail.Forms.EmailFormResetPassword reset = Open<SignInEmail.Forms.EmailFormResetPassword>();
                reset.BeginInvoke((Action)((Button)Find(reset, "buttonGetRegiste")).PerformClick);
                return true;
            };
            Func<bool> closeReset = () =>
            {
                // Closes the reset form only after both replies have arrived, so that
                // ResetPassword_Click returns.
                if (messages.Count < 2)
                    return false;
                Open<SignInEmail.Forms.EmailFormResetPassword>().Close();
                return true;
            };
            Timer timer = Automate(closeRegister, askCode, askAgain, closeReset);
            // Each call blocks while its form is shown, and the four queued steps span both calls
            // in order.
            Call(login, "Register_Click", null, EventArgs.Empty);
            Call(login, "ResetPassword_Click", null, EventArgs.Empty);
            timer.Stop();
        }
        Assert.Equal(2, messages.Count);
        // Both requests must end in the same message.
        Assert.Equal(messages[0], messages[1]);
    }

    [Fact]
    public void Upload_into_a_new_folder_then_again_asks_to_overwrite_and_covers()
    {
        // Cleared so that the sign-in below creates a new user, who owns no folders yet.
        PublicTool.HeplerClass.Post.CloudUserid = string.Empty;
        Timer login = Automate(FillLogin(NewAccount(), "secret12"));
        using (NorviTra.MainForm main = new NorviTra.MainForm(""))
        {
            Call(main, "LoginToCloud", null, null);
            login.Stop();
            Assert.NotEqual("", PublicTool.HeplerClass.Post.CloudUserid);
            string name = "label" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // Upload looks the template up by name, so the picture file and the label file are
            // written into the scratch folder first.
            string folder = AppDomain.CurrentDomain.BaseDirectory + Common.Globals.ScratchFolder;
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(folder + name + Common.Globals.PicExtension, new byte[] { 1, 2, 3 });
            File.WriteAllText(folder + name + MultiLingual.Default.Suffix, "<label/>");

            Func<bool> newFolder = () =>
            {
                PublicTool.Forms.SelectFolderDialog dialog = Open<PublicTool.Forms.SelectFolderDialog>();
                if (dialog == null)
                    return false;
                // Types the folder name and clicks the first button, then the second.
                dialog.Controls.OfType<TextBox>().First().Text = "Shop";
                dialog.Controls.OfType<Button>().First().PerformClick();
                dialog.Controls.OfType<Button>().ElementAt(1).PerformClick();
                return true;
            };
            Timer timer = Automate(newFolder);
            // The first upload goes into the new folder and must succeed without any message box.
            bool first = NorviTra.Hepler.UploadTemplate.Upload(main, "en", PublicTool.HeplerClass.Post.CloudUserid, name + MultiLingual.Default.Suffix, new Size(50, 30));
            timer.Stop();
            Assert.True(first);
            Assert.Empty(messages);

            Func<bool> sameFolder = () =>
            {
                PublicTool.Forms.SelectFolderDialog dialog = Open<PublicTool.Forms.SelectFolderDialog>();
                // Waits until the list box has been filled with the user's folders before picking
                // one.
                if (dialog == null || dialog.Controls.OfType<ListBox>().First().Items.Count == 0)
                    return false;
                dialog.Controls.OfType<ListBox>().First().SelectedIndex = 0;
                dialog.Controls.OfType<Button>().ElementAt(1).PerformClick();
                return true;
            };
            timer = Automate(sameFolder);
            bool second = NorviTra.Hepler.UploadTemplate.Upload(main, "en", PublicTool.HeplerClass.Post.CloudUserid, name + MultiLingual.Default.Suffix, new Size(50, 30));
            timer.Stop();
            // Uploading the same name into the same folder must show only the overwrite question.
            // Automate answers it with the first button, and the upload then reports success.
            Assert.Equal(new[] { MultiLingual.PublicLanguage._FileCobertura }, messages);
            Assert.True(second);
        }
    }

    [Fact]
    public void GetjsonText_reads_the_printer_models_the_server_lists()
    {
        string model = "M" + Guid.NewGuid().ToString("N").Substring(0, 6);
        // A POST to api/printers adds the posted JSON object to the server's model list.
        new WebClient().UploadString(PublicTool.HeplerClass.Post.Url("api/printers"),
            "{\"id\":7,\"name\":\"" + model + "\",\"img_url\":\"\",\"state\":\"1\",\"data\":[{\"id\":1,\"name\":\"v2.3.1\",\"state\":\"1\"}]}");

        SignInHelper.Json.GetjsonText(PublicTool.HeplerClass.Post.Url("api/printers"));

        // The model name is random, so Single finds exactly the entry posted by this test even if
        // the list holds other models.
        SignInHelper.Json.printerModel found = SignInHelper.Json.data.Single(m => m.name == model);
        Assert.Equal("v2.3.1", found.data.Single().name);
    }

    [Fact]
    public void Update_check_from_the_main_form_shows_the_running_and_the_latest_version()
    {
        using (NorviTra.MainForm main = new NorviTra.MainForm(""))
        {
            main.Show();
            string shown = null;
            Timer timer = Automate(() =>
            {
                PublicTool.Forms.UpdateDialog dialog = Open<PublicTool.Forms.UpdateDialog>();
                if (dialog == null)
                    return false;
                // The version text is taken from the dialog's first label.
                shown = dialog.Controls.OfType<Label>().First().Text;
                dialog.Close();
                return true;
            });
            Call(main, "ShowUpdateDialog", null, null);
            timer.Stop();

            Assert.StartsWith("Running version: 1.0.0", shown);
            Assert.Contains("Latest version: ", shown);
        }
    }

    [Fact]
    public void Reset_password_with_the_service_unreachable_retries_once_and_returns()
    {
        string url = MultiLingual.Default.ServerUrl;
        // The port is taken and then freed, so nothing listens on it and every request to this URL
        // fails.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        MultiLingual.Default.ServerUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        try
        {
            using (SignInEmail.Forms.EmailFormResetPassword reset = new SignInEmail.Forms.EmailFormResetPassword())
            {
                Find(reset, "textBoxAccount").Text = "ann.lee@example.com";
                Find(reset, "textBoxVerificationCode").Text = "1234";
                Find(reset, "textBoxPassword").Text = Find(reset, "textBoxConfirmPassword").Text = "secret12";
                foreach (string click in new[] { "buttonChangePassword_Click", "buttonGetRegiste_Click" })
                {
                    // IShttp is reset before each click, so the assertion checks that this handler
                    // set it.
                    SignInHelper.Public.IShttp = false;
                    Call(reset, click, null, EventArgs.Empty);
                    Assert.True(SignInHelper.Public.IShttp);
                }
            }
        }
        finally
        {
            // Restores the URL in a finally block so that later tests in the collection still
            // reach the server.
            MultiLingual.Default.ServerUrl = url;
            SignInHelper.Public.IShttp = false;
        }
    }

    [Fact]
    public void Accounts_are_email_addresses_or_phone_numbers()
    {
        Assert.True(SignInHelper.Public.IsEmail("ann.lee@example.co.uk"));
        // An address whose domain has no dot must be rejected.
        Assert.False(SignInHelper.Public.IsEmail("ann@example"));
        Assert.True(SignInHelper.Public.IsPhoneNumber("+8613800138000"));
        Assert.False(SignInHelper.Public.IsPhoneNumber("abc"));
        // A string of five digits must not pass as a phone number.
        Assert.False(SignInHelper.Public.IsPhoneNumber("12345"));
    }
}
