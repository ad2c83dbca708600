/*
 * Turns embedded resources and files into Bitmaps. Resource images come from this assembly's
 * manifest. For file images, IconProvider gets the full filename for .exe files and only the
 * extension for any other file.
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
			using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
			{
				using (Bitmap bmp = new Bitmap(stream))
				{
					// A Bitmap built on a stream needs that stream open for its whole life, so a
					// copy is returned and the stream can be closed.
					Bitmap copy = new Bitmap(bmp);
					return copy;
				}
			}
		}

		public Bitmap GetFileBitmap(string filename)
		{
			string extension = Path.GetExtension(filename);

			Icon icon = null;

			IconProvider provider = new IconProvider();

			if (isBinaryFile(extension))
			{
				// It's a bit more complicate. Use the utility
				if (!File.Exists(filename))
				{ return null; }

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

			// The bitmap does not depend on the icon, so the icon can be disposed; the caller owns
			// the returned Bitmap.
			Bitmap iconBitmap = icon.ToBitmap();
			icon.Dispose();

			return iconBitmap;
		}

		private static bool isBinaryFile(string fileExtension)
		{
			bool result = StringComparer.CurrentCultureIgnoreCase.Compare(fileExtension, ".exe") == 0;

			return result;
		}
	}
}
