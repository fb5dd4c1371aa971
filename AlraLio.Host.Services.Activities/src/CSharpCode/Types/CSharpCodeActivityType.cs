/*
 * GraphQL output type for C# code activities, built on CodeActivityType with the shared activity
 * services and loader, and adding a Script field.
 */
using GraphQL.Types;
using AlraLio.Host.Services.Activities.Code.Types;
using AlraLio.Host.Services.Activities.Generics.DataLoader;
using AlraLio.Host.Services.Activities.Generics.Services;

namespace AlraLio.Host.Services.Activities.CSharpCode.Types
{
    internal class CSharpCodeActivityType : CodeActivityType<Domain.Activities.CSharpCode.Entities.CSharpCodeActivity>
    {
        public CSharpCodeActivityType(
            IActivityTypeServices<Domain.Activities.CSharpCode.Entities.CSharpCodeActivity> services,
            IActivityLoader activityLoader) : base(services, activityLoader)
        {
            // The source object is cast to CodeActivity<CSharpScript> to read its Script. The
            // field name comes from nameof, so renaming the entity property renames the GraphQL
            // field.
            Field<CSharpScriptType>()
                .Name(nameof(Domain.Activities.CSharpCode.Entities.CSharpCodeActivity.Script))
                .Resolve(x => ((Domain.Activities.Code.Entities.CodeActivity<Domain.Activities.CSharpCode.ValueObjects.CSharpScript>)x.Source).Script);

        }
    }
}
