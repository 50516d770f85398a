/*
 * Carries two print counts, Quantity and Copies, as plain integers with no range check.
 */
namespace LabelPrinting
{
    /// <summary>
    /// 打印数量选项（LabelPrinter.BuildPrintCommand）
    /// </summary>
    public class LabelTextOptions
    {
        public int Quantity { get; set; }
        public int Copies { get; set; }
    }
}
