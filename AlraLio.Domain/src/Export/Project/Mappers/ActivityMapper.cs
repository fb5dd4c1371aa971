/*
 * Converts the activity nodes of one project group into export DTOs. Each node that is not a
 * nested graph project goes to a type-specific mapper (HTTP or WinForms) or else to the generic
 * mapper. Its custom resource links are then copied onto the DTO, and RDB comparison DTOs get a
 * final refiner pass. A collection activity stops the whole export with an exception. Nested graph
 * projects are left to the caller, which maps them as sub-projects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Domain.Activities.Cypress.Entities;
using AlraLio.Domain.Activities.CSharpCode.Entities;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Grouping.Entities;
using AlraLio.Domain.Activities.Http.Entities;
using AlraLio.Domain.Activities.IO.Entities;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Domain.Activities.Soap.Entities;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Dtos.Activities.Generics;
using AlraLio.Dtos.Activities.Http;
using AlraLio.Dtos.Activities.Resources;
using AlraLio.Domain.Export.Project.Refiners;
using AlraLio.Dtos.Activities.Rdb;
using AlraLio.Domain.Activities.FixedActivities.Entities;

namespace AlraLio.Domain.Export.Project.Mappers;

    public class ActivityMapper : IActivityMapper
    {
        /// <summary>
        /// Specialised mappers for the activity kinds that are not handled by the generic
        /// JSON-based mapper.
        /// </summary>
        private readonly IHttpActivityMapper _httpMapperService;
        private readonly IWinFormsActivityMapper _winFormsMapperService;
        private readonly IGenericActivityMapper _genericMapperService;

        /// <summary>
        /// Applied only to RDB comparison DTOs, after they have been mapped and their resources
        /// attached.
        /// </summary>
        private readonly IActivityDtoRefiner<RdbCompareActivityDto> _rdbCompareModifier;

        public ActivityMapper(
            IHttpActivityMapper httpMapperService,
            IWinFormsActivityMapper winFormsMapperService,
            IGenericActivityMapper genericMapperService,
            IActivityDtoRefiner<RdbCompareActivityDto> rdbCompareModifier)
        {
            _httpMapperService = httpMapperService ?? throw new ArgumentNullException(nameof(httpMapperService));
            _winFormsMapperService = winFormsMapperService ?? throw new ArgumentNullException(nameof(winFormsMapperService));
            _genericMapperService = genericMapperService ?? throw new ArgumentNullException(nameof(genericMapperService));

            _rdbCompareModifier = rdbCompareModifier ?? throw new ArgumentNullException(nameof(rdbCompareModifier));
        }

        /// <summary>
        /// Nodes are handled in input order, so the returned list keeps the group's order minus the
        /// skipped nodes. For each node the DTO is built first, resources are attached next, and
        /// refinement runs last so it works on the complete DTO.
        /// </summary>
        public List<ActivityDto> BuildActivities(IEnumerable<GraphProjectNode> group)
        {
            var activities = new List<ActivityDto>();

            foreach (var node in group)
            {
                // Graph project nodes produce no activity DTO here; the graph project mapper turns
                // their child nodes into sub-projects.
                if (node.Activity is GraphProjectActivity)
                {
                    continue;
                }

                var activityDto = MapActivity(node.Activity);

                MapActivityResources(node.Activity, activityDto);

                ModifyActivity(activityDto);

                if (activityDto is not null)
                {
                    activities.Add(activityDto);
                }
            }

            return activities;
        }

        /// <summary>
        /// The type checks run in order and the first match wins. Anything that is not HTTP,
        /// WinForms or a collection falls through to the generic mapper, which throws for types it
        /// has no mapping for.
        /// </summary>
        private ActivityDto MapActivity(Activity activity)
        {
            if (activity is HttpRequestsActivity httpActivity)
            {
                return _httpMapperService.Map(httpActivity);
            }

            if (activity is WinFormsScriptActivity winFormsActivity)
            {
                return _winFormsMapperService.Map(winFormsActivity);
            }

            if (activity is CollectionActivity)
            {
                // Collections cannot be exported; this exception aborts BuildActivities and every
                // caller above it, so no partial output is returned.
                throw new InvalidOperationException("Não é permitido exportar Projetos de Testes que possui coleções de atividades.");
            }

            return _genericMapperService.Map(activity);
        }

        private void MapActivityResources(Activity activity, ActivityDto activityDto)
        {
            // Dependencies and providers come from the same CustomResources collection and are
            // split by their relationship subtype.
            MapActivityDependencyResources(activity.CustomResources, activityDto);
            MapActivityProviderResources(activity.CustomResources, activityDto);
        }

        private void MapActivityDependencyResources(ICollection<ActivityResourceRelationship> customResources, ActivityDto activityDto)
        {
            var dependencyResources = GetDependecyResources(customResources);

            // The list is always replaced with a new one, so a DTO with no dependencies ends up
            // with an empty list rather than null or values from an earlier mapping.
            activityDto.CustomResourceDependency = new List<CustomResourceDependencyDto>();

            foreach (var resourceDependency in dependencyResources)
            {
                activityDto.CustomResourceDependency.Add(new CustomResourceDependencyDto
                {
                    Required = resourceDependency.Required,
                    ResourceId = resourceDependency.ActivityResource.Id,
                    Resource = MapActivityResource(resourceDependency.ActivityResource)
                });
            }
        }

        /// <summary>
        /// A null or empty collection yields an empty sequence. Otherwise only dependency
        /// relationships are kept, and provider relationships are filtered out.
        /// </summary>
        private static IEnumerable<ActivityResourceDependency> GetDependecyResources(IEnumerable<ActivityResourceRelationship> resources)
        {
            if (resources.IsNullOrEmpty())
            {
                return Enumerable.Empty<ActivityResourceDependency>();
            }

            return resources.Where(x => x is ActivityResourceDependency).Cast<ActivityResourceDependency>();
        }

        private void MapActivityProviderResources(ICollection<ActivityResourceRelationship> customResources, ActivityDto activityDto)
        {
            var providerResources = GetProviderResources(customResources);

            // As with dependencies, a fresh list is assigned even when there are no providers.
            activityDto.CustomResourceProvider = new List<CustomResourceProviderDto>();

            foreach (var resouceProvider in providerResources)
            {
                // Providers carry the resource name and the alias under which the activity exposes
                // it; dependencies carry a Required flag instead.
                activityDto.CustomResourceProvider.Add(new CustomResourceProviderDto
                {
                    ResourceId = resouceProvider.ActivityResource.Id,
                    ResourceName = resouceProvider.ActivityResource.Name,
                    Alias = resouceProvider.Alias,
                    Resource = MapActivityResource(resouceProvider.ActivityResource)
                });
            }
        }

        /// <summary>
        /// This mirrors GetDependecyResources, but keeps only provider relationships.
        /// </summary>
        private static IEnumerable<ActivityResourceProvider> GetProviderResources(IEnumerable<ActivityResourceRelationship> resources)
        {
            if (resources.IsNullOrEmpty())
            {
                return Enumerable.Empty<ActivityResourceProvider>();
            }

            return resources.Where(x => x is ActivityResourceProvider).Cast<ActivityResourceProvider>();
        }

        /// <summary>
        /// When resource.Members is null, the DTO's Members stays null rather than becoming an
        /// empty list. Otherwise each member is reduced to its signature and description, in source
        /// order.
        /// </summary>
        private static ActivityResourceDto MapActivityResource(ActivityResource resource)
        {
            return new ActivityResourceDto
            {
                Id = resource.Id,
                Name = resource.Name,
                DisplayName = resource.DisplayName,
                Description = resource.Description,
                Members = resource.Members?.Select(m => new ActivityResourceMemberDto
                {
                    Signature = m.Signature,
                    Description = m.Description,
                }).ToList()
            };
        }

        /// <summary>
        /// Only RDB comparison DTOs are refined; all other DTOs pass through unchanged.
        /// </summary>
        private void ModifyActivity(ActivityDto activityDto)
        {
            if (activityDto is RdbCompareActivityDto compareActivity)
            {
                _rdbCompareModifier.Refine(compareActivity);
            }
        }
    }
