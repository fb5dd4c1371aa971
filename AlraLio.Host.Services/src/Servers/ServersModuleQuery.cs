/*
 * Serves GraphQL queries that read servers for the current user. The field source is the auth
 * context, whose CurrentUser is passed to the access control to get that user's permission rows.
 * Every resolver starts from that query, so only servers reachable through a permission row can
 * come back. Results are projected to servers or names, de-duplicated where needed, ordered and
 * handed to the pagination helper.
 */
using System;
using System.Linq;
using GraphQL;
using GraphQL.Types;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Servers.Entities;
using AlraLio.Host.Services.Helpers;
using AlraLio.Host.Services.Servers.Types;
using AlraLio.Providers.GraphQL.Types;

namespace AlraLio.Host.Services.Servers
{
    /// <summary>
    /// Modulo para consultas de servidores por graphql
    /// </summary>
    public class ServersModuleQuery : ObjectGraphType<IAuthContext>
    {
        private readonly IEntityAccessControl<Server, ServerUserGroupPermissions> _accessControl;

        /// <summary>
        /// construtor para injeção de dependências
        /// </summary>
        public ServersModuleQuery(IEntityAccessControl<Server, ServerUserGroupPermissions> accessControl)
            : this()
        {
            _accessControl = accessControl ?? throw new ArgumentNullException(nameof(accessControl));
        }

        /// <summary>
        /// Construtor padrão para implementar schema
        /// </summary>
        public ServersModuleQuery()
        {
            Field<ServerType, Server>("server")
                 .Description("Servidor")
                 .Argument<NonNullGraphType<IdGraphType>>("id", "Identificador do servidor")
                 .Resolve(GetServerById);

            Field<PaginationResultType<ServerType>, PaginationResult>("serverList")
                 .Description("Listagem de servidores disponíveis para o usuário")
                 .AddPaginationArguments()
                 .Resolve(GetAllUserServers);

            Field<PaginationResultType<StringGraphType>, PaginationResult>("serverNames")
                 .Description("Pesquisa pelos nomes de servidor disponiveis entre os cadastros de servidores")
                 .Argument<NonNullGraphType<StringGraphType>>("query", "Consulta para buscar os nomes de servidor conhecidos")
                 .AddPaginationArguments()
                 .Resolve(GetServersByNames);
        }

        /// <summary>
        /// Matches server names that contain the lowercased query text, so "Web" is searched as
        /// "web"; distinct names are sorted alphabetically before paging.
        /// </summary>
        private PaginationResult GetServersByNames(IResolveFieldContext<IAuthContext> context)
        {
            var queryString = context.GetArgument<string>("query");

            var queryable = _accessControl.GetAllPermissionsQuery(context.Source.CurrentUser)
                .Select(x => x.Server)
                .Where(x => x.Name.Contains(queryString.ToLowerInvariant()))
                .Select(x => x.Name)
                .Distinct()
                .OrderBy(x => x);

            return context.GetPaginationResult(queryable);
        }

        private PaginationResult GetAllUserServers(IResolveFieldContext<IAuthContext> context)
        {
            // Distinct collapses a server reached through several permission rows into one entry,
            // and ordering by Id gives the pager a stable order.
            var queryable = _accessControl.GetAllPermissionsQuery(context.Source.CurrentUser)
                .Select(x => x.Server)
                .Distinct()
                .OrderBy(x => x.Id);

            return context.GetPaginationResult(queryable);
        }

        private Server GetServerById(IResolveFieldContext<IAuthContext> context)
        {
            var id = context.GetArgument<long>("id");

            // Yields null when the user has no permission row for that id, so an unknown server
            // and an inaccessible one look the same to the caller.
            return _accessControl.GetAllPermissionsQuery(context.Source.CurrentUser)
                .Where(x => x.ServerId == id)
                .Select(x => x.Server)
                .FirstOrDefault();
        }
    }
}
