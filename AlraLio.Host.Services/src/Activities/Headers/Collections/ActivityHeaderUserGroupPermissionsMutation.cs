/*
 * Defines a mutation graph type whose source is a long id, like the header resources mutation, but
 * its constructor registers no fields, so it exposes no operations.
 */
using GraphQL;
using GraphQL.Types;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Dtos.Activities.Resources;
using AlraLio.Host.Services.Activities.Resources.Inputs;
using AlraLio.Host.Services.Activities.Resources.Types;

namespace AlraLio.Host.Services.Activities.Headers.Collections
{
    internal class ActivityHeaderUserGroupPermissionsMutation : ObjectGraphType<long>
    {
        public ActivityHeaderUserGroupPermissionsMutation()
        {
        }
    }
}
