/*
 * Builder for environment export histories. It adds a mock-values setter on top of the shared
 * export history setters and file-name validation.
 */
using AlraLio.Domain.Export.Environment.Entities;
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Export.Builders;

namespace AlraLio.Domain.Export.Environment.Builders
{
    public class EnvironmentExportHistoryBuilder : ExportHistoryBuilder<EnvironmentExportHistory>, IEnvironmentExportHistoryBuilder
    {
        public EnvironmentExportHistoryBuilder(IEntityBuilderServices<EnvironmentExportHistory> services) : base(services) { }

        /// <summary>
        /// Returns the environment-specific interface, so this setter can be chained with others of
        /// that interface.
        /// </summary>
        public IEnvironmentExportHistoryBuilder SetMockVariablesValues(bool mockVariablesValues)
        {
            Instance.MockVariablesValues = mockVariablesValues;
            return this;
        }
    }
}
