/*
 * Builds one flat button per element kind in an auto-sizing vertical panel. Each button's Name
 * holds the fixed kind key, and its Text holds the caption from MultiLingual.PublicLanguage, so a
 * click reports the key whatever the display language. The choice is raised through CloseEvent,
 * and then the window closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PublicTool.Forms
{
    /// <summary>
    /// Tool picker: a small window of the element kinds; a choice raises CloseEvent with the
    /// kind's name and closes the window.
    /// </summary>
    public class FCommonIconsII : Form
    {
        public delegate void CloseEventdl(string toolName);
        public event CloseEventdl CloseEvent;
        public string CurrentLanguage { get; set; }

        public FCommonIconsII()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = Color.White;
            var panel = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown, Padding = new Padding(4) };
            // Each row is a key and its caption, so adding a row adds a button.
            string[,] kinds =
            {
                { "Text", MultiLingual.PublicLanguage._WinText }, { "Barcode", MultiLingual.PublicLanguage._Barcode },
                { "QRCode", MultiLingual.PublicLanguage._QRCode }, { "Image", MultiLingual.PublicLanguage._Image },
                { "Table", MultiLingual.PublicLanguage._Table }, { "Line", MultiLingual.PublicLanguage._Line },
                { "Rectangle", MultiLingual.PublicLanguage._Rectangle }
            };
            for (int i = 0; i < kinds.GetLength(0); i++)
            {
                var button = new Button { Name = kinds[i, 0], Text = kinds[i, 1], Width = 120, FlatStyle = FlatStyle.Flat };
                // The key is read from the sender's Name rather than captured from the loop
                // variable.
                button.Click += (s, e) => Choose(((Control)s).Name);
                panel.Controls.Add(button);
            }
            Controls.Add(panel);
        }

        void Choose(string toolName)
        {
            // Subscribers run before the window closes; with no subscribers, the window just
            // closes.
            CloseEvent?.Invoke(toolName);
            Close();
        }
    }
}
