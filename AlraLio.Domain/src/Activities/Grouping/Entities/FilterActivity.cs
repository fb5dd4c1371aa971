/*
 * Declares the "Grouping.Filter" activity type, which starts with new default parameters and has a
 * result that only code in the same assembly can set.
 */
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Grouping.ValueObjects;
using AlraLio.Engine.Activities.Meta;

namespace AlraLio.Domain.Activities.Grouping.Entities
{
    [ActivityType("Grouping.Filter", "Filtro de atividades")]
    public class FilterActivity : Activity
    {
        public FilterParameters Parameters { get; set; } = new FilterParameters();
        public FilterResult Result { get; internal set; }
    }
}
