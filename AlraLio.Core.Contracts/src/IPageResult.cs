/*
 * Totals returned beside one page of a paged list.
 */
namespace AlraLio.Core.Contracts
{
    public interface IPageResult
    {
        int TotalNumberOfPages { get; set; }
        int TotalNumberOfRecords { get; set; }
    }
}
