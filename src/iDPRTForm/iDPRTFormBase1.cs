/*
 * A borderless form that draws its own title bar: a coloured panel docked at the top holds a label
 * showing Title and a close button at the right. Dragging the label with the left button moves the
 * whole window. The button goes through Close, so derived forms still get their closing events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace iDPRTForm
{
    /// <summary>
    /// 无边框窗体：顶部标题栏显示 Title，右侧关闭按钮，拖动标题栏移动窗体。
    /// </summary>
    public class iDPRTFormBase1 : Form
    {
        private Panel titleBar = new Panel();
        private Label titleLabel = new Label();
        private Button closeButton = new Button();
        private Point dragStart;

        public iDPRTFormBase1()
        {
            // No border also means no system caption and no resizing edges; the panel below stands
            // in for the caption.
            FormBorderStyle = FormBorderStyle.None;
            titleBar.Dock = DockStyle.Top;
            titleBar.Height = 36;
            titleBar.BackColor = Color.FromArgb(0, 53, 145);
            titleLabel.Dock = DockStyle.Fill;
            titleLabel.ForeColor = Color.White;
            titleLabel.TextAlign = ContentAlignment.MiddleLeft;
            titleLabel.Padding = new Padding(10, 0, 0, 0);
            closeButton.Dock = DockStyle.Right;
            closeButton.Width = 40;
            closeButton.Text = "X";
            closeButton.FlatStyle = FlatStyle.Flat;
            closeButton.FlatAppearance.BorderSize = 0;
            closeButton.ForeColor = Color.White;
            closeButton.Name = "btnTitleClose";
            closeButton.Click += (s, e) => Close();
            // Remembers where the press landed in label coordinates; the move handler measures
            // from this point.
            titleLabel.MouseDown += (s, e) => dragStart = e.Location;
            titleLabel.MouseMove += (s, e) =>
            {
                // The label moves with the form, so the pointer offset stays relative to the press
                // point. Pressing at (50,10) and moving to (60,12) shifts the window by (10,2),
                // after which the pointer is again at (50,10) on the label.
                if (e.Button == MouseButtons.Left)
                    Location = new Point(Location.X + e.X - dragStart.X, Location.Y + e.Y - dragStart.Y);
            };
            // WinForms docks from the back of the z-order forward, so the button, added after the
            // label, takes the right edge first and the Fill label gets what is left. Adding them
            // the other way round would let the label cover the button.
            titleBar.Controls.Add(titleLabel);
            titleBar.Controls.Add(closeButton);
            Controls.Add(titleBar);
        }

        /// <summary>
        /// 标题栏文字
        /// </summary>
        public string Title
        {
            get { return titleLabel.Text; }
            set { titleLabel.Text = value; }
        }
    }
}
