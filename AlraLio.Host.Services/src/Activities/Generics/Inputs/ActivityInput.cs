/*
 * Declares the base GraphQL input type for activity DTOs. Description and Version are nullable,
 * and three lists of custom parameter, resource dependency and resource provider inputs are added
 * for subclasses to share.
 */
using GraphQL;
using GraphQL.Types;
using System;
using AlraLio.Dtos.Activities.Generics;

namespace AlraLio.Host.Services.Activities.Generics.Inputs
{
    public abstract class ActivityInput<T> : InputObjectGraphType<T>
        where T : ActivityDto
    {
        protected ActivityInput()
        {
            // Nullable in the schema, so checks that this is present elsewhere must happen outside
            // the input type.
            Field(x => x.Description, nullable: true).Description("Opcional apenas em cadastro de templates.");
            Field(x => x.Version, nullable: true);

            // The list fields are named explicitly; each list may be omitted, which the builder
            // extensions handle as empty.
            Field<ListGraphType<CustomParameterInput>>("CustomParameters");
            Field<ListGraphType<CustomResourceDependencyInput>>("CustomResourceDependency");
            Field<ListGraphType<CustomResourceProviderInput>>("CustomResourceProvider");
        }
    }
}
