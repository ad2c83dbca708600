/*
 * Generic XmlSerializer wrapper that reads and writes one object per file or stream.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Polenter.ElvaVia.Storage
{
    public class XmlStorage
    {
        public T Load<T>(string filename) where T : new()
        {
			// A missing file gives default(T), which is null for reference types, instead of an
			// exception.
			if (!File.Exists(filename))
			{
				return default(T);
			}

			using (var fs = new FileStream(filename, FileMode.Open))
			{
				return Load<T>(fs);
			}
        }

        public T Load<T>(Stream fs) where T : new()
        {
            var serializer = new XmlSerializer(typeof (T));
            // A document containing a DTD is rejected with an exception, and no external resources
            // are resolved; the caller keeps ownership of the stream, which stays open.
            var settings = new XmlReaderSettings
                               {
                                   DtdProcessing = DtdProcessing.Prohibit,
                                   XmlResolver = null
                               };
            using (var reader = XmlReader.Create(fs, settings))
            {
                var data = serializer.Deserialize(reader);
                return (T) data;
            }
        }

        public void Store<T>(T data, string filename) where T : new()
        {
            // FileMode.Create truncates an existing file, so its old content is fully replaced.
            using (var fs = new FileStream(filename, FileMode.Create))
            {
                Store<T>(data, fs);
            }
        }

        public void Store<T>(T data, Stream fs) where T : new()
        {
            var serializer = new XmlSerializer(typeof (T));
            serializer.Serialize(fs, data);
        }
    }
}
