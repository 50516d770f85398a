/*
 * Maps language codes to the two culture names the forms use, and reads and writes key=value
 * entries in SignIn.ini in the application's base directory. Read scans the file line by line on
 * each call. updateinfo reads the whole file, changes or adds one line and writes everything back,
 * so nothing is kept in memory between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SignInHelper
{
    /// <summary>
    /// The sign-in forms' language and their saved entries (data/SignIn.ini: [section] key=value).
    /// </summary>
    public class LanguageAdmin
    {
        public static string _DefaultLanguage = "en";

        public static string FilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SignIn.ini"); }
        }

        public static string LanguageMappingTable(string language)
        {
            // Any Chinese code gives "zh-CN", and everything else, null included, gives "en-US";
            // for example "zh-TW" maps to "zh-CN" and "fr" to "en-US".
            return IsChinese(language) ? "zh-CN" : "en-US";
        }

        /// <summary>
        /// True for "cn" and for every code that starts with "zh"; false for null.
        /// </summary>
        public static bool IsChinese(string language)
        {
            return language == "cn" || (language != null && language.StartsWith("zh"));
        }

        public static string Read(string section, string key, string def)
        {
            string current = null;
            // A missing file reads as no lines, so def comes back. Lines before the first header
            // belong to no section, section names match case-sensitively, and the first matching
            // key wins.
            foreach (string line in File.Exists(FilePath) ? File.ReadAllLines(FilePath) : new string[0])
            {
                // Lines are trimmed, so the value returned has no surrounding spaces; matching on
                // key + "=" keeps key "a" from matching "ab=1".
                string text = line.Trim();
                if (text.StartsWith("[") && text.EndsWith("]"))
                    current = text.Substring(1, text.Length - 2);
                else if (current == section && text.StartsWith(key + "="))
                    return text.Substring(key.Length + 1);
            }
            return def;
        }

        public static void updateinfo(string section, string key, string def, string value)
        {
            List<string> lines = new List<string>(File.Exists(FilePath) ? File.ReadAllLines(FilePath) : new string[0]);
            // The header must match exactly after trimming; a missing section is appended at the
            // end of the file, and the new key goes under it.
            int start = lines.FindIndex(l => l.Trim() == "[" + section + "]");
            if (start < 0)
            {
                lines.Add("[" + section + "]");
                start = lines.Count - 1;
            }
            int i = start + 1;
            // The scan stops at the next header, so only the section's own lines are searched; a
            // found key's line is rewritten in place and loses any indentation.
            for (; i < lines.Count && !lines[i].Trim().StartsWith("["); i++)
            {
                if (lines[i].Trim().StartsWith(key + "="))
                {
                    lines[i] = key + "=" + value;
                    File.WriteAllLines(FilePath, lines);
                    return;
                }
            }
            // When nothing matched, i is the next header's index or the end of the list, so the
            // key goes last in its section.
            lines.Insert(i, key + "=" + value);
            File.WriteAllLines(FilePath, lines);
        }
    }
}
