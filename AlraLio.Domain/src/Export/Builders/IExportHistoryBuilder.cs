/*
 * Fluent builder for export history records of type T. It sets the file name, download flag,
 * nullable export date, export version, message and ExportingStatus. Each setter returns the
 * builder, so the calls chain before the inherited build step.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Export.Entities;
using AlraLio.Domain.Export.ValueObjects;
using System;

namespace AlraLio.Domain.Export.Builders
{
    public interface IExportHistoryBuilder<T> : IBuilder<T> where T : ExportHistory, new()
    {
        IExportHistoryBuilder<T> SetFileName(string fileName);
        IExportHistoryBuilder<T> SetAlreadyDownloaded(bool alreadyDownloaded);
        IExportHistoryBuilder<T> SetExportedAt(DateTime? exportDate);
        IExportHistoryBuilder<T> SetExportVersion(string exportVersion);
        IExportHistoryBuilder<T> SetMessage(string message);
        IExportHistoryBuilder<T> SetStatus(ExportingStatus statusDto);
    }
}
