using System;
using System.Linq;
using GraphQL;
using GraphQL.Types;
using Newtonsoft.Json.Linq;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Credentials.Builders;
using AlraLio.Domain.Credentials.Entities;
using AlraLio.Dtos.Credentials;
using AlraLio.Host.Services.Credentials.Types;

namespace AlraLio.Host.Services.Credentials
{
    /// <summary>
    /// <see cref="ObjectGraphType"/> com as mutations de criação e edição de credenciais
    /// </summary>
    /// <typeparam name="TCredential">Tipo da credencial</typeparam>
    /// <typeparam name="TBuilder">Tipo do construtor da credencial</typeparam>
    /// <typeparam name="TType">Tipo GraphQL da credencial</typeparam>
    /// <typeparam name="TInput">Tipo do <see cref="ObjectGraphType"/> de entrada dos dados da credencial</typeparam>
    /// <remarks>
    /// Construtor
    /// </remarks>
    public abstract class CreateAndUpdateCredentialMutation<TCredential, TBuilder, TType, TInput>
        : ObjectGraphType
        where TCredential : Credential, new()
        where TBuilder : CredentialBuilder<TCredential>
        where TType : CredentialType<TCredential>
        where TInput : GraphType
    {
        /// <summary>
        /// Nome do argumento que deve conter os dados da credencial
        /// </summary>
        public const string CREDENTIAL_ARG = "data";

        /// <summary>Gerenciador de credenciais</summary>
        protected IManager<TCredential, TBuilder> _manager;

        /// <summary>Controle de acesso às credenciais</summary>
        protected IEntityAccessControl<Credential, CredentialUserGroupPermissions> _accessControl;

        /// <summary>Acessor ao contexto de autenticação</summary>
        protected IAuthContextAccessor _authAccessor;

        /// <summary>
        /// Método capaz de criar uma credencial
        /// </summary>
        /// <param name="context">Contexto em que o campo de criação da credencial está sendo executado</param>
        /// <param name="builder">Construtor da credencial</param>
        protected abstract void BuildCredential(IResolveFieldContext<object> context, TBuilder builder);

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="manager">Gerenciador de usuários</param>
        /// <param name="accessControl">Controle de acesso às credenciais</param>
        /// <param name="authAccessor">Acessor ao contexto de autenticação</param>
        protected CreateAndUpdateCredentialMutation(
            IManager<TCredential, TBuilder> manager,
            IEntityAccessControl<Credential, CredentialUserGroupPermissions> accessControl,
            IAuthContextAccessor authAccessor)
            : this()
        {
            _manager = manager ?? throw new ArgumentNullException(nameof(manager));
            _accessControl = accessControl ?? throw new ArgumentNullException(nameof(accessControl));
            _authAccessor = authAccessor ?? throw new ArgumentNullException(nameof(authAccessor));
        }

        private CreateAndUpdateCredentialMutation()
        {
            Field<TType, TCredential>()
                .Name("create")
                .Argument<NonNullGraphType<TInput>>(CREDENTIAL_ARG, "dados da credencial")
                .Resolve(context =>
                {
                    var input = context.GetArgument<CredentialDto>(CREDENTIAL_ARG);

                    var userGroupIds = input.UserGroupPermissions?.Select(x => x.UserGroupId).ToArray() ?? new long[0];
                    _authAccessor.Context.CheckUserGroupAccess(userGroupIds);

                    return _manager.Create(builder =>
                    {
                        builder.WithDisplayName(input.DisplayName);
                        
                        if (input.UserGroupPermissions.IsNullOrEmpty() == false)
                        {                    
                            foreach (var item in input.UserGroupPermissions)
                            {
                                builder.AddOrUpdateUserGroupPermissions(item.UserGroupId, e =>
                                {
                                    e.CanDelete = item.CanDelete;
                                    e.CanManagePermissions = item.CanManagePermissions;
                                    e.CanModify = item.CanModify;                                    
                                });
                            }
                        }

                        BuildCredential(context, builder);
                    });
                });

            Field<TType, TCredential>()
                .Name("update")
                .Argument<NonNullGraphType<IdGraphType>>("id", "ID da credencial")
                .Argument<NonNullGraphType<TInput>>(CREDENTIAL_ARG, "dados da credencial")
                .ResolveAsync(async context =>
                {
                    var id = context.GetArgument<long>("id");
                    var input = context.GetArgument<CredentialDto>(CREDENTIAL_ARG);
                    
                    var userGroupIds = input.UserGroupPermissions?.Select(x => x.UserGroupId).ToArray() ?? new long[0];

                    await _accessControl.CheckCurrentUserCanModifyAsync(id);
                    // Without the right to manage permissions, the permission entries in the input
                    // are ignored, as for servers.
                    var canManagePermissions = await _accessControl.UserCanManagePermissionsAsync(_authAccessor.Context.CurrentUser, id);
                    _authAccessor.Context.CheckUserGroupAccess(userGroupIds);

                    return await _manager.EditAsync(id, builder =>
                    {                        
                        builder.WithDisplayName(input.DisplayName);

                        if (canManagePermissions && input.UserGroupPermissions.IsNullOrEmpty() == false)
                        {
                            var toKeepUserGroups = input.UserGroupPermissions.Select(x => x.UserGroupId);
                            builder.RemoveUserGroupPermissions(x => toKeepUserGroups.Contains(x.UserGroupId) == false);

                            foreach (var item in input.UserGroupPermissions)
                            {
                                builder.AddOrUpdateUserGroupPermissions(item.UserGroupId, e =>
                                {
                                    e.CanDelete = item.CanDelete;
                                    e.CanManagePermissions = item.CanManagePermissions;
                                    e.CanModify = item.CanModify;
                                });
                            }
                        }

                        BuildCredential(context, builder);
                    });
                });
        }
    }
}
