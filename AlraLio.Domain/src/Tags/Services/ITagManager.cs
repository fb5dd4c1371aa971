/*
 * Tag manager on the generic IManager base, adding an asynchronous get-or-create by tag name.
 */
using System.Threading.Tasks;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Tags.Builders;
using AlraLio.Domain.Tags.Entities;

namespace AlraLio.Domain.Tags.Services
{
    public interface ITagManager : IManager<Tag, TagBuilder>
    {
        Task<Tag> GetOrCreateAsync(string tagName);
    }
}
