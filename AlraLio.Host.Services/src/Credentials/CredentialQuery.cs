using System.Linq;
using GraphQL;
using GraphQL.Types;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Credentials.Entities;
using AlraLio.Domain.Credentials.Repositories;
using AlraLio.Domain.Identity.Services;
using AlraLio.Host.Services.Activities.Generics.Helpers;
using AlraLio.Host.Services.Credentials.Types;
using AlraLio.Host.Services.Helpers;
using AlraLio.Providers.GraphQL.Types;

namespace AlraLio.Host.Services.Credentials
{
    /// <summary>
    /// ObjectGraphType com as queries de credenciais
    /// </summary>
    /// <typeparam name="TCredential">Tipo da credencial</typeparam>
    /// <typeparam name="TType">Tipo GraphQL da credencial</typeparam>
    public class CredentialQuery<TCredential, TType> : ObjectGraphType
        where TCredential : Credential
        where TType : CredentialType<TCredential>
    {
        /// <summary>
        /// Nome do argumento que deve conter o ID da credencial
        /// </summary>
        public const string ID_ARG = "id";

        /// <summary>
        /// Nome do argumento que deve conter os IDs das credenciais que devem ser retornadas
        /// </summary>
        public const string ID_IN_ARG = "idIn";

        /// <summary>
        /// Nome do argumento que deve conter os IDs das credenciais que não devem ser retornadas
        /// </summary>
        public const string ID_NOT_IN_ARG = "idNotIn";

        /// <summary>
        /// Nome do argumento que deve conter os IDs dos grupos de usuários que devem ser retornadas
        /// </summary>
        public const string USER_GROUP_ID_IN_ARG = "userGroupIdIn";

        /// <summary>
        /// Nome do argumento que deve conter o nome de exibição das credenciais que devem ser retornadas
        /// </summary>
        public const string DISPLAY_NAME_ARG = "displayName";

        /// <summary>
        /// Nome do argumento que deve conter os nomes de exibição das credenciais que devem ser retornadas
        /// </summary>
        public const string DISPLAY_NAME_IN_ARG = "displayNameIn";

        readonly IEntityAccessControl<Credential, CredentialUserGroupPermissions> _accessControl;
        readonly IAuthContextAccessor _authContextAccessor;

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="accessControl">Controle de acesso à credencial</param>
        /// <param name="authContextAccessor">Acessor ao contexto de autorização</param>
        public CredentialQuery(IEntityAccessControl<Credential, CredentialUserGroupPermissions> accessControl, IAuthContextAccessor authContextAccessor) : this()
        {
            _accessControl = accessControl ?? throw new System.ArgumentNullException(nameof(accessControl));
            _authContextAccessor = authContextAccessor ?? throw new System.ArgumentNullException(nameof(authContextAccessor));
        }

        /// <summary>
        /// Construtor
        /// </summary>
        public CredentialQuery()
        {
            Field<TType, TCredential>()
                .Name("get")
                .Argument<NonNullGraphType<IdGraphType>>(ID_ARG, "Identificador da atividade")
                .Resolve(context =>
                {
                    var id = context.GetArgument<long>(ID_ARG);

                    return _accessControl.GetAllPermissionsQuery(_authContextAccessor.Context.CurrentUser)
                        .Where(x => x.CredentialId == id)
                        .Select(x => x.Credential)
                        .FirstOrDefault() as TCredential;
                });

            Field<PaginationResultType<TType>>()
                .Name("list")
                .AddPaginationArguments()
                .AddOrderByArgument<object, object>()
                .AddUserGroupIdInArgument()
                .AddDisplayNameArgument()
                .Resolve(context =>
                {
                    var displayName = context.GetDisplayNameArgument();

                    var query = GetCredentialsBase(context)
                        .OfCredentialType<TCredential>()
                        .WithDisplayName(displayName);
                        
                    return context.GetPaginationResult(query);
                });
        }

        private IQueryable<Credential> GetCredentialsBase(IResolveFieldContext<object> context)
        {
            var userGroupIdArg = context.GetArgument<long[]>(USER_GROUP_ID_IN_ARG);

            return _accessControl.GetAllPermissionsQuery(_authContextAccessor.Context.CurrentUser)
                 .WithUserGroupIdIn(userGroupIdArg)
                 .Select(x => x.Credential)
                 .Distinct();
        }
    }
}
