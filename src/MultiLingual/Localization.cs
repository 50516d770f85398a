using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace MultiLingual
{
    /// <summary>
    /// Language files: Languages\&lt;language&gt;.xml beside the exe, one &lt;Text key="..."&gt; per text.
    /// A key is a PublicLanguage field name or the Name of a control, form or tool strip item.
    /// </summary>
    public static class Localization
    {
        private static Dictionary<string, string> texts;

        public static bool HasLang { get; set; }

        public static string LanguageFile(string language)
        {
            return Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages"), language + ".xml");
        }

        /// <summary>
        /// The texts of a language file, or null when it cannot be read.
        /// </summary>
        public static Dictionary<string, string> Read(string language)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(LanguageFile(language));
                Dictionary<string, string> result = new Dictionary<string, string>();
                foreach (XmlElement text in doc.DocumentElement.SelectNodes("Text"))
                {
                    result[text.GetAttribute("key")] = text.InnerText;
                }
                return result;
            }
            catch (Exception ex)
            {
                if (!(ex is IOException || ex is XmlException || ex is UnauthorizedAccessException || ex is ArgumentException)) throw;
                SimpleLog.Log(ex, language);
                return null;
            }
        }

        public static bool Load(string language)
        {
            texts = Read(language);
            HasLang = texts != null;
            return HasLang;
        }

        /// <summary>
        /// The text for key in the loaded language (or in the given one when none is loaded yet); the key itself when there is none.
        /// </summary>
        public static string GetText(string language, string key)
        {
            Dictionary<string, string> languageTexts = texts ?? Read(language);
            string text;
            return languageTexts != null && languageTexts.TryGetValue(key, out text) ? text : key;
        }

        public static void RefreshFormLanguage(Control form)
        {
            if (!HasLang || form == null) return;
            SetText(form);
        }

        public static void RefreshToolbarLanguage(ToolStrip toolStrip)
        {
            if (!HasLang || toolStrip == null) return;
            SetText(toolStrip.Items);
        }

        private static void SetText(Control control)
        {
            string text;
            if (control.Name != "" && texts.TryGetValue(control.Name, out text)) control.Text = text;
            if (control is ToolStrip) SetText(((ToolStrip)control).Items);
            if (control.ContextMenuStrip != null) SetText(control.ContextMenuStrip.Items);
            foreach (Control child in control.Controls) SetText(child);
        }

        private static void SetText(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                string text;
                if (item.Name != "" && texts.TryGetValue(item.Name, out text)) item.Text = text;
                ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
                if (dropDown != null && dropDown.HasDropDownItems) SetText(dropDown.DropDownItems);
            }
        }
    }
}
