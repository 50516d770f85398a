/*
 * Shows one grid row per record: a Print check box, the record number, its values joined by " | ",
 * and an editable Repeat count. Rows start from the previous check and repeat state passed to the
 * constructor. Ok reads every row back in order into parallel outputs, so the caller can both
 * print the chosen records and pass the full state in again next time. The output fields are set
 * only by Ok and stay null if the dialog is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PrinterManager.Model;

namespace NorviTra.AidForm
{
    /// <summary>
    /// 选择打印数据：每条记录一个勾选框和重复份数。确定后给出所选记录（tmpAllDatas、DataVolume、
    /// RepeatCopies），以及下次打开时恢复用的全部勾选（CheckList）和全部重复份数（tmpRepeatCopies）。
    /// </summary>
    public class SelectData : Form
    {
        public int DataVolume;
        public List<AllData> tmpAllDatas;
        public List<int> RepeatCopies;
        public List<int> tmpRepeatCopies;
        /// <summary>
        /// One entry per record in allDatas, by position, whether or not the record was chosen.
        /// </summary>
        public bool[] CheckList;

        private List<AllData> allDatas;
        private DataGridView grid = new DataGridView();

        public SelectData(List<AllData> allDatas, int dataVolume, bool[] checkList, List<int> repeatCopies)
        {
            // A null list becomes empty, so the grid gets no rows and Ok loops zero times.
            this.allDatas = allDatas ?? new List<AllData>();
            Name = "SelectData";
            Text = MultiLingual.Default.CustomerCode;
            ClientSize = new Size(560, 420);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;

            grid.Name = "gridSelectData";
            grid.Location = new Point(10, 10);
            grid.Size = new Size(540, 350);
            grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "colPrint", HeaderText = "Print", FillWeight = 15 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "colRecord", HeaderText = "No.", ReadOnly = true, FillWeight = 15 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "colValues", HeaderText = "Data", ReadOnly = true, FillWeight = 50 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "colRepeat", HeaderText = "Repeat", FillWeight = 20, ValueType = typeof(int) });
            for (int i = 0; i < this.allDatas.Count; i++)
            {
                // Records past the end of a shorter or missing check list start checked; with 3
                // saved flags and 5 records, rows 4 and 5 are checked.
                bool check = checkList == null || i >= checkList.Length || checkList[i];
                // A missing or shorter repeat list gives 1 copy for the extra rows.
                int repeat = repeatCopies != null && i < repeatCopies.Count ? repeatCopies[i] : 1;
                grid.Rows.Add(check, i + 1, string.Join(" | ", this.allDatas[i].Values.Values), repeat);
            }
            // Handling DataError stops the grid's own error dialog when the Repeat cell gets text
            // that does not convert to int.
            grid.DataError += (s, e) => e.Cancel = true;

            Button all = NewButton("btnSelectAll", "All", 10, (s, e) => SetChecks(true));
            Button none = NewButton("btnSelectNone", "None", 100, (s, e) => SetChecks(false));
            Button ok = NewButton("btnSelectDataOK", "OK", 370, (s, e) => Ok());
            Button cancel = NewButton("btnSelectDataCancel", "Cancel", 460, (s, e) => Close());
            cancel.DialogResult = DialogResult.Cancel;
            // Esc now closes the dialog with DialogResult.Cancel.
            CancelButton = cancel;
            Controls.AddRange(new Control[] { grid, all, none, ok, cancel });
            MultiLingual.Localization.RefreshFormLanguage(this);
        }

        private Button NewButton(string name, string text, int x, EventHandler click)
        {
            // All buttons share one row at y 372, just below the grid, which ends at y 360.
            Button b = new Button { Name = name, Text = text, Location = new Point(x, 372), Size = new Size(85, 32) };
            b.Click += click;
            return b;
        }

        private void SetChecks(bool value)
        {
            foreach (DataGridViewRow row in grid.Rows)
                row.Cells[0].Value = value;
        }

        /// <summary>
        /// 至少选一条记录；重复份数不是正整数时按1计
        /// </summary>
        private void Ok()
        {
            // Commits a check box or Repeat cell still being edited, so its last value is read
            // below.
            grid.EndEdit();
            CheckList = new bool[allDatas.Count];
            tmpRepeatCopies = new List<int>();
            tmpAllDatas = new List<AllData>();
            RepeatCopies = new List<int>();
            for (int i = 0; i < allDatas.Count; i++)
            {
                // A null or false cell counts as unchecked.
                CheckList[i] = Equals(grid.Rows[i].Cells[0].Value, true);
                int repeat;
                // "3" gives 3, while "0", "-2", "abc" or an empty cell all give 1.
                if (!int.TryParse(Convert.ToString(grid.Rows[i].Cells[3].Value), out repeat) || repeat < 1) repeat = 1;
                tmpRepeatCopies.Add(repeat);
                // tmpRepeatCopies gets every row, but tmpAllDatas and RepeatCopies only the
                // checked ones, so those two stay the same length and index for index.
                if (CheckList[i])
                {
                    tmpAllDatas.Add(allDatas[i]);
                    RepeatCopies.Add(repeat);
                }
            }
            DataVolume = tmpAllDatas.Count;
            // With nothing checked, DialogResult stays unset, so the form stays open, though the
            // outputs above are already overwritten.
            if (DataVolume == 0) return;
            DialogResult = DialogResult.OK;
        }
    }
}
