/*
 * Shows message boxes owned by a window and runs the box on the owner's UI thread when called from
 * another thread; the shorter overloads fall back to MultiLingual.Default.CustomerCode as caption,
 * an OK button and no icon.
 */
using System.Windows.Forms;

namespace PublicTool.HeplerClass
{
    /// <summary>
    /// A message box owned by the given window.
    /// </summary>
    public static class MessageBoxEx
    {
        public static DialogResult Show(IWin32Window owner, string text)
        {
            return Show(owner, text, MultiLingual.Default.CustomerCode, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            return Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Control control = owner as Control;
            // An owner that is not a Control, or a null owner, skips marshalling, and the box is
            // shown on the calling thread. Invoke blocks until the user closes the box, so the
            // value returned is the user's answer.
            if (control != null && control.InvokeRequired)
            {
                return (DialogResult)control.Invoke(new System.Func<DialogResult>(() => MessageBox.Show(owner, text, caption, buttons, icon)));
            }
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
