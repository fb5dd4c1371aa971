/*
 * Generic GraphQL object for a template paired with data: the template fields are read from the
 * pair's Template, and "data" resolves through the TType graph type.
 */
using GraphQL.Types;
using System.Collections.Generic;
using AlraLio.Domain.Templates.Entities;
using AlraLio.Domain.Templates.ValueObjects;

namespace AlraLio.Host.Services.Templates.Types
{
    class TemplateType<T, TType> : ObjectGraphType<TemplateDataPair<T>>
        where TType : GraphType
    {
        public TemplateType()
        {
            // Each closed type needs its own schema name; with a TType named FooType the name
            // becomes TemplateOfFooTypeType.
            Name = $"TemplateOf{typeof(TType).Name}Type";

            Field<StringGraphType>("displayName")
                .Resolve(x => x.Source.Template.DisplayName);

            Field<IdGraphType>("id")
                .Resolve(x => x.Source.Template.Id);

            Field<ListGraphType<TemplateUserGroupPermissionsType>, IEnumerable<TemplateUserGroupPermissions>>
                ("userGroupPermissions")
                .Resolve(x => x.Source.Template.UserGroupPermissions);

            Field<TType, T>
                ("data")
                .Resolve(x => x.Source.Data);
        }
    }
}
