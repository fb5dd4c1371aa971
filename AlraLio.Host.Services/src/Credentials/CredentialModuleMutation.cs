/*
 * Builds the GraphQL mutation group for credentials. A "credential" field takes an id, checks that
 * the current user has access to that credential, and hands the id down as the source of the
 * nested delete mutation. Alongside it, one field is added for each concrete type found by
 * scanning loaded assemblies for the credential mutation meta attribute. The scan runs once per
 * process and is shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AlraLio.Domain.Credentials.Entities;
using AlraLio.Domain.Identity.Services;
using GraphQL;
using GraphQL.Types;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Auth.Entities;
using AlraLio.Host.Services.Credentials.Attributes;

namespace AlraLio.Host.Services.Credentials
{
    internal class CredentialModuleMutation : ObjectGraphType
    {
        /// <summary>
        /// Lazy with its default mode runs the factory only once, even when first touched from
        /// several threads, so assemblies loaded after that first access are never picked up.
        /// </summary>
        static Lazy<IEnumerable<(Type queryType, string name, string description)>> _mutations =
            new Lazy<IEnumerable<(Type queryType, string name, string description)>>(() =>
            {
                var definitions = new List<(Type queryType, string name, string description)>();

                // Only assemblies whose full name starts with "AlraLio" are scanned, since nameof
                // yields that identifier as text.
                AppDomain.CurrentDomain.GetAssemblies()
                    .Where(x => x.FullName.StartsWith(nameof(AlraLio)))
                    .SelectMany(x => x.GetTypes())
                    .Where(x => HasAttributeAndIsConcrete(x))
                    .ToList().ForEach(mutationType =>
                    {
                        var attribute = mutationType.GetCustomAttribute<CredentialMutationMetaAttribute>();
                        // Field names get a "Credential" suffix unless they already end with it,
                        // case-sensitively: "foo" becomes "fooCredential", while "fooCredential"
                        // stays as is.
                        definitions.Add((
                            mutationType, 
                            attribute.FieldName.EndsWith("Credential") ? attribute.FieldName : attribute.FieldName + "Credential", 
                            attribute.Description));
                    });

                return definitions;
            });

        /// <summary>
        /// This GetCustomAttribute overload also finds inherited attributes, so concrete subclasses
        /// of an attributed type qualify as well.
        /// </summary>
        internal static bool HasAttributeAndIsConcrete(Type t)
            => !t.IsAbstract && t.GetCustomAttribute<CredentialMutationMetaAttribute>() != null;
        
        public CredentialModuleMutation(IEntityAccessControl<Credential, CredentialUserGroupPermissions> accessControl)
        {
            // The id argument is nullable, so a missing id reaches the access check as 0.
            Field<CredentialMutation>()
                .Name("credential")
                .Description("Alterações em uma credencial")
                .Argument<IdGraphType>("id", "Identificador da credencial")
                .ResolveAsync(async context =>
                {
                    var id = context.GetArgument<long>("id");
                    // This check must pass before the id becomes the source of the delete
                    // mutation; if it throws, no nested field runs.
                    await accessControl.CheckCurrentUserHasAccessAsync(id);
                    return id;
                });

            foreach (var (type, name, description) in _mutations.Value)
            {
                // Each discovered field has no arguments and hands its own source through
                // unchanged to the nested type.
                Field(type, name, description, null, context => context.Source);
            }
        }
    }
}
