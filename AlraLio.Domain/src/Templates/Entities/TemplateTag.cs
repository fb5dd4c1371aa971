/*
 * Links one Template to one Tag by holding both foreign keys and both navigations;
 * TemplateBuilder.AddTag fills all four.
 */
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Templates.Contracts;
using AlraLio.Domain.Tags.Contracts;
using AlraLio.Domain.Tags.Entities;

namespace AlraLio.Domain.Templates.Entities
{
    public class TemplateTag : Entity, ITemplateRelated, ITagRelated
    {
        public long TemplateId { get; set; }
        
        public virtual Template Template { get; set; }

        public long TagId { get; set; }

        public virtual Tag Tag { get; set; }
    }
}
