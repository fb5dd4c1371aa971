/*
 * Exposes C# code activities for GraphQL reading under the name "cSharpCode". All query behaviour
 * comes from the generic ActivityQueryWithTemplates base, parameterised with the
 * CSharpCodeActivity entity and CSharpCodeActivityType, and the services are passed straight
 * through.
 */
using AlraLio.Host.Services.Activities.CSharpCode.Types;
using AlraLio.Host.Services.Activities.Generics;
using AlraLio.Host.Services.Activities.Generics.Attributes;
using AlraLio.Host.Services.Activities.Generics.Services;

namespace AlraLio.Host.Services.Activities.CSharpCode
{
    [ActivityQuery("cSharpCode", "Atividade de código C#.NET")]
    internal class CSharpCodeActivityQuery : ActivityQueryWithTemplates<Domain.Activities.CSharpCode.Entities.CSharpCodeActivity, CSharpCodeActivityType>
    {
        public CSharpCodeActivityQuery(IActivityQueryServices<Domain.Activities.CSharpCode.Entities.CSharpCodeActivity> services) : base(services)
        {

        }
    }
}
