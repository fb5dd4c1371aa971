/*
 * IPageResult implementation holding total page and record counts for paging.
 */
using AlraLio.Core.Contracts;

namespace AlraLio.Core.Common.Utils
{
    public class PageResult : IPageResult
    {
        public int TotalNumberOfPages { get; set; }
        public int TotalNumberOfRecords { get; set; }
    }
}
