/*
 * Wraps DataContractJsonSerializer in both directions. Parse reads an object of type T from a
 * stream, and constructJsonString writes an object to memory and returns the bytes decoded as
 * UTF-8.
 */
using System.Linq;
using System.Text;
using System.Runtime.Serialization.Json;
using System.IO;

namespace SuiShouYi
{
    static class JsonParse
    {
        public static T Parse<T>(Stream stream)
        {
            return _parse<T>(stream);
        }

        static T _parse<T>(Stream stream)
        {
            var ser = new DataContractJsonSerializer(typeof(T));
            return (T)ser.ReadObject(stream);
        }

        public static string constructJsonString(object jsonObject)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // The serializer is built from the object's runtime type, not a declared type, so
                // that type's own members are written.
                var ser = new DataContractJsonSerializer(jsonObject.GetType());
                ser.WriteObject(memoryStream, jsonObject);
                byte[] json = memoryStream.ToArray();
                return Encoding.UTF8.GetString(json, 0, json.Length);
            }
        }
    }
}
