using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Polenter.ElvaVia.MenuItems
{
    /// <summary>
    /// Drawing helpers that put menu icons on the system menu colour.
    /// </summary>
    public static class BitmapTools
    {
        /// <summary>
        /// Vytvori na pozadi dane barvy bitmapu.
        /// IMPORTANT: Jedna se o kopii zdrojove bitmapy. Tato je ponechana zachovana, takze 
        /// ji je treba nasledne disposovat ve specifickem pripadu.
        /// </summary>
        public static Bitmap CreateBitmapWithBackground(Bitmap source, Brush backgroundBrush, Pen backgroundPen)
        {
            // The copy has the same size as the source. The caller owns both the returned copy and
            // the source, which MakeTransparent changes in place.
            Bitmap newBmp = new Bitmap(source.Width, source.Height);
            using (Graphics g = CreateGraphics(newBmp))
            {
                g.DrawRectangle(backgroundPen, new Rectangle(new Point(0, 0), newBmp.Size));
                g.FillRectangle(backgroundBrush, new Rectangle(new Point(0, 0), newBmp.Size));
                MakeTransparent(source);
                g.DrawImage(source, new Rectangle(new Point(0, 0), newBmp.Size));
                return newBmp;
            }
        }

        /// <summary>
        /// Creates a graphics object with HighQuality Settings.
        /// Have to be disposed!!!
        /// </summary>
        public static Graphics CreateGraphics(Bitmap bmp)
        {
            // The caller must dispose the returned Graphics.
            Graphics g2 = Graphics.FromImage(bmp);
            g2.CompositingQuality = CompositingQuality.HighQuality;
            g2.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g2.SmoothingMode = SmoothingMode.HighQuality;
            return g2;
        }

        public static void MakeTransparent(Bitmap bmp)
        {
            try
            {
                if (bmp != null && bmp.Width > 0 && bmp.Height > 0)
                {
                    // The top-left pixel sets the key colour, and every pixel of that colour
                    // becomes transparent. A null, empty or failing bitmap is left unchanged.
                    Color bmpCol = bmp.GetPixel(0, 0);
                    bmp.MakeTransparent(bmpCol);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
