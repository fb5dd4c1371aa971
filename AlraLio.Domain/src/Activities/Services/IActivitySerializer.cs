/*
 * Serializes activities to strings and back. The non-generic Deserialize returns the base Activity
 * type.
 */
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Domain.Activities.Services
{
    public interface IActivitySerializer
    {
        string Serialize<T>(T instance) where T : Activity;
        T Deserialize<T>(string serial) where T : Activity;
        Activity Deserialize(string serial);
    }
}
