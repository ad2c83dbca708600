/*
 * Provides generic XmlSerializer helpers that read or write an object of type T to a file or a
 * stream.
 */
using System.IO;
using System.Xml.Serialization;

namespace Polenter.ElvaVia.Storage
{
	public class XmlStorage
	{
		public T Load<T>(string filename) where T : new()
		{
			if (!File.Exists(filename))
			{
				// A missing file gives default(T), which is null for class types.
				return default(T);
			}

			using (FileStream stream = new FileStream(filename, FileMode.Open))
			{
				return Load<T>(stream);
			}
		}

		public T Load<T>(Stream fs) where T : new()
		{
			XmlSerializer serializer = new XmlSerializer(typeof(T));
			object result = serializer.Deserialize(fs);

			return (T)result;
		}

		public void Store<T>(T data, string filename) where T : new()
		{
			// FileMode.Create replaces any existing file, so each store writes the whole content
			// again.
			using (FileStream stream = new FileStream(filename, FileMode.Create))
			{
				Store(data, stream);
			}
		}

		public void Store<T>(T data, Stream fs) where T : new()
		{
			XmlSerializer serializer = new XmlSerializer(typeof(T));
			serializer.Serialize(fs, data);
		}
	}
}
