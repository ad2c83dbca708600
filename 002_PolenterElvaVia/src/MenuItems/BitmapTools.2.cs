/*
 * Helpers that prepare menu bitmaps: a shared high-quality Graphics setup, and compositing of an
 * icon over a background with the icon's corner colour keyed out as transparent.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Polenter.ElvaVia.MenuItems
{
    public static class BitmapTools
    {
        public static Bitmap CreateBitmapWithBackground(Bitmap source, Brush backgroundBrush, Pen backgroundPen)
        {
            // Returns a new bitmap of the source's size, which the caller owns; MakeTransparent
            // alters the source in place before it is drawn over the filled background.
            var b = new Bitmap(source.Width, source.Height);
            using (Graphics g = CreateGraphics(b))
            {
                g.DrawRectangle(backgroundPen, new Rectangle(new Point(), b.Size));
                g.FillRectangle(backgroundBrush, new Rectangle(new Point(), b.Size));

                MakeTransparent(source);
                g.DrawImage(source, new Rectangle(new Point(), b.Size));

                return b;
            }
        }

        public static Graphics CreateGraphics(Bitmap bmp)
        {
            Graphics result = Graphics.FromImage(bmp);
            result.CompositingQuality = CompositingQuality.HighQuality;
            result.InterpolationMode = InterpolationMode.HighQualityBicubic;
            result.SmoothingMode = SmoothingMode.HighQuality;
            return result;
        }

        public static void MakeTransparent(Bitmap bmp)
        {
            try
            {
                if (bmp != null && bmp.Width > 0 && bmp.Height > 0)
                {
                    // The top-left pixel's colour is taken as the key colour; errors are
                    // swallowed, so a bitmap that cannot be keyed is simply drawn as it is.
                    Color transparentColor = bmp.GetPixel(0, 0);
                    bmp.MakeTransparent(transparentColor);
                }
            }
            catch (Exception)
            {               
            }
        }
    }
}
