using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using PrinterManager.Model;

namespace DrawToolLib
{
    /// <summary>
    /// The elements of a label in drawing order (index 0 is drawn first).
    /// </summary>
    public class GraphicsList : IEnumerable<DrawObject>
    {
        internal List<DrawObject> Items = new List<DrawObject>();
        internal PictureArea Area;

        public int Count { get { return Items.Count; } }
        public DrawObject this[int index] { get { return Items[index]; } }
        public IEnumerable<DrawObject> Selection { get { return Items.Where(o => o.Selected); } }
        public int SelectionCount { get { return Selection.Count(); } }

        public IEnumerator<DrawObject> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        /// <summary>
        /// Draws the whole label at the origin, without selection marks.
        /// </summary>
        public void CardsDraw(Graphics g)
        {
            foreach (DrawObject o in Items)
                o.Draw(g);
        }

        /// <summary>
        /// Draws label record recordNumber (from 1) at offset, scaled. allDatas[recordNumber-1].Values[i], where given,
        /// replaces element i's content. When layouts holds record recordNumber, its PrintDirection turns the
        /// label about its centre and its DrawTable entry fills the table elements.
        /// </summary>
        public void DrawRecord(Graphics g, float scale, Dictionary<int, Dictionary<string, object>> layouts, int recordNumber, List<AllData> allDatas, Point offset)
        {
            Dictionary<string, object> layout = null;
            if (layouts != null)
                layouts.TryGetValue(recordNumber, out layout);
            AllData data = allDatas != null && recordNumber >= 1 && recordNumber <= allDatas.Count ? allDatas[recordNumber - 1] : null;
            Size size = Area.AreaSize;
            var state = g.Save();
            g.TranslateTransform(offset.X, offset.Y);
            g.ScaleTransform(scale, scale);
            g.TranslateTransform(size.Width / 2f, size.Height / 2f);
            switch (layout != null && layout.ContainsKey("PrintDirection") ? layout["PrintDirection"] as string : "None")
            {
                case "Left": g.RotateTransform(-90); break;
                case "Right": g.RotateTransform(90); break;
                case "Down": g.RotateTransform(180); break;
                case "Reverse": g.ScaleTransform(-1, 1); break;
            }
            g.TranslateTransform(-size.Width / 2f, -size.Height / 2f);
            for (int i = 0; i < Items.Count; i++)
            {
                DrawObject o = Items[i].Clone();
                string value;
                try
                {
                    if (data != null && data.Values.TryGetValue(i, out value))
                        o.Content = value;
                }
                catch (System.ArgumentException)
                {
                    // A value the element cannot print (not Code 128, say) leaves its own content.
                }
                if (o is DrawTable && layout != null && layout.ContainsKey("DrawTable"))
                    ((DrawTable)o).Fill((Dictionary<int, string[]>)layout["DrawTable"]);
                o.Draw(g);
            }
            g.Restore(state);
        }
    }
}
