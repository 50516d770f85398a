/*
 * Supplies every image the program asks for by building a new solid-colour bitmap on each request,
 * through one helper that allocates the bitmap and paints it a single colour. The properties and
 * the parameterless methods differ only in how they are called and in the declared type. Both hand
 * back a fresh object each time, so two reads never return the same instance and the caller holds
 * the only reference to dispose.
 */
using System.Drawing;

namespace NorviTra.Properties
{
    /// <summary>
    /// The art is not in this source: every image is a blank placeholder.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Creates a width by height bitmap, which by default has a 32-bit pixel format with alpha,
        /// and clears every pixel to the given colour. A fully transparent colour therefore yields
        /// an image that draws as nothing. A width or height of zero or less makes the Bitmap
        /// constructor throw.
        /// </summary>
        private static Bitmap Blank(int width, int height, Color color)
        {
            Bitmap bitmap = new Bitmap(width, height);
            // The Graphics object is disposed as soon as the fill is done, while the bitmap itself
            // is returned undisposed because the caller keeps using it.
            using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(color);
            return bitmap;
        }

        // A light tile, so that a button showing only its image can still be seen.
        private static Bitmap Blank()
        {
            return Blank(24, 24, Color.FromArgb(222, 226, 232));
        }

        /// <summary>
        /// Every access allocates a new 24 by 24 bitmap, so a caller that reads the same property
        /// on each repaint gets a new object each time.
        /// </summary>
        internal static Bitmap AccountIcon { get { return Blank(); } }
        internal static Bitmap AddData { get { return Blank(); } }
        internal static Bitmap ArchiveSequence { get { return Blank(); } }
        internal static Bitmap Baobiao { get { return Blank(); } }
        internal static Bitmap Baoge1 { get { return Blank(); } }
        internal static Bitmap Baoxian { get { return Blank(); } }
        internal static Bitmap CameraImage { get { return Blank(); } }
        internal static Bitmap CascadeWinTop { get { return Blank(); } }
        internal static Bitmap CloseIcon { get { return Blank(); } }
        internal static Bitmap CloseWindowsTop { get { return Blank(); } }
        internal static Bitmap CloudData { get { return Blank(); } }
        internal static Bitmap CloudDownload { get { return Blank(); } }
        internal static Bitmap DianhuaQc { get { return Blank(); } }
        internal static Bitmap EditData { get { return Blank(); } }
        internal static Bitmap GridOff { get { return Blank(); } }
        /// <summary>
        /// GridOn and SnapOn use a darker tile than GridOff and SnapOff, so the on and off images
        /// of each toggle can be told apart.
        /// </summary>
        internal static Bitmap GridOn { get { return Blank(24, 24, Color.FromArgb(120, 140, 170)); } }
        internal static Bitmap Guanjiang { get { return Blank(); } }
        internal static Bitmap HTH_ZF { get { return Blank(); } }
        internal static Bitmap IconArrangeWindowsTop { get { return Blank(); } }
        internal static Bitmap InputBox { get { return Blank(); } }
        internal static Bitmap IoI4Y9AN7o { get { return Blank(); } }
        internal static Bitmap Jiben { get { return Blank(); } }
        internal static Bitmap KZT4RmYpFw { get { return Blank(); } }
        internal static Bitmap KousiDian { get { return Blank(); } }
        /// <summary>
        /// Logo is 40 by 40 in a light grey rather than the 24 by 24 tile.
        /// </summary>
        internal static Bitmap Logo { get { return Blank(40, 40, Color.Gainsboro); } }
        internal static Bitmap New { get { return Blank(); } }
        internal static Bitmap OpenJob { get { return Blank(); } }
        internal static Bitmap PasswordIcon { get { return Blank(); } }
        internal static Bitmap PrintJob { get { return Blank(); } }
        internal static Bitmap PrintPreview { get { return Blank(); } }
        internal static Bitmap Redo2 { get { return Blank(); } }
        internal static Bitmap SRi4h2FF0X { get { return Blank(); } }
        internal static Bitmap SafeJob { get { return Blank(); } }
        internal static Bitmap ScaleData { get { return Blank(); } }
        internal static Bitmap SnapOff { get { return Blank(); } }
        internal static Bitmap SnapOn { get { return Blank(24, 24, Color.FromArgb(120, 140, 170)); } }
        internal static Bitmap SwitchWinTop { get { return Blank(); } }
        internal static Bitmap TextBoxBackground { get { return Blank(); } }
        internal static Bitmap TileHorizontalWinTop { get { return Blank(); } }
        internal static Bitmap TileVerticalTop { get { return Blank(); } }
        internal static Bitmap Undo { get { return Blank(); } }
        internal static Bitmap VerificationCodeIcon { get { return Blank(); } }
        internal static Bitmap Xg321 { get { return Blank(); } }
        internal static Bitmap YinciData { get { return Blank(); } }
        internal static Bitmap Yixin { get { return Blank(); } }
        /// <summary>
        /// Like Banner and banner_en below, arrow is one transparent pixel, so nothing shows where
        /// it is drawn and it takes almost no layout space.
        /// </summary>
        internal static Bitmap arrow { get { return Blank(1, 1, Color.Transparent); } }
        internal static Bitmap eYv4nIvRWW { get { return Blank(); } }
        internal static Bitmap first_page { get { return Blank(); } }
        internal static Bitmap guanjian { get { return Blank(); } }
        internal static Bitmap hf_ht { get { return Blank(); } }
        internal static Bitmap ht_xg { get { return Blank(); } }
        internal static Bitmap ijE4vBtjs5 { get { return Blank(); } }
        internal static Bitmap last_page { get { return Blank(); } }
        internal static Bitmap next_page { get { return Blank(); } }
        internal static Bitmap previous_page { get { return Blank(); } }
        internal static Bitmap refresh { get { return Blank(); } }
        internal static Bitmap select_data { get { return Blank(); } }
        /// <summary>
        /// swelcome is the only image at window size, 1080 by 720 in a dark blue.
        /// </summary>
        internal static Bitmap swelcome { get { return Blank(1080, 720, Color.FromArgb(30, 58, 95)); } }
        internal static Bitmap uWN4jTbUij { get { return Blank(); } }
        internal static Bitmap zoom_in { get { return Blank(); } }
        internal static Bitmap zoom_out { get { return Blank(); } }

        /// <summary>
        /// These return Image rather than Bitmap and are called as methods. fYMG7PMgCO is the
        /// avatar frmMenbro shows when no user is signed in.
        /// </summary>
        internal static Image AQvGBmXH1Q() { return Blank(); }
        internal static Image Banner() { return Blank(1, 1, Color.Transparent); }
        internal static Image CH8pfhnh9Y() { return Blank(); }
        internal static Image banner_en() { return Blank(1, 1, Color.Transparent); }
        internal static Image fYMG7PMgCO() { return Blank(); }
        internal static Image ou9pDRPjKN() { return Blank(); }
    }
}
