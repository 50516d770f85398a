/*
 * A borderless popup with the avatar, the account name, the member state and one column of action
 * buttons. The sign-in state is read from PublicTool.HeplerClass.Post.CloudUserid each time
 * ShowState runs, which happens at construction and whenever CurrentLanguage is set. Any click
 * outside the popup closes it. An action button first closes the popup and then raises OnReceived
 * with its action string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PublicTool.Forms
{
    /// <summary>
    /// The member panel: the account and its member state, sign-in when signed out, sign-out when
    /// signed in, and the update check. Each action is raised through OnReceived with the string
    /// MainForm.HandleMemberAction compares.
    /// </summary>
    public class frmMenbro : Form
    {
        public event Action<string> OnReceived;

        private readonly string accountName;
        private readonly bool isMember;
        private readonly DateTime expireTime;
        private string language;
        private PictureBox avatar = new PictureBox { Location = new Point(68, 12), Size = new Size(64, 64), SizeMode = PictureBoxSizeMode.Zoom };
        private Label account = new Label { Location = new Point(8, 84), Size = new Size(184, 22), TextAlign = ContentAlignment.MiddleCenter };
        private Label member = new Label { Location = new Point(8, 108), Size = new Size(184, 22), TextAlign = ContentAlignment.MiddleCenter, ForeColor = Color.Gray };
        private FlowLayoutPanel actions = new FlowLayoutPanel { Location = new Point(8, 140), Size = new Size(184, 160), FlowDirection = FlowDirection.TopDown };

        /// <summary>
        /// Write-only; setting it redraws the labels and buttons in the new language.
        /// </summary>
        public string CurrentLanguage
        {
            set { language = value; ShowState(); }
        }

        public frmMenbro(string language, string accountName, bool isMember, DateTime expireTime, string avatarUrl)
        {
            this.language = language;
            this.accountName = accountName;
            this.isMember = isMember;
            this.expireTime = expireTime;
            FormBorderStyle = FormBorderStyle.None;
            BackColor = Color.White;
            ShowInTaskbar = false;
            Size = new Size(200, 266);
            Controls.Add(avatar);
            Controls.Add(account);
            Controls.Add(member);
            Controls.Add(actions);
            // The avatar is set only once, here, so a later change of sign-in state updates the
            // labels but not the picture. An avatar URL is used only when the user is signed in
            // and the URL is not empty.
            if (!SignedIn)
                avatar.Image = NorviTra.Properties.Resources.fYMG7PMgCO();
            else if (!string.IsNullOrEmpty(avatarUrl))
                avatar.ImageLocation = avatarUrl;
            Deactivate += (s, e) => Close();
            ShowState();
        }

        private static bool SignedIn
        {
            get { return !string.IsNullOrEmpty(PublicTool.HeplerClass.Post.CloudUserid); }
        }

        private void ShowState()
        {
            bool zh = SignInHelper.LanguageAdmin.IsChinese(language);
            account.Text = SignedIn ? accountName : (zh ? "未登录" : "Not signed in");
            // The expiry appears only for members, in year-month-day form; when signed out, this
            // line is blank.
            member.Text = !SignedIn ? "" : isMember ? (zh ? "会员，到期: " : "Member until ") + expireTime.ToString("yyyy-MM-dd") : (zh ? "非会员" : "Not a member");
            // The buttons are cleared first, so a redraw replaces them instead of adding to them.
            actions.Controls.Clear();
            if (SignedIn)
                AddAction(zh ? "退出登录" : "Sign out", "退出登录");
            else
                AddAction(zh ? "登录" : "Sign in", StringLookup.StringTable.zZJ3KV6DU5(4112));
            AddAction(zh ? "检查更新" : "Check for updates", StringLookup.StringTable.zZJ3KV6DU5(4204));
        }

        private void AddAction(string text, string action)
        {
            Button button = new Button { Text = text, Size = new Size(178, 30), FlatStyle = FlatStyle.Flat, BackColor = Color.FromArgb(240, 243, 248) };
            button.FlatAppearance.BorderSize = 0;
            button.Click += (s, e) =>
            {
                // Closing first means the popup is gone before the handler runs.
                Close();
                OnReceived?.Invoke(action);
            };
            actions.Controls.Add(button);
        }
    }
}
