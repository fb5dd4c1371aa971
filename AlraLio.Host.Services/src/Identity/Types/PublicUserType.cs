/*
 * Exposes a User to GraphQL with only its id and display name, so no other user data appears in
 * this type's schema.
 */
using GraphQL.Types;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Providers.GraphQL;

namespace AlraLio.Host.Services.Identity.Types
{
    public class PublicUserType : ObjectGraphType<User>
    {
        public PublicUserType()
        {
            Field<IdGraphType>()
                .Name("id")
                .Resolve(x => x.Source.Id);

            Field(x => x.DisplayName);
        }
    }
}
