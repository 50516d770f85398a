/*
 * Converts an XML page layout into text lines for a printer, one or more lines per layout item.
 * ConvertLayoutFile reads the layout from the working directory under the output's file name and
 * replaces the output file. It writes lines based on the background node's size, then hands each
 * item node under the entity list to WriteEntity, and finishes with a closing line. WriteEntity
 * picks a branch by the item's type text, reads that item's child elements through
 * XmlDocumentHelper into static fields that every call shares, and writes formatted lines through
 * the caller's StreamWriter. MapBarcodeType translates one item kind's barcode key before it is
 * written.
 */
using System;
using System.Drawing;
using System.Xml;

namespace PageLayoutExport
{
    class ReportConverter
    {
        public static void ConvertLayoutFile(string filePath)
        {
            // Only the file name part of filePath is used, so the layout is always looked up in
            // the current working directory, whatever folder filePath names.
            string templatePath = Environment.CurrentDirectory + StringLookup.StringTable.zZJ3KV6DU5(2992) + System.IO.Path.GetFileName(filePath);
            // The layout is opened before the output is touched, so a missing layout throws here
            // and leaves any existing output file in place.
            using (System.IO.Stream stream = new System.IO.FileStream(templatePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                #region

                // FileMode.Create below would also truncate an existing file, so after this step
                // the output always starts empty.
                if (System.IO.File.Exists(filePath))
                {
                    System.IO.File.Delete(filePath);
                }

                using System.IO.FileStream fs = new System.IO.FileStream(filePath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                using System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);
                #endregion

                #region 读取xml字体颜色大小等
                XmlDocument xmlDoc = new XmlDocument();
                // The output file already exists at this point, so malformed XML throws here and
                // leaves an empty output file behind.
                xmlDoc.Load(stream);
                XmlElement xmlElem = null;
                xmlElem = xmlDoc.DocumentElement;
                // The XPath query is built by formatting one table entry with another, and the
                // same pattern selects each node below. If the background node is absent, no size
                // lines are written and conversion carries on.
                XmlNode bkgroundNode = xmlElem.SelectSingleNode(string.Format(StringLookup.StringTable.zZJ3KV6DU5(12740), StringLookup.StringTable.zZJ3KV6DU5(12754)));
                if (bkgroundNode != null)
                {
                    Size pageSize = XmlDocumentHelper.ReadSize4Xml(bkgroundNode, StringLookup.StringTable.zZJ3KV6DU5(12780));
                    // Only the Height of the read size is passed; the other three arguments are
                    // fixed values written as they are.
                    sw.WriteLine(StringLookup.StringTable.zZJ3KV6DU5(12800), 203, 203, pageSize.Height, 1);
                    sw.WriteLine(StringLookup.StringTable.zZJ3KV6DU5(12842));
                }
                #endregion

                #region 设置独立项目数据信息
                XmlNode independEntityNodes = xmlElem.SelectSingleNode(string.Format(StringLookup.StringTable.zZJ3KV6DU5(12740), StringLookup.StringTable.zZJ3KV6DU5(12854)));
                XmlNodeList entityNodes = null;
                // If the entity list node is missing, independEntityNodes is null and this call
                // throws NullReferenceException.
                entityNodes = independEntityNodes.SelectNodes(string.Format(StringLookup.StringTable.zZJ3KV6DU5(12740), StringLookup.StringTable.zZJ3KV6DU5(12878)));
                // Items are written in document order, so the printed command order follows the
                // XML.
                foreach (XmlNode entityNode in entityNodes)
                {
                    try
                    {
                        // If an item lacks its type child, element is null and InnerText throws.
                        // The catch below rethrows, which stops the loop; the using declarations
                        // still dispose the writer and stream, keeping the lines already written.
                        XmlNode element = entityNode.SelectSingleNode(string.Format(StringLookup.StringTable.zZJ3KV6DU5(12740), StringLookup.StringTable.zZJ3KV6DU5(12902)));
                        String entityType = element.InnerText;
                        ReportConverter.WriteEntity(entityType, entityNode, sw);
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
                // The closing line is written once, after every item has succeeded.
                sw.WriteLine(StringLookup.StringTable.zZJ3KV6DU5(12914));
                sw.Close();
                fs.Close();
                #endregion
            }
        }

        /// <summary>
        /// Writes the lines for one item to writer. An entityType that matches no branch writes
        /// nothing and raises no error. Each branch overwrites only the static fields it needs, so
        /// other fields keep values from earlier items.
        /// </summary>
        static void WriteEntity(string entityType, XmlNode entityNode, System.IO.StreamWriter writer)
        {
            string typeNameClassify = "";
            try
            {
                // A missing classify element throws inside the helper. That exception is
                // swallowed, so typeNameClassify stays empty and later branches fall back to the
                // content element.
                typeNameClassify = XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(12928));
            }
            catch
            { }

            if (entityType == StringLookup.StringTable.zZJ3KV6DU5(3964))
            {
                try
                {
                    posX = XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(12970));
                    posY = XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(12986));
                    textFont = XmlDocumentHelper.ReadFont2Xml(entityNode, StringLookup.StringTable.zZJ3KV6DU5(13002));
                    content = XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(13014));
                    imageBounds = new Rectangle();
                    content = BitConverter.ToString(imageData, 0).Replace(StringLookup.StringTable.zZJ3KV6DU5(356), string.Empty).ToLower();
                }
                catch
                { }
            }
            else if (entityType == StringLookup.StringTable.zZJ3KV6DU5(4598))
            {
                posX = XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(12970));
                posY = XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(12986));
                heightText = XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(13026));
                textFont = XmlDocumentHelper.ReadFont2Xml(entityNode, StringLookup.StringTable.zZJ3KV6DU5(13002));
                // Convert.ToBoolean accepts "True" or "False" in any case, so showText ends up as
                // 1 or 0; other text throws FormatException.
                showText = Convert.ToInt16(Convert.ToBoolean(XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(13042))));
                // Int32.Parse throws on empty or non-numeric rotation text, and no catch in this
                // branch stops it from reaching ConvertLayoutFile.
                rotation = Int32.Parse(XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(13062)));
                content = XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(13014));
                // When no classify value was read, typeNameClassify is still the empty string set
                // at the top, so the content element's text is kept.
                content = typeNameClassify == "" ? content : typeNameClassify;
                // Convert.ToInt16 turns a null string into 0 and throws on non-numeric text.
                moduleSize = Convert.ToInt16(XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(13086)));
                // An unrecognised key yields an empty codeType, which is still written into the
                // line.
                codeType = MapBarcodeType(XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(13098)));
                // Integer division makes any rotation from -89 to 89 count as unrotated. For
                // example, 45 / 90 is 0 and takes this path, while 90 / 90 is 1 and takes the
                // rotated path.
                if ((rotation / 90) == 0)
                {
                    if (showText == 1)
                    {
                        // The font size is divided by 12 and truncated toward zero. For example,
                        // 30 pt gives 2.5, which is written as 2, and anything under 12 pt gives
                        // 0.
                        writer.WriteLine(StringLookup.StringTable.zZJ3KV6DU5(13124), (Int32)(textFont.Size / 12));
                    }
                    // The module size is converted as Ceiling((moduleSize - 4) / 3). For example,
                    // 20 gives 16 / 3 = 5.33, which becomes 6. A size of 4 gives 0.
                    writer.WriteLine(StringLookup.StringTable.zZJ3KV6DU5(13168), codeType, Math.Ceiling((moduleSize - 4) / 3.0), 20, heightText, posX, posY, content);
                }
                else
                {
                    // A rotated barcode receives the raw module size, with no conversion.
                    writer.WriteLine(StringLookup.StringTable.zZJ3KV6DU5(13242), codeType, moduleSize, 20, heightText, posX, posY, content);
                }
            }
            else if (entityType == StringLookup.StringTable.zZJ3KV6DU5(4630))
            {
                posX = XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(12970));
                posY = XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(12986));
                content = XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(13014));
                // As above, a non-empty classify value replaces the item's own content.
                content = typeNameClassify == "" ? content : typeNameClassify;
                // moduleSize is an int, so the division below uses 3.0 to avoid integer truncation
                // before the ceiling.
                moduleSize = Convert.ToInt16(XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(13086)));
                // Four keys are remapped, and any other value, including an empty one, is written
                // unchanged. This differs from MapBarcodeType, which returns an empty string for
                // an unknown key.
                barcodeType = XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(13318));
                if (barcodeType == StringLookup.StringTable.zZJ3KV6DU5(8286))
                {
                    barcodeType = StringLookup.StringTable.zZJ3KV6DU5(13350);
                }
                else if (barcodeType == StringLookup.StringTable.zZJ3KV6DU5(1516))
                {
                    barcodeType = StringLookup.StringTable.zZJ3KV6DU5(13356);
                }
                else if (barcodeType == StringLookup.StringTable.zZJ3KV6DU5(1452))
                {
                    barcodeType = StringLookup.StringTable.zZJ3KV6DU5(13362);
                }
                else if (barcodeType == StringLookup.StringTable.zZJ3KV6DU5(13344))
                {
                    barcodeType = StringLookup.StringTable.zZJ3KV6DU5(13368);
                }
                // The module size is passed as Ceiling(moduleSize / 3). For example, 50 gives 16.67,
                // which becomes 17.
                writer.WriteLine(StringLookup.StringTable.zZJ3KV6DU5(13374), StringLookup.StringTable.zZJ3KV6DU5(13478), posX, posY, barcodeType, 2, StringLookup.StringTable.zZJ3KV6DU5(13486), Math.Ceiling(moduleSize / 3.0), content);
            }
            else if (entityType == StringLookup.StringTable.zZJ3KV6DU5(7994))
            {
                posX = XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(12970));
                posY = XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(12986));
                endX = XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(13492));
                endY = XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(13504));
                lineWidth = XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(13516));
                // This branch and the next read the same elements and write the same line format,
                // so the two type values print identically.
                writer.WriteLine(StringLookup.StringTable.zZJ3KV6DU5(13536), posX, posY, endX, endY, lineWidth);
            }
            else if (entityType == StringLookup.StringTable.zZJ3KV6DU5(12938))
            {
                posX = XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(12970));
                posY = XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(12986));
                endX = XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(13492));
                endY = XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(13504));
                lineWidth = XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(13516));
                writer.WriteLine(StringLookup.StringTable.zZJ3KV6DU5(13536), posX, posY, endX, endY, lineWidth);
            }
            else if (entityType == StringLookup.StringTable.zZJ3KV6DU5(3994))
            {
                try
                {
                    posX = XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(12970));
                    posY = XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(12986));
                    widthText = XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(13588));
                    heightText = XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(13026));
                    // The end corner is the start plus the size. For example, posX "10" with width
                    // "50" gives endX "60". Non-numeric text makes int.Parse throw, and the catch
                    // rethrows it to the caller.
                    endX = (int.Parse(posX) + int.Parse(widthText)).ToString();
                    endY = (int.Parse(posY) + int.Parse(heightText)).ToString();
                    lineWidth = XmlDocumentHelper.ReadXmlElement(entityNode, StringLookup.StringTable.zZJ3KV6DU5(13516));
                    // This line uses a different format from the two line-drawing branches,
                    // although it takes the same five values.
                    writer.WriteLine(StringLookup.StringTable.zZJ3KV6DU5(13602), posX, posY, endX, endY, lineWidth);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Maps a layout barcode type key to the printer's barcode type name. The first key maps to
        /// a different name, and each of the other keys maps to itself. An unknown or null key
        /// returns an empty string.
        /// </summary>
        static string MapBarcodeType(string typeKey)
        {
            string typeName = "";
            // String equality here is ordinal and case-sensitive, so a key that differs only in
            // case gets the empty result.
            if (typeKey == StringLookup.StringTable.zZJ3KV6DU5(13652))
            {
                typeName = StringLookup.StringTable.zZJ3KV6DU5(13764);
            }
            else if (typeKey == StringLookup.StringTable.zZJ3KV6DU5(13670))
            {
                typeName = StringLookup.StringTable.zZJ3KV6DU5(13670);
            }
            else if (typeKey == StringLookup.StringTable.zZJ3KV6DU5(13688))
            {
                typeName = StringLookup.StringTable.zZJ3KV6DU5(13688);
            }
            else if (typeKey == StringLookup.StringTable.zZJ3KV6DU5(13706))
            {
                typeName = StringLookup.StringTable.zZJ3KV6DU5(13706);
            }
            else if (typeKey == StringLookup.StringTable.zZJ3KV6DU5(13722))
            {
                typeName = StringLookup.StringTable.zZJ3KV6DU5(13722);
            }
            else if (typeKey == StringLookup.StringTable.zZJ3KV6DU5(13736))
            {
                typeName = StringLookup.StringTable.zZJ3KV6DU5(13736);
            }
            else if (typeKey == StringLookup.StringTable.zZJ3KV6DU5(13750))
            {
                typeName = StringLookup.StringTable.zZJ3KV6DU5(13750);
            }
            return typeName;
        }

        /// <summary>
        /// These fields live for the whole process and are shared by every conversion. showText
        /// holds 1 or 0, and moduleSize holds a value read as Int16.
        /// </summary>
        private static int showText, rotation, moduleSize;
        /// <summary>
        /// Coordinates and sizes are kept as the XML text and written unchanged. Only the rectangle
        /// branch parses them to compute endX and endY.
        /// </summary>
        private static string posX, posY, endX, endY, unusedText, content, codeType, widthText, heightText, unusedValue, lineWidth, barcodeType;
        /// <summary>
        /// Read from the item's font element; the barcode branch uses only its Size.
        /// </summary>
        private static System.Drawing.Font textFont;
        private static Byte[] imageData;
        private static System.Drawing.Rectangle imageBounds;
    }
}
