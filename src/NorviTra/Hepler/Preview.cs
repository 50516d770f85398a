/*
 * Prepares for preview. ClearDir empties a folder, Save writes the label without a dialog into a
 * scratch folder under the application directory, and GetPrintData builds one AllData record per
 * data row, with values keyed by element index.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DockForms;
using DrawToolLib;
using PrinterManager.Model;

namespace NorviTra.Hepler
{
    /// <summary>
    /// 预览前的保存、打印数据与临时文件夹清理
    /// </summary>
    public static class Preview
    {
        /// <summary>
        /// 清空文件夹内的文件与子文件夹，保留文件夹本身
        /// </summary>
        public static void ClearDir(string dir)
        {
            DirectoryInfo di = new DirectoryInfo(dir);
            if (!di.Exists) return;
            // Files go first, then each subfolder with its contents; a missing folder is left
            // alone.
            foreach (FileInfo fi in di.GetFiles())
                fi.Delete();
            foreach (DirectoryInfo sub in di.GetDirectories())
                sub.Delete(true);
        }

        /// <summary>
        /// 将标签保存到临时文件夹（文件名 + 后缀），不弹出对话框
        /// </summary>
        public static bool Save(DocManager docManager, string fileName, string openFilePath, LabelDoc doc)
        {
            try
            {
                string folder = AppDomain.CurrentDomain.BaseDirectory + Common.Globals.ScratchFolder;
                Directory.CreateDirectory(folder);
                // Only the bare name is kept: "D:\jobs\box.lbl" becomes the scratch folder plus
                // "box" plus Suffix.
                string name = folder + Path.GetFileNameWithoutExtension(fileName) + MultiLingual.Default.Suffix;
                // ".tprt" saves without a dialog, under the name given.
                return docManager.SaveDocumentWithSuffix(SaveType.SaveCurrent, ref name, openFilePath, ".tprt");
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported only as false.
                SimpleLog.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// 打印数据：每条记录给出各元素打印的内容。没有读入商品数据（DBdata.XmlTables）时为一条记录；
        /// 否则每行商品数据一条记录，内容为某字段名的元素打印该行此字段的值。
        /// </summary>
        public static List<AllData> GetPrintData(GraphicsList list, ref int dataVolume)
        {
            List<AllData> datas = new List<AllData>();
            if (DBdata.XmlTables.Count == 0)
            {
                // With no rows the loop below runs zero times, so this one empty record is the
                // whole result.
                datas.Add(new AllData());
            }
            foreach (Dictionary<string, string> row in DBdata.XmlTables.Values)
            {
                AllData data = new AllData();
                for (int i = 0; i < list.Count; i++)
                {
                    string value;
                    // Keys are element positions in list; an element whose Content is not a field
                    // of the row gets no entry.
                    if (row.TryGetValue(list[i].Content, out value))
                        data.Values[i] = value;
                }
                datas.Add(data);
            }
            // Always at least 1, because the empty-data case adds one record.
            dataVolume = datas.Count;
            return datas;
        }
    }
}
