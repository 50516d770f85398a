using System;

namespace DockForms
{
    /// <summary>
    /// A node of the label explorer dragged onto another: the element indexes (drawing order).
    /// </summary>
    public class NodeMoveEventArgs : EventArgs
    {
        public int SourceIndex { get; set; }
        public int DestIndex { get; set; }
    }
}
