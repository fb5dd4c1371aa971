/*
 * Builder for import history entities. Two fluent setters write the generated and external
 * activity ids onto the instance the base builder holds.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Identity.Contracts;
using AlraLio.Domain.Import.Entities;
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Import.Builders
{
    public class ImportHistoryBuilder : EntityBuilder<ImportHistory>
    {
        public ImportHistoryBuilder(IEntityBuilderServices<ImportHistory> services) : base(services)
        {
        }
        public ImportHistoryBuilder SetGeneratedActivityId(long id)
        {
            // Returns the same builder so the setters can be chained before building.
            Instance.GeneratedActivityId = id;
            return this;
        }
        public ImportHistoryBuilder SetExternalActivityId(long id)
        {
            Instance.ExternalActivityId = id;
            return this;
        }
    }
}
