/*
 * Builds composable filters on ActivityHeader queries. Each filter returns the query unchanged
 * when its argument is null or empty, so callers can chain them freely. Display-name filters
 * become SQL LIKE substring matches. Type filters compare the stored discriminators of a header's
 * versions. Group names are expanded into their member type names by reflecting over the activity
 * types loaded in the current AppDomain.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Linq.Expressions;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Extensions;
using GroupAttribute = AlraLio.Engine.Activities.Meta.ActivityGroupAttribute;
using TypeAttribute = AlraLio.Engine.Activities.Meta.ActivityTypeAttribute;
using AlraLio.Abstractions.Expressions;

namespace AlraLio.Domain.Activities.Repositories
{
    public static class ActivityHeaderQueryExntensions
    {
        public static IQueryable<ActivityHeader> WithDisplayName(this IQueryable<ActivityHeader> query, string displayName)
        {
            if (string.IsNullOrEmpty(displayName)) return query;

            // Wraps the text in wildcards, so "log" becomes "%log%" and matches "Write log entry".
            // Any % or _ inside displayName also acts as a LIKE wildcard.
            return query.Where((x)=> EF.Functions.Like(x.DisplayName, string.Format("%{0}%", displayName)));
        }

        public static IQueryable<ActivityHeader> WithDisplayNameIn(this IQueryable<ActivityHeader> query, IEnumerable<string> displayNames)
        {
            if(displayNames.IsNullOrEmpty()) return query;
            // A single name goes straight to WithDisplayName and skips building a combined
            // expression.
            if(displayNames.Count()==1)
            {
                return WithDisplayName(query, displayNames.First());
            }

            // The first name seeds the expression, and every later name is joined onto it.
            var first = displayNames.First();
            Expression<Func<ActivityHeader, bool>> expression = (x) => EF.Functions.Like(x.DisplayName, string.Format("%{0}%", first));

            foreach(var displayNamePattern in displayNames.Skip(1))
            {
                // Each foreach iteration has its own displayNamePattern variable, so every lambda
                // keeps its own pattern rather than the last one.
                Expression<Func<ActivityHeader, bool>> nextQuery = (x) => EF.Functions.Like(x.DisplayName, string.Format("%{0}%", displayNamePattern));
                expression = expression.Combine(nextQuery, true);
            }

            return query.Where(expression);           
        }

        /// <summary>
        /// Headers tagged with any of the tags; no ids applies no filter.
        /// </summary>
        public static IQueryable<ActivityHeader> WithTagsById(this IQueryable<ActivityHeader> query, IEnumerable<long> tagIds)
        {
            if (tagIds.IsNullOrEmpty()) return query;

            // EF Core translates the Contains call on the in-memory id collection into an SQL IN
            // list.
            return query.Where(x => x.Tags.Any(t => tagIds.Contains(t.TagId)));
        }

        /// <summary>
        /// Headers that have a version named version; a null or empty version applies no filter.
        /// </summary>
        public static IQueryable<ActivityHeader> WithActivityAtVersion(this IQueryable<ActivityHeader> query, string version)
        {
            if (string.IsNullOrEmpty(version)) return query;

            return query.Where(x => x.Versions.Any(v => v.Version == version));
        }

        public static IQueryable<ActivityHeader> WithActivityVersionIn(this IQueryable<ActivityHeader> query, IEnumerable<string> versions)
        {
            if (versions.IsNullOrEmpty()) return query;

            return query.Where(x => x.Versions.Any(v => versions.Contains(v.Version)));
        }

        /// <summary>
        /// Headers whose activities are of any of the type names (the stored discriminators); a group
        /// name stands for every type of that group. No names applies no filter.
        /// </summary>
        public static IQueryable<ActivityHeader> WithActivityType(this IQueryable<ActivityHeader> query, IEnumerable<string> typeNames)
        {
            if (typeNames.IsNullOrEmpty()) return query;

            var opts = new List<string>();
            AddGroupTypesIfNecessary(typeNames, opts);

            // opts holds the already-expanded names. For example, a group name plus one type name
            // gives all the group's member type names plus that type name.
            return query.Where(x => x.Versions.Any(v => opts.Contains(v.Discriminator)));
        }

        public static IQueryable<ActivityHeader> OfActivityType<T>(this IQueryable<ActivityHeader> query) where T : Activity
        {
            // Versions whose runtime type is T or derives from T both match.
            return query.Where(x => x.Versions.Any(v => v is T));
        }

        private static void AddGroupTypesIfNecessary(IEnumerable<string> typeNames, List<string> opts)
        {
            // This reflection runs again on every call to WithActivityType.
            var activityTypes = AppDomain.CurrentDomain.GetActivityTypes();
            var groupNames = AppDomain.CurrentDomain.GetActivityGroupNames();

            foreach(var typeName in typeNames)
            {
                // A name that matches a group is only expanded and is never also added as a type
                // name itself. A group with no member types therefore adds nothing.
                if(IsGroupType(groupNames, typeName))
                {
                    var groupTypes = GetActivitiesTypeNamesFromGroup(activityTypes, typeName);
                    opts.AddRange(groupTypes);
                }
                else
                {
                    opts.Add(typeName);
                }
            }
        }

        private static bool IsGroupType(IEnumerable<string> activityGroupNames, string typeName)
        {
            return activityGroupNames.Contains(typeName);
        }

        private static IEnumerable<string> GetActivitiesTypeNamesFromGroup(IEnumerable<Type> activitiesTypes, string groupName)
        {
            // Types without ActivityGroupAttribute are skipped. The result is lazy and is only
            // evaluated when AddRange enumerates it.
            return activitiesTypes
            .Where(x=>x.GetCustomAttribute<GroupAttribute>()!=null && x.GetCustomAttribute<GroupAttribute>().Name == groupName)
            .Select(x=>x.GetCustomAttribute<TypeAttribute>().Name);
        }
    }
}
