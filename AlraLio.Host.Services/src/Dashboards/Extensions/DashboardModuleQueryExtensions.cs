/*
 * Declares the quality dashboard's two GraphQL arguments, a project-name string and a list of
 * result statuses, and reads them back in resolvers. Each Add method registers an argument under a
 * shared constant name, and the matching Get method reads it under that same name, so a field has
 * to declare the argument before its resolver can receive a value for it.
 */
using GraphQL.Builders;
using GraphQL;
using GraphQL.Types;
using AlraLio.Domain.Dashboards.ValueObjects;
using AlraLio.Host.Services.Dashboards.Types;

namespace AlraLio.Host.Services.Dashboards.Extensions
{
    public static class DashboardModuleQueryExtensions
    {
        /// <summary>
        /// Both the Add and the Get methods use these names, so changing one renames the argument
        /// in the schema and in resolvers together.
        /// </summary>
        public const string GRAPH_PROJECT_NAME_ARG = "graphProjectName";
        public const string RESULT_STATUS_IN_ARG = "resultStatusIn";

        public static FieldBuilder<TSource, TReturn> AddQualityDashboardGraphProjectNameArgument<TSource, TReturn>(this FieldBuilder<TSource, TReturn> field)
        {
            return field.Argument<StringGraphType>(GRAPH_PROJECT_NAME_ARG, "Nomes dos projetos");
        }

        public static FieldBuilder<TSource, TReturn> AddQualityDashboardResultStatusInArgument<TSource, TReturn>(this FieldBuilder<TSource, TReturn> field)
        {
            // Declared as a list of the enum graph type and read back by
            // GetQualityDashboardResultStatusInArgument as a GraphProjectExecutionResultFlag
            // array.
            return field.Argument<ListGraphType<GraphProjectExecutionResultFlagEnum>>(RESULT_STATUS_IN_ARG, "Resultados das execuções dos projetos");
        }

        public static string GetQualityDashboardGraphProjectNameArgument(this IResolveFieldContext<object> context)
        {
            return context.GetArgument<string>(GRAPH_PROJECT_NAME_ARG);
        }

        public static GraphProjectExecutionResultFlag[] GetQualityDashboardResultStatusInArgument(this IResolveFieldContext<object> context)
        {
            return context.GetArgument<GraphProjectExecutionResultFlag[]>(RESULT_STATUS_IN_ARG);
        }

    }
}
