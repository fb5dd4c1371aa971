/*
 * Turns objects into JSON text and back, and converts an object to T.
 */
namespace AlraLio.Core.Serialization
{
    public interface IJsonSerializer
    {
        string Serialize(object value);
        T Deserialize<T>(string content);
        T Convert<T>(object value);
    }
}
