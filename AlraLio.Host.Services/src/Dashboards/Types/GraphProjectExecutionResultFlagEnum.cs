/*
 * Publishes GraphProjectExecutionResultFlag as a GraphQL enum whose schema name is taken from the
 * CLR enum's type name.
 */
using GraphQL.Types;
using AlraLio.Domain.Dashboards.ValueObjects;

namespace AlraLio.Host.Services.Dashboards.Types
{
    internal class GraphProjectExecutionResultFlagEnum : EnumerationGraphType<GraphProjectExecutionResultFlag>
    {
        public GraphProjectExecutionResultFlagEnum()
        {
            Name = typeof(GraphProjectExecutionResultFlag).Name;
        }
    }
}
