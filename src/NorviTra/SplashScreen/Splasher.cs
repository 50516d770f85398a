#region using
using System;
using System.Threading;
using System.Windows.Forms;
using Yaowi.Common.XmlSerializer;
using Yaowi.Common;
#endregion

namespace NorviTra.SplashScreen
{
    /// <summary>
    /// Runs the splash form on its own background STA thread with its own message loop, so the
    /// start-up thread stays free while it loads.
    /// </summary>
    public class Splasher
    {
        #region field

        private static Form _frmSplash;
        private static ISplashForm _iSplashForm;
        private static Thread _ThrSplash;
        private static string _sStatus = string.Empty;
        #endregion

        private delegate void StatusUpdateHandler(string NewStatusInfo);

        #region method

        /// <summary>
        ///     显示启动窗体
        /// </summary>
        public static void Show(Type splashFormType)
        {
            // A second Show while a splash thread exists is ignored; only one splash runs at a
            // time.
            if (_ThrSplash != null)
                return;
            if (splashFormType == null)
            {
                throw new Exception("Input Parameter splashFormType is null!");
            }
            _ThrSplash = new Thread(() =>
                                    {
                                        CreateSplash(splashFormType);
                                        Application.Run(_frmSplash);
                                    })
                         {IsBackground = true};
            // Windows Forms needs a single-threaded apartment, and it must be set before Start.
            _ThrSplash.SetApartmentState(ApartmentState.STA);
            _ThrSplash.Start();
            // Waits until the splash is on screen (or its thread has ended), so that Status and
            // Close cannot come before the form and its window exist and a message box shown
            // while loading opens above the splash.
            while (_ThrSplash.IsAlive && (_frmSplash == null || !_frmSplash.IsHandleCreated))
                Thread.Sleep(50);
        }


        /// <summary>
        ///     启动窗体信息设置
        /// </summary>
        public static string Status
        {
            set
            {
                // Before the form exists the text is kept and applied by CreateSplash once the form is
                // created; afterwards it is marshalled to the splash thread.
                if (_iSplashForm == null || _frmSplash == null) _sStatus = value;
                else
                {
                    _frmSplash.Invoke(new StatusUpdateHandler(info => _iSplashForm.SetStatusInfo(info)), value);
                    // Blocks the caller for 500 ms on every update after the form exists, so each
                    // message stays visible.
                    Thread.Sleep(500);
                }
            }
        }

        /// <summary>
        ///     关闭启动窗体
        /// </summary>
        public static void Close()
        {
            // Does nothing if Show was never called or the form is not created yet.
            if (_ThrSplash == null || _frmSplash == null) return;
            try
            {
                // Close must run on the splash thread; if Invoke throws, the exception is
                // swallowed and the fields below are still cleared.
                _frmSplash.Invoke(new MethodInvoker(_frmSplash.Close));
            }
            catch (Exception)
            {
            }
            _ThrSplash = null;
            _frmSplash = null;
        }

        /// <summary>
        ///     创建闪示类
        /// 代理将匿名函数委托给创建线程的call back中执行。
        /// </summary>
        /// <param name="splashFormType"></param>
        private static void CreateSplash(Type splashFormType)
        {
            // Creates the form through any declared instance constructor, public or not, with no
            // arguments.
            object obj = splashFormType.InvokeMember(null,
                                                     System.Reflection.BindingFlags.DeclaredOnly |
                                                     System.Reflection.BindingFlags.NonPublic |
                                                     System.Reflection.BindingFlags.Public |
                                                     System.Reflection.BindingFlags.Instance |
                                                     System.Reflection.BindingFlags.CreateInstance, null,
                                                     null, null);
            _frmSplash = obj as Form;
            _iSplashForm = obj as ISplashForm;
            if (_frmSplash == null)
            {
                throw new Exception("DoEvents类不是派生自Form.");
            }
            if (_iSplashForm == null)
            {
                throw new
                    Exception("接口没有实现: ISplashForm ");
            }
            if (!String.IsNullOrEmpty(_sStatus))
                _iSplashForm.SetStatusInfo(_sStatus);
        }
        #endregion
    }
}
