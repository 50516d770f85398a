/*
 * Reads and writes single values in an XML configuration file. Read returns a node's text or one
 * of its attributes, Update changes an existing node and saves, and Insert adds a new element
 * under a parent and saves. Each call loads the file afresh through Load.
 */
using System.IO;
using System.Xml;

namespace DrawToolLib.Hepler
{
    /// <summary>
    /// 读写XML配置文件（configuration.xml）。node 为节点名（XPath），attr 为空时读写节点文本，否则读写该属性。
    /// </summary>
    public static class XmlHelper<T>
    {
        public static string Read(string path, string node, string attr)
        {
            // Read never throws: a missing node or attribute, and any load or XPath error, all
            // give "".
            try
            {
                // The "//" prefix searches the whole document, so the first node of that name at
                // any depth is used.
                XmlNode xn = Load(path).SelectSingleNode("//" + node);
                if (xn == null) return "";
                if (attr == "") return xn.InnerText;
                XmlAttribute xa = xn.Attributes[attr];
                return xa == null ? "" : xa.Value;
            }
            catch
            {
                return "";
            }
        }

        public static void Update(string path, string node, string attr, string value)
        {
            XmlDocument doc = Load(path);
            XmlElement xe = doc.SelectSingleNode("//" + node) as XmlElement;
            // A missing node leaves the file untouched. Unlike Read, load and save errors
            // propagate to the caller.
            if (xe == null) return;
            if (attr == "") xe.InnerText = value;
            else xe.SetAttribute(attr, value);
            doc.Save(path);
        }

        public static void Insert(string path, string parent, string node, string attr, string value)
        {
            XmlDocument doc = Load(path);
            // A missing parent is created directly under the root element before the new node is
            // added.
            XmlNode xp = doc.SelectSingleNode("//" + parent) ?? doc.DocumentElement.AppendChild(doc.CreateElement(parent));
            XmlElement xe = doc.CreateElement(node);
            if (attr == "") xe.InnerText = value;
            else xe.SetAttribute(attr, value);
            xp.AppendChild(xe);
            doc.Save(path);
        }

        private static XmlDocument Load(string path)
        {
            XmlDocument doc = new XmlDocument();
            // A missing file yields an in-memory document with an empty configuration root, which
            // reaches disk only when Update or Insert saves it.
            if (File.Exists(path)) doc.Load(path);
            else doc.AppendChild(doc.CreateElement("configuration"));
            return doc;
        }
    }
}
