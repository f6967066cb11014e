/*
 * Contract for turning an object into a string and back again.
 */
namespace Pridavex.VSA2.AppServices.Serialization
{
    public interface ISerializer
    {
        object Deserialize(string serializedObject);
        string Serialize(object objectToSerialize);
    }
}
