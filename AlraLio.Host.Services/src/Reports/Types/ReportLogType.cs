/*
 * Exposes a ReportLog entity to GraphQL with its id, status and error message, each read directly
 * from the entity.
 */
using GraphQL.Types;
using AlraLio.Domain.Reports.Entities;
using AlraLio.Domain.Reports.ValueObjects;

namespace AlraLio.Host.Services.Reports.Types
{
    public class ReportLogType
        : ObjectGraphType<ReportLog>
    {
        public ReportLogType()
        {
            Field<IdGraphType>("id")
                .Resolve(x => x.Source.Id);

            // The GraphQL enum is generated from the ReportLogStatus values.
            Field<EnumerationGraphType<ReportLogStatus>>("status")
                .Resolve(x => x.Source.Status);

            Field<StringGraphType>("errorMessage")
                .Resolve(x => x.Source.ErrorMessage);
        }
    }
}
