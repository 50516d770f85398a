namespace NorviTra.SplashScreen
{
    partial class SplashFrm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Project_Name = new System.Windows.Forms.Label();
            this.lbl_Information = new System.Windows.Forms.Label();
            this.Exit = new System.Windows.Forms.Label();
            this.Minimized = new System.Windows.Forms.Label();
            this.progressbar1 = new MetroProgressBar.Progressbar();
            this.MaxTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // Project_Name
            // 
            this.Project_Name.AutoSize = true;
            this.Project_Name.BackColor = System.Drawing.Color.Transparent;
            this.Project_Name.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Project_Name.ForeColor = System.Drawing.Color.White;
            this.Project_Name.Location = new System.Drawing.Point(367, 278);
            this.Project_Name.Name = "Project_Name";
            this.Project_Name.Size = new System.Drawing.Size(0, 55);
            this.Project_Name.TabIndex = 1;
            this.Project_Name.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_Information
            // 
            this.lbl_Information.AutoSize = true;
            this.lbl_Information.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Information.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbl_Information.ForeColor = System.Drawing.Color.White;
            this.lbl_Information.Location = new System.Drawing.Point(12, 600);
            this.lbl_Information.Name = "lbl_Information";
            this.lbl_Information.Size = new System.Drawing.Size(136, 29);
            this.lbl_Information.TabIndex = 2;
            this.lbl_Information.Text = "正在载入系统配置";
            // 
            // Exit
            // 
            this.Exit.AutoSize = true;
            this.Exit.BackColor = System.Drawing.Color.Transparent;
            this.Exit.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.Exit.ForeColor = System.Drawing.Color.White;
            this.Exit.Location = new System.Drawing.Point(1032, 9);
            this.Exit.Name = "Exit";
            this.Exit.Size = new System.Drawing.Size(36, 26);
            this.Exit.TabIndex = 3;
            this.Exit.Text = "×";
            this.Exit.Click += new System.EventHandler(this.Exit_Click);
            this.Exit.MouseLeave += new System.EventHandler(this.Exit_MouseLeave);
            this.Exit.MouseHover += new System.EventHandler(this.Exit_MouseHover);
            // 
            // Minimized
            // 
            this.Minimized.AutoSize = true;
            this.Minimized.BackColor = System.Drawing.Color.Transparent;
            this.Minimized.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.Minimized.ForeColor = System.Drawing.Color.White;
            this.Minimized.Location = new System.Drawing.Point(997, 9);
            this.Minimized.Name = "Minimized";
            this.Minimized.Size = new System.Drawing.Size(36, 26);
            this.Minimized.TabIndex = 4;
            this.Minimized.Text = "-";
            this.Minimized.Click += new System.EventHandler(this.Minimized_Click);
            this.Minimized.MouseLeave += new System.EventHandler(this.Minimized_MouseLeave);
            this.Minimized.MouseHover += new System.EventHandler(this.Minimized_MouseHover);
            // 
            // metroProgressBar1
            // 
            this.progressbar1.BackColor = System.Drawing.Color.Transparent;
            this.progressbar1.Location = new System.Drawing.Point(377, 513);
            this.progressbar1.Name = "metroProgressBar1";
            this.progressbar1.Size = new System.Drawing.Size(308, 13);
            this.progressbar1.TabIndex = 5;
            // 
            // MaxTimer
            // 
            this.MaxTimer.Interval = 1600;
            this.MaxTimer.Tick += new System.EventHandler(this.MaxTimer_Tick);
            // 
            // SplashFrm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackgroundImage = global::NorviTra.Properties.Resources.swelcome;
            this.ClientSize = new System.Drawing.Size(1080, 720);
            this.Controls.Add(this.progressbar1);
            this.Controls.Add(this.Minimized);
            this.Controls.Add(this.Exit);
            this.Controls.Add(this.lbl_Information);
            this.Controls.Add(this.Project_Name);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximumSize = new System.Drawing.Size(1080, 720);
            this.MinimumSize = new System.Drawing.Size(439, 229);
            this.Name = "SplashFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SplashScreen";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SplashFrm_FormClosed);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SplashFrm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SplashFrm_MouseMove);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label Project_Name;
        private System.Windows.Forms.Label lbl_Information;
        private System.Windows.Forms.Label Exit;
        private System.Windows.Forms.Label Minimized;
        private MetroProgressBar.Progressbar progressbar1;
        private System.Windows.Forms.Timer MaxTimer;
    }
}
