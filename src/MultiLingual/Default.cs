/*
 * Holds application settings as static fields with built-in defaults. The first time any member of
 * the class is used, it fills them from Settings.xml in the program folder. Each value is read
 * from a child element of the file's root; a missing element keeps its default, and an unreadable
 * or malformed file is logged and leaves all defaults. WriteDefaultLanguage and WriteNodeValue
 * update single elements and save the file, creating it with a Settings root if needed. Only
 * WriteNodeValue also updates the matching field.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace MultiLingual
{
    /// <summary>
    /// The app settings, read from Settings.xml beside the exe. A node the file lacks keeps the value below.
    /// </summary>
    public static class Default
    {
        public static string _DefaultLanguage = "en-US";
        public static string Brand = "NorviTra";
        public static string Suffix = ".prt";
        public static string CustomerCode = "NorviTra";
        public static string DefaultName = "Label";
        public static int Type = 1;
        public static float Scale = 1F;
        public static bool Create, AddElement, Guide;
        public static string ServerUrl = "http://127.0.0.1:8765/";
        public static string AppID = "", AppKey = "";

        static Default()
        {
            XmlDocument doc = Open();
            // Open returned null because the file is missing, unreadable or not XML, so every
            // field keeps its default.
            if (doc == null) return;
            _DefaultLanguage = Read(doc, "DefaultLanguage", _DefaultLanguage);
            Brand = Read(doc, "Brand", Brand);
            Suffix = Read(doc, "Suffix", Suffix);
            CustomerCode = Read(doc, "CustomerCode", CustomerCode);
            DefaultName = Read(doc, "DefaultName", DefaultName);
            // Parsed with the invariant culture, so Scale needs a '.' decimal point whatever the
            // system locale. A value that does not parse throws from the static constructor, and
            // the class then cannot be used.
            Type = int.Parse(Read(doc, "Type", Type.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
            Scale = float.Parse(Read(doc, "Scale", Scale.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
            // bool.Parse accepts only true or false, in any letter case; the defaults for these
            // fields are passed as "false" here.
            Create = bool.Parse(Read(doc, "Create", "false"));
            AddElement = bool.Parse(Read(doc, "AddElement", "false"));
            Guide = bool.Parse(Read(doc, "Guide", "false"));
            ServerUrl = Read(doc, "ServerUrl", ServerUrl);
            // The file's element names are appID and appKey in this exact casing, since element
            // matching is case-sensitive.
            AppID = Read(doc, "appID", AppID);
            AppKey = Read(doc, "appKey", AppKey);
        }

        public static string SettingsFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings.xml"); }
        }

        /// <summary>
        /// The language saved in the settings file; a change written by WriteDefaultLanguage shows here at once, in the texts after a restart.
        /// </summary>
        public static string ReadDefaultLanguage()
        {
            XmlDocument doc = Open();
            // Reads the file again on each call, so it sees changes saved since start-up, and
            // falls back to the value loaded at start.
            return doc == null ? _DefaultLanguage : Read(doc, "DefaultLanguage", _DefaultLanguage);
        }

        public static void WriteDefaultLanguage(string language)
        {
            Write("DefaultLanguage", language);
        }

        /// <summary>
        /// Writes a guide flag (Create, AddElement, Guide) to the settings file and to the field of that name.
        /// </summary>
        public static void WriteNodeValue(string node, bool value)
        {
            Write(node, value ? "true" : "false");
            // Reflection finds a public static field by exact name, and only a bool field is
            // updated. Any other name is still written to the file, but no field changes.
            System.Reflection.FieldInfo field = typeof(Default).GetField(node);
            if (field != null && field.FieldType == typeof(bool)) field.SetValue(null, value);
        }

        private static XmlDocument Open()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(SettingsFile);
                return doc;
            }
            catch (Exception ex)
            {
                // Only file access and XML errors are treated as a missing file; any other
                // exception is rethrown.
                if (!(ex is IOException || ex is XmlException || ex is UnauthorizedAccessException)) throw;
                SimpleLog.Log(ex, SettingsFile);
                return null;
            }
        }

        private static string Read(XmlDocument doc, string node, string value)
        {
            // node is a relative XPath, so only a direct child of the root is matched; its text is
            // trimmed before use.
            XmlNode n = doc.DocumentElement == null ? null : doc.DocumentElement.SelectSingleNode(node);
            return n == null ? value : n.InnerText.Trim();
        }

        private static void Write(string node, string value)
        {
            XmlDocument doc = Open();
            // With no readable file, a new document with a Settings root is started, so saving
            // replaces whatever was there with just this node.
            if (doc == null || doc.DocumentElement == null)
            {
                doc = new XmlDocument();
                doc.AppendChild(doc.CreateElement("Settings"));
            }
            // A missing element is added at the end of the root; an existing one keeps its
            // position and only its text changes.
            XmlNode n = doc.DocumentElement.SelectSingleNode(node) ?? doc.DocumentElement.AppendChild(doc.CreateElement(node));
            n.InnerText = value;
            doc.Save(SettingsFile);
        }
    }
}
