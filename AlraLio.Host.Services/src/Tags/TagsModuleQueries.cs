/*
 * Exposes a "list" field over the tag store, with optional name text, an id list and paging
 * arguments. The resolver narrows the store query first by name and then by ids. The narrowed
 * query goes, with the resolve context, to the pagination helper, which produces the returned
 * page.
 */
using GraphQL;
using GraphQL.Types;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Tags.Builders;
using AlraLio.Domain.Tags.Entities;
using AlraLio.Host.Services.Helpers;
using AlraLio.Host.Services.Tags.Types;
using AlraLio.Providers.GraphQL.Types;

namespace AlraLio.Host.Services.Tags
{
    class TagsModuleQueries : ObjectGraphType
    {
        public TagsModuleQueries(
            IManager<Tag, TagBuilder> tags)
        {
            Field<PaginationResultType<TagType>, object>("list")
                .Arguments(new QueryArguments(
                    new QueryArgument<StringGraphType>() { Name = "query" },
                    new QueryArgument<ListGraphType<IdGraphType>>() { Name = "ids" },
                    QueryArgs.PAGE,
                    QueryArgs.PAGESIZE))
                .Resolve(context =>
                {
                    var queryString = context.GetArgument<string>("query");
                    var ids = context.GetArgument<IEnumerable<long>>("ids");
                    var query =
                        tags.Repository.Store;

                    // A null or empty "query" argument skips the name filter; otherwise only tags
                    // whose Name contains that text stay in the query.
                    if (!string.IsNullOrEmpty(queryString))
                    {
                        query = query.Where(x => x.Name.Contains(queryString));
                    }

                    query = query.WithIdIn(ids);

                    return context.GetPaginationResult(query);
                });
        }
    }
}
