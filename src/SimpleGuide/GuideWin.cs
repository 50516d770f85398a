using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SimpleGuide
{
    /// <summary>
    /// One step of a guide: the area it points at (a control, one button of a ToolStrip, or a
    /// location and size on the owner form) and the text shown beside it.
    /// </summary>
    public class GuideObject
    {
        public System.Windows.Forms.Control GuideControl { get; set; }
        /// <summary>Index of the ToolStrip item pointed at; -1 points at the whole control.</summary>
        public int GuideButtonIndex { get; set; } = -1;
        public string GuideTitle { get; set; }
        public string GuideContent { get; set; }
        /// <summary>Where the text goes: 0 below the area, 1 to its right, 2 to its left.</summary>
        public int GuidePosition { get; set; }
        /// <summary>Screen pixels per WPF unit.</summary>
        public float GuideScale { get; set; } = 1F;
        /// <summary>Area relative to the owner form, used when GuideControl is null.</summary>
        public System.Drawing.Point GuideLocation { get; set; }
        public System.Drawing.Size GuideSize { get; set; }
    }

    /// <summary>
    /// WPF window laid over the owner form that dims it, frames the area of the current step and
    /// shows its title and content; the button moves to the next step and closes after the last.
    /// </summary>
    public class GuideWin : Window
    {
        readonly List<GuideObject> steps;
        readonly System.Windows.Forms.Form owner;
        readonly Canvas canvas = new Canvas();
        int index;

        public GuideWin(List<GuideObject> guideObjects, System.Windows.Forms.Form owner)
        {
            steps = guideObjects;
            this.owner = owner;
            WindowStyle = WindowStyle.None;
            AllowsTransparency = true;
            ShowInTaskbar = false;
            ResizeMode = ResizeMode.NoResize;
            Background = new SolidColorBrush(Color.FromArgb(120, 0, 0, 0));
            Content = canvas;
            Loaded += (s, e) => ShowStep();
        }

        /// <summary>The area of a step in screen pixels.</summary>
        static System.Drawing.Rectangle TargetBounds(GuideObject step, System.Windows.Forms.Form owner)
        {
            var strip = step.GuideControl as System.Windows.Forms.ToolStrip;
            if (strip != null && step.GuideButtonIndex >= 0 && step.GuideButtonIndex < strip.Items.Count)
                return strip.RectangleToScreen(strip.Items[step.GuideButtonIndex].Bounds);
            if (step.GuideControl != null)
                return step.GuideControl.RectangleToScreen(step.GuideControl.ClientRectangle);
            return new System.Drawing.Rectangle(owner.Left + step.GuideLocation.X, owner.Top + step.GuideLocation.Y, step.GuideSize.Width, step.GuideSize.Height);
        }

        void ShowStep()
        {
            if (index >= steps.Count)
            {
                Close();
                return;
            }
            GuideObject step = steps[index];
            double scale = step.GuideScale > 0 ? step.GuideScale : 1;
            Left = owner.Left / scale;
            Top = owner.Top / scale;
            Width = owner.Width / scale;
            Height = owner.Height / scale;
            System.Drawing.Rectangle r = TargetBounds(step, owner);
            double x = (r.Left - owner.Left) / scale, y = (r.Top - owner.Top) / scale;
            double w = r.Width / scale, h = r.Height / scale;

            canvas.Children.Clear();
            var frame = new Border { Width = w, Height = h, BorderBrush = Brushes.Gold, BorderThickness = new Thickness(2) };
            Canvas.SetLeft(frame, x);
            Canvas.SetTop(frame, y);
            canvas.Children.Add(frame);

            var next = new Button { Content = (index + 1) + "/" + steps.Count + " >", Margin = new Thickness(0, 8, 0, 0), HorizontalAlignment = HorizontalAlignment.Right };
            next.Click += (s, e) => { index++; ShowStep(); };
            var text = new StackPanel { Width = 260 };
            text.Children.Add(new TextBlock { Text = step.GuideTitle, FontWeight = FontWeights.Bold, FontSize = 16, Foreground = Brushes.White });
            text.Children.Add(new TextBlock { Text = step.GuideContent, TextWrapping = TextWrapping.Wrap, Foreground = Brushes.White });
            text.Children.Add(next);
            double tx = step.GuidePosition == 1 ? x + w + 10 : step.GuidePosition == 2 ? x - 270 : x;
            double ty = step.GuidePosition == 0 ? y + h + 10 : y;
            Canvas.SetLeft(text, Math.Max(0, Math.Min(tx, Width - 270)));
            Canvas.SetTop(text, Math.Max(0, Math.Min(ty, Height - 120)));
            canvas.Children.Add(text);
        }
    }
}
