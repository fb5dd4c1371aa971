/*
 * Prepares an exported project tree for import. It checks the requested version and credential
 * access, assigns ownership and version to every project and activity, and then lets each
 * credential applier rewrite credential references. ApplyChangesAsync runs these steps in a fixed
 * order. Validation comes first, so no header is changed when the version is missing or a
 * credential is not accessible. Headers are set next, and the appliers run last over the already
 * modified tree.
 */
using System;
using System.Threading.Tasks;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Credentials.Entities;
using AlraLio.Domain.Identity.Services;
using AlraLio.Dtos.Activities.Generics;
using AlraLio.Dtos.Activities.Headers;
using AlraLio.Engine.Exports.Project.Dtos;
using AlraLio.Host.Services.Rest.Import.Contracts;
using AlraLio.Host.Services.Rest.Import.Inputs;
using System.Collections.Generic;
using AlraLio.Core.Domain.Services;
using System.Linq;

namespace AlraLio.Host.Services.Rest.Import.Services
{
    public class GraphProjectInputModifier : IGraphProjectInputModifier
    {
        private readonly IAuthContext _authContext;
        private readonly IEntityAccessControl<Credential, CredentialUserGroupPermissions> _credentialAccessor;
        private readonly IEnumerable<IImportCredentialApplier> _appliers;

        public GraphProjectInputModifier(IAuthContext authContext, IEntityAccessControl<Credential, CredentialUserGroupPermissions> credentialAccessor, IEnumerable<IImportCredentialApplier> appliers)
        {
            _authContext = authContext ?? throw new ArgumentNullException(nameof(authContext));
            _credentialAccessor = credentialAccessor ?? throw new ArgumentNullException(nameof(credentialAccessor));
            _appliers = appliers ?? throw new ArgumentNullException(nameof(appliers));
        }

        /// <summary>
        /// Aplica alterações no projeto a ser importado antes da importação bruta
        /// </summary>
        /// <param name="input">Informações para modificar o projeto a ser importado</param>
        public async Task ApplyChangesAsync(GraphProjectModifyInput input)
        {
            // Credential access checks run before any change to the project tree.
            await ThrowIfInvalidImportInputAsync(input);

            SetActivitiesHeaders(input.Project, input.UserGroupPermissionId, input.Version);

            // The appliers receive the credential Ids, group, and version in the
            // ImportGraphProjectInput shape instead of the modify input.
            var importInput = new ImportGraphProjectInput()
            {
                DatabaseCredentialId = input.DatabaseCredentialId,
                GitRepositoryCredentialId = input.GitRepositoryCredentialId,
                UserGroupPermissionId = input.UserGroupPermissionId,
                Version = input.Version,
            };

            // Appliers run in the order they were registered, so a later applier sees the changes
            // made by an earlier one.
            foreach (IImportCredentialApplier applier in _appliers)
                applier.Apply(input.Project, importInput);
        }

        private async Task ThrowIfInvalidImportInputAsync(GraphProjectModifyInput importProjectInput)
        {
            // Blank or whitespace-only versions are rejected with ArgumentException.
            if (string.IsNullOrWhiteSpace(importProjectInput.Version))
                throw new ArgumentException("A versão não foi informada.", nameof(importProjectInput.Version));

            // A credential Id is checked only when one is supplied; a null Id skips the check.
            if (importProjectInput.DatabaseCredentialId.HasValue)
                await this._credentialAccessor.CheckCurrentUserHasAccessAsync(importProjectInput.DatabaseCredentialId.Value);

            if (importProjectInput.GitRepositoryCredentialId.HasValue)
                await this._credentialAccessor.CheckCurrentUserHasAccessAsync(importProjectInput.GitRepositoryCredentialId.Value);
        }

        private void SetActivitiesHeaders(ExportProjectOutput projectToImport, long userGroupPermissionId, string version)
        {
            try
            {
                // A failure in the group access check is caught below and rethrown as
                // NotAllowedException, just like any failure in the header walk.
                _authContext.CheckUserGroupAccess(userGroupPermissionId);

                ICollection<ActivityUserGroupPermissionsDto> permissionDto = MapToActivityUserGroupPermissionsDto(userGroupPermissionId);

                // Partial changes are not rolled back: if the walk fails midway, the headers
                // already visited keep the new values.
                SetHeaderRecursively(projectToImport, permissionDto, version);
            }
            catch (Exception ex)
            {
                // The caught exception is kept as the inner exception.
                throw new Domain.Identity.Services.NotAllowedException($"Falha ao configurar permissões do projeto Id Original {projectToImport.Project.Id}.", ex);
            }
        }

        /// <summary>
        /// Every project and activity gets the same permission collection instance, so a later
        /// change to that collection would show on all of them.
        /// </summary>
        private static void SetHeaderRecursively(ExportProjectOutput projectToImport, ICollection<ActivityUserGroupPermissionsDto> permissionDto, string version)
        {
            projectToImport.Project.Header.UserGroupPermissions = permissionDto;
            projectToImport.Project.Version = version;

            // A null activity list is skipped, but each activity must have a non-null Header or
            // the assignment throws.
            if (projectToImport.Activities != null)
            {
                foreach (ActivityDto activity in projectToImport.Activities)
                {
                    activity.Header.UserGroupPermissions = permissionDto;
                    activity.Version = version;
                }
            }

            if (projectToImport.SubProjects != null && projectToImport.SubProjects.Any())
                foreach (ExportProjectOutput childProject in projectToImport.SubProjects)
                    SetHeaderRecursively(childProject, permissionDto, version);
        }

        /// <summary>
        /// Builds a single entry that gives the chosen user group every listed right, so the
        /// importing group gains full control of the imported items.
        /// </summary>
        private static ICollection<ActivityUserGroupPermissionsDto> MapToActivityUserGroupPermissionsDto(long userGroupPermissionId)
        {
            return new List<ActivityUserGroupPermissionsDto>()
            {
                new ActivityUserGroupPermissionsDto()
                {
                    UserGroupId = userGroupPermissionId,
                    CanManagePermissions = true,
                    CanModify = true,
                    CanClone =true,
                    CanDelete =true,
                    CanDuplicate =true
                }
            };
        }
    }
}
