/*
 * Measures and owner-draws the Favorites root item and the favorite file and folder entries. Each
 * drawn item gets the system background, a 14×14 icon loaded from an embedded resource or from the
 * file named in the item's Tag, its caption in the menu font, and a focus rectangle. The offsets
 * depend on whether the Windows major version is above 5.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using LogicNP.EZShellExtensions;
using Polenter.ElvaVia.Icons;

namespace Polenter.ElvaVia.MenuItems
{
	public class MenuPainter
	{
	    public void DrawMenuItem(EZSDrawItemEventArgs e)
		{
            // Only the root, Folder and File verbs are painted; this method draws nothing for
            // other verbs.
            if (e.MenuItem.Verb == Constants.RootItemVerb)
			{
                DrawIconForMenuItem(e, "Polenter.ElvaVia.Bitmaps.Annotation_New.bmp", false);
				return;
			}
            if (e.MenuItem.Verb == Constants.FolderVerb)
            {
                DrawIconForMenuItem(e, @"Polenter.ElvaVia.Bitmaps.folder_closed4.bmp", false);
                return;
            }
            if (e.MenuItem.Verb == Constants.FileVerb)
			{
			    var filename = (string)e.MenuItem.Tag;
                DrawIconForMenuItem(e, filename, true);               
                return;
			}
		}

        public void MeasureMenuItem(EZSMeasureItemEventArgs e)
        {
            e.ItemHeight = SystemInformation.MenuHeight;
            // The width reserves 18 pixels for the icon column plus the caption width truncated to
            // int, so a caption measuring 80.6 gives 98.
            e.ItemWidth = 18 + (int) e.Graphics.MeasureString(e.MenuItem.Caption, SystemInformation.MenuFont).Width;
        }

	    private static Bitmap loadBitmapFromResource(string resourceName)
        {
            // Load failures return null, so the item is drawn with text only.
            try
            {
                BitmapExtractor extractor = new BitmapExtractor();
                Bitmap bitmap = extractor.GetResourceBitmap(resourceName);
                return bitmap;
            }
            catch
            {
                return null;
            }
        }

        private static Bitmap loadBitmapFromFilename(string filename)
        {
            try
            {
                BitmapExtractor extractor = new BitmapExtractor();
                Bitmap bitmap = extractor.GetFileBitmap(filename);
                return bitmap;
            }
            catch 
            {
                return null;
            }
        }


		private void DrawIconForMenuItem(EZSDrawItemEventArgs e, string filename, bool bitmapFromFileSystem)
		{			
            e.DrawBackground();
            int top = e.Bounds.Top;
            Bitmap bitmap;
		    if (!bitmapFromFileSystem)
            {
                bitmap = loadBitmapFromResource(filename);
		    }
		    else
		    {
		        bitmap = loadBitmapFromFilename(filename);
		    }
		
			// The bitmap is drawn at x 1, scaled to 14×14, and disposed right after.
			if (bitmap != null)
			{
                e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                e.Graphics.DrawImage(bitmap, 1, top + getTopImageOffset(), 14, 14);
                bitmap.Dispose();
			}

            float x = getLeftMargin();
            var brush = new SolidBrush(e.ForeColor);
            e.Graphics.DrawString(e.MenuItem.Caption, SystemInformation.MenuFont, brush, x, top + getTopTextOffset());
            brush.Dispose();
            e.DrawFocusRectangle();
		}

        private static float getLeftMargin()
        {
            // A major version above 5 selects the newer layout: text at 17 pixels with no vertical
            // offset and the icon 1 pixel down. Otherwise the values are 15, 2 and 2.
            if (Environment.OSVersion.Version.Major > 5) return 17F;
            return 15F;
        }

        private static int getTopTextOffset() 
        {
            if (Environment.OSVersion.Version.Major > 5) return 0;
            return 2;
        }

        private static int getTopImageOffset()
        {
            if (Environment.OSVersion.Version.Major > 5) return 1;
            return 2;
        }
	}
}
