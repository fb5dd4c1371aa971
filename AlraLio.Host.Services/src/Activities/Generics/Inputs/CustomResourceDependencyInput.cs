/*
 * Maps a resource dependency input onto its DTO; ResourceId is a required GraphQL ID and goes
 * straight into the builder.
 */
using GraphQL;
using GraphQL.Types;
using AlraLio.Dtos.Activities.Generics;

namespace AlraLio.Host.Services.Activities.Generics.Inputs
{
    internal class CustomResourceDependencyInput : InputObjectGraphType<CustomResourceDependencyDto>
    {
        public CustomResourceDependencyInput()
        {
            Field(x => x.Required);
            Field<NonNullGraphType<IdGraphType>>().Name("ResourceId");
        }
    }
}
