/*
 * Declares the ZPL_SDK.dll entry points as static externs that work on an integer printer handle.
 * PrinterCreator fills the handle for a model and PortOpen connects it. DirectIO writes bytes and
 * can read a reply into readData, with the count in preadedNum. PortClose and PrinterDestroy take
 * the same handle to end the session.
 */
using System;
using System.Runtime.InteropServices;

namespace NorviTra.Hepler
{
    public class ZPL_SDK
    {
        /// <summary>
        /// Starts at 0. Because PrinterCreator takes its handle by ref, this field can be passed to
        /// receive one.
        /// </summary>
        public Int32 printer = 0;
        /// <summary>创建打印机示例对象</summary>
        /// <param name="printer">printer对象</param>
        /// <returns>返回操作结果</returns>
        [DllImport("ZPL_SDK.dll")]
        public static extern Int32 PrinterCreator(ref Int32 printer, String model);
        /// <summary>连接</summary>
        [DllImport("ZPL_SDK.dll")]
        public static extern Int32 PortOpen(Int32 printer, String portSetting);

        /// <summary>直接写入调用</summary>
        [DllImport("ZPL_SDK.dll")]
        public static extern Int32 DirectIO(Int32 printer, byte[] writeData, Int32 writeNum, byte[] readData, Int32 readNum, ref Int32 preadedNum);

        /// <summary>结束调用</summary>
        [DllImport("ZPL_SDK.dll")]
        public static extern Int32 ZPL_EndFormat(Int32 printer);

        /// <summary>断开连接</summary>
        [DllImport("ZPL_SDK.dll")]
        public static extern Int32 PortClose(Int32 printer);

        /// <summary>关闭对象</summary>
        [DllImport("ZPL_SDK.dll")]
        public static extern Int32 PrinterDestroy(Int32 printer);
    }
}
