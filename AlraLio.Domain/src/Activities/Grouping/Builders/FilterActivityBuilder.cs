/*
 * Fluent builder that sets the display-name, type, tag id, id and excluded-id lists in a
 * FilterActivity's Parameters. Each setter returns the same builder so calls can be chained.
 */
using System.Collections.Generic;
using System.Linq;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Grouping.Entities;

namespace AlraLio.Domain.Activities.Grouping.Builders
{
    public class FilterActivityBuilder : ActivityBuilder<FilterActivity>
    {
        public FilterActivityBuilder(IActivityBuilderServices<FilterActivity> builderServices) : base(builderServices)
        {
        }

        /// <summary>
        /// Each setter copies its argument with ToList(), so later changes to the caller's
        /// collection do not reach the activity. A null argument throws ArgumentNullException from
        /// ToList, and calling a setter again replaces the earlier list.
        /// </summary>
        public FilterActivityBuilder SetDisplayNameInParameter(IEnumerable<string> displayNameIn)
        {
            Instance.Parameters.DisplayNameIn = displayNameIn.ToList();

            return this;
        }

        public FilterActivityBuilder SetTypeInParameter(IEnumerable<string> typeIn)
        {
            Instance.Parameters.TypeIn = typeIn.ToList();

            return this;
        }

        public FilterActivityBuilder SetTagIdInParameter(IEnumerable<long> tagIdIn)
        {
            Instance.Parameters.TagIdIn = tagIdIn.ToList();

            return this;
        }

        public FilterActivityBuilder SetIdInParameter(IEnumerable<long> idIn)
        {
            Instance.Parameters.IdIn = idIn.ToList();

            return this;
        }

        public FilterActivityBuilder SetIdNotInParameter(IEnumerable<long> idNotIn)
        {
            Instance.Parameters.IdNotIn = idNotIn.ToList();

            return this;
        }
    }
}
