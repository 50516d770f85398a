/*
 * Handles the main window's user commands for the label editor: keyboard shortcuts, tool,
 * alignment and menu clicks, opening, saving and exporting documents, print preview, language
 * choice and window handling. Most commands act on the drawArea field. OnActiveDocumentChanged
 * points it at the active LabelDoc's draw area and sets it to null when no document is open, which
 * is why most handlers check it first. Grid and snap state are kept in form fields, and the grid
 * spacing is pushed into a draw area each time it becomes active. Save As and picture export go
 * through docManager and a temp folder under the application base directory, then copy the record
 * file to the chosen name. Closing the form or a tab asks docManager whether to save a dirty
 * document, and the close is cancelled when the user cancels or the save leaves the document
 * dirty.
 */
namespace NorviTra
{
    using DockForms;
    using DrawToolLib;
    using NorviTra.AidForm;
    using NorviTra.Hepler;
    using NorviTra.Properties;
    using Microsoft.Win32;
    using MultiLingual;
    using NPOI.HPSF;
    using NPOI.HSSF.UserModel;
    using NPOI.SS.UserModel;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using NPOI.XSSF.UserModel;
    using PageLayoutExport2;
    using PrinterManager;
    using PublicTool.HeplerClass;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
    using Tools;
    using WeifenLuo.WinFormsUI.Docking;
    using PublicTool;

    public partial class MainForm : Form
    {
        /// <summary>
        /// Passes a property edit for the named tool to the current draw area. Exceptions are
        /// logged unless their message equals the one text tested below; that text is dropped
        /// silently. The explorer refresh for "EditSelection" runs even when the apply threw.
        /// </summary>
        private void ApplyPropertyChange(string toolName, object data)
        {
            try
            {
                this.drawArea.ApplyProperties(toolName, data);
            }
            catch (Exception e)
            {
                if (!e.Message.Equals("操作未成功完成: 释放被捕获的鼠标。"))
                {
                    SimpleLog.Log(e.Message);
                }
            }
            // Only selection edits can change what the label explorer lists, so other tools skip
            // this refresh.
            if (toolName.Equals("EditSelection"))
            {
                this.labelExplorer.RefreshExplorer(this.GetActiveDocument().Name, this.drawArea);
            }
        }

        /// <summary>
        /// Runs when a document reports a change: the explorer and property window are refreshed
        /// first, and then the window title is updated from the active document.
        /// </summary>
        public void eventManager_DocDirtyEvent(object sender, EventArgs e)
        {
            this.RefreshExplorer();
            this.RefreshPropertyWindow();
            // With no open document there is no title to build, so only the refreshes run.
            if (this.GetActiveDocument() != null)
                this.UpdateWindowTitle(this.GetActiveDocument());
        }

        /// <summary>
        /// Keeps drawArea in step with the dock panel's active tab, and drawArea is the object that
        /// nearly every other command uses. The explorer and property window are refreshed in both
        /// branches, so they also empty out when the last tab closes.
        /// </summary>
        private void OnActiveDocumentChanged(object sender, EventArgs e)
        {
            if ((this.dockPanel.DocumentsCount > 0) && (this.dockPanel.ActiveDocument != null))
            {
                LabelDoc activeDocument = (LabelDoc)this.dockPanel.ActiveDocument;
                // A tab switch shows that label's own zoom. A new or opened label is already drawArea
                // here and gets its zoom after it is shown.
                if (this.drawArea != activeDocument.GetDrawArea())
                    zoomControl.Setvalue(activeDocument.GetDrawArea().Zoom);
                this.drawArea = activeDocument.GetDrawArea();
                // Grid state is held once on the form, so each draw area gets the current spacing
                // as it becomes active; a null spacing hides the grid.
                drawArea.GridSpacing = this.gridVisible ? new int?(this.gridSize) : null;
                this.UpdateWindowTitle(activeDocument);
            }
            else
            {
                // A null drawArea is the "no document" state that the alignment, undo and key
                // handlers test for.
                this.drawArea = null;
            }
            this.RefreshExplorer();
            this.RefreshPropertyWindow();
        }

        /// <summary>
        /// Shows a load failure built from the localized prefix, the file name and the exception
        /// message. It then sets Error on the shared event args, so the code that raised the event
        /// can see that the load failed.
        /// </summary>
        private void ShowSerializationError(Exception exception, SerializationEventArgs e)
        {
            MessageBoxEx.Show(this, MultiLingual.PublicLanguage.__Load__Failed + e.FileName + MultiLingual.PublicLanguage.__ + exception.Message, Application.ProductName);
            e.Error = true;
        }

        /// <summary>
        /// Save counterpart of ShowSerializationError, with the same message layout and the same
        /// Error flag.
        /// </summary>
        private void ShowSerializationWarning(Exception exception, SerializationEventArgs e)
        {
            MessageBoxEx.Show(this, MultiLingual.PublicLanguage.__Save__Failed + e.FileName + MultiLingual.PublicLanguage.__ + exception.Message, Application.ProductName);
            e.Error = true;
        }

        /// <summary>
        /// The zoom control's Tag holds a percentage as text, for example "150", which becomes a
        /// factor of 1.5. A null Tag means no value has been chosen yet, so nothing is applied.
        /// float.Parse throws on text that is not a number.
        /// </summary>
        private void OnZoomChanged(object sender, EventArgs e)
        {
            if (zoomControl.Tag == null) return;
            float zoom = float.Parse(zoomControl.Tag.ToString()) / 100f;
            if (this.GetActiveDocument() != null)
            {
                this.GetActiveDocument().AdjustZoom(zoom);
            }
        }

        /// <summary>
        /// Flips the shared grid flag. The new value is passed straight to the button-image update.
        /// Only the current draw area is changed here; the others pick up the flag in
        /// OnActiveDocumentChanged.
        /// </summary>
        private void ToggleGrid(object sender, EventArgs e)
        {
            this.UpdateGridButtonImage(this.gridVisible = !this.gridVisible);
            if (this.drawArea != null)
            {
                this.drawArea.GridSpacing = this.gridVisible ? new int?(gridSize) : null;
            }
        }

        /// <summary>
        /// Flips the snap flag and updates the button image to match it.
        /// </summary>
        private void ToggleSnap(object sender, EventArgs e)
        {
            this.UpdateSnapButtonImage(this.snapEnabled = !this.snapEnabled);
        }

        /// <summary>
        /// Picks the image from the snapEnabled field, which ToggleSnap has already flipped by the
        /// time this runs.
        /// </summary>
        private void UpdateSnapButtonImage(bool bSnap)
        {
            if (this.snapEnabled)
            {
                this.snapToggleButton.Image = Resources.SnapOn;
            }
            else
                this.snapToggleButton.Image = Resources.SnapOff;
        }

        /// <summary>
        /// Picks the grid button image from the gridVisible field, which ToggleGrid sets before
        /// calling this.
        /// </summary>
        private void UpdateGridButtonImage(bool bGrid)
        {
            if (gridVisible)
            {
                gridToggleButton.Image = Resources.GridOn;
            }
            else
            {
                gridToggleButton.Image = Resources.GridOff;
            }
        }

        private void OnFormMouseWheel(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Keyboard shortcuts. Ctrl+O is handled before the drawArea check, so files can be opened
        /// when no document exists. Every other shortcut needs a draw area.
        /// </summary>
        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control)
            {
                if (e.KeyCode == Keys.O)
                {
                    this.OpenDocumentDialog(null, null);
                }
            }
            if (this.drawArea == null) return;
            // Keys count as shortcuts only when Ctrl is the sole modifier; Ctrl+Shift+Z, for
            // example, matches neither this branch's keys nor the plain-key branch.
            if (e.Modifiers == Keys.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.A:
                        this.drawArea.SelectAll();
                        break;

                    case Keys.X:
                        this.drawArea.CutSelection();
                        break;

                    case Keys.C:
                        this.drawArea.CopySelection();
                        break;

                    case Keys.V:
                        this.drawArea.PasteSelection();
                        break;

                    case Keys.Z:
                        this.drawArea.Undo();
                        break;

                    case Keys.Y:
                        this.drawArea.Redo();
                        break;

                    case Keys.H:
                        using (HelpDialog dialog = new HelpDialog())
                        {
                            dialog.StartPosition = FormStartPosition.CenterParent;
                            dialog.ShowDialog();
                        }
                        break;

                    // Ctrl+S goes through the Save As flow, which always asks for a file name.
                    case Keys.S:
                        SaveDocumentAs(null, null);
                        break;

                    // Ctrl+P opens the print preview, the same as the print button.
                    case Keys.P:
                        this.OnPrintClick(null, null);
                        break;
                }
            }
            else
            {
                // Plain keys with no modifier act on the selection or on the active tool.
                switch (e.KeyCode)
                {
                    case Keys.Delete:
                        this.drawArea.DeleteSelection();
                        break;

                    case Keys.ControlKey:
                        this.controlPressed = true;
                        break;

                    case Keys.Escape:
                        this.drawArea.CancelTool();
                        break;
                }
            }
            // Buttons and menu items are re-enabled or disabled after any handled key, because the
            // selection or the undo state may have changed.
            this.SetStateOfControls();
        }

        /// <summary>
        /// Arrow keys are caught here rather than in KeyDown and nudge the selection one unit. The
        /// property grid is reloaded so the position shown there follows the move. keyData is
        /// compared exactly, so an arrow held with a modifier matches no case. The key is still
        /// handed to the base handling and not marked as handled here.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (this.drawArea != null)
            {
                switch (keyData)
                {
                    case Keys.Right:
                        this.drawArea.MoveObject(1, 0);
                        this.propertyWindow.SetPropertyGrid(this.drawArea);
                        break;

                    case Keys.Left:
                        this.drawArea.MoveObject(-1, 0);
                        this.propertyWindow.SetPropertyGrid(this.drawArea);
                        break;

                    case Keys.Up:
                        this.drawArea.MoveObject(0, -1);
                        this.propertyWindow.SetPropertyGrid(this.drawArea);
                        break;

                    case Keys.Down:
                        this.drawArea.MoveObject(0, 1);
                        this.propertyWindow.SetPropertyGrid(this.drawArea);
                        break;

                    case Keys.Space:
                        break;

                    case Keys.Escape:
                        this.drawArea.ClearSelection();
                        break;

                    case Keys.Prior:
                        break;

                    case Keys.Next:
                        break;

                    case Keys.End:
                        break;

                    case Keys.Home:
                        break;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Releasing any key clears the Ctrl flag, not only the release of Ctrl itself.
        /// </summary>
        private void HandleKeyUp(object sender, KeyEventArgs e)
        {
            this.controlPressed = false;
        }

        /// <summary>
        /// Turns a key into short text. Top-row digits lose their leading letter ("D5" becomes
        /// "5"), keypad digits lose their prefix ("NumPad7" becomes "7"), and any other key keeps
        /// its enum name, such as "F1".
        /// </summary>
        private string KeyToText(Keys k)
        {
            if ((k >= Keys.D0) && (k <= Keys.D9))
            {
                return k.ToString().Remove(0, 1);
            }
            else if ((k >= Keys.NumPad0) && (k <= Keys.NumPad9))
            {
                return k.ToString().Replace("NumPad", "");
            }
            else
            {
                return k.ToString();
            }
        }

        /// <summary>
        /// Stores the printer on the form and on the current draw area. Draw areas opened later get
        /// the form's printer in OpenDocumentDialog.
        /// </summary>
        public void SetCurrentPrinter(Printer printer)
        {
            // A null argument is replaced by a new default Printer, so CurrentPrinter is never set
            // to null here.
            if (printer == null)
            {
                printer = new Printer();
            }
            this.CurrentPrinter = printer;
            if (drawArea != null) drawArea.CurrentPrinter = CurrentPrinter;
        }

        /// <summary>
        /// Creates a new blank document; any exception is logged and not shown to the user.
        /// </summary>
        private void OnNewDocumentClick(object sender, EventArgs e)
        {
            try
            {
                this.FormCreateNewDoc();
            }
            catch (Exception e2)
            {
                SimpleLog.Log(e2);
            }
        }

        /// <summary>
        /// Opens a label file in three steps. A tab is created from the file and made current, then
        /// docManager loads the file contents, and on success the zoom is applied. The tab is
        /// closed if the load returns false or throws.
        /// </summary>
        private void OpenDocumentDialog(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.InitialDirectory = Application.ExecutablePath;
                dialog.Filter = DocManager.FileDialogFilterNorviTra;
                dialog.FilterIndex = 1;
                dialog.RestoreDirectory = true;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    string fileName = dialog.FileName;
                    string directoryName = new FileInfo(fileName).DirectoryName;
                    // The folder of the opened file is kept on the document, separate from its
                    // file name.
                    LabelDoc dockContent = this.CreateLabelDocFromFile(fileName);
                    dockContent.OpentFilePath = directoryName;
                    // The new draw area becomes current before the tab is shown, so it already has
                    // the form's printer when docManager loads into it.
                    this.drawArea = dockContent.GetDrawArea();
                    this.drawArea.CurrentPrinter = this.CurrentPrinter;
                    if (this.dockPanel.DocumentStyle == DocumentStyle.SystemMdi)
                    {
                        dockContent.MdiParent = this;
                        dockContent.Show();
                    }
                    else
                        dockContent.Show(this.dockPanel);
                    // As in FormCreateNewDoc: the opened tab becomes the active document.
                    this.dockPanel.SuspendLayout(true);
                    this.dockPanel.ResumeLayout(true, true);
                    try
                    {
                        // Only a true result keeps the tab. False and exceptions both fall through
                        // to the Close below, and an exception is also shown and logged.
                        if (this.docManager.OpenDocument(fileName))
                        {
                            this.InitializeDocumentView(dockContent);
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBoxEx.Show(this, ex.Message);
                        SimpleLog.Log(ex);
                    }
                    dockContent.Close();
                    // The closed tab's draw area must not stay the current one.
                    this.OnActiveDocumentChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Applies the zoom to a newly opened view. A null Tag means no zoom has been picked yet,
        /// so the control and the view both start at 1.4. Otherwise the Tag's percentage is used,
        /// for example "80" gives 0.8.
        /// </summary>
        private void InitializeDocumentView(LabelDoc view)
        {
            this.drawArea = view.GetDrawArea();
            if (this.drawArea != null)
            {
                float zoomPercent = 40f;
                if (zoomControl.Tag == null)
                {
                    zoomControl.Setvalue(1.4f);
                    view.AdjustZoom(1.4f);
                }
                else
                {
                    // The return value is ignored. An unparsable Tag leaves zoomPercent at 0, so the
                    // view gets a zoom of 0.
                    float.TryParse(zoomControl.Tag.ToString(), out zoomPercent);
                    view.AdjustZoom(zoomPercent / 100f);
                }
            }
        }

        /// <summary>
        /// Saves the active document under a name the user picks. The temp folder is created and
        /// emptied first. docManager then saves with the print suffix and updates filename through
        /// ref. The record file is copied from the temp folder to that name, and the temp copy is
        /// deleted.
        /// </summary>
        private void SaveDocumentAs(object sender, EventArgs e)
        {
            try
            {
                string filedirectory = AppDomain.CurrentDomain.BaseDirectory + "\\temp&recov_DAT\\";
                Directory.CreateDirectory(filedirectory);
                Preview.ClearDir(filedirectory);
                // The cast gives null when no tab is open, and the FileName read then throws into
                // the catch below.
                LabelDoc doc = (LabelDoc)this.dockPanel.ActiveDocument;
                string filename = doc.FileName;
                string openfilepath = doc.OpentFilePath;
                // A false result, for example when the dialog is cancelled, returns with no
                // message at all.
                bool saved = this.docManager.SaveDocumentWithSuffix(SaveType.SaveNew, ref filename, "", DocManager.SuffixPrt);
                if (saved)
                {
                    doc.UpdateFileName(filename);
                    this.RefreshExplorer();
                    // File.Copy with two arguments does not overwrite, so an existing target is
                    // deleted first.
                    if (File.Exists(filename))
                    {
                        File.Delete(filename);
                    }
                    // The record file must exist in the temp folder after the save call. If it is
                    // missing, File.Copy throws and the failure message is shown.
                    File.Copy(filedirectory + DocManager.RecordFileName + MultiLingual.Default.Suffix, filename);
                    File.Delete(filedirectory + DocManager.RecordFileName + MultiLingual.Default.Suffix);
                }
                else
                {
                    return;
                }
                // Saves the active document itself after the copy, and success is reported only
                // when this also completes without an exception.
                this.SaveActiveDocument();
                MessageBoxEx.Show(this, MultiLingual.PublicLanguage._SaveSuccessful);
            }
            catch
            {
                MessageBoxEx.Show(this, MultiLingual.PublicLanguage._SaveFailed);
            }
        }

        /// <summary>
        /// Export counterpart of SaveDocumentAs. It saves with the box suffix, converts the saved
        /// layout using the current page rotation, then copies the record file's box output over
        /// the chosen name.
        /// </summary>
        private void ExportPicture(object sender, EventArgs e)
        {
            try
            {
                string filedirectory = AppDomain.CurrentDomain.BaseDirectory + "\\temp&recov_DAT\\";
                Directory.CreateDirectory(filedirectory);
                Preview.ClearDir(filedirectory);
                LabelDoc doc = (LabelDoc)this.dockPanel.ActiveDocument;
                string filename = doc.FileName;
                string openfilepath = doc.OpentFilePath;
                bool saved = this.docManager.SaveDocumentWithSuffix(SaveType.SaveNew, ref filename, "", DocManager.SuffixBox);
                if (saved)
                {
                    // A false conversion result stops the export with the failure message and
                    // leaves the chosen file as the save call wrote it.
                    if (!ReportExporter.ConvertLayoutFile(filename, drawArea.PictureArea.Rotation))
                    {
                        MessageBoxEx.Show(this, MultiLingual.PublicLanguage._SaveFailed);
                        return;
                    }
                    if (File.Exists(filename))
                    {
                        File.Delete(filename);
                    }
                    File.Copy(filedirectory + DocManager.RecordFileName + ".box", filename);
                    File.Delete(filedirectory + DocManager.RecordFileName + MultiLingual.Default.Suffix);
                }
                else
                {
                    return;
                }
                MessageBoxEx.Show(this, MultiLingual.PublicLanguage._SaveSuccessful);
            }
            catch
            {
                MessageBoxEx.Show(this, MultiLingual.PublicLanguage._SaveFailed);
            }
        }

        /// <summary>
        /// The clicked control's Tag names the tool to activate. With no active document, a null
        /// sender or a null Tag, the exception is caught and the user is told to create a task
        /// first.
        /// </summary>
        private void OnToolButtonClick(object sender, EventArgs e)
        {
            try
            {
                GetActiveDocument().SetActiveTool((sender as Control).Tag.ToString(), "");
            }
            catch
            {
                MessageBoxEx.Show(this, MultiLingual.PublicLanguage._CreateTheTaskFirst);
            }
        }

        /// <summary>
        /// Menu version of OnToolButtonClick, with the same Tag convention and the same failure
        /// message.
        /// </summary>
        private void OnToolMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                GetActiveDocument().SetActiveTool((sender as ToolStripMenuItem).Tag.ToString(), "");
            }
            catch (Exception)
            {
                MessageBoxEx.Show(this, MultiLingual.PublicLanguage._CreateTheTaskFirst);
            }
        }

        /// <summary>
        /// The six align handlers from here on have no try block, so an exception from the draw
        /// area is not caught here. Each one does nothing when no document is open.
        /// </summary>
        private void OnAlignLeftClick(object sender, EventArgs e)
        {
            if (this.drawArea != null)
            {
                this.drawArea.AlignLeft();
            }
        }

        private void OnAlignMiddleClick(object sender, EventArgs e)
        {
            if (this.drawArea != null)
            {
                this.drawArea.AlignVCenter();
            }
        }

        private void OnAlignRightClick(object sender, EventArgs e)
        {
            if (this.drawArea != null)
            {
                this.drawArea.AlignRight();
            }
        }

        private void OnAlignTopClick(object sender, EventArgs e)
        {
            if (this.drawArea != null)
            {
                this.drawArea.AlignTop();
            }
        }

        private void OnAlignCenterClick(object sender, EventArgs e)
        {
            if (this.drawArea != null)
            {
                this.drawArea.AlignHCenter();
            }
        }

        private void OnAlignBottomClick(object sender, EventArgs e)
        {
            if (this.drawArea != null)
            {
                this.drawArea.AlignBottom();
            }
        }

        /// <summary>
        /// Undo, redo, same-size, spacing and centring handlers from here on log any exception
        /// instead of showing it, and each does nothing without a draw area.
        /// </summary>
        private void OnUndoClick(object sender, EventArgs e)
        {
            try
            {
                if (this.drawArea != null)
                {
                    this.drawArea.Undo();
                }
            }
            catch (Exception e2)
            {
                SimpleLog.Log(e2);
            }
        }

        private void OnRedoClick(object sender, EventArgs e)
        {
            try
            {
                if (this.drawArea != null)
                {
                    this.drawArea.Redo();
                }
            }
            catch (Exception e2)
            {
                SimpleLog.Log(e2);
            }
        }

        private void OnSameWidthClick(object sender, EventArgs e)
        {
            try
            {
                if (this.drawArea != null)
                {
                    this.drawArea.SameWidth();
                }
            }
            catch (Exception e2)
            {
                SimpleLog.Log(e2);
            }
        }

        private void OnSameHeightClick(object sender, EventArgs e)
        {
            try
            {
                if (this.drawArea != null)
                {
                    this.drawArea.SameHeight();
                }
            }
            catch (Exception e2)
            {
                SimpleLog.Log(e2);
            }
        }

        private void OnSpaceAcrossClick(object sender, EventArgs e)
        {
            try
            {
                if (this.drawArea != null)
                {
                    this.drawArea.SpaceAcross();
                }
            }
            catch (Exception e2)
            {
                SimpleLog.Log(e2);
            }
        }

        private void OnSpaceDownClick(object sender, EventArgs e)
        {
            try
            {
                if (this.drawArea != null)
                {
                    this.drawArea.SpaceDown();
                }
            }
            catch (Exception e2)
            {
                SimpleLog.Log(e2);
            }
        }

        private void OnAlignHorizontallyClick(object sender, EventArgs e)
        {
            try
            {
                if (this.drawArea != null)
                {
                    this.drawArea.AlignHorizontally();
                }
            }
            catch (Exception e2)
            {
                SimpleLog.Log(e2);
            }
        }

        private void OnAlignVerticalCenterClick(object sender, EventArgs e)
        {
            try
            {
                if (this.drawArea != null)
                {
                    this.drawArea.AlignVerticalCenter();
                }
            }
            catch (Exception e2)
            {
                SimpleLog.Log(e2);
            }
        }

        /// <summary>
        /// Opens the print preview for the active document. The document is saved through
        /// Preview.Save first, and the print data is built only after that save succeeds. The
        /// preview dialog is shown only when that data is not null, and every failure path shows
        /// the same preview-failed message.
        /// </summary>
        protected void OnPrintClick(object sender, EventArgs e)
        {
            try
            {
                // With no open tab the cast gives null, the FileName read throws, and the catch
                // below reports the failure.
                using (PrintPreview preview = new PrintPreview(this.drawArea, ((LabelDoc)this.dockPanel.ActiveDocument).FileName))
                {
                    preview.StartPosition = FormStartPosition.CenterParent;
                    LabelDoc doc = (LabelDoc)this.dockPanel.ActiveDocument;
                    if (!Preview.Save(docManager, doc.FileName, doc.OpentFilePath, doc))
                    {
                        SimpleLog.Log("保存失败");
                        MessageBoxEx.Show(this, MultiLingual.PublicLanguage._PreviewFailed);
                        return;
                    }
                    // GetPrintData fills the preview's dataVolume through ref while it returns the
                    // data list.
                    preview.tmpallDatas = Preview.GetPrintData(this.drawArea.GraphicsList, ref preview.dataVolume);
                    if (preview.tmpallDatas != null)
                        preview.ShowDialog();
                    else
                    {
                        SimpleLog.Log("预览数据为null");
                        MessageBoxEx.Show(this, MultiLingual.PublicLanguage._PreviewFailed);
                    }
                }
            }
            catch (Exception exc)
            {
                SimpleLog.Log(exc.ToString());
                MessageBoxEx.Show(this, MultiLingual.PublicLanguage._PreviewFailed);

            }

        }

        /// <summary>
        /// The null check is on drawArea while the call goes to the active document; both come from
        /// the same active tab.
        /// </summary>
        private void OnLabelSettingClick(object sender, EventArgs e)
        {
            try
            {
                if (this.drawArea != null)
                {
                    this.GetActiveDocument().LabelSetting();
                }
            }
            catch (Exception e2)
            {
                SimpleLog.Log(e2);
            }
        }

        /// <summary>
        /// Shows the property window again after it has been closed or hidden.
        /// </summary>
        private void OnShowPropertyWindow(object sender, EventArgs e)
        {
            this.propertyWindow.Show();
        }

        /// <summary>
        /// Writes the chosen language as the default only when it differs from the current one. The
        /// new language needs a restart, so the user is offered one right away.
        /// </summary>
        private void OnLanguageClick(object sender, EventArgs e)
        {
            using (LanguageDialog dialog = new LanguageDialog())
            {
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.currentlang = currentLanguage;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    if (!currentLanguage.Equals(dialog.currentlang))
                    {
                        MultiLingual.Default.WriteDefaultLanguage(dialog.currentlang);
                        if (MessageBoxEx.Show(this, MultiLingual.PublicLanguage._Restart, MultiLingual.PublicLanguage._Prompt, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // Exit closes the forms, then a new process of the same executable is
                            // started to load the new language.
                            Application.Exit();
                            System.Diagnostics.Process.Start(Assembly.GetExecutingAssembly().Location);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lets the borderless form be moved from its title bar. Mouse capture is released first,
        /// then a WM_SYSCOMMAND message is sent to the form's own handle.
        /// </summary>
        private void OnTitleBarMouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            MainForm.SendMessage(this.Handle, WM_SYSCOMMAND, 0xf012, 0);
        }

        private void OnExitClick(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Writes the dock layout to a config file beside the executable when keepLayout is set.
        /// Otherwise any saved layout file is deleted, so the next start finds none.
        /// </summary>
        private void SaveLayoutOnClosing(object sender, CancelEventArgs e)
        {
            string configFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "_DockPanel.config.xml");
            if (this.keepLayout)
                this.dockPanel.SaveAsXml(configFile);
            else if (File.Exists(configFile))
                File.Delete(configFile);
        }

        /// <summary>
        /// Asks about unsaved changes only when the user closes the window; other close reasons
        /// skip the prompt. A "no" answer sets no flag, so the window closes without saving.
        /// </summary>
        private void OnMainFormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (this.GetActiveDocument() != null && this.GetActiveDocument().Dirty)
                {
                    // Only the active document, when changed, is offered for saving. The returned
                    // string decides the outcome: "cancel" keeps the window open, "yes" saves first.
                    string answer = this.docManager.AskSaveBeforeExit(this.GetActiveDocument(), this.GetActiveDocument().IsNewDoc ? SaveType.SaveNew : SaveType.SaveCurrent, this.GetActiveDocument().FileName);
                    if ("cancel".Equals(answer))
                    {
                        e.Cancel = true;
                    }
                    if ("yes".Equals(answer))
                    {
                        this.OnSaveAsClick(sender, e);
                        // A cancelled save keeps the window open.
                        e.Cancel = this.GetActiveDocument().Dirty;
                        if (e.Cancel)
                            return;
                        // After a successful save, the tabs are closed one at a time, each time
                        // taking whichever is active, as many times as DocumentsCount was at the
                        // start.
                        for (int i = this.dockPanel.DocumentsCount; i >= 1; i--)
                        {
                            LabelDoc dockContent = (LabelDoc)this.dockPanel.ActiveDocument;
                            dockContent.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Per-tab close check. The sender is the closing LabelDoc. "no" lets the tab close
        /// unsaved, and closes that do not come from the user skip the prompt.
        /// </summary>
        private void OnDocumentClosing(object sender, FormClosingEventArgs e)
        {
            LabelDoc doc = (LabelDoc)sender;
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (doc.Dirty)
                {
                    string answer = this.docManager.AskSaveBeforeTabClose(doc, doc.IsNewDoc ? SaveType.SaveNew : SaveType.SaveCurrent, doc.FileName);
                    if ("cancel".Equals(answer))
                    {
                        e.Cancel = true;
                    }
                    else if ("yes".Equals(answer))
                    {
                        // A "Yes" answer saves through Save As before the close goes ahead; a
                        // cancelled save keeps the tab open.
                        this.OnSaveAsClick(sender, e);
                        e.Cancel = doc.Dirty;
                    }
                }
            }
        }

        private void OnMinimizeClick(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Toggles between filling the screen's working area and the last size and position. The
        /// window counts as maximized only when its size equals the working area exactly, for
        /// example 1920 by 1040.
        /// </summary>
        private void OnMaximizeToggleClick(object sender, EventArgs e)
        {
            if (this.Size == new Size(SystemInformation.WorkingArea.Width, SystemInformation.WorkingArea.Height))
            {
                this.Size = this.lastWindowSize;
                this.Location = this.lastWindowLocation;
            }
            else
            {
                // The current bounds are saved before enlarging, so the next toggle can restore
                // them.
                this.lastWindowSize = this.Size;
                this.lastWindowLocation = this.Location;
                this.Size = new Size(SystemInformation.WorkingArea.Width, SystemInformation.WorkingArea.Height);
                this.Location = new Point(0, 0);
                // Re-applies the zoom from the control's Tag to the active document after the
                // resize. The null arguments are safe, since the handler reads only the Tag.
                this.OnZoomChanged(null, null);
            }
        }
    }
}
