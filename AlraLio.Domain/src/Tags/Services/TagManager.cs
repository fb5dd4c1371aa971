/*
 * Finds a tag by name, or creates one through the base manager's builder when none is found.
 */
using System.Threading.Tasks;

using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Tags.Builders;
using AlraLio.Domain.Tags.Entities;

namespace AlraLio.Domain.Tags.Services
{
    public class TagManager : Manager<Tag, TagBuilder>, ITagManager
    {
        public TagManager(IManagerServices<Tag, TagBuilder> services) : base(services)
        {
        }

        public async Task<Tag> GetOrCreateAsync(string tagName)
        {
            // Both sides use Form C normalization, so a name typed as 'e' plus a combining accent
            // finds a tag stored with the precomposed 'é'.
            var tag = await base.Repository.FirstOrDefaultAsync(x => x.Name == tagName.Normalize());

            if(tag == null)
            {
                tag = base.Create(a => a.WithName(tagName));
            }

            return tag;
        }
    }
}
