/*
 * Builds Tag entities; WithName stores the Unicode-normalized name, which is the form TagManager
 * compares against when looking tags up.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Tags.Entities;

namespace AlraLio.Domain.Tags.Builders
{
    public class TagBuilder : EntityBuilder<Tag>
    {
        public TagBuilder(IEntityBuilderServices<Tag> services) : base(services)
        {
        }

        public TagBuilder WithName(string name)
        {
            this.Instance.Name = name.Normalize();

            return this;
        }
    }
}
