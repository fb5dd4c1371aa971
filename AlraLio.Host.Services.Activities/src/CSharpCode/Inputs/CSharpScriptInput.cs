/*
 * GraphQL input for a script. Source is declared non-null from the DTO property, while References
 * is optional and uses CSharpScriptReferencesInput.
 */
using GraphQL.Types;
using AlraLio.Dtos.Activities.CSharpCode;

namespace AlraLio.Host.Services.Activities.CSharpCode.Inputs
{
    public class CSharpScriptInput : InputObjectGraphType<CSharpScriptDto>
    {
        public CSharpScriptInput()
        {
            this.Field(x => x.Source);
            this.Field<CSharpScriptReferencesInput>("References");
        }
    }
}
