/*
 * Maps a resource provider input; ResourceId is optional, and when it is left out the builder uses
 * ResourceName and Alias instead.
 */
using GraphQL;
using GraphQL.Types;
using AlraLio.Dtos.Activities.Generics;

namespace AlraLio.Host.Services.Activities.Generics.Inputs
{
    internal class CustomResourceProviderInput : InputObjectGraphType<CustomResourceProviderDto>
    {
        public CustomResourceProviderInput()
        {
            Field(x => x.Alias, nullable: true);
            Field<IdGraphType>().Name("ResourceId");
            Field(x => x.ResourceName, nullable: true);
        }
    }
}
