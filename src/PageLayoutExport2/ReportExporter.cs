using StringLookup;
using System;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;

namespace PageLayoutExport2
{
    /// <summary>
    /// Converts a saved layout into a printer command file. State lives in static fields, so calls
    /// must not overlap: each conversion overwrites the page size, rotation and bold state used by
    /// the helpers.
    /// </summary>
    class ReportExporter
    {
        #region 成员  
        /// <summary>
        /// Page height and width, read from the layout's page node. TransformPoint uses their
        /// difference to shift items on rotated pages, so both stay 0 when the page node is
        /// missing.
        /// </summary>
        private static int Y_SIZE;
        private static int X_SIZE;
        /// <summary>
        /// Rotation in degrees passed to ConvertLayoutFile; only 90 and 270 change coordinates.
        /// </summary>
        private static int Y_Area;
        /// <summary>
        /// Last bold state written to the output. It is never reset between conversions, so a
        /// second file starts from whatever the previous one left.
        /// </summary>
        private static bool IS_BOLD;

        /// <summary>
        /// Pairs of string-table indices: column 0 is a font name from the layout, column 1 the
        /// printer font written in its place. Lookup is linear and the first match wins.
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
        /// Writes the commands for one layout item whose type is e. Returns false if any read or
        /// parse fails, which makes the caller stop the whole conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private static bool WriteItem(string e, XmlNode m, StreamWriter o)
        {
            try
            {
                string s = "";
                string y = "", z = "";
                int aa = 0, ab = 0, ac = 0;
                Font ad = null;
                try
                {
                    // This value is optional: a missing element leaves s empty instead of failing
                    // the item.
                    s = XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(12928));
                }
                catch
                {
                }
                // Every item type needs integer X and Y. A missing or non-numeric value throws and
                // the item returns false.
                int ae = int.Parse(XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(12970))), af = int.Parse(XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(12986)));
                Point ag = TransformPoint(ae, af, Y_Area);
                switch (e)
                {
                    case string _ when e == StringTable.zZJ3KV6DU5(3964):
                        ac = int.Parse(XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(13062)));
                        y = XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(13014));
                        z = XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(13888));
                        // A non-empty z replaces the literal text with z wrapped in two fixed
                        // strings, so the literal is ignored whenever z is set.
                        y = z == "" ? y : StringTable.zZJ3KV6DU5(13912) + z + StringTable.zZJ3KV6DU5(13920);
                        ad = XmlDocumentHelper.ReadFont2Xml(m, StringTable.zZJ3KV6DU5(13002));
                        // Converts point size to pixels at 96 dpi. For example, 9 pt gives 9 / 72
                        // * 96 = 12.
                        int ai = (int)(ad.Size / 72.0f * 96.0f);
                        string aj = XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(13926));
                        // Small horizontal offset that grows with font size. Rounding happens
                        // before the int cast, so 12 pt gives 1.2, which becomes 1, and then 2.
                        int ak = (int)Math.Round((double)(ad.Size / 10.0f), 2) + 1;

                        if (aj == StringTable.zZJ3KV6DU5(1452))
                        {

                            string be = XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(13958));
                            string bf = XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(13988));
                            y = string.Format(StringTable.zZJ3KV6DU5(14012), StringTable.zZJ3KV6DU5(14058), StringTable.zZJ3KV6DU5(14064), be, bf, StringTable.zZJ3KV6DU5(13920));
                            SetBold(o, ad.Bold);
                            o.WriteLine(StringTable.zZJ3KV6DU5(14070), new object[] { ag.X + ak, ag.Y, GetPrinterFont(ad.Name), ac, ai, ai, y });
                        }
                        else
                        {
                            // Plain text is printed one command per line. A text without '\n'
                            // still yields one element, so one line is written.
                            string[] bg = y.Split('\n');
                            int bh = 0;
                            // Line-spacing mode 0..4 sets the step as a multiple of font height.
                            // Any other value leaves bh at 0, so every line prints at the same
                            // spot.
                            int bi = int.Parse(XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(14146)));

                            for (int bj = 0; bj < bg.Length; bj++)
                            {
                                switch (bi)
                                {
                                    case 0: bh = bj * (int)(ad.Height * 0.904f); break;
                                    case 1: bh = bj * (int)(ad.Height * 0.98f); break;
                                    case 2: bh = bj * (ad.Height); break;
                                    case 3: bh = bj * (int)(ad.Height * 1.5f); break;
                                    case 4: bh = bj * (int)(ad.Height * 2.0f); break;
                                }
                                // Each line's offset goes into Y before the transform, so rotated
                                // pages shift every line alike.
                                ag = TransformPoint(ae, af + bh, Y_Area);
                                // SetBold writes only on a change, so repeating it per line adds
                                // no output.
                                SetBold(o, ad.Bold);
                                o.WriteLine(StringTable.zZJ3KV6DU5(14070), new object[] { ag.X + ak, ag.Y, GetPrinterFont(ad.Name), ac, ai, ai, bg[bj] });
                            }
                        }
                        break;
                    case string _ when e == StringTable.zZJ3KV6DU5(4598):
                        string al = XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(13098));
                        ab = int.Parse(XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(13026)));
                        aa = int.Parse(XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(13588)));
                        // The boolean flag becomes 0 or 1. In the calls below it picks the height
                        // (reduced or full) and mode 2 or 0.
                        int am = Convert.ToInt16(Convert.ToBoolean(XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(13042))));
                        ac = int.Parse(XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(13062)));
                        y = XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(13014));
                        ad = XmlDocumentHelper.ReadFont2Xml(m, StringTable.zZJ3KV6DU5(13002));
                        z = XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(13888));
                        y = z == "" ? y : StringTable.zZJ3KV6DU5(13912) + z + StringTable.zZJ3KV6DU5(13920);
                        
                        // The module width from the layout is divided by 3 with integer division,
                        // so 1 or 2 gives 0.
                        int an = Convert.ToInt16(XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(13086))) / 3;
                        string ao = GetBarcodeType(XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(13098)));
                        int ap = (int)(ad.Size / 72.0f * 96.0f);
                        int aq = 0;
                        
                        // Barcode anchor and height depend on rotation in ac. At 90 and 180 the
                        // anchor moves by width aa, and at 180 and 270 by height ab. Any other
                        // angle writes nothing for the barcode.
                        switch (ac)
                        {
                            case 0:
                                // With the flag set, height shrinks by the font height to leave
                                // room for text. For example, 80 - 16 = 64.
                                aq = ab - ad.Height;
                                if (am != 0)
                                {
                                    SetBold(o, ad.Bold);
                                    o.WriteLine(StringTable.zZJ3KV6DU5(14172), new object[] { ag.X, ag.Y, ao, aq, 2, ac, an, an, y });
                                } else o.WriteLine(StringTable.zZJ3KV6DU5(14172), new object[] { ag.X, ag.Y, ao, ab, 0, ac, an, an, y });
                                break;
                            case 90:
                                aq = aa - ad.Height;
                                if (am != 0)
                                {
                                    // As at 270 degrees, only the flag case passes aq, the
                                    // reduced height; without it the full width aa is passed.
                                    o.WriteLine(StringTable.zZJ3KV6DU5(14172), new object[] { ag.X + aa, ag.Y, ao, aq, 2, ac, an, an, y });
                                } else o.WriteLine(StringTable.zZJ3KV6DU5(14172), new object[] { ag.X + aa, ag.Y, ao, aa, 0, ac, an, an, y });
                                break;
                            case 180:
                                aq = ab - ad.Height;
                                if (am != 0)
                                {
                                    o.WriteLine(StringTable.zZJ3KV6DU5(14172), new object[] { ag.X + aa, ag.Y + ab, ao, aq, 2, ac, an, an, y });
                                } else o.WriteLine(StringTable.zZJ3KV6DU5(14172), new object[] { ag.X + aa, ag.Y + ab, ao, ab, 0, ac, an, an, y });
                                break;
                            case 270:
                                aq = aa - ad.Height;
                                if (am != 0)
                                {
                                    o.WriteLine(StringTable.zZJ3KV6DU5(14172), new object[] { ag.X, ag.Y + ab, ao, aq, 2, ac, an, an, y });
                                } else o.WriteLine(StringTable.zZJ3KV6DU5(14172), new object[] { ag.X, ag.Y + ab, ao, aa, 0, ac, an, an, y });
                                break;
                        }
                        break;
                    case string _ when e == StringTable.zZJ3KV6DU5(4630):
                        string ar = XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(12902));
                        y = XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(13014));
                        z = XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(13888));
                        y = z == "" ? y : StringTable.zZJ3KV6DU5(13912) + z + StringTable.zZJ3KV6DU5(13920);
                        
                        // The stored size is 1-based here and the command takes it minus one.
                        int @as = Convert.ToInt16(XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(13086))) - 1;
                        o.WriteLine(StringTable.zZJ3KV6DU5(14270), new object[] { ag.X, ag.Y, StringTable.zZJ3KV6DU5(13356), @as, StringTable.zZJ3KV6DU5(14362), StringTable.zZJ3KV6DU5(8286), StringTable.zZJ3KV6DU5(14368), StringTable.zZJ3KV6DU5(14376), y });
                        break;
                    case string _ when e == StringTable.zZJ3KV6DU5(7994):
                        int at = int.Parse(XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(13504)));
                        string au = XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(13516));
                        // The segment length is the absolute difference of the two coordinates,
                        // and the start is the smaller end. This keeps output the same whichever
                        // way the segment was drawn.
                        string av = Math.Abs(at - af).ToString();
                        if (at > af) ag = TransformPoint(ae, af, Y_Area); else ag = TransformPoint(ae, at, Y_Area);
                        o.WriteLine(StringTable.zZJ3KV6DU5(14384), new object[] { ag.X, ag.Y, au, av });
                        break;
                    case string _ when e == StringTable.zZJ3KV6DU5(12938):
                        int aw = int.Parse(XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(13492)));
                        string ax = Math.Abs(aw - ae).ToString();
                        string ay = XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(13516));
                        if (aw > ae) ag = TransformPoint(ae, af, Y_Area); else ag = TransformPoint(aw, af, Y_Area);
                        o.WriteLine(StringTable.zZJ3KV6DU5(14384), new object[] { ag.X, ag.Y, ax, ay });
                        break;
                    case string _ when e == StringTable.zZJ3KV6DU5(3994):
                        
                        aa = int.Parse(XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(13588)));
                        ab = int.Parse(XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(13026)));
                        // The far corner is the origin plus width and height; both corners pass
                        // through TransformPoint.
                        int az = ae + aa, ba = af + ab;
                        string bb = XmlDocumentHelper.ReadXmlElement(m, StringTable.zZJ3KV6DU5(13516));
                        Point bc = TransformPoint(az, ba, Y_Area);
                        o.WriteLine(StringTable.zZJ3KV6DU5(14426), new object[] { ag.X, ag.Y, bc.X, bc.Y, bb });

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

        private static void SetBold(StreamWriter e, Boolean m)
        {
            // Writes the bold command only when the state changes, keeping the cached flag equal
            // to what the file last set.
            if (IS_BOLD != m)
            {
                e.WriteLine(StringTable.zZJ3KV6DU5(13868), Convert.ToInt32(m));
                IS_BOLD = m;
            }

        }
        [MethodImpl(MethodImplOptions.NoInlining)]

        private static int MeasureTextWidth(string e, Font m)
        {
            // Measures rendered string width plus a fixed 20 units of padding. It creates a
            // control, bitmap and Graphics each call and disposes none of them.
            System.Windows.Forms.PictureBox picturebox = new System.Windows.Forms.PictureBox();

            Image oPicture = new Bitmap(100, 100, picturebox.CreateGraphics());

            Graphics oGraphics = Graphics.FromImage(oPicture);

            return (int)(oGraphics.MeasureString(e, m).Width + 20);//对象的宽度为其长度再加20
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        private static string GetBarcodeType(string e)
        {
            string m = "";
            switch (e)
            {
                // An unknown type falls back to the same code as the first case, so every input
                // maps to some barcode.
                case string _ when e == StringTable.zZJ3KV6DU5(13652):
                    m = StringTable.zZJ3KV6DU5(13764);
                    break;

                case string _ when e == StringTable.zZJ3KV6DU5(14480):
                    m = StringTable.zZJ3KV6DU5(14546);
                    break;
                case string _ when e == StringTable.zZJ3KV6DU5(14496):
                    m = StringTable.zZJ3KV6DU5(14496);
                    break;
                case string _ when e == StringTable.zZJ3KV6DU5(14510):
                    m = StringTable.zZJ3KV6DU5(14510);
                    break;
                case string _ when e == StringTable.zZJ3KV6DU5(14522):
                    m = StringTable.zZJ3KV6DU5(14522);
                    break;
                case string _ when e == StringTable.zZJ3KV6DU5(14534):
                    m = StringTable.zZJ3KV6DU5(14534);
                    break;
                default:
                    m = StringTable.zZJ3KV6DU5(13764);
                    break;
            }
            return m;

        }
        [MethodImpl(MethodImplOptions.NoInlining)]

        private static string GetPrinterFont(string e)
        {
            string m = "";
            string o = e;
            int i;
            for (i = 0; i < FONT_MAP.GetLength(0); i++)
            {
                // On a match the loop breaks with i below the table length. Reaching the end means
                // no match.
                if (o == StringTable.zZJ3KV6DU5(FONT_MAP[i, 0]))
                {
                    m = StringTable.zZJ3KV6DU5(FONT_MAP[i, 1]);
                    break;
                }
            }
            if (i == FONT_MAP.GetLength(0))
            {
                // An unlisted font is passed through with a fixed suffix appended instead of being
                // rejected.
                m = e + StringTable.zZJ3KV6DU5(16920);
            }

            return m;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        private static System.Drawing.Point TransformPoint(int e, int m, int o)
        {

            // At 90 degrees Y grows by (height - width). At 270, X shrinks by the same amount. For
            // a 400x600 page, 90 adds 200 to Y. Other angles leave the point as is.
            if (90 == o)
            {
                m += Y_SIZE - X_SIZE;

            }
            else if (270 == o)
            {
                e -= Y_SIZE - X_SIZE;
            }

            return new Point(e, m);

        }
        /// <summary>
        /// UTF-8编码
        /// </summary>
        /// <param name="e">需要转换的字符串</param>
        /// <returns>string</returns>

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RoundTripUtf8(string e)
        {
            // Encodes to UTF-8 and decodes back. Unpaired surrogates come back as replacement
            // characters.
            System.Text.UTF8Encoding m = new System.Text.UTF8Encoding();
            Byte[] o = m.GetBytes(e);
            string s = m.GetString(o);
            return s;
        }
        /// <summary>
        /// 将版面文件转换为打印指令文件
        /// </summary>
        /// <param name="e">打印文件名</param>
        /// <param name="m">旋转角度</param>
        /// <returns>Boolean</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ConvertLayoutFile(string e, int m)
        {
            try
            {
                // Stored before any item is written, since every TransformPoint call reads it.
                Y_Area = m;
                // The source layout sits in the startup folder with its extension swapped for the
                // language suffix. The output keeps only the given file name and goes to the same
                // folder.
                string o = Application.StartupPath.ToString() + StringTable.zZJ3KV6DU5(2992) + Path.GetFileName(e.Replace(StringTable.zZJ3KV6DU5(2980), MultiLingual.Default.Suffix));
                e = Application.StartupPath.ToString() + StringTable.zZJ3KV6DU5(2992) + Path.GetFileName(e);
                using (Stream s = new FileStream(o, FileMode.Open, FileAccess.Read))
                {
                    // Any earlier output is removed before writing.
                    if (File.Exists(e)) { File.Delete(e); }
                    using FileStream y = new FileStream(e, FileMode.Create, FileAccess.Write);
                    using StreamWriter z = new StreamWriter(y, System.Text.Encoding.GetEncoding(StringTable.zZJ3KV6DU5(13774)));

                    // A null resolver stops the load from fetching external DTDs or entities.
                    XmlDocument aa = new XmlDocument(); aa.XmlResolver = null; aa.Load(s);
                    XmlElement ab = null;
                    ab = aa.DocumentElement;
                    XmlNode ac = ab.SelectSingleNode(string.Format(StringTable.zZJ3KV6DU5(12740), StringTable.zZJ3KV6DU5(12754)));
                    if (ac != null)
                    {
                        Size ah = XmlDocumentHelper.ReadSize4Xml(ac, StringTable.zZJ3KV6DU5(12780));
                        X_SIZE = ah.Width;
                        Y_SIZE = ah.Height;
                        // Page size is written divided by 8 with integer division. For example,
                        // 400 gives 50.
                        z.WriteLine(StringTable.zZJ3KV6DU5(13788), ah.Width / 8, ah.Height / 8);
                        z.WriteLine(StringTable.zZJ3KV6DU5(13824));
                        // Writes the current cached bold state so the file begins with an explicit
                        // setting.
                        z.WriteLine(StringTable.zZJ3KV6DU5(13868), Convert.ToInt32(IS_BOLD));

                    }
                    // The items node is required: if it is missing, ad is null, the next line
                    // throws and the result is false.
                    XmlNode ad = ab.SelectSingleNode(string.Format(StringTable.zZJ3KV6DU5(12740), StringTable.zZJ3KV6DU5(12854)));
                    XmlNodeList ae = null;
                    ae = ad.SelectNodes(string.Format(StringTable.zZJ3KV6DU5(12740), StringTable.zZJ3KV6DU5(12878)));
                    foreach (XmlNode aj in ae)
                    {
                        XmlNode ak = aj.SelectSingleNode(string.Format(StringTable.zZJ3KV6DU5(12740), StringTable.zZJ3KV6DU5(12902)));
                        string al = ak.InnerText;
                        // The first failing item closes the output and returns false, leaving a
                        // partly written file on disk.
                        if (!WriteItem(al, aj, z))
                        {
                            z.Close(); y.Close(); return false;
                        }
                    }
                    z.Close();
                    y.Close();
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
