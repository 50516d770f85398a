/*
 * Builds printer command byte streams (ZPL formats, a ZPL graphic download made from a bitmap, and
 * plain-text commands such as PRINT, DIRECTION and CLS) and sends raw bytes to a named printer
 * through the native WriteDataToPrinter call. The builder methods only return bytes; a caller
 * hands a result to SendToPrinter, which puts a two-byte length in front of it. PrinterSettings
 * are turned into a Base64 string and back through BinaryFormatter. A surrogate stores a fixed set
 * of their values, and a binder limits which types deserialization will resolve.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using DrawToolLib;
using System.Drawing.Imaging;
using System.Text;
using NorviTra.Hepler;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
namespace LabelPrinting
{
    /// <summary>
    /// 打印类
    /// </summary>
    internal class LabelPrinter
    {
        private NorviTra.Hepler.ZPL_SDK zplSdk;

        int printer = 0;
        public LabelPrinter()
        {
            zplSdk = new ZPL_SDK();
            printer = 0;
        }

        /// <summary>
        /// 直接发送字符串信息到打印机
        /// </summary>
        /// <param name="printData">发送到打印机的内容</param>
        /// <param name="PrinterName">打印机名称</param>
        /// <returns></returns>
        public bool SendToPrinter(byte[] printData, string PrinterName)
        {
            try
            {

                // The header holds the payload length with the low byte first, then the next byte.
                // For a 300-byte payload (0x012C) the header is 0x2C, 0x01. The masks keep only
                // the low 16 bits, so a length of 65536 or more does not fit in the header.
                byte[] bHead = new byte[2];
                bHead[1] = (byte)((printData.Length >> 8) & 0xff);
                bHead[0] = (byte)((printData.Length) & 0xff);
                // The buffer sent is the header followed by the payload, so it is always two bytes
                // longer than printData.
                byte[] sendBytes = new byte[printData.Length + 2];
                bHead.CopyTo(sendBytes, 0);
                printData.CopyTo(sendBytes, 2);

                // A negative value from the call is a failed write.
                int written = WindowsAPI.WriteDataToPrinter(PrinterName, sendBytes, sendBytes.Length);
                return written >= 0;
            }
            catch
            {
                // Any exception is reported as false rather than thrown, including one from a null
                // printData or from loading Printer.dll.
                return false;
            }
        }

        /// <summary>
        /// Fills a one-field ZPL format. ^CI28 selects UTF-8 text, ^LL sets the label length, ^FO
        /// places the field at x,y, ^A takes the font name and orientation, ^FD holds the text and
        /// ^PQ the quantity. In ^A the height ({5}, fnthei) comes before the width ({4}, fntwid).
        /// </summary>
        public byte[] BuildLabelCommand(string xValue, string yValue, string fntNam, string fntori, string fntwid, string fnthei, string labelLength, string printText, int quantity)
        {
            string s_zpl = @"^XA^CI28^LL{6}^FO{0},{1}^A{2}{3},{5},{4}^FD{7}^FS^PQ{8}^XZ";
            s_zpl = string.Format(s_zpl, xValue,
                yValue,
                fntNam,
                fntori,
                fntwid,
                fnthei,
                labelLength,
                printText,
                quantity);
            // UTF-8 matches the ^CI28 character set chosen inside the format.
            return System.Text.Encoding.UTF8.GetBytes(s_zpl);
        }

        /// <summary>
        /// The placeholders {0} to {3} fill the TRUETYPE line, which becomes '2' N 0 'R 2' 200,10.
        /// PrintCounter fills {4}, so a counter of 3 ends the block with PRINT 3.
        /// </summary>
        public byte[] BuildCopiesCommand(int PrintCounter)
        {

            string CmdString = "" +
  "DATE 2,SIMPLIFIED CHINESE.SZP\r\n" +
  "CGTABLE GBK\r\n" +
  "GAP 0 MM, 0 MM\r\n" +
  "CLS\r\n" +
  "CHINESE TRUETYPE Simplified Chinese '{0}' {1} 0 '{2} {3}' 200,10\r\n" +
  "PRINT {4}";

            CmdString = string.Format(CmdString, 2,
            "N",
            "R",
            "2",
            PrintCounter,
            "R",
            0,
            0,
            "2");
            // Every value put into the template is a fixed string or a number, so ASCII encoding
            // loses nothing here.
            return System.Text.Encoding.ASCII.GetBytes(CmdString);
        }

        /// <summary>
        /// Output is the ASCII ~DG download header, the hex bytes of the image, then the format that
        /// prints the stored image and one that deletes it, in that order.
        /// </summary>
        public byte[] ConvertBitmapToZpl(Bitmap bitmap)
        {
            int width = 0, height = 0;
            Bitmap bmap = new Bitmap(886, 532);
            bmap.SetResolution(300, 300);
            Graphics gT = Graphics.FromImage(bmap);
            gT.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
            gT.Clear(Color.White);
            gT.DrawImage(bitmap, 0, 0, bitmap.Width, bitmap.Height);
            gT.Dispose();
            bmap.Dispose();
            // The width produced here is in bytes a row; the ^PW print-width command takes dots.
            byte[] ImageHex = PrinterManager.ZPL.ZebraUnity.BitmapToHex(bitmap, out width, out height);
            // ~DG stores the graphic as R:TEMP.GRF and takes the total byte count, then the bytes
            // per row. For an image 100 bytes wide and 50 rows high this gives
            // ~DGR:TEMP.GRF,5000,100, and the hex data follows directly.
            string CmdString = string.Format(@"~DGR:TEMP.GRF,{1},{0},", width, width * height);
            // Bytes per row times 8 gives the width in dots, so 100 bytes gives ^PW800. ^XG
            // recalls the stored graphic at 0,0 at scale 1,1, and ^ID then removes it from R:.
            string EndString = string.Format(@"
	                                                        ^XA
	                                                        ^PW{0}
	                                                        ^LL0079
	                                                        ^LS0
	                                                        ^FO0,0^XGR:TEMP.GRF,1,1^FS
	                                                        ^PQ1
	                                                        ^XZ
	                                                        ^XA^IDR:TEMP.GRF^FS^XZ", width * 8);
            byte[] cmdBytes = System.Text.Encoding.ASCII.GetBytes(CmdString);
            byte[] endBytes = System.Text.Encoding.ASCII.GetBytes(EndString);
            // DataBytes is sized to hold all three parts exactly, and the offsets below place them
            // back to back with no separator.
            byte[] DataBytes = new byte[cmdBytes.Length + ImageHex.Length + endBytes.Length];
            cmdBytes.CopyTo(DataBytes, 0);
            ImageHex.CopyTo(DataBytes, cmdBytes.Length);
            endBytes.CopyTo(DataBytes, cmdBytes.Length + ImageHex.Length);
            return DataBytes;
        }

        /// <summary>
        /// Quantity comes first and Copies second, so Quantity 2 and Copies 1 give PRINT 2,1. No
        /// line ending is added.
        /// </summary>
        public byte[] BuildPrintCommand(LabelTextOptions options)
        {
            string CmdString = "PRINT {0},{1}";
            CmdString = string.Format(CmdString, options.Quantity, options.Copies);
            return System.Text.Encoding.ASCII.GetBytes(CmdString);
        }

        /// <summary>
        /// Both values are inserted as given, so "1" and "0" give DIRECTION 1,0. Nothing is checked
        /// and no line ending is added.
        /// </summary>
        public byte[] BuildDirectionCommand(string PrinterDir, string CutterDir)
        {
            string CmdString = "DIRECTION {0},{1}";
            CmdString = string.Format(CmdString, PrinterDir, CutterDir);
            return System.Text.Encoding.ASCII.GetBytes(CmdString);
        }

        public byte[] GetInitCommand()
        {
            // The verbatim string keeps its line breaks, tabs and spaces between the commands.
            // ~SD25 sets darkness to 25, and ^LH0,0 puts the label home at the origin.
            string CmdString = @"^XA  
	^PR;
^PPN
^PON
^LH0,0
^LRN
^PMN
^MNN
^PW1
~SD25
	^SZ2^JMA 
	^MCY 
	^PMN 
	^PW1
^XZ";
            return System.Text.Encoding.ASCII.GetBytes(CmdString);
        }
        public byte[] GetResetCommand()
        {
            // This is the same CLS that BuildCopiesCommand places before its text line; it is sent
            // with no line ending.
            string CmdString = @"CLS";
            return System.Text.Encoding.ASCII.GetBytes(CmdString);
        }

        public byte[] GetFeedCommand()
        {
            // This format only sets the label home to 0,0 and ends; it holds no fields.
            string CmdString = @"^XA
^LH0,0
^XZ
";
            return System.Text.Encoding.ASCII.GetBytes(CmdString);
        }
        public String ToHexString(String strField, System.Text.Encoding enc)
        {
            // The literal entity text &#x0D; is removed before encoding, and a null strField
            // throws here.
            strField = strField.Replace("&#x0D;", "");
            byte[] data = enc.GetBytes(strField);
            String result = String.Empty;
            for (int i = 0; i < data.Length; i++)
            {
                // Each byte becomes two lowercase hex digits, so "A1" in UTF-8 gives 4131.
                result += Convert.ToString(data[i], 16).PadLeft(2, '0');
            }
            return result;
        }

        /// <summary>
        /// 将打印机配置对象PrinterSettings转换为string
        /// </summary>
        /// <param name="printerSettings">打印机配置对象</param>
        public static string SerializeSettings(PrinterSettings printerSettings)
        {
            // Null settings give a null string, not an empty one.
            if (printerSettings == null)
                return null;

            // The surrogate takes the place of PrinterSettings' own serialization, so the Base64
            // text carries only the values the surrogate writes.
            BinaryFormatter bf = new BinaryFormatter();
            bf.SurrogateSelector = SettingsSelector();
            using (MemoryStream ms = new MemoryStream())
            {
                bf.Serialize(ms, printerSettings);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// 将字符序列转换为打印机配置对象PrinterSettings
        /// </summary>
        public static PrinterSettings DeserializeSettings(string base64Str)
        {
            // Any failure, such as null or non-Base64 input, a type the binder rejects or a bad
            // stream, returns new default PrinterSettings instead of throwing.
            try
            {
                BinaryFormatter bf = new BinaryFormatter();
                // The binder decides which type names the stream may resolve; the surrogate then
                // rebuilds the settings from their stored values.
                bf.Binder = new PrinterSettingsBinder();
                bf.SurrogateSelector = SettingsSelector();
                using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(base64Str)))
                {
                    return (PrinterSettings)bf.Deserialize(ms);
                }
            }
            catch (Exception)
            {
                return new PrinterSettings();
            }
        }

        private static SurrogateSelector SettingsSelector()
        {
            // Registers the surrogate for PrinterSettings under all streaming contexts; each call
            // builds a new selector.
            SurrogateSelector selector = new SurrogateSelector();
            selector.AddSurrogate(typeof(PrinterSettings), new StreamingContext(StreamingContextStates.All), new PrinterSettingsSurrogate());
            return selector;
        }

        /// <summary>
        /// Mono's PrinterSettings holds members that cannot be serialized (its paper and resolution
        /// lists, the printing service), so the settings are kept as their values and rebuilt from them.
        /// </summary>
        private sealed class PrinterSettingsSurrogate : ISerializationSurrogate
        {
            public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
            {
                // Only these eight values are kept, and every other setting returns to its default
                // when read back. Enums are stored as int.
                PrinterSettings settings = (PrinterSettings)obj;
                info.AddValue("PrinterName", settings.PrinterName);
                info.AddValue("Copies", settings.Copies);
                info.AddValue("Collate", settings.Collate);
                info.AddValue("FromPage", settings.FromPage);
                info.AddValue("ToPage", settings.ToPage);
                info.AddValue("PrintRange", (int)settings.PrintRange);
                info.AddValue("Duplex", (int)settings.Duplex);
                info.AddValue("Landscape", settings.DefaultPageSettings.Landscape);
            }

            public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
            {
                // The obj passed in is not used; a new PrinterSettings is returned. Values are
                // read by the same names written above, and Copies is read as Int16 to match its
                // short type.
                PrinterSettings settings = new PrinterSettings();
                settings.PrinterName = info.GetString("PrinterName");
                settings.Copies = info.GetInt16("Copies");
                settings.Collate = info.GetBoolean("Collate");
                settings.FromPage = info.GetInt32("FromPage");
                settings.ToPage = info.GetInt32("ToPage");
                settings.PrintRange = (PrintRange)info.GetInt32("PrintRange");
                settings.Duplex = (Duplex)info.GetInt32("Duplex");
                settings.DefaultPageSettings.Landscape = info.GetBoolean("Landscape");
                return settings;
            }
        }

        /// <summary>
        /// 仅允许反序列化打印设置相关的类型
        /// </summary>
        private sealed class PrinterSettingsBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only names that start with System.Drawing.Printing. are looked up, and only in
                // the assembly that holds PrinterSettings; assemblyName is not consulted.
                if (typeName != null && typeName.StartsWith("System.Drawing.Printing.", StringComparison.Ordinal))
                {
                    Type type = typeof(PrinterSettings).Assembly.GetType(typeName, false);
                    if (type != null)
                        return type;
                }
                // DeserializeSettings catches this and returns default settings.
                throw new SerializationException("Unexpected type in printer settings: " + typeName);
            }
        }
    }
}
