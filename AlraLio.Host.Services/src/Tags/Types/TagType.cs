/*
 * Maps a Tag to a GraphQL object exposing its Id as "id" and its Name.
 */
using GraphQL.Types;
using AlraLio.Domain.Tags.Entities;

namespace AlraLio.Host.Services.Tags.Types
{
    public class TagType : ObjectGraphType<Tag>
    {
        public TagType()
        {
            Field<IdGraphType>("id")
                .Resolve(x => x.Source.Id);

            Field(x => x.Name);
        }
    }
}
