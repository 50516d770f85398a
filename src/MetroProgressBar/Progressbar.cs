/*
 * Draws an indeterminate progress bar: a faint track in ForeColor with a solid block, a third of
 * the width, sliding across it. A timer started in the constructor advances the position and
 * repaints. OnPaint draws from that position, and Dispose stops the timer along with the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MetroProgressBar
{
    /// <summary>
    /// A progress bar that draws itself: a block running along a track while the program loads.
    /// </summary>
    public class Progressbar : Control
    {
        private readonly Timer timer = new Timer();
        private int position;

        public Progressbar()
        {
            // Double buffering and painting only in WM_PAINT avoid flicker from the repaint on
            // every tick.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            ForeColor = Color.White;
            timer.Interval = 30;
            // Each 30 ms tick moves the position 4 pixels and wraps it after Width + Width/3. For
            // Width 300 the position runs from 0 to 400; a zero width gives modulus 1, so the
            // position stays 0.
            timer.Tick += delegate { position = (position + 4) % (Width + Width / 3 + 1); Invalidate(); };
            timer.Start();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int block = Math.Max(1, Width / 3);
            using (Brush track = new SolidBrush(Color.FromArgb(60, ForeColor)))
            using (Brush bar = new SolidBrush(ForeColor))
            {
                e.Graphics.FillRectangle(track, ClientRectangle);
                // The block ends at position, so it enters from the left edge and, at the top of
                // the range, lies wholly past the right edge before wrapping.
                e.Graphics.FillRectangle(bar, new Rectangle(position - block, 0, block, Height));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
