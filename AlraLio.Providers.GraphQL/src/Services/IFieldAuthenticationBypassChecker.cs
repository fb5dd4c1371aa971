/*
 * Contract the authentication middleware uses to ask whether a field may resolve without
 * authentication.
 */
using GraphQL;

namespace AlraLio.Providers.GraphQL.Services
{
    public interface IFieldAuthenticationBypassChecker
    {
        bool CanBypass(IResolveFieldContext fieldContext);
    }
}
