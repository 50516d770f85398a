using System.Collections.Generic;

namespace PrinterManager.Model
{
    /// <summary>
    /// One print record: what each element of the label prints on one label, keyed by the
    /// element's index in the drawing order. An element with no entry prints its own content.
    /// </summary>
    public class AllData
    {
        public Dictionary<int, string> Values { get; } = new Dictionary<int, string>();
    }
}
