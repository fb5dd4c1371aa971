/*
 * Paging, ordering and filter options of a list query, all settable so a request object can be
 * filled in.
 */
namespace AlraLio.Core.Contracts
{
    public interface IPageParams
    {
        int PageIndex { get; set; }
        int PageSize { get; set; }
        string OrderBy { get; set; }
        string Filter { get; set; }
        bool Ascending { get; set; }
        bool FilterMine { get; set; }
        bool FilterShared { get; set; }
    }
}
