/*
 * Reads the page and pageSize arguments with defaults and range checks, and wraps an ordered query
 * in a PaginationResult whose items and total are only queried when read.
 */
using GraphQL;
using GraphQL.Types;
using System.Linq;

namespace AlraLio.Providers.GraphQL.Types
{
    public static class PaginationHelpers
    {
        public static (int page, int pageSize) GetPaginationParams<T>(this IResolveFieldContext<T> context)
        {
            // Missing arguments read as 0 and fall back to page 1 and 10 items; negative values
            // fail the field with an ExecutionError.
            var page = context.GetArgument("page", 0);
            var pageSize = context.GetArgument("pageSize", 0);

            if (page < 0)
                throw new ExecutionError("Página deve ser igual ou maior que 1");

            if (pageSize < 0)
                throw new ExecutionError("Items por página deve ser igual ou maior que 1");

            if (page == 0)
                page = 1;

            if (pageSize == 0)
                pageSize = 10;

            return (page, pageSize);
        }

        public static PaginationResult GetPaginationResult<TContext, TQuery>(this IResolveFieldContext<TContext> context, IQueryable<TQuery> query)
            where TQuery : class
        {
            var (page, pageSize) = context.GetPaginationParams();
            var orderBy = context.GetOrderByParam<TContext>();
            // The order is read while the resolver runs, as the context is not kept after it returns.
            var orderedQuery = context.OrderBy(query);
            // Pages start at 1, so page 3 with 10 items skips 20 rows and takes 10. The count runs
            // on the unordered query, since ordering does not change it.
            return new PaginationResult(
                () => orderedQuery.Skip((page - 1) * pageSize).Take(pageSize).ToList(),
                () => query.Count(),
                page,
                pageSize,
                orderBy
            );
        }
    }
}
