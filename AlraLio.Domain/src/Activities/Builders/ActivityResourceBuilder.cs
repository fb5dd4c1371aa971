/*
 * Fills an ActivityResource's name, display name, description, header link and member list through
 * chained setters on the base builder's Instance. Members can be replaced as a whole with
 * SetMembers or ClearMembers, or appended one at a time with AddMember. AddMember creates the list
 * if it is missing, so either path can come first.
 */
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.ValueObjects;

namespace AlraLio.Domain.Activities.Builders
{
    public class ActivityResourceBuilder : EntityBuilder<ActivityResource>
    {
        public ActivityResourceBuilder(IEntityBuilderServices<ActivityResource> services) : base(services)
        {
        }

        public ActivityResourceBuilder SetName(string name)
        {
            Instance.Name = name;

            return this;
        }

        public ActivityResourceBuilder SetDisplayName(string displayName)
        {
            Instance.DisplayName = displayName;

            return this;
        }
        
        public ActivityResourceBuilder SetDescription(string description)
        {
            Instance.Description = description;

            return this;
        }

        public ActivityResourceBuilder ClearMembers()
        {
            // Stores an empty list rather than null, so later AddMember calls append to it without
            // needing their null check.
            return SetMembers(Enumerable.Empty<ActivityResourceMember>());
        }

        public ActivityResourceBuilder SetMembers(IEnumerable<ActivityResourceMember> members)
        {
            // ToList copies the sequence into a new list, so later changes to the caller's
            // collection do not reach the entity. A null argument throws from LINQ before anything
            // is assigned.
            Instance.Members = members.ToList();

            return this;
        }

        public ActivityResourceBuilder AddMember(System.Action<ActivityResourceMember> setter)
        {
            // Creates the list on first use, so AddMember works on an instance whose Members was
            // never set.
            if(Instance.Members == null)
            {
                Instance.Members = new List<ActivityResourceMember>();
            }

            var obj = new ActivityResourceMember();

            // The setter fills a fresh member before it is added. If the setter throws, nothing is
            // appended, though a list created just above stays in place.
            setter(obj);

            Instance.Members.Add(obj);

            return this;
        }

        public ActivityResourceBuilder SetActivityHeaderId(long? id)
        {
            Instance.ActivityHeaderId = id;

            return this;
        }

        public ActivityResourceBuilder SetActivityHeader(ActivityHeader activity)
        {
            Instance.ActivityHeader = activity;
            // Sets the foreign key from the header's Id so the key matches the navigation
            // property. The header must not be null because its Id is read.
            SetActivityHeaderId(activity.Id);

            return this;
        }
    }
}
