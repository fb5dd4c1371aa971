/*
 * Builds C# code activities for the create and update GraphQL mutations registered as
 * "cSharpCode". The generic base class does the shared mutation work, and this class supplies
 * BuildActivity, which fills a CSharpCodeActivityBuilder from the "data" argument. A new script is
 * set up with the incoming source first, then a fresh references set is built from the listed
 * assemblies.
 */
using GraphQL;
using GraphQL.Types;
using System.Linq;
using AlraLio.Domain.Activities.CSharpCode.Builder;
using AlraLio.Domain.Auth.Services;
using AlraLio.Dtos.Activities.CSharpCode;
using AlraLio.Host.Services.Activities.CSharpCode.Inputs;
using AlraLio.Host.Services.Activities.CSharpCode.Types;
using AlraLio.Host.Services.Activities.Generics;
using AlraLio.Host.Services.Activities.Generics.Attributes;
using AlraLio.Host.Services.Activities.Generics.Services;

namespace AlraLio.Host.Services.Activities.CSharpCode
{
    [ActivityMutation("cSharpCode", "Atividades de código C#.net")]

    internal class CSharpCodeActivityMutation :
        CreateAndUpdateActivityMutationWithTemplate<
            Domain.Activities.CSharpCode.Entities.CSharpCodeActivity,
            CSharpCodeActivityBuilder,
            CSharpCodeActivityType,
            CSharpCodeActivityInput>
    {
        public CSharpCodeActivityMutation(
            IActivityMutationServices<Domain.Activities.CSharpCode.Entities.CSharpCodeActivity,
            CSharpCodeActivityBuilder> services,
            IAuthContextAccessor authAccessor
        ) : base(services, authAccessor)
        {

        }

        protected override void BuildActivity(IResolveFieldContext<object> context, CSharpCodeActivityBuilder builder)
        {
            // Null is the default value when the "data" argument is absent.
            var input = context.GetArgument("data", (CSharpCodeActivityDto)null);
            builder.WithNewScript(script =>
            {
                script.WithSource(input.Script.Source);
                script.WithNewReferences(refs =>
                {
                    // Each incoming assembly becomes an AssemblyReference built from its Path and
                    // FullName, in the same order. If Script, References or Assemblies is missing,
                    // the null-conditionals pass a null list instead.
                    var assembliesReferences = input.Script?.References?.Assemblies?.Select(x => new Domain.Activities.CSharpCode.ValueObjects.AssemblyReference(x.Path, x.FullName))?.ToList();
                    refs.WithAssemblyReferences(assembliesReferences);
                });
            });
        }
    }
}
