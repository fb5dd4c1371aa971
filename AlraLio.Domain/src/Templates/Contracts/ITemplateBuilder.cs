/*
 * Converts between a data builder and a Template: ToTemplate returns a TemplateBuilder, alone or
 * from a given one, and FromTemplate returns a builder of T.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Templates.Builders;
using AlraLio.Domain.Templates.Entities;

namespace AlraLio.Domain.Templates.Contracts
{
    public interface ITemplateBuilder<T>
    {
        TemplateBuilder ToTemplate();
        TemplateBuilder ToTemplate(TemplateBuilder template);
        IBuilder<T> FromTemplate(Template template);
    }
}
