/*
 * Declares P/Invoke entry points. WriteDataToPrinter in Printer.dll is what
 * LabelPrinter.SendToPrinter calls with a printer name and a length-prefixed buffer. The gdi32
 * functions ExtEscape and CreateDC send escapes to a printer device context.
 */
using System;
using System.Runtime.InteropServices;

namespace NorviTra.Hepler
{
    /// <summary>
    /// 各函数的参数说明可参见ZPLII编程手册
    /// </summary>
    public class WindowsAPI
    {
        [DllImport("Printer.dll")]
        public static extern int WriteDataToPrinter(string printerName, byte[] pbBuffer, long dwBufferBytes);
        /// <summary>
        ///向指定打印机发送指令
        /// </summary>
        /// <param name="hdc">DC句柄</param>
        /// <param name="nEscape">指定要使用的转义命令</param>
        /// <param name="cbInput">lpszInData缓冲区的字节数</param>
        /// <param name="lpszInData">指向输入结构,结构的构建由nEscape参数值而定</param>
        /// <param name="cbOutput">lpvOutData指向结构的字节数</param>
        /// <param name="lpszOutData">指向输出结构,结构的构建由nEscape参数值而定</param>
        /// <returns>若函数执行成功，则返回正值，为实际复制的字节数</returns>
        [DllImport("gdi32.dll")]
        public static extern int ExtEscape(IntPtr hdc, int nEscape, int cbInput, IntPtr lpszInData, int cbOutput, IntPtr lpszOutData);
        /// <summary>
        /// CreateDC returns a device-context handle, or zero on failure, that can be passed as hdc
        /// to ExtEscape.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateDC(string lpszDriver, string lpszDevice, IntPtr lpszOutput, IntPtr lpInitData);
    }
}
