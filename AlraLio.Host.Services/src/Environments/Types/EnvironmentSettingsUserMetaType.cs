/*
 * Resolves per-user permission flags for one environment's settings. The source is a tuple whose
 * Item1 is the EnvironmentSettings and whose Item2 is the User. Each of the three boolean fields
 * asynchronously asks the injected access control whether that user may delete, manage permissions
 * on, or modify the settings identified by Item1.Id. The constructor throws ArgumentNullException
 * before registering any field if the access control is missing. Every field therefore runs one
 * access check each time it is requested.
 */
using System;
using GraphQL.Types;
using AlraLio.Domain.Environments.Entities;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Identity.Services;

namespace AlraLio.Host.Services.Environments.Types
{
    internal class EnvironmentSettingsUserMetaType : ObjectGraphType<(EnvironmentSettings, User)>
    {
        private readonly IEntityAccessControl<EnvironmentSettings> _accessControl;

        public EnvironmentSettingsUserMetaType(IEntityAccessControl<EnvironmentSettings> accessControl)
        {
            _accessControl = accessControl ?? throw new ArgumentNullException(nameof(accessControl));

            Field<BooleanGraphType, bool>()
                .Name("canDelete")
                .ResolveAsync(
                    context =>
                    {
                        // The argument order is user first, then the settings id. The same order
                        // is used in all three checks.
                        return _accessControl.UserCanDeleteAsync(context.Source.Item2, context.Source.Item1.Id);
                    }
                );

            Field<BooleanGraphType, bool>()
                .Name("canManagePermissions")
                .ResolveAsync(
                    context =>
                    {
                        return _accessControl.UserCanManagePermissionsAsync(context.Source.Item2, context.Source.Item1.Id);
                    }
                );

            Field<BooleanGraphType, bool>()
                .Name("canModify")
                .ResolveAsync(
                    context =>
                    {
                        return _accessControl.UserCanModifyAsync(context.Source.Item2, context.Source.Item1.Id);
                    }
                );
        }
    }
}
