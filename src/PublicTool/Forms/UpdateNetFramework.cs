/*
 * A fixed-size dialog that tells the user, in Chinese or English, that .NET Framework 4.8 or later
 * is needed. Its one button closes it with an OK result.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PublicTool.Forms
{
    /// <summary>
    /// Says that a newer .NET Framework is needed.
    /// </summary>
    public class UpdateNetFramework : Form
    {
        public UpdateNetFramework(string language)
        {
            // The language is read only once here, so the text does not change afterwards.
            bool zh = SignInHelper.LanguageAdmin.IsChinese(language);
            Text = ".NET Framework";
            Size = new Size(380, 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            Controls.Add(new Label
            {
                Location = new Point(16, 16),
                Size = new Size(340, 70),
                Text = zh ? "本程序需要 .NET Framework 4.8 或更高版本。请安装更新的 .NET Framework 后重新启动。"
                          : "This program needs .NET Framework 4.8 or later. Please install a newer .NET Framework and start it again."
            });
            CloudRequest.AddButton(this, zh ? "确定" : "OK", 260, 90, (s, e) => { DialogResult = DialogResult.OK; });
        }
    }
}
