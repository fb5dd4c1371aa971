/*
 * Binds the generic activity handler to the Cypress activity, its builder and its input DTO, so
 * creating and updating Cypress activities goes through the base handler's shared sequence of
 * permission check, header and resource mapping and activity building.
 */
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Cypress.Builders;
using AlraLio.Domain.Activities.Cypress.Entities;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Templates.Entities;
using AlraLio.Host.Services.Core.Activities.Generics;
using AlraLio.Host.Services.Core.Activities.Generics.Services;
using AlraLio.Dtos.Activities.Cypress;
using AlraLio.Dtos.Activities.Generics;
using AlraLio.Dtos.Activities.Headers;

namespace AlraLio.Host.Services.Core.Activities.Cypress;
using AlraLio.Core.Domain.Services;

public sealed partial class CypressActivityHandler : ActivityHandler<CypressActivity, CypressActivityBuilder, CypressActivityDto>
{
    /// <summary>
    /// Forwards its four dependencies unchanged to the base constructor, which throws on any null
    /// one; this class keeps no state of its own.
    /// </summary>
    public CypressActivityHandler(
        IActivityServices<CypressActivity, CypressActivityBuilder> services, 
        IAuthContextAccessor authAccessor, 
        IActivityResourcesCache resourcesCache,
        IManager<ActivityResource, ActivityResourceBuilder> resourcesManager) 
        : base(services, authAccessor, resourcesCache, resourcesManager)
    {
    }
}
