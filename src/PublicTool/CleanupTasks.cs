using System;
using System.IO;

namespace PublicTool
{
    public static class GlobalsDic
    {
        /// <summary>
        /// The message of the error an encrypted picture raises. No code in this source raises it, so it stays null and matches no message.
        /// </summary>
        public static string ErrorMessage;
    }

    /// <summary>
    /// Removes leftover preview and temporary files from the scratch folders at start-up.
    /// </summary>
    public class CleanupTasks
    {
        private static readonly CleanupTasks instance = new CleanupTasks();

        public static CleanupTasks Instance
        {
            get { return instance; }
        }

        public static string Folder(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name.Trim('\\'));
        }

        /// <summary>
        /// Preview pictures (Common.Globals.PicExtension) left in the scratch folder.
        /// </summary>
        public void DeletePreviewFile()
        {
            Delete(Folder(Common.Globals.ScratchFolder), "*" + Common.Globals.PicExtension);
        }

        /// <summary>
        /// Record files left in the scratch folder and everything left in Temp.
        /// </summary>
        public void DeleteTempFile()
        {
            Delete(Folder(Common.Globals.ScratchFolder), "*" + MultiLingual.Default.Suffix);
            Delete(Folder("Temp"), "*");
        }

        private static void Delete(string folder, string pattern)
        {
            if (!Directory.Exists(folder)) return;
            foreach (string file in Directory.GetFiles(folder, pattern))
            {
                try
                {
                    File.Delete(file);
                }
                catch (Exception ex)
                {
                    SimpleLog.Log(ex, file);
                }
            }
        }
    }
}
