using GraphQL;
using GraphQL.Types;

namespace AlraLio.Agent.Services
{
	/// <summary>
	/// Root query and mutation types are taken from the resolver, not created here.
	/// </summary>
	public class ApiSchema : Schema
	{
		public ApiSchema(IDependencyResolver dependencyResolver)
			:base(dependencyResolver)
		{
			Query = dependencyResolver.Resolve<ApiQuery>();
			Mutation = dependencyResolver.Resolve<ApiMutation>();
		}
	}
}
