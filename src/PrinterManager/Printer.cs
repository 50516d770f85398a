using System;
using System.IO;
using System.Xml;

namespace PrinterManager
{
    /// <summary>
    /// The label printer the designer lays labels out for; an empty name means the system default printer.
    /// </summary>
    public class Printer
    {
        public string Name = "";
    }

    public static class PrinterSet
    {
        /// <summary>
        /// The printer saved by the print preview (the PrinterSet node of configuration.xml), or null when none is saved.
        /// </summary>
        public static Printer GetSavePrinter()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configuration.xml");
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                XmlNode node = doc.SelectSingleNode("//PrinterSet");
                if (node == null || node.InnerText.Trim() == "") return null;
                return new Printer { Name = node.InnerText.Trim() };
            }
            catch (Exception ex)
            {
                if (!(ex is IOException || ex is XmlException)) throw;
                return null;
            }
        }
    }
}
