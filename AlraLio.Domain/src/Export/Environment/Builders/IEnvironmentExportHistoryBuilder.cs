/*
 * Export history builder for environment exports. It adds a flag that records whether variable
 * values are mocked.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Export.Builders;
using AlraLio.Domain.Export.Environment.Entities;
using System;

namespace AlraLio.Domain.Export.Environment.Builders
{
    public interface IEnvironmentExportHistoryBuilder : IExportHistoryBuilder<EnvironmentExportHistory>
    {
        IEnvironmentExportHistoryBuilder SetMockVariablesValues(bool mockVariablesValues);
    }
}
