/*
 * Loads XML files into static dictionaries keyed from 1 in document order. ReadXML fills XmlTables
 * with one name-to-text map for each GoodsInfo element. ReadPrt fills dicprt with one map for each
 * NiceLabel element that has a known print direction. Each call clears its table first, so a
 * second load replaces the first, and listxml and listprt are left holding the last map built. The
 * static constructor creates both tables, so the first Clear call finds them.
 */
using System.Collections.Generic;
using YbXXauUEgq;
using System.Xml;

namespace NorviTra.Hepler
{
    public class DBdata
    {
        public static Dictionary<string, string> listxml;
        public static Dictionary<int, Dictionary<string, string>> XmlTables;
        public static void ReadXML(string path)
        {
            XmlTables.Clear();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(path);
            XmlElement root = xmlDoc.DocumentElement;
            // SelectNodes with a bare name matches only direct children of the root element.
            XmlNodeList goodsNodes = root.SelectNodes("GoodsInfo");
            int i = 0; foreach (XmlNode item in goodsNodes)
            {
                // i is incremented before it is used, so the first element gets key 1.
                i++;
                listxml = new Dictionary<string, string>();
                for (int j = 0; j < item.ChildNodes.Count; j++)
                {
                    try
                    {
                        // A child name that appears twice in one element makes Add throw; the
                        // empty catch keeps the first value and goes on.
                        listxml.Add(item.ChildNodes[j].Name, item.ChildNodes[j].InnerText);
                    }
                    catch
                    { }
                }
                XmlTables.Add(i, listxml);
            }
        }


        public static Dictionary<string, object> listprt;
        public static Dictionary<int, Dictionary<string, object>> dicprt;
        public static void ReadPrt(string path)
        {
                dicprt.Clear();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(path);
                XmlElement root = xmlDoc.DocumentElement;
                XmlNodeList layoutNodes = root.SelectNodes("NiceLabel");
                int i = 0; foreach (XmlNode item in layoutNodes)
                {
                    bool directionKnown = false;
                    listprt = new Dictionary<string, object>();
                    for (int j = 0; j < item.ChildNodes.Count; j++)
                    {
                        // RecordLayoutModelInfo keeps its whole markup, DataSourceList is parsed
                        // through XmlDocumentHelper, and every other child keeps its inner text.
                        if (item.ChildNodes[j].Name == "RecordLayoutModelInfo")
                        {
                            listprt.Add(item.ChildNodes[j].Name, item.ChildNodes[j].OuterXml);

                        }
                        else
                        {
                            try
                            {
                                if (item.ChildNodes[j].Name == "DataSourceList")
                                {
                                    listprt.Add(item.ChildNodes[j].Name, XmlDocumentHelper.ReadDataSourceList2Xml(item, "DataSourceList"));
                                }
                                else
                                {
                                    listprt.Add(item.ChildNodes[j].Name, item.ChildNodes[j].InnerText);
                                }
                            }
                            catch
                            { }
                        }
                        // The six allowed values are compared exactly and are case-sensitive.
                        if (item.ChildNodes[j].Name == "PrintDirection" &&
                            (
                            item.ChildNodes[j].InnerText == "Left"
                            || item.ChildNodes[j].InnerText == "Right"
                            || item.ChildNodes[j].InnerText == "Up"
                            || item.ChildNodes[j].InnerText == "Down"
                            || item.ChildNodes[j].InnerText == "Reverse"
                            || item.ChildNodes[j].InnerText == "None"))
                        {
                            // Only a Reverse direction also loads a DrawTable entry for the
                            // layout; it replaces the plain text of a DrawTable child read before.
                            if (item.ChildNodes[j].InnerText == "Reverse")
                            {
                                listprt["DrawTable"] = new DrawToolLib.DrawTable().
                                    ReadDictionaryXml(item, "DrawTable");
                            }
                            directionKnown = true;
                        }
                    }
                    // Keys count only kept elements, so no gaps appear. With three elements where
                    // the second has no valid direction, the keys are 1 and 2.
                    if (directionKnown)
                    {
                        i++;
                        dicprt.Add(i, listprt);
                    }
                }
        }

        static DBdata()
        {
            XmlTables = new Dictionary<int, Dictionary<string, string>>();
            dicprt = new Dictionary<int, Dictionary<string, object>>();
        }
    }
}
