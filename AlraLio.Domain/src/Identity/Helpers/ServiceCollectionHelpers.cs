/*
 * Registers the entity access control and user-context repository services for one entity type and
 * its permission type. The two-type overload registers concrete classes as transient and maps
 * their interfaces to them. The three-type overload first calls the two-type overload, then adds
 * the builder-aware access control the same way.
 */
using System;
using AlraLio;
using AlraLio.Domain;
using AlraLio.Domain.Identity;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Identity.Services;


namespace AlraLio.Domain.Identity.Helpers
{
    using AlraLio.Core.Domain.Entities;
    using AlraLio.Domain.Identity.Builders;
    using AlraLio.Domain.Identity.Contracts;
    using Microsoft.Extensions.DependencyInjection;

    public static class ServiceCollectionHelpers
    {
        public static IServiceCollection AddEntityAccessControl<TEntity, TPermissions, TPermissionBuilder>(this IServiceCollection services)
            where TEntity : Entity, IHasUserGroupPermissions<TPermissions>
            where TPermissions : EntityUserGroupPermissions, new()
            where TPermissionBuilder : EntityUserGroupPermissionsBuilder<TPermissions>
        {
            // Interface resolutions go through this factory, so asking for the interface builds
            // the same concrete class.
            EntityAccessControl<TEntity, TPermissions, TPermissionBuilder> getAccessControl(IServiceProvider sp)
                => sp.GetRequiredService<EntityAccessControl<TEntity, TPermissions, TPermissionBuilder>>();

            // The builder-aware registration depends on the plain services, so they are added
            // first.
            services.AddEntityAccessControl<TEntity, TPermissions>();

            services
                .AddTransient<EntityAccessControl<TEntity, TPermissions, TPermissionBuilder>>()
                .AddTransient<IEntityAccessControl<TEntity, TPermissions, TPermissionBuilder>>(getAccessControl);


            return services;
        }

        public static IServiceCollection AddEntityAccessControl<TEntity, TPermissions>(this IServiceCollection services)
            where TEntity : Entity, IHasUserGroupPermissions<TPermissions>
            where TPermissions : EntityUserGroupPermissions
        {
            // Each factory resolves the concrete transient, so every interface below yields a new
            // instance of that class per resolution.
            EntityAccessControl<TEntity, TPermissions> getAccessControl(IServiceProvider sp) 
                => sp.GetRequiredService<EntityAccessControl<TEntity, TPermissions>>();

            UserContextRepository<TEntity, TPermissions> getRepository(IServiceProvider sp)
                => sp.GetRequiredService<UserContextRepository<TEntity, TPermissions>>();

            // Both the two-type and one-type interface forms point at the same concrete types,
            // letting callers depend on either.
            services
                .AddTransient<EntityAccessControl<TEntity, TPermissions>>()
                .AddTransient<IEntityAccessControl<TEntity, TPermissions>>(getAccessControl)
                .AddTransient<IEntityAccessControl<TEntity>>(getAccessControl)
                .AddTransient<UserContextRepository<TEntity, TPermissions>>()
                .AddTransient<IUserContextRepository<TEntity, TPermissions>>(getRepository)
                .AddTransient<IUserContextRepository<TEntity>>(getRepository)
                ;

            return services;
        }
    }
}
