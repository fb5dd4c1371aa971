/*
 * Builds the schema from the root query and mutation types, resolving both from the given
 * provider, which also goes to the base Schema. GetRequiredService throws if either type cannot be
 * resolved.
 */
using System;
using GraphQL.Types;
using Microsoft.Extensions.DependencyInjection;

namespace AlraLio.Agent.Services
{
	public class ApiSchema : Schema
	{
		public ApiSchema(IServiceProvider dependencyResolver)
			:base(dependencyResolver)
		{
			Query = dependencyResolver.GetRequiredService<ApiQuery>();
			Mutation = dependencyResolver.GetRequiredService<ApiMutation>();
		}
	}
}
