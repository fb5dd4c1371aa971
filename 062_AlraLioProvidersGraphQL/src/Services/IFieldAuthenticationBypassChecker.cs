using GraphQL.Types;

namespace AlraLio.Providers.GraphQL.Services
{
    public interface IFieldAuthenticationBypassChecker
    {
        bool CanBypass(ResolveFieldContext fieldContext);
    }
}
