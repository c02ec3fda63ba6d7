// Stand-in for the maker's Serialization library: unzips a zipped result back into its object.
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;
using Model.Settings;

namespace Serialization
{
    public static class Client
    {
        public static T UnZipFile<T>(modZipClass zip)
        {
            using (var stream = new GZipStream(new MemoryStream(zip.ZipData), CompressionMode.Decompress))
                return (T)new BinaryFormatter().Deserialize(stream);
        }
    }
}
