/*
 * Paging request implementing IPageParams: page index and size, a filter string, the field to
 * order by, its direction, and two filter flags. The full constructor sets all seven values; the
 * parameterless one leaves zeros, nulls and false.
 */
using AlraLio.Core.Contracts;

namespace AlraLio.Core.Common.Utils
{
    public class PageParams : IPageParams
    {
        public PageParams()
        {

        }

        public PageParams(int pageIndex, int pageSize, string filter, string orderBy, bool ascending, bool filterMine, bool filterShared)
        {
            PageIndex = pageIndex;
            PageSize = pageSize;
            Filter = filter;
            OrderBy = orderBy;
            Ascending = ascending;
            FilterMine = filterMine;
            FilterShared = filterShared;
        }

        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public string OrderBy { get; set; }
        public string Filter { get; set; }
        public bool Ascending { get; set; }
        public bool FilterMine { get; set; }
        public bool FilterShared { get; set; }
    }
}
