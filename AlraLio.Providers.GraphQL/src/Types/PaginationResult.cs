/*
 * Holds one page of results: the items and total as lazy values, plus the page number, page size
 * and applied order. The constructors take ready values, functions deferred until the first read,
 * or existing Lazy instances. Each function runs at most once, however many fields read it. The
 * non-generic subclass over object is the one the pagination helpers build and the pagination
 * graph type exposes.
 */
using System;
using System.Collections.Generic;

namespace AlraLio.Providers.GraphQL.Types
{
    public class PaginationResult<T>
    {
        /// <summary>
        /// Ready values are wrapped so that every constructor gives the same lazy shape.
        /// </summary>
        public PaginationResult(IEnumerable<T> items, int total, int page, int pageSize, IEnumerable<string> orderBy = null)
        {
            Items = new Lazy<IEnumerable<T>>(() => items);
            Total = new Lazy<int>(() => total);
            Page = page;
            PageSize = pageSize;
            OrderBy = orderBy;
        }

        /// <summary>
        /// For example, a count function that queries the database runs only if the total field is
        /// requested.
        /// </summary>
        public PaginationResult(Func<IEnumerable<T>> itemsFunc, Func<int> totalFunc, int page, int pageSize, IEnumerable<string> orderBy = null)
        {
            Items = new Lazy<IEnumerable<T>>(itemsFunc);
            Total = new Lazy<int>(totalFunc);
            Page = page;
            PageSize = pageSize;
            OrderBy = orderBy;
        }

        /// <summary>
        /// The Lazy instances are used as given and must not be null; the other arguments are not
        /// checked.
        /// </summary>
        public PaginationResult(Lazy<IEnumerable<T>> items, Lazy<int> total, int page, int pageSize, IEnumerable<string> orderBy = null)
        {
            Items = items ?? throw new ArgumentNullException(nameof(items));
            Total = total ?? throw new ArgumentNullException(nameof(total));
            Page = page;
            PageSize = pageSize;
            OrderBy = orderBy;
        }

        public Lazy<IEnumerable<T>> Items { get; set; }
        public Lazy<int> Total { get; set; }
        public int Page { get; set; }
        public int PageSize { get; set; }
        public IEnumerable<string> OrderBy { get; set; }
    }

    public class PaginationResult : PaginationResult<object>
    {
        public PaginationResult(IEnumerable<object> items, int total, int page, int pageSize, IEnumerable<string> orderBy = null)
            : base(items, total, page, pageSize, orderBy)
        {
        }

        public PaginationResult(Func<IEnumerable<object>> itemsFunc, Func<int> totalFunc, int page, int pageSize, IEnumerable<string> orderBy = null)
            : base(itemsFunc, totalFunc, page, pageSize, orderBy)
        {
        }

        public PaginationResult(Lazy<IEnumerable<object>> items, Lazy<int> total, int page, int pageSize, IEnumerable<string> orderBy = null)
            : base(items, total, page, pageSize, orderBy)
        {
        }
    }
}
