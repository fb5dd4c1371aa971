/*
 * Read access to a parsed GraphQL reply and its errors.
 */
namespace AlraLio.Engine.GraphQL
{
    public interface IGraphQLResponseResource
    {
        object Data { get; }
        T GetValue<T>(string path);
        bool HasErrors();
    }
}
