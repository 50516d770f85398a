/*
 * Starts the label editor: installs handlers for unhandled exceptions on the UI thread and on
 * other threads, then runs MainForm, passing it the first command-line argument or an empty
 * string. Both handlers log the error and show a message, and each swallows any exception thrown
 * while it runs.
 */
using System;
using System.Windows.Forms;
using DocManagerNamespace;
using System.Threading;
using PublicTool;
using PublicTool.HeplerClass;
using System.Net.Sockets;
using Newtonsoft.Json;
using System.Security.Cryptography;
using MultiLingual;
using NorviTra;

namespace Startup
{
    static class Program
    {
        /// <summary>
        /// 打开文件
        /// </summary>
        /// <param name="args"></param>
        [STAThread]
        static void Main(string[] args)
        {
            Application.ThreadException += new ThreadExceptionEventHandler(OnUIThreadException);
            // CatchException sends UI-thread exceptions to the ThreadException handler above; this
            // must be set before any form is created.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            // Exceptions on threads other than the UI thread reach this handler instead.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm main;
            // Only the first argument is used; any further arguments are ignored.
            if (args != null && args.Length > 0)
            {
                main = new MainForm(args[0]);
            }
            else
            {
                main = new MainForm("");
            }
            Application.Run(main);
        }


        /// <summary>
        /// 未知处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                // ExceptionObject need not be an Exception; then error is null, the line after
                // throws, and the catch below swallows it with no message shown.
                Exception error = e.ExceptionObject as Exception;
                SimpleLog.Log(error);
                string message = string.Format(@"{0}。{1}", error.Message, global::MultiLingual.PublicLanguage._OEPOC);
                MessageBox.Show(message);
            }
            catch { }
        }

        /// <summary>
        /// 窗体线程异常处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void OnUIThreadException(object sender,
            ThreadExceptionEventArgs e)
        {
            try
            {
                string text = e.Exception.Message;
                // An exception whose message equals GlobalsDic.ErrorMessage gets its own message
                // and is logged, skipping the generic error dialog.
                if (text == GlobalsDic.ErrorMessage)
                {
                    MessageBox.Show(global::MultiLingual.PublicLanguage._PictureEncryption);
                    SimpleLog.Log(global::MultiLingual.PublicLanguage._PictureEncryption);
                    return;
                }
                string message = string.Format(@"{0}。{1}", e.Exception.Message, global::MultiLingual.PublicLanguage._OEPOC);
                // The exception message is logged only when the user presses OK; Cancel dismisses
                // it without a log entry.
                if (DialogResult.OK == MessageBox.Show(message, global::MultiLingual.PublicLanguage._ApplicationError, MessageBoxButtons.OKCancel))
                {
                    SimpleLog.Log(e.Exception.Message);
                }
            }
            catch { }
        }
    }
}
