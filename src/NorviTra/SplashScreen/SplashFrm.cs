/*
 * Splash window shown while the program loads. It starts with a localized loading message, which
 * Splasher can later replace through ISplashForm.SetStatusInfo on the splash thread, since
 * Splasher creates this form by reflection and runs it there. Two labels act as buttons: one exits
 * the whole application, the other minimizes the splash. That minimized state later decides
 * whether frmNewFormThread opens the main form minimized or maximized.
 */
#region

using System;
using System.Windows.Forms;
using NorviTra.Properties;
using Yaowi.Common.Enums;
using Yaowi.Common.Languages;

#endregion

namespace NorviTra.SplashScreen
{
    public partial class SplashFrm : Form, ISplashForm
    {
        #region 字段
        /// <summary>
        /// Set to true by Minimized_Click and never reset in this class, so once the splash has
        /// been minimized the main form opens minimized.
        /// </summary>
        public bool Isminimized = false;

        /// <summary>
        /// Holds designer components created with this container, such as MaxTimer, so Dispose
        /// releases them together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region 窗口
        public SplashFrm()
        {
            InitializeComponent();
            // Replaces the designer's fixed label text with the entry for the current system
            // language; it must come after InitializeComponent, which creates the label.
            lbl_Information.Text = GlobalVariable.SystemLanguage.RmLanguageKey(LanguageKeyEnum.正在载入系统配置);
        }
        #endregion

        #region 状态栏事件
        /// <summary>
        ///     关闭
        /// </summary>
        private void Exit_Click(Object sender, EventArgs e)
        {
            // Ends the message loops of all threads, not only this one, so clicking the cross
            // closes the whole program rather than just the splash.
            Application.Exit();
        }

        private void Minimized_Click(Object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
            Isminimized = true;
        }

        private void Exit_MouseHover(Object sender, EventArgs e)
        {
            Exit.ForeColor = System.Drawing.Color.Silver;
        }

        private void Exit_MouseLeave(Object sender, EventArgs e)
        {
            Exit.ForeColor = System.Drawing.Color.White;
        }

        private void Minimized_MouseHover(Object sender, EventArgs e)
        {
            Minimized.ForeColor = System.Drawing.Color.Silver;
        }

        private void Minimized_MouseLeave(Object sender, EventArgs e)
        {
            Minimized.ForeColor = System.Drawing.Color.White;
        }
        #endregion

        #region 其他方法

        /// <summary>
        ///     线程操作主窗体
        /// </summary>
        public void frmNewFormThread()
        {
            var mainForm = new MainForm("");
            if (Isminimized)
            {
                mainForm.WindowState = FormWindowState.Minimized;
            }
            else
            {
                mainForm.WindowState = FormWindowState.Maximized;
            }
            // Application.Run starts a message loop on the calling thread and blocks until
            // mainForm closes, so that thread serves the main form for its whole lifetime.
            Application.Run(mainForm);
        }

        /// <summary>
        ///     关闭窗体
        /// </summary>
        private void MaxTimer_Tick(Object sender, EventArgs e)
        {
            // The 1600 ms tick stops the timer before closing; otherwise it would tick again on a
            // closed form.
            MaxTimer.Stop();
            Close();
        }

        private void SplashFrm_FormClosed(Object sender, FormClosedEventArgs e)
        {
        }
        #endregion

        #region 拖动窗体移动图片事件
        private void SplashFrm_MouseDown(Object sender, MouseEventArgs e)
        {
        }

        private void SplashFrm_MouseMove(Object sender, MouseEventArgs e)
        {
        }
        #endregion

        #region 接口实现
        /// <summary>
        /// Explicit implementation, reachable only through an ISplashForm reference; Splasher calls
        /// it through Invoke so it runs on the thread that owns the label.
        /// </summary>
        void ISplashForm.SetStatusInfo(string NewStatusInfo)
        {
            lbl_Information.Text = NewStatusInfo;
        }
        #endregion
        #region 代码
        /// <summary>
        /// Release resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            //清除托管对象
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
