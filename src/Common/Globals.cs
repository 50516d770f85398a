namespace Common
{
    /// <summary>
    /// One scratch folder under the exe: save, export and upload previews all go through it.
    /// </summary>
    public static class Globals
    {
        public static string ScratchFolder = "\\temp&recov_DAT\\";
        public static string PicExtension = ".net";
    }
}
