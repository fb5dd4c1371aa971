/*
 * Builds the GraphQL schema. A static constructor registers enum-to-enum conversions by member
 * name. The instance constructor resolves and registers every type in this assembly marked with
 * ImplementsGraphQlInterfaceAttribute, then sets the root query and mutation from the container.
 * The base schema resolves graph types through a SelfActivatingServiceProvider that wraps the
 * given container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GraphQL;
using GraphQL.Types;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Host.Services.Attributes;

namespace AlraLio.Host.Services
{
    public class ApiSchema : Schema
    {
        /// <summary>
        /// An enum argument of the domain's enum type is read into the DTO's own enum of the same member
        /// name, for the pairs registered here.
        /// </summary>
        static ApiSchema()
        {
            ByName<Domain.Identity.Entities.UserGroupMemberRoles, HostApi.Identity.UserGroupMemberRolesDto>();
            ByName<Dtos.Activities.Generics.ActivityParameterTypeDto, Dtos.Activities.Generics.CustomParameterTypeDto>();
            ByName<Domain.Playback.ValueObjects.PlaybackLogStatusFlag, HostApi.Playback.PlaybackLogStatusFlagDto>();
            ByName<Domain.Playback.ValueObjects.PlaybackLogTestResultFlag, HostApi.Playback.PlaybackLogTestResultFlagDto>();
            ByName<Engine.Rdb.RdbProvider, Dtos.Credentials.DatabaseCredentials.RdbProviderDto>();
        }

        /// <summary>
        /// The conversion goes through the member name: a TFrom member named X becomes TTo.X.
        /// Enum.Parse throws if TTo has no member of that name. For a Flags enum, a combined value
        /// gives a comma-separated list, which Parse also accepts.
        /// </summary>
        private static void ByName<TFrom, TTo>() where TFrom : struct, Enum where TTo : struct, Enum
            => ValueConverter.Register<TFrom, TTo>(x => Enum.Parse<TTo>(x.ToString()));

        public ApiSchema(IServiceProvider resolver) : base(new GraphQL.MicrosoftDI.SelfActivatingServiceProvider(resolver))
        {
            RegisterInterfaceTypes(resolver);
            Query = resolver.GetRequiredService<ApiQuery>();
            Mutation = resolver.GetRequiredService<ApiMutation>();
        }

        // ✅ Método reutilizável para registrar tipos com interfaces
        private void RegisterInterfaceTypes(IServiceProvider resolver)
        {
            // Pega todos os tipos GraphQL que implementam interfaces
            var interfaceTypes = GetInterfaceTypes();

            foreach (var type in interfaceTypes)
            {
                // This uses the raw provider, not the self-activating one, so a marked type that
                // is not registered in the container makes GetRequiredService throw. The cast
                // assumes each marked type is an IGraphType.
                RegisterType((IGraphType)resolver.GetRequiredService(type));
            }
        }

        private static List<Type> GetInterfaceTypes()
        {
            var assembly = Assembly.GetExecutingAssembly();

            // With inherit: false, only attributes declared directly on a type count. A subclass
            // of a marked type is not picked up unless it is marked itself.
            return assembly.GetTypes()
                .Where(t => t.GetCustomAttributes(typeof(ImplementsGraphQlInterfaceAttribute), inherit: false).Any())
                .ToList();
        }
    }
}
