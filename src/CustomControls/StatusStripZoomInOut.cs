/*
 * Shows and steps a zoom percentage in a status bar. ZoomInOutBar places a minus button, a percent
 * label and a plus button side by side. StatusStripZoomInOut wraps the bar as a ToolStrip item.
 * Button clicks go through ChangeByUser, which clamps the value with SetPercent and raises
 * ZoomChanged only when the value actually moved. The host copies the new percent into Tag and
 * then forwards the event. Setvalue on the host takes a factor, shows it without raising any event
 * and makes the item visible.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace CustomControls
{
    /// <summary>
    /// Zoom bar: "-" and "+" step the zoom by 10 percent between 10 and 500; the label shows it.
    /// </summary>
    public class ZoomInOutBar : UserControl
    {
        public delegate void ZoomValueChangedEventHandler(object sender, EventArgs e);

        public event ZoomValueChangedEventHandler ZoomChanged;

        /// <summary>
        /// Every value passes through SetPercent, which clamps it to Minimum..Maximum; Step is what
        /// one button click adds or removes.
        /// </summary>
        public const int Minimum = 10, Maximum = 500, Step = 10;
        private readonly Button outButton = new Button(), inButton = new Button();
        private readonly Label valueLabel = new Label();
        private int percent = 100;

        public ZoomInOutBar()
        {
            outButton.Text = "-";
            inButton.Text = "+";
            foreach (Button b in new[] { outButton, inButton })
            {
                b.FlatStyle = FlatStyle.Flat;
                b.FlatAppearance.BorderSize = 0;
                b.Size = new Size(22, 20);
                b.ForeColor = SystemColors.ControlText;
            }
            valueLabel.ForeColor = SystemColors.ControlText;
            valueLabel.TextAlign = ContentAlignment.MiddleCenter;
            valueLabel.Size = new Size(46, 20);
            // The three parts sit edge to edge with no gaps: the minus button covers 0–22, the
            // label 22–68 and the plus button 68–90, which fills the 90-pixel width set below.
            outButton.Location = new Point(0, 0);
            valueLabel.Location = new Point(22, 0);
            inButton.Location = new Point(68, 0);
            // Each click asks for one step away from the current value. At 500 the plus button
            // asks for 510, which is clamped back to 500, so no event fires.
            outButton.Click += delegate { ChangeByUser(percent - Step); };
            inButton.Click += delegate { ChangeByUser(percent + Step); };
            Controls.AddRange(new Control[] { outButton, valueLabel, inButton });
            Size = new Size(90, 20);
            ShowPercent();
        }

        public int Percent
        {
            get { return percent; }
        }

        /// <summary>
        /// Shows the value without raising ZoomChanged.
        /// </summary>
        public void SetPercent(int value)
        {
            percent = Math.Max(Minimum, Math.Min(Maximum, value));
            ShowPercent();
        }

        public void ChangeByUser(int value)
        {
            int old = percent;
            SetPercent(value);
            // The comparison with the old value keeps clicks at a limit silent. Only real changes
            // reach ZoomChanged handlers.
            if (percent != old && ZoomChanged != null) ZoomChanged(this, EventArgs.Empty);
        }

        private void ShowPercent()
        {
            valueLabel.Text = percent.ToString(CultureInfo.InvariantCulture) + "%";
        }
    }

    /// <summary>
    /// Hosts ZoomInOutBar in the status bar. Tag holds the zoom as a percentage string ("140" for 1.4).
    /// </summary>
    public class StatusStripZoomInOut : ToolStripControlHost
    {
        public event ZoomInOutBar.ZoomValueChangedEventHandler ZoomChanged;

        public StatusStripZoomInOut() : base(new ZoomInOutBar())
        {
            Bar.ZoomChanged += delegate (object sender, EventArgs e)
            {
                // Tag is updated before the event is forwarded, so handlers of the host's
                // ZoomChanged already read the new percent there.
                Tag = Bar.Percent.ToString(CultureInfo.InvariantCulture);
                if (ZoomChanged != null) ZoomChanged(this, e);
            };
        }

        public ZoomInOutBar Bar
        {
            get { return (ZoomInOutBar)Control; }
        }

        public void Setvalue(float factor)
        {
            // Example: a factor of 1.4 gives 140. A factor of 0.05 gives 5, which is clamped to
            // 10, and Tag then holds "10", not the value that was asked for.
            Bar.SetPercent((int)Math.Round(factor * 100));
            Tag = Bar.Percent.ToString(CultureInfo.InvariantCulture);
            Visible = true;
        }
    }
}
