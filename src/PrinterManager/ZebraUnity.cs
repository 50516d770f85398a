/*
 * Packs a bitmap into the ASCII hex rows of a ZPL graphic, giving the bytes per row and the row
 * count through the out parameters. The returned array always holds 2 × width × height characters.
 */
using System.Drawing;
using System.Text;

namespace PrinterManager.ZPL
{
    public static class ZebraUnity
    {
        /// <summary>
        /// 图像转为ZPL十六进制点阵：每行 width 字节（8点一字节，高位在左，1=黑），共 height 行，
        /// 每字节写成两位大写十六进制字符。
        /// </summary>
        public static byte[] BitmapToHex(Bitmap bitmap, out int width, out int height)
        {
            // Rounds up to whole bytes: a 10-pixel-wide image gives 2 bytes per row, with the last
            // 6 bits left at 0, which is white.
            width = (bitmap.Width + 7) / 8;
            height = bitmap.Height;
            StringBuilder sb = new StringBuilder(width * height * 2);
            for (int y = 0; y < height; y++)
            {
                for (int byteIndex = 0; byteIndex < width; byteIndex++)
                {
                    int value = 0;
                    for (int bit = 0; bit < 8; bit++)
                    {
                        int x = byteIndex * 8 + bit;
                        if (x >= bitmap.Width) continue;
                        // Pure red has a luma of 76 and prints; pure green has 149 and stays
                        // white.
                        Color c = bitmap.GetPixel(x, y);
                        // A dark, not transparent pixel prints as a dot.
                        if (c.A > 127 && (c.R * 299 + c.G * 587 + c.B * 114) / 1000 < 128)
                            value |= 0x80 >> bit;
                    }
                    // A value of 0xA0, with the first and third dots black, is written as "A0".
                    sb.Append(value.ToString("X2"));
                }
            }
            return Encoding.ASCII.GetBytes(sb.ToString());
        }
    }
}
