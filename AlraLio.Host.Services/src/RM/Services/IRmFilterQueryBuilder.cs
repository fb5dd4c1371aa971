/*
 * Declares how a where clause string is built from filters and a table name.
 */
using System.Collections.Generic;
using AlraLio.Dtos.RM.Inputs;

namespace AlraLio.Host.Services.RM.Services
{
    public interface IRmFilterQueryBuilder
    {
        string BuildWhereClause(IEnumerable<RmFilterDto> filters, string tableName);
    }
}
