/*
 * Produces Bitmaps either from images embedded in this assembly or from an icon that IconProvider
 * returns for a file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using Polenter.FileExtensionTools;

namespace Polenter.ElvaVia.Icons
{
    public class BitmapExtractor
    {
        public Bitmap GetResourceBitmap(string resourceName)
        {
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            using (var resource = new Bitmap(stream))
            {
                // The copy owns its own pixels, so it stays valid after the using blocks dispose
                // the source bitmap and its resource stream.
                var result=new Bitmap(resource);
                return result;
            }
        }

        public Bitmap GetFileBitmap(string filename)
        {
            var extension = Path.GetExtension(filename);
            Icon icon=null;
            var provider=new IconProvider();
            // Only ".exe" (in any letter case) is looked up by its full filename and must
            // therefore exist; every other file is looked up by extension alone and need not
            // exist.
            if(isBinaryFile(extension))
            {
                if (!File.Exists(filename))
                {
                    return null;
                }
                icon = provider.GetIconFromFile(filename);
            }
            else
            {
                icon = provider.GetIconFromFileExtension(extension);
            }
            if (icon == null)
            {
                return null;
            }
            // The icon is disposed once it has been copied into a bitmap; the caller owns the
            // returned bitmap.
            var bitmap = icon.ToBitmap();
            icon.Dispose();
            return bitmap;
        }

        private static bool isBinaryFile(string fileExtension)
        {
            var result= StringComparer.CurrentCultureIgnoreCase.Compare(fileExtension, ".exe") == 0;
            return result;

        }
    }
}
