/*
 * Contract for entities tied to one template by ID and navigation property.
 */
using AlraLio.Domain.Templates.Entities;

namespace AlraLio.Domain.Templates.Contracts
{
    public interface ITemplateRelated
    {
        long TemplateId { get; set; }
        Template Template { get; set; }
    }
}
