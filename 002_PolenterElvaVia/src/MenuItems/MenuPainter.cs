/*
 * Owner-draws the context menu entries. Measuring sets each item's height to the system menu
 * height and its width to the caption width plus room for the icon. Drawing picks an icon by verb:
 * embedded bitmaps for the root and folder items, the file's own icon taken from its path for file
 * items, and nothing at all for other verbs. Pixel offsets differ between XP and later systems.
 */
using System.Drawing;
using System.Windows.Forms;
using LogicNP.EZShellExtensions;
using Polenter.ElvaVia.Icons;

namespace Polenter.ElvaVia.MenuItems
{
    public class MenuPainter
    {
        #region Public Methods

        public void DrawMenuItem(EZSDrawItemEventArgs e)
        {
            // Only these three verbs are painted here; other items get no background, icon or text
            // from this method.
            if (e.MenuItem.Verb == Constants.RootItemVerb)
            {
                DrawIconForMenuItem(e, "Polenter.ElvaVia.Bitmaps.Annotation_New.bmp", false);
                return;
            }

            if (e.MenuItem.Verb == Constants.FolderVerb)
            {
                DrawIconForMenuItem(e, "Polenter.ElvaVia.Bitmaps.folder_closed4.bmp", false);
                return;
            }

            if (e.MenuItem.Verb == Constants.FileVerb)
            {
                // The Tag is the file path set when the favorite entry was built.
                string path = (string) e.MenuItem.Tag;
                DrawIconForMenuItem(e, path, true);
            }
        }

        public void MeasureMenuItem(EZSMeasureItemEventArgs e)
        {
            e.ItemHeight = SystemInformation.MenuHeight;
            // 18 pixels cover the 14-pixel icon at x=1 plus a margin; a caption 100 pixels wide
            // gives an item 118 pixels wide.
            e.ItemWidth = 18 + (int) e.Graphics.MeasureString(e.MenuItem.Caption, SystemInformation.MenuFont).Width;
        }

        /// <summary>
        /// Laoduje bitmapu z resources
        /// </summary>
        /// <param name="resourceName">nazev resource</param>
        private static Bitmap loadBitmapFromResource(string resourceName)
        {
            try
            {
                // Any load failure returns null, so the item is drawn with text only.
                BitmapExtractor extractor = new BitmapExtractor();
                Bitmap bmp = extractor.GetResourceBitmap(resourceName);
                return bmp;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Laoduje bitmapu z filename
        /// </summary>
        /// <param name="filename">jmeno existujiciho souboru, ze ktereho budeme tahat ikonu</param>
        private static Bitmap loadBitmapFromFilename(string filename)
        {
            try
            {
                BitmapExtractor extractor = new BitmapExtractor();
                Bitmap bmp = extractor.GetFileBitmap(filename);
                return bmp;
            }
            catch
            {
                return null;
            }
        }

        private void DrawIconForMenuItem(EZSDrawItemEventArgs e, string filename, bool bitmapFromFileSystem)
        {
            // Background, icon, text and focus rectangle are drawn in that order, each layer over
            // the one before.
            e.DrawBackground();

            int top = e.Bounds.Top;

            //********************** Image ***************************

            Bitmap bmp;

            if (!bitmapFromFileSystem)
            {
                bmp = loadBitmapFromResource(filename);
            }
            else
            {
                bmp = loadBitmapFromFilename(filename);
            }

            if (bmp != null)
            {
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                // The icon is scaled to 14x14 and disposed at once, since it is loaded fresh on
                // every draw.
                e.Graphics.DrawImage(bmp, 1, top + getTopImageOffset(), 14, 14);
                bmp.Dispose();
            }

            //********************** Text ***************************
            float left = getLeftMargin();
            // e.ForeColor carries the state colour, so highlighted items get the matching text
            // colour.
            Brush foreBrush = new SolidBrush(e.ForeColor);


            e.Graphics.DrawString(e.MenuItem.Caption, SystemInformation.MenuFont, foreBrush, left, top + getTopTextOffset());
            foreBrush.Dispose();

            e.DrawFocusRectangle();
        }

        private float getLeftMargin()
        {
            // XP ma jine odsazeni nez novejsi systemy
            if (System.Environment.OSVersion.Version.Major > 5)
            {
                // Major version above 5 means Vista or later; XP reports 5.
                return 17;
            }
            return 15;
        }

        private int getTopTextOffset()
        {
            // XP ma jine odsazeni nez novejsi systemy
            if (System.Environment.OSVersion.Version.Major > 5)
            {
                // vista
                return 0;
            }
            // XP draws the text two pixels lower than later systems.
            return 2;
        }

        private int getTopImageOffset()
        {
            // XP ma jine odsazeni nez novejsi systemy
            if (System.Environment.OSVersion.Version.Major > 5)
            {
                // vista
                return 1;
            }
            // XP puts the icon two pixels below the item top, later systems one.
            return 2;
        }
        #endregion
    }
}
