/*
 * Runs the document life cycle of a label designer form. It picks file names through open and save
 * dialogs, opens file streams, and passes each stream with a formatter to LoadEvent or SaveEvent
 * subscribers, which do the actual reading and writing. Handlers report results back through
 * SerializationEventArgs.Error; the manager then raises OpenEvent or DocChangedEvent and returns a
 * bool, and shows the caught argument and I/O exceptions in a message box instead of rethrowing
 * them. Each instance keeps the file name, dirty flag and last folder and mirrors them into the
 * owner form's title; the last folder is read from the current user's registry at construction and
 * written back when the form closes.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Microsoft.Win32;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;

namespace NorviTra
{
    public class DocManager
    {
        /// <summary>
        /// Open-dialog filter built once by the static constructor and copied into every instance's
        /// fileDialogFilter.
        /// </summary>
        public static string FileDialogFilterNorviTra;
        public static string SuffixPrt = FileExt, SuffixBox = ".box";
        /// <summary>
        /// Per-instance dialog filters; FileDialogfmt is used by SaveDocumentWithSuffix for ".fmt"
        /// saves, so it must be a valid "label|pattern" filter string.
        /// </summary>
        public string FileDialogfmt,
                      FileDialogImage;

        /// <summary>
        /// Used as the value name inside the registry key, not as the key path itself; the
        /// constructor reads and SaveLastFolder writes the same value so the last folder survives
        /// restarts.
        /// </summary>
        public const string RegistryPath          = @"Software\PRT\LabselDesigner\";

        public const string FileExt                = ".prt";        //   扩展名

        public const string HMarkprt              = "NorviTra_prt";    //  序列化标记
        /// <summary>
        /// Extension from MultiLingual.Default.Suffix, set in the constructor; SaveFile tests for
        /// it and appends it when building scratch file names.
        /// </summary>
        public string Suffixtprt;
        public const string HMarktprt             = "NorviTra_tprt";    //  序列化标记
        public const string NorviTraCPCL             = "NorviTra_CPCL";    //  序列化标记
        public const string Suffixfmt = ".fmt";

        public event SaveEventHandler  SaveEvent;
        public event LoadEventHandler  LoadEvent;
        public event OpenFileEventHandler  OpenEvent;
        public event ExportEventHandler ExportEvent;
        public event EventHandler       ClearEvent;
        public event EventHandler       DocChangedEvent;
        public event SaveEventHandler  SaveXmlEvent;

        /// <summary>
        /// Current document path; empty means untitled, and RefreshTitle then shows
        /// fileDefaultName.
        /// </summary>
        private string fileNameVal;
        private bool dirty;
        private Form hwOwner;
        private string fileDefaultName;
        private string fileDialogFilter;
        /// <summary>
        /// When false, RefreshTitle leaves the owner form's caption untouched; the constructor
        /// always sets it to true.
        /// </summary>
        private bool withfileapp;
        /// <summary>
        /// Starting folder for the open and save dialogs; each successful dialog pick updates it,
        /// and SaveLastFolder persists it on form close.
        /// </summary>
        private string lastFolder;
        /// <summary>
        /// Static, so every DocManager instance shares these two; the dialog and save methods set
        /// them, and SaveFile's default branch uses RecordFileName to name the scratch file.
        /// </summary>
        public static string RecordFileName;
        public static string RecordFilePath;

        static DocManager()
        {
            // With Brand "Lbl" and Suffix ".lbl" this yields "Lbl(*.lbl)|*.lbl"; the concatenated
            // format string has no placeholders, so the two extra Format arguments are ignored.
            FileDialogFilterNorviTra= MultiLingual.Default.Brand
                                 + string.Format("(*" + MultiLingual.Default.Suffix + ")|*" + MultiLingual.Default.Suffix,
                                                 MultiLingual.Default.Suffix,MultiLingual.Default.Suffix);
            RecordFileName = "";
            RecordFilePath = "";
        }
        /// <summary>
        /// The owner form must not be null: it is dereferenced to hook Closing and later gets its
        /// Text rewritten and becomes the parent of dialogs and message boxes.
        /// </summary>
        public DocManager(Form formOwner)
        {
            FileDialogfmt            = MultiLingual.Default.Brand + "(*.fmt)|*.fmt";
            FileDialogImage          = "Windows Bitmap(*.bmp)|*.bmp";
            Suffixtprt               = MultiLingual.Default.Suffix;
            //  默认名
            fileNameVal = "";
            //  无修改
            dirty       = false;
            lastFolder   = "";

            hwOwner                  = formOwner;
            // Hooked so the last used folder is written to the registry whenever the owner form
            // starts closing, even if the close is later cancelled.
            hwOwner.Closing += new System.ComponentModel.CancelEventHandler(SaveLastFolder);

            withfileapp              = true;
            fileDefaultName          = MultiLingual.Default.DefaultName + MultiLingual.Default.Suffix;
            fileDialogFilter         = FileDialogFilterNorviTra;
            // OpenSubKey returns null when the key is absent (first run), in which case lastFolder
            // stays empty and dialogs open in their default directory.
            RegistryKey baseKey      = Registry.CurrentUser.OpenSubKey("Software//PRT//LabselDesigner");
            if (baseKey!=null)
            {
                // A missing value comes back as null and an empty one as "", and IsEmptyString
                // rejects both, so lastFolder is never set to null.
                string savedFolder     = (string)baseKey.GetValue(DocManager.RegistryPath);
                if (!IsEmptyString(savedFolder))
                {
                    lastFolder        = savedFolder;
                }
                baseKey.Close();
            }
        }

        //     是否需要保存
        public bool Dirty
        {
            get
            {
                return dirty;
            }
            // Every assignment, even of the same value, rewrites the form caption so the "--*"
            // marker tracks unsaved changes.
            set
            {
                dirty=value;
                RefreshTitle();
            }
        }

        //      新建
        public bool NewDocument()
        {
            //  设置默认名
            SetFileName("");

            //  新建视图
            if (ClearEvent != null)
            {
                // Subscribers reset the view; this runs after SetFileName("") so the title already
                // shows the default name.
                ClearEvent(this,new EventArgs());
            }
            
            //  无修改
            Dirty = false;
            // Always succeeds; the bool return matches the other document commands.
            return true;
        }

        //      关闭文件时询问是否保存
        public string AskSaveBeforeExit(Form frm, SaveType type, string filename)
        {
            //询问是否保存文件
            switch(MessageBox.Show(frm, MultiLingual.PublicLanguage._IsSave ,
                                   MultiLingual.Default.CustomerCode + " - " + Path.GetFileName(filename),
                                   MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
            {
                case DialogResult.Yes :                    
                    return "yes";
                case DialogResult.No :
                    return "no";
                case DialogResult.Cancel :
                    return "cancel";	//   应该取消关闭
                default :
                    // YesNoCancel can only produce the three cases above, so this branch only
                    // fires in a debug build if that assumption breaks, and it falls back to "no".
                    System.Diagnostics.Debug.Assert(false);	//  永远不会运行到
                    return "no";
            }
        }

        //      关闭文件时询问是否保存
        public string AskSaveBeforeTabClose(Form frm, SaveType type, string filename)
        {
            //询问是否保存文件
            switch(MessageBox.Show(frm, MultiLingual.PublicLanguage._IsSave ,
                                   MultiLingual.Default.CustomerCode + " - " + Path.GetFileName(filename),
                                   MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
            {
                case DialogResult.Yes :                    
                    return "yes";
                case DialogResult.No :
                    return "no";
                case DialogResult.Cancel :
                    return "cancel";	//   应该取消关闭
                default :
                    System.Diagnostics.Debug.Assert(false);	//  永远不会运行到
                    return "no";
            }
        }
        //      打开文件
        public bool OpenDocument(string newFileName)
        {
            // Null or empty path means "ask the user"; any other value is opened directly without
            // a dialog.
            if(IsEmptyString(newFileName))
            {
                //     弹出对话框选择
                OpenFileDialog dlg =  new OpenFileDialog();

                dlg.Filter = fileDialogFilter;
                dlg.InitialDirectory = lastFolder;
                DialogResult result = dlg.ShowDialog(hwOwner);

                if( result != DialogResult.OK)
                    return false;		//  用户放弃
                //  文件名
                newFileName = dlg.FileName;
                // lastFolder is only updated when the file came from the dialog, not when a path
                // was passed in.
                lastFolder = new FileInfo(newFileName).DirectoryName;
            }

            try
            {
                // The stream stays open only while LoadEvent handlers run; they must finish
                // reading before returning.
                using (Stream  stream =  new FileStream(newFileName, FileMode.Open, FileAccess.Read))
                {
                    // LabelBinder refuses every type, so any handler that deserializes through
                    // this formatter gets a SerializationException, which is not among the caught
                    // types below and reaches the caller.
                    IFormatter fmt = new BinaryFormatter { Binder = new LabelBinder() };
                    //  引发序列化事件
                    if(LoadEvent != null)
                    {
                        SerializationEventArgs e = new SerializationEventArgs(fmt, stream, newFileName);
                        LoadEvent(this, e);
                        // Handlers signal failure through e.Error; OpenEvent then reports failure,
                        // and DocChangedEvent is skipped so the view is not marked as changed.
                        if(e.Error)
                        {
                            if(OpenEvent != null)
                            {
                                OpenEvent(this, new OpenFileEventArgs(newFileName, false));
                            }
                            return false;
                        }
                        //  视图发生改变
                        if( DocChangedEvent != null)
                        {
                            DocChangedEvent(this, new EventArgs());
                        }
                    }
                }
            }
            //  各种异常，尽管不大可能发生
            catch(ArgumentNullException e)
            {
                return HandleOpenException(e, newFileName);
            }
            catch (ArgumentOutOfRangeException e)
            {
                return HandleOpenException(e, newFileName);
            }
            catch (ArgumentException e)
            {
                return HandleOpenException(e, newFileName);
            }
            catch (System.Security.SecurityException e)
            {
                return HandleOpenException(e, newFileName);
            }
            catch (FileNotFoundException e)
            {
                return HandleOpenException(e, newFileName);
            }
            catch (DirectoryNotFoundException e)
            {
                return HandleOpenException(e, newFileName);
            }
            catch (PathTooLongException e)
            {
                return HandleOpenException(e, newFileName);
            }
            catch (IOException e)
            {//  IOException及其派生类
                return HandleOpenException(e, newFileName);
            }
            catch (UnauthorizedAccessException e)
            {
                return HandleOpenException(e, newFileName);
            }
    
            // Reached only when no exception occurred and no handler set Error.
            if(OpenEvent != null)
            {
                OpenEvent(this, new OpenFileEventArgs(newFileName, true));
            }
            return true;
        }

        //      加载文件
        public bool LoadDocument(string newFileName)
        {
            try
            {
                using (Stream  stream =  new FileStream(newFileName, FileMode.Open, FileAccess.Read))
                {
                    IFormatter fmt = new BinaryFormatter { Binder = new LabelBinder() };
                    //  引发序列化事件
                    if(LoadEvent != null)
                    {
                        SerializationEventArgs e = new SerializationEventArgs(fmt, stream, newFileName);
                        LoadEvent(this, e);
                        if(e.Error)
                        {
                            if(OpenEvent != null)
                            {
                                OpenEvent(this, new OpenFileEventArgs(newFileName, false));
                            }
                            return false;
                        }
                        //  视图发生改变
                        if( DocChangedEvent != null)
                        {
                            DocChangedEvent(this, new EventArgs());
                        }
                    }
                }
            }
            //  各种异常，尽管不大可能发生
            catch(ArgumentNullException e)
            {
                return HandleOpenException(e, newFileName);
            }
            catch (ArgumentOutOfRangeException e)
            {
                return HandleOpenException(e, newFileName);
            }
            catch (ArgumentException e)
            {
                return HandleOpenException(e, newFileName);
            }
            catch (System.Security.SecurityException e)
            {
                return HandleOpenException(e, newFileName);
            }
            catch (FileNotFoundException e)
            {
                return HandleOpenException(e, newFileName);
            }
            catch (DirectoryNotFoundException e)
            {
                return HandleOpenException(e, newFileName);
            }
            catch (PathTooLongException e)
            {
                return HandleOpenException(e, newFileName);
            }
            catch (IOException e)
            {//  IOException及其派生类
                return HandleOpenException(e, newFileName);
            }
            catch (UnauthorizedAccessException e)
            {
                return HandleOpenException(e, newFileName);
            }

            if(OpenEvent != null)
            {
                OpenEvent(this, new OpenFileEventArgs(newFileName, true));
            }
            return true;
        }
        //      保存文件
        public bool SaveDocument(SaveType type, ref string filename)
        {
            // Works on a copy; the ref argument is only overwritten by SaveFile after a successful
            // write, so a cancelled or failed save leaves the caller's name intact.
            string  newFileName = filename;

            //  保存设置模板对话框
            SaveFileDialog dlg      = new SaveFileDialog();

            dlg.Filter = fileDialogFilter;

            //  保存到不同位置
            if(type == SaveType.SaveAs || type == SaveType.SaveNew || IsEmptyString(newFileName))
            {
                if(!IsEmptyString(newFileName))
                {
                    dlg.InitialDirectory = Path.GetDirectoryName(newFileName);
                    // Drops ".prt" so the dialog shows a bare name, e.g. "C:\labels\box.prt" gives
                    // "box"; the filter's extension is then added back by the dialog.
                    dlg.FileName         = Path.GetFileName(newFileName).Replace(".prt","");
                }
                else
                {
                    dlg.InitialDirectory = lastFolder;
                    dlg.FileName         = fileDefaultName;
                }
                DialogResult result = dlg.ShowDialog(hwOwner);

                if( result != DialogResult.OK)
                {
                    return false;		//  用户放弃
                }
                //  文件名
                newFileName     = dlg.FileName;
                lastFolder       = new FileInfo(newFileName).DirectoryName;
                // Records the chosen name and folder for SaveFile; when the dialog is skipped
                // these keep the values from an earlier save.
                RecordFileName  = Path.GetFileNameWithoutExtension(newFileName);
                RecordFilePath  = lastFolder;
            }
            // Suffix "" sends SaveFile to its default branch, where the scratch file name comes
            // from RecordFileName rather than newFileName.
            return SaveFile(newFileName  ,type  , ref filename  ,"");
        }
        //      保存文件
        public bool SaveDocumentWithoutDialog(SaveType type, ref string filename,string opentfilepath)
        {
            string  newFileName = filename;

            // A path inside the application directory keeps the caller-supplied folder as
            // RecordFilePath and leaves lastFolder unchanged; any other path also becomes the next
            // dialog start folder.
            if (newFileName.Contains(AppDomain.CurrentDomain.BaseDirectory))
            {
                RecordFileName = Path.GetFileNameWithoutExtension(newFileName);
                RecordFilePath = opentfilepath;
            }
            else
            {
                lastFolder = new FileInfo(newFileName).DirectoryName;
                RecordFileName = Path.GetFileNameWithoutExtension(newFileName);
                RecordFilePath = lastFolder;
            }

            // Never shows a dialog; the given path must already be complete.
            return SaveFile(newFileName, type, ref filename,"");
        }
        //      保存文件
        public bool SaveDocumentWithSuffix(SaveType type, ref string filename, string opentfilepath,string suffix)
        {
            string  newFileName = filename;

           //  保存设置模板对话框
            SaveFileDialog dlg      = new SaveFileDialog();

           // Start folder for the dialog when the chosen suffix does not set one itself; ".fmt"
           // and unknown suffixes keep it.
           dlg.InitialDirectory = opentfilepath;
            // ".tprt" saves directly, while ".prt", ".fmt" and any other suffix fall through to
            // the dialog below; unlike SaveDocument, ".prt" shows the dialog even for a plain
            // Save.
            switch (suffix)
           {
               case ".prt":
                   dlg.Filter = fileDialogFilter;

                   //  保存到不同位置
                   if (type == SaveType.SaveAs || type == SaveType.SaveNew || IsEmptyString(newFileName))
                   {
                       if (!IsEmptyString(newFileName))
                       {
                           dlg.InitialDirectory = Path.GetDirectoryName(newFileName);
                           dlg.FileName = Path.GetFileName(newFileName).Replace(".prt", "");
                       }
                       else
                       {
                           dlg.InitialDirectory = lastFolder;
                           dlg.FileName = fileDefaultName;
                       }
                   }
                   break;
               case ".tprt":
                   if (newFileName.Contains(AppDomain.CurrentDomain.BaseDirectory))
                   {
                       RecordFileName = Path.GetFileNameWithoutExtension(newFileName);
                       RecordFilePath = opentfilepath;
                   }
                   else
                   {
                       lastFolder = new FileInfo(newFileName).DirectoryName;
                       RecordFileName = Path.GetFileNameWithoutExtension(newFileName);
                       RecordFilePath = lastFolder;
                   }

                   return SaveFile(newFileName, type, ref filename, suffix);
               case ".fmt":
                   dlg.Filter = FileDialogfmt;
                   // Strips the instance suffix so the dialog proposes a bare name, e.g. "box" +
                   // Suffixtprt becomes "box".
                   dlg.FileName = Path.GetFileName(newFileName).Replace(Suffixtprt, "");
                   break;
               default:

                   // Unknown suffixes still get a dialog, but with no filter set on it.
                   break;
           }            

           DialogResult  result = dlg.ShowDialog(hwOwner);

           // Cancelling returns false without touching lastFolder, the Record fields or the
           // caller's file name.
           if( result != DialogResult.OK)
           {
               return false;		//  用户放弃
           }
           //  文件名
           newFileName     = dlg.FileName;
           lastFolder       = new FileInfo(newFileName).DirectoryName;
           RecordFileName  = Path.GetFileNameWithoutExtension(newFileName);
           RecordFilePath  = lastFolder;

           // The suffix is passed through so SaveFile chooses the matching naming rule.
           return SaveFile(newFileName  ,type  , ref filename  ,suffix);
        }
        //      保存文件
        public bool SaveFile(string newFileName, SaveType type, ref string filename,string suffix)
        {
            try
            {
                // savename is only the last part of the target path; the stream below always
                // writes under the application's scratch folder.
                string savename=string.Empty;
                switch (suffix)
                {
                    case ".fmt":
                        // Contains, not EndsWith, so a name with ".fmt" anywhere counts as already
                        // suffixed; e.g. "C:\x\box" becomes "box.fmt" while "C:\x\box.fmt" stays
                        // "box.fmt".
                        if (newFileName.Contains(DocManager.Suffixfmt))
                        {
                            savename = Path.GetFileName(newFileName);
                        }
                        else
                        {
                            savename = Path.GetFileName(newFileName) + Suffixfmt;
                        }
                        break;
                    case ".tprt":
                        if(newFileName.Contains(Suffixtprt))
                        {
                            savename=Path.GetFileName(newFileName);
                        }
                        else
                        {
                            // Unlike the branch above, the suffix is appended to the whole path,
                            // not to Path.GetFileName.
                            savename=newFileName+Suffixtprt;
                        }
                        break;
                    case ".prt":
                        if (newFileName.Contains(Suffixtprt))
                        {
                            savename = Path.GetFileName(newFileName);
                        }
                        else
                        {
                            savename = newFileName + Suffixtprt;
                        }
                        break;
                    default:
                        // Used for an empty or unknown suffix, so RecordFileName must already be
                        // set by one of the save methods, otherwise the scratch file name is only
                        // the suffix.
                        savename = RecordFileName + MultiLingual.Default.Suffix;
                        break;
                }
                // FileMode.Create replaces an existing scratch file; its directory must already
                // exist, otherwise DirectoryNotFoundException is caught below.
                using (Stream stream = new FileStream(AppDomain.CurrentDomain.BaseDirectory + Common.Globals.ScratchFolder + savename, FileMode.Create, FileAccess.Write))
                {
                    // Unlike the load paths, this formatter has no binder; SaveEvent handlers
                    // choose how to write the stream.
                    IFormatter fmt = new BinaryFormatter();
                    //  引发序列化事件
                    if(SaveEvent != null)
                    {
                        // Handlers receive newFileName, the user-facing path, while the bytes go
                        // to the scratch file opened above.
                        SerializationEventArgs e = new SerializationEventArgs(fmt, stream, newFileName);
                        SaveEvent(this, e);
                        // A handler-reported failure returns false without a message box, since
                        // the handler is expected to report it itself.
                        if(e.Error)
                            return false;
                    }                                                                          
                }
            }
            //  各种异常，尽管不大可能发生
            catch(ArgumentNullException e)
            {
                return HandleSaveException(e, newFileName);
            }
            catch (ArgumentOutOfRangeException e)
            {
                return HandleSaveException(e, newFileName);
            }
            catch (ArgumentException e)
            {
                return HandleSaveException(e, newFileName);
            }
            catch (System.Security.SecurityException e)
            {
                return HandleSaveException(e, newFileName);
            }
            catch (FileNotFoundException e)
            {
                return HandleSaveException(e, newFileName);
            }
            catch (DirectoryNotFoundException e)
            {
                return HandleSaveException(e, newFileName);
            }
            catch (PathTooLongException e)
            {
                return HandleSaveException(e, newFileName);
            }
            catch (IOException e)
            {//  IOException及其派生类
                return HandleSaveException(e, newFileName);
            }
            catch (UnauthorizedAccessException e)
            {
                return HandleSaveException(e, newFileName);
            }
            
            // The caller's name is only updated on success, so a failed save keeps the previous
            // document path.
            filename = newFileName;        
            return true;
        }
        //      退出前保存
        private void SaveLastFolder(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //  退出前记录历史文件位置
            RegistryKey baseKey      = Registry.CurrentUser.CreateSubKey("Software//PRT//LabselDesigner");
            // An empty lastFolder is written too, and is ignored on the next start by the
            // IsEmptyString check.
            baseKey.SetValue(DocManager.RegistryPath, lastFolder);
            baseKey.Close();
        }
        //  更改文件名字
        public void SetFileName(string fileName)
        {
            fileNameVal = fileName;
            // The title changes right away, but the dirty flag is left alone; NewDocument resets
            // it separately.
            RefreshTitle();
        }
        //  重新设置标题
        private void RefreshTitle()
        {
            if (!withfileapp)
                return ;

            // With ProductName "Designer", file "C:\l\box.prt" and dirty true the caption becomes
            // "Designer--box.prt--*"; InvariantCulture keeps this format the same in every locale.
            hwOwner.Text  =  String.Format(CultureInfo.InvariantCulture, "{0}--{1}{2}",Application.ProductName,
                IsEmptyString(fileNameVal) ? fileDefaultName: Path.GetFileName(fileNameVal),
                                           dirty ? @"--*" : "");
        }
        //      处理异常
        private bool HandleOpenException(Exception e, string filename)
        {
            // Shows the localized read-error text, the path and the exception message, then
            // reports the failed open to OpenEvent subscribers.
            MessageBox.Show(hwOwner, MultiLingual.PublicLanguage._ReadIsFault + "  " + filename + Environment.NewLine +e.Message,
                                                Application.ProductName);

            if(OpenEvent != null)
            {
                OpenEvent(this, new OpenFileEventArgs(filename, false));
            }
            
            return false;
        }
        //      处理异常
        private bool HandleSaveException(Exception e, string filename)
        {
            // Save failures only show a message; no event is raised, unlike HandleOpenException.
            MessageBox.Show(hwOwner, MultiLingual.PublicLanguage._NotFault + "  " + filename + Environment.NewLine + e.Message,
                                                Application.ProductName);
            return false;
        }
        //      是否为空字串
        static private bool IsEmptyString(string s)
        {
            // Treats null and "" alike; a whitespace-only string counts as not empty.
            return (s == null || s.Length == 0);
        }
        //  A label file is XML (DrawArea.Save2XML) and holds no binary-serialized type, so the formatter admits none.
        sealed class LabelBinder : SerializationBinder
        {
            /// <summary>
            /// Called for every type named in the stream, so deserializing even the first object
            /// throws and nothing is instantiated.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                throw new SerializationException("The file is not a label: " + typeName);
            }
        }

    }
}
