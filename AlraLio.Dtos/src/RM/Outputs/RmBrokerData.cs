using System.Collections.Generic;

namespace AlraLio.Dtos.RM.Outputs
{
    /// <summary>
    /// One page of broker servers; TotalCount counts every server, before the name filter.
    /// </summary>
    public class RmBrokerData
    {
        public IEnumerable<RmBrokerServerDto> Servers { get; set; }
        public int TotalCount { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public bool HasNextPage { get; set; }
    }
}
