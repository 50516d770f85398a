/*
 * Converts a page layout saved as XML into a text file of printer commands. ConvertLayoutFile
 * opens the layout and the output file and writes a page header. It then passes each item node to
 * WriteItem, which reads the item's fields and, by item type, writes text, barcode, line, box or
 * one more kind of command. Every coordinate goes through TransformPoint, which shifts it for 90
 * and 270 degree pages using the page size that ConvertLayoutFile stores in static fields. Bold
 * state is cached in a static field that lasts across conversions, so SetBold writes a command
 * only when the state changes.
 */
using StringLookup;
using System;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;

namespace PageLayoutExport2
{
    class ReportExporter
    {
        #region 成员  
        /// <summary>
        /// Page height and width from the layout's page node, set by ConvertLayoutFile and read by
        /// TransformPoint; if a layout has no page node, the values left by the previous
        /// conversion, or 0 at first, stay in use.
        /// </summary>
        private static int Y_SIZE;
        private static int X_SIZE;
        /// <summary>
        /// Page rotation in degrees passed to ConvertLayoutFile; only 90 and 270 change coordinates.
        /// </summary>
        private static int PAGE_ROTATION;
        /// <summary>
        /// Bold state last written to the output. It starts false and is never reset between
        /// conversions, so the header of the next file starts from whatever state the last item
        /// left.
        /// </summary>
        private static bool IS_BOLD;

        /// <summary>
        /// Pairs of lookup keys, 52 rows: the string for column 0 is compared with a layout font
        /// name, and the string for column 1 on the same row is the printer font returned for it by
        /// GetPrinterFont.
        /// </summary>
        private static readonly int[,] FONT_MAP = new int[,]
        {
            { 14554, 15424 }, { 14562, 15448 }, { 14570, 15472 }, { 14582, 15496 },
            { 14590, 15520 }, { 14598, 15542 }, { 14610, 15566 }, { 14622, 15592 },
            { 14634, 15616 }, { 14646, 15644 }, { 14658, 15672 }, { 14670, 15700 },
            { 14682, 15726 }, { 14694, 15754 }, { 14706, 15782 }, { 14714, 15806 },
            { 14722, 15832 }, { 14734, 15854 }, { 14746, 15876 }, { 14772, 15904 },
            { 14798, 15932 }, { 8710, 15960 }, { 14824, 15988 }, { 14832, 16008 },
            { 14848, 16032 }, { 14874, 16058 }, { 14908, 16086 }, { 14924, 16128 },
            { 14950, 16176 }, { 14970, 16202 }, { 14994, 16248 }, { 15018, 16274 },
            { 15066, 16300 }, { 15088, 16344 }, { 15112, 16370 }, { 15130, 16412 },
            { 15148, 16454 }, { 15166, 16480 }, { 15194, 16514 }, { 15210, 16538 },
            { 15236, 16570 }, { 15256, 16596 }, { 15274, 16622 }, { 15314, 16646 },
            { 15326, 16682 }, { 15338, 16710 }, { 15356, 16736 }, { 15368, 16764 },
            { 15380, 16792 }, { 15390, 16820 }, { 15400, 16848 }, { 15408, 16876 }
        };
        #endregion

        #region 静态方法
        /// <summary>
        /// Writes the commands for one layout item whose type is itemType. Returns false if any read or
        /// parse fails, which makes the caller stop the whole conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private static bool WriteItem(string itemType, XmlNode itemNode, StreamWriter writer)
        {
            // Any exception in the item, such as a missing element, a non-numeric value or a null
            // font, lands in the catch below and turns into false, and ConvertLayoutFile then
            // stops the whole file.
            try
            {
                string typeNameClassify = "";
                string content = "", substitute = "";
                int width = 0, height = 0, rotation = 0;
                Font font = null;
                try
                {
                    // This value is optional: a missing element leaves typeNameClassify empty instead of failing
                    // the item.
                    typeNameClassify = XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(12928));
                }
                catch
                {
                }
                // Position is required for every item type, so an item without parseable x and y
                // fails even in the default branch, which writes nothing.
                int x = int.Parse(XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(12970))), y = int.Parse(XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(12986)));
                Point point = TransformPoint(x, y, PAGE_ROTATION);
                // The item type is compared with table strings in order; an unknown type reaches
                // default, writes nothing and still returns true.
                switch (itemType)
                {
                    case string _ when itemType == StringTable.zZJ3KV6DU5(3964):
                        rotation = int.Parse(XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(13062)));
                        content = XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(13014));
                        substitute = XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(13888));
                        // A non-empty substitute replaces the literal text with substitute wrapped in two fixed
                        // strings, so the literal is ignored whenever substitute is set.
                        content = substitute == "" ? content : StringTable.zZJ3KV6DU5(13912) + substitute + StringTable.zZJ3KV6DU5(13920);
                        font = XmlDocumentHelper.ReadFont2Xml(itemNode, StringTable.zZJ3KV6DU5(13002));
                        // Converts point size to dots at XmlDocumentHelper.Dpi; for example 12
                        // points at a Dpi of 300 gives 12 / 72 * 300 = 50.
                        int fontSize = (int)(font.Size / 72.0f * XmlDocumentHelper.Dpi);
                        string textKind = XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(13926));
                        // Rounding to two decimals and then casting to int truncates the value, so
                        // a 12-point font gives 1.2, then 1, then an offset of 2, and a 25-point
                        // font gives 2.5, then 2, then 3.
                        int xOffset = (int)Math.Round(font.Size / 10.0f, 2) + 1;

                        // For this text kind, the content read above is replaced by a formatted
                        // string built from two other elements, and the whole item is written as
                        // one command instead of line by line.
                        if (textKind == StringTable.zZJ3KV6DU5(1452))
                        {

                            string firstPart = XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(13958));
                            string secondPart = XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(13988));
                            content = string.Format(StringTable.zZJ3KV6DU5(14012), StringTable.zZJ3KV6DU5(14058), StringTable.zZJ3KV6DU5(14064), firstPart, secondPart, StringTable.zZJ3KV6DU5(13920));
                            SetBold(writer, font.Bold);
                            writer.WriteLine(StringTable.zZJ3KV6DU5(14070), new object[] { point.X + xOffset, point.Y, GetPrinterFont(font.Name), rotation, fontSize, fontSize, content });
                        }
                        else
                        {
                            // Each newline-separated part becomes its own command at the same x,
                            // moved down by lineOffset.
                            string[] textLines = content.Split('\n');
                            int lineOffset = 0;
                            // Line-spacing mode 0..4 sets the step as a multiple of font height.
                            // Any other value leaves lineOffset at 0, so every line prints at the same
                            // spot.
                            int lineSpacing = int.Parse(XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(14146)));

                            for (int lineIndex = 0; lineIndex < textLines.Length; lineIndex++)
                            {
                                switch (lineSpacing)
                                {
                                    case 0: lineOffset = lineIndex * (int)(font.Height * 0.904f); break;
                                    case 1: lineOffset = lineIndex * (int)(font.Height * 0.98f); break;
                                    case 2: lineOffset = lineIndex * (font.Height); break;
                                    case 3: lineOffset = lineIndex * (int)(font.Height * 1.5f); break;
                                    case 4: lineOffset = lineIndex * (int)(font.Height * 2.0f); break;
                                }
                                // The position is transformed again from the raw layout
                                // coordinates for each line, so the rotation shift is applied once
                                // per line and never builds up.
                                point = TransformPoint(x, y + lineOffset, PAGE_ROTATION);
                                // Bold is set before every line, but SetBold writes only when the
                                // state changes, so in practice at most the first line emits a
                                // bold command.
                                SetBold(writer, font.Bold);
                                writer.WriteLine(StringTable.zZJ3KV6DU5(14070), new object[] { point.X + xOffset, point.Y, GetPrinterFont(font.Name), rotation, fontSize, fontSize, textLines[lineIndex] });
                            }
                        }
                        break;
                    case string _ when itemType == StringTable.zZJ3KV6DU5(4598):
                        string barcodeKey = XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(13098));
                        height = int.Parse(XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(13026)));
                        width = int.Parse(XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(13588)));
                        // The flag is parsed as a boolean string and stored as 1 or 0; text that
                        // is not a boolean string throws and fails the item.
                        int showText = Convert.ToInt16(Convert.ToBoolean(XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(13042))));
                        rotation = int.Parse(XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(13062)));
                        content = XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(13014));
                        font = XmlDocumentHelper.ReadFont2Xml(itemNode, StringTable.zZJ3KV6DU5(13002));
                        substitute = XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(13888));
                        content = substitute == "" ? content : StringTable.zZJ3KV6DU5(13912) + substitute + StringTable.zZJ3KV6DU5(13920);
                        
                        // Integer division of the stored width value by 3, so 7 gives 2 and values
                        // below 3 give 0; the result is passed as both width arguments of the
                        // barcode command.
                        int moduleWidth = Convert.ToInt16(XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(13086))) / 3;
                        string barcodeType = GetBarcodeType(XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(13098)));
                        int textSize = (int)(font.Size / 72.0f * XmlDocumentHelper.Dpi);
                        int barHeight = 0;
                        
                        // Barcode anchor and height depend on rotation. At 90 and 180 the anchor
                        // moves by width, and at 180 and 270 by height. Any other
                        // angle writes nothing for the barcode.
                        switch (rotation)
                        {
                            case 0:
                                // When text is shown, the bar height is reduced by the font
                                // height, and the command's text flag is 2 instead of 0. For
                                // example, a height of 100 with font height 20 gives bars 80 high.
                                barHeight = height - font.Height;
                                if (showText != 0)
                                {
                                    // Only this 0-degree branch with text shown calls SetBold; the
                                    // other angles write the barcode under whatever bold state
                                    // came before.
                                    SetBold(writer, font.Bold);
                                    writer.WriteLine(StringTable.zZJ3KV6DU5(14172), new object[] { point.X, point.Y, barcodeType, barHeight, 2, rotation, moduleWidth, moduleWidth, content });
                                } else writer.WriteLine(StringTable.zZJ3KV6DU5(14172), new object[] { point.X, point.Y, barcodeType, height, 0, rotation, moduleWidth, moduleWidth, content });
                                break;
                            case 90:
                                // At 90 and 270 degrees the bar height is taken from the layout
                                // width, because the barcode runs sideways.
                                barHeight = width - font.Height;
                                if (showText != 0)
                                {
                                    // As at 270 degrees, only the flag case passes barHeight, the
                                    // reduced height; without it the full width is passed.
                                    writer.WriteLine(StringTable.zZJ3KV6DU5(14172), new object[] { point.X + width, point.Y, barcodeType, barHeight, 2, rotation, moduleWidth, moduleWidth, content });
                                } else writer.WriteLine(StringTable.zZJ3KV6DU5(14172), new object[] { point.X + width, point.Y, barcodeType, width, 0, rotation, moduleWidth, moduleWidth, content });
                                break;
                            case 180:
                                barHeight = height - font.Height;
                                if (showText != 0)
                                {
                                    writer.WriteLine(StringTable.zZJ3KV6DU5(14172), new object[] { point.X + width, point.Y + height, barcodeType, barHeight, 2, rotation, moduleWidth, moduleWidth, content });
                                } else writer.WriteLine(StringTable.zZJ3KV6DU5(14172), new object[] { point.X + width, point.Y + height, barcodeType, height, 0, rotation, moduleWidth, moduleWidth, content });
                                break;
                            case 270:
                                barHeight = width - font.Height;
                                if (showText != 0)
                                {
                                    writer.WriteLine(StringTable.zZJ3KV6DU5(14172), new object[] { point.X, point.Y + height, barcodeType, barHeight, 2, rotation, moduleWidth, moduleWidth, content });
                                } else writer.WriteLine(StringTable.zZJ3KV6DU5(14172), new object[] { point.X, point.Y + height, barcodeType, width, 0, rotation, moduleWidth, moduleWidth, content });
                                break;
                        }
                        break;
                    case string _ when itemType == StringTable.zZJ3KV6DU5(4630):
                        string typeText = XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(12902));
                        content = XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(13014));
                        substitute = XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(13888));
                        content = substitute == "" ? content : StringTable.zZJ3KV6DU5(13912) + substitute + StringTable.zZJ3KV6DU5(13920);
                        
                        // The cell size sent to the command is one less than the stored value; for
                        // example, 4 becomes 3.
                        int cellWidth = Convert.ToInt16(XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(13086))) - 1;
                        // Only the position, cell size and content come from the item; the other
                        // arguments are fixed table strings.
                        writer.WriteLine(StringTable.zZJ3KV6DU5(14270), new object[] { point.X, point.Y, StringTable.zZJ3KV6DU5(13356), cellWidth, StringTable.zZJ3KV6DU5(14362), StringTable.zZJ3KV6DU5(8286), StringTable.zZJ3KV6DU5(14368), StringTable.zZJ3KV6DU5(14376), content });
                        break;
                    case string _ when itemType == StringTable.zZJ3KV6DU5(7994):
                        int endY = int.Parse(XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(13504)));
                        string vThickness = XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(13516));
                        // The length is the absolute difference, and the next line starts at the
                        // upper end. For example, y 100 and end 40 give length 60, starting at y
                        // 40.
                        string vLength = Math.Abs(endY - y).ToString();
                        if (endY > y) point = TransformPoint(x, y, PAGE_ROTATION); else point = TransformPoint(x, endY, PAGE_ROTATION);
                        // A vertical line is written with thickness first and length second.
                        writer.WriteLine(StringTable.zZJ3KV6DU5(14384), new object[] { point.X, point.Y, vThickness, vLength });
                        break;
                    case string _ when itemType == StringTable.zZJ3KV6DU5(12938):
                        int endX = int.Parse(XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(13492)));
                        string hLength = Math.Abs(endX - x).ToString();
                        string hThickness = XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(13516));
                        if (endX > x) point = TransformPoint(x, y, PAGE_ROTATION); else point = TransformPoint(endX, y, PAGE_ROTATION);
                        // The same command as the vertical line, with the last two arguments
                        // swapped: length comes first and thickness second.
                        writer.WriteLine(StringTable.zZJ3KV6DU5(14384), new object[] { point.X, point.Y, hLength, hThickness });
                        break;
                    case string _ when itemType == StringTable.zZJ3KV6DU5(3994):
                        
                        width = int.Parse(XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(13588)));
                        height = int.Parse(XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(13026)));
                        // The far corner is computed in layout coordinates and transformed on its
                        // own. Both corners get the same rotation shift, so the box keeps its
                        // size.
                        int farX = x + width, farY = y + height;
                        string boxLineWidth = XmlDocumentHelper.ReadXmlElement(itemNode, StringTable.zZJ3KV6DU5(13516));
                        Point farCorner = TransformPoint(farX, farY, PAGE_ROTATION);
                        writer.WriteLine(StringTable.zZJ3KV6DU5(14426), new object[] { point.X, point.Y, farCorner.X, farCorner.Y, boxLineWidth });

                        break;
                    default:
                        break;
                }

            }
            catch (System.Exception)
            {
                return false;
            }
            return true;

        }
        [MethodImpl(MethodImplOptions.NoInlining)]

        private static void SetBold(StreamWriter writer, Boolean bold)
        {
            // Writes only on a change and then updates the cache, so repeated calls with the same
            // value add nothing to the file.
            if (IS_BOLD != bold)
            {
                writer.WriteLine(StringTable.zZJ3KV6DU5(13868), Convert.ToInt32(bold));
                IS_BOLD = bold;
            }

        }
        [MethodImpl(MethodImplOptions.NoInlining)]

        private static int MeasureTextWidth(string text, Font font)
        {
            System.Windows.Forms.PictureBox picturebox = new System.Windows.Forms.PictureBox();

            // The bitmap takes its resolution from the graphics of a new PictureBox, so the
            // measured width depends on that display resolution.
            Image oPicture = new Bitmap(100, 100, picturebox.CreateGraphics());

            Graphics oGraphics = Graphics.FromImage(oPicture);

            return (int)(oGraphics.MeasureString(text, font).Width + 20);//对象的宽度为其长度再加20
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        private static string GetBarcodeType(string typeKey)
        {
            string barcodeType = "";
            // Each key is compared with table strings in turn. The first key maps to a different
            // string, the next one to another, and the remaining four map to themselves.
            switch (typeKey)
            {
                case string _ when typeKey == StringTable.zZJ3KV6DU5(13652):
                    barcodeType = StringTable.zZJ3KV6DU5(13764);
                    break;

                case string _ when typeKey == StringTable.zZJ3KV6DU5(14480):
                    barcodeType = StringTable.zZJ3KV6DU5(14546);
                    break;
                case string _ when typeKey == StringTable.zZJ3KV6DU5(14496):
                    barcodeType = StringTable.zZJ3KV6DU5(14496);
                    break;
                case string _ when typeKey == StringTable.zZJ3KV6DU5(14510):
                    barcodeType = StringTable.zZJ3KV6DU5(14510);
                    break;
                case string _ when typeKey == StringTable.zZJ3KV6DU5(14522):
                    barcodeType = StringTable.zZJ3KV6DU5(14522);
                    break;
                case string _ when typeKey == StringTable.zZJ3KV6DU5(14534):
                    barcodeType = StringTable.zZJ3KV6DU5(14534);
                    break;
                default:
                    // An unrecognised key gets the same result as the first key, so an unknown
                    // barcode type still produces a command instead of failing the item.
                    barcodeType = StringTable.zZJ3KV6DU5(13764);
                    break;
            }
            return barcodeType;

        }
        [MethodImpl(MethodImplOptions.NoInlining)]

        private static string GetPrinterFont(string fontName)
        {
            string printerFont = "";
            int i;
            // A linear search of the first column. A match breaks out with i below the row count,
            // and that is what the check after the loop relies on.
            for (i = 0; i < FONT_MAP.GetLength(0); i++)
            {
                if (fontName == StringTable.zZJ3KV6DU5(FONT_MAP[i, 0]))
                {
                    printerFont = StringTable.zZJ3KV6DU5(FONT_MAP[i, 1]);
                    break;
                }
            }
            // When no row matches, i equals the row count, and the font name is sent as it is with
            // a fixed suffix appended.
            if (i == FONT_MAP.GetLength(0))
            {
                printerFont = fontName + StringTable.zZJ3KV6DU5(16920);
            }

            return printerFont;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        private static System.Drawing.Point TransformPoint(int x, int y, int rotation)
        {

            // At 90 degrees y moves down by the height minus the width, and at 270 degrees x moves
            // left by the same amount. For example, a page 800 wide and 1200 high shifts y by +400
            // at 90 and x by -400 at 270. Other angles return the point unchanged.
            if (90 == rotation)
            {
                y += Y_SIZE - X_SIZE;

            }
            else if (270 == rotation)
            {
                x -= Y_SIZE - X_SIZE;
            }

            return new Point(x, y);

        }
        /// <summary>
        /// UTF-8编码
        /// </summary>
        /// <param name="text">需要转换的字符串</param>
        /// <returns>string</returns>

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RoundTripUtf8(string text)
        {
            // Encodes to UTF-8 bytes and decodes them again. Valid text comes back equal, while
            // unpaired surrogates come back as the replacement character.
            System.Text.UTF8Encoding utf8 = new System.Text.UTF8Encoding();
            Byte[] bytes = utf8.GetBytes(text);
            return utf8.GetString(bytes);
        }
        /// <summary>
        /// 将版面文件转换为打印指令文件
        /// </summary>
        /// <param name="fileName">打印文件名</param>
        /// <param name="rotation">旋转角度</param>
        /// <returns>Boolean</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ConvertLayoutFile(string fileName, int rotation)
        {
            try
            {
                PAGE_ROTATION = rotation;
                // The layout path swaps a fixed substring of the given name for the current
                // language suffix. Like the output name below it, it keeps only the file name and
                // places it under the application start-up folder, so any directory in the
                // argument is ignored.
                string layoutPath = Application.StartupPath + StringTable.zZJ3KV6DU5(2992) + Path.GetFileName(fileName.Replace(StringTable.zZJ3KV6DU5(2980), MultiLingual.Default.Suffix));
                fileName = Application.StartupPath + StringTable.zZJ3KV6DU5(2992) + Path.GetFileName(fileName);
                // The layout is opened first, so a missing layout throws and returns false before
                // any existing output file is deleted.
                using (Stream stream = new FileStream(layoutPath, FileMode.Open, FileAccess.Read))
                {
                    // An existing output is replaced. If a later step fails, the partly written
                    // file remains on disk.
                    if (File.Exists(fileName)) { File.Delete(fileName); }
                    using FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                    using StreamWriter writer = new StreamWriter(fileStream, System.Text.Encoding.GetEncoding(StringTable.zZJ3KV6DU5(13774)));

                    // With a null resolver, loading does not fetch external DTDs or entities that
                    // the layout refers to.
                    XmlDocument xmlDoc = new XmlDocument(); xmlDoc.XmlResolver = null; xmlDoc.Load(stream);
                    XmlElement root = null;
                    root = xmlDoc.DocumentElement;
                    XmlNode pageNode = root.SelectSingleNode(string.Format(StringTable.zZJ3KV6DU5(12740), StringTable.zZJ3KV6DU5(12754)));
                    if (pageNode != null)
                    {
                        Size pageSize = XmlDocumentHelper.ReadSize4Xml(pageNode, StringTable.zZJ3KV6DU5(12780));
                        X_SIZE = pageSize.Width;
                        Y_SIZE = pageSize.Height;
                        // The page size is written divided by 8 with integer division; for
                        // example, 800 by 1200 becomes 100 and 150.
                        writer.WriteLine(StringTable.zZJ3KV6DU5(13788), pageSize.Width / 8, pageSize.Height / 8);
                        writer.WriteLine(StringTable.zZJ3KV6DU5(13824));
                        // The header writes the cached bold state, so the printer starts in the
                        // state that SetBold assumes.
                        writer.WriteLine(StringTable.zZJ3KV6DU5(13868), Convert.ToInt32(IS_BOLD));

                    }
                    // The items node is required: if it is missing, itemsNode is null, the next line
                    // throws and the result is false.
                    XmlNode itemsNode = root.SelectSingleNode(string.Format(StringTable.zZJ3KV6DU5(12740), StringTable.zZJ3KV6DU5(12854)));
                    XmlNodeList itemNodes = null;
                    // Every matching child of the items node is processed in document order. An
                    // empty list writes no items and still returns true.
                    itemNodes = itemsNode.SelectNodes(string.Format(StringTable.zZJ3KV6DU5(12740), StringTable.zZJ3KV6DU5(12878)));
                    foreach (XmlNode itemNode in itemNodes)
                    {
                        // Each item needs a type child. Without one, typeNode is null, reading
                        // InnerText throws, and the outer catch returns false.
                        XmlNode typeNode = itemNode.SelectSingleNode(string.Format(StringTable.zZJ3KV6DU5(12740), StringTable.zZJ3KV6DU5(12902)));
                        string itemType = typeNode.InnerText;
                        if (!WriteItem(itemType, itemNode, writer))
                        {
                            // The first failing item ends the conversion. Items before it stay in
                            // the file, and none after it are written.
                            writer.Close(); fileStream.Close(); return false;
                        }
                    }
                    writer.Close();
                    fileStream.Close();
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
