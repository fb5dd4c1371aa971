/*
 * Holds one page of results, keeping the items and the total count as Lazy values so each is
 * computed only when first read. Three constructors accept ready values, factory functions, or
 * existing Lazy instances. All three store the page number, page size and optional sort keys as
 * given. The non-generic subclass fixes the item type to object and forwards each constructor
 * unchanged.
 */
using System;
using System.Collections.Generic;

namespace AlraLio.Dtos.Generics
{
    public class PaginationResultDto<T>
    {
        public PaginationResultDto(IEnumerable<T> items, int total, int page, int pageSize, IEnumerable<string> orderBy = null)
        {
            // Wraps values that are already known; the lambdas capture them, so reading
            // Items.Value returns the same sequence reference that was passed in, even when that
            // is null.
            Items = new Lazy<IEnumerable<T>>(() => { return items; });
            Total = new Lazy<int>(() => { return total; });
            Page = page;
            PageSize = pageSize;
            OrderBy = orderBy;
        }

        public PaginationResultDto(Func<IEnumerable<T>> itemsFunc, Func<int> totalFunc, int page, int pageSize, IEnumerable<string> orderBy = null)
        {
            // Each factory runs at most once, on the first read of Value. A null factory makes the
            // Lazy constructor throw ArgumentNullException right away.
            Items = new Lazy<IEnumerable<T>>(itemsFunc);
            Total = new Lazy<int>(totalFunc);
            Page = page;
            PageSize = pageSize;
            OrderBy = orderBy;
        }

        public PaginationResultDto(Lazy<IEnumerable<T>> items, Lazy<int> total, int page, int pageSize, IEnumerable<string> orderBy = null)
        {
            // Only this overload checks for null, because the other two always build a non-null
            // Lazy themselves.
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

    public class PaginationResultDto : PaginationResultDto<object>
    {
        public PaginationResultDto(IEnumerable<object> items, int total, int page, int pageSize, IEnumerable<string> orderBy = null) : base(items, total, page, pageSize, orderBy)
        {
        }

        public PaginationResultDto(Func<IEnumerable<object>> itemsFunc, Func<int> totalFunc, int page, int pageSize, IEnumerable<string> orderBy = null) : base(itemsFunc, totalFunc, page, pageSize, orderBy)
        {
        }

        public PaginationResultDto(Lazy<IEnumerable<object>> items, Lazy<int> total, int page, int pageSize, IEnumerable<string> orderBy = null) : base(items, total, page, pageSize, orderBy)
        {
        }
    }
}
