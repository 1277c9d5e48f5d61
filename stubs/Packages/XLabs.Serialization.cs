// Stand-in for XLabs.Serialization (not served by any registry): the byte and JSON serializers
// hand on to Newtonsoft.Json.
using System;
using System.Text;
using Newtonsoft.Json;

namespace XLabs.Serialization
{
    public interface IByteSerializer
    {
        byte[] SerializeToBytes<T>(T obj);

        T DeserializeFromBytes<T>(byte[] data);
    }

    public interface IJsonSerializer : IByteSerializer
    {
        string SerializeToString<T>(T obj);

        T DeserializeFromString<T>(string data);
    }

    /// <summary>JSON text with type names, so objects stored as object come back as their own type.</summary>
    public class JsonSerializer : IJsonSerializer
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto
        };

        public string SerializeToString<T>(T obj) => JsonConvert.SerializeObject(obj, typeof(T), Settings);

        public T DeserializeFromString<T>(string data) => JsonConvert.DeserializeObject<T>(data, Settings);

        public byte[] SerializeToBytes<T>(T obj) => Encoding.UTF8.GetBytes(SerializeToString(obj));

        public T DeserializeFromBytes<T>(byte[] data) => DeserializeFromString<T>(Encoding.UTF8.GetString(data));
    }
}
