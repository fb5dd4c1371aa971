/*
 * Carries a value of any type together with a Template; both properties are settable.
 */
using AlraLio.Domain.Templates.Entities;

namespace AlraLio.Domain.Templates.ValueObjects
{
    public class TemplateDataPair<T>
    {
        public T Data { get; set; }

        public Template Template { get; set; }
    }
}
