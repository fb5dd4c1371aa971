/*
 * Base fluent builder for export history entities. Each setter writes one field onto the builder's
 * Instance and returns the builder so calls can be chained. The constructor registers a file-name
 * validation for the concrete type, so every derived builder inherits it. Derived builders add
 * their type-specific setters on top.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Export.Entities;
using AlraLio.Domain.Export.Validations;
using AlraLio.Domain.Export.ValueObjects;
using System;

namespace AlraLio.Domain.Export.Builders
{
    public abstract class ExportHistoryBuilder<T> : EntityBuilder<T>, IExportHistoryBuilder<T> where T : ExportHistory, new()
    {
        protected ExportHistoryBuilder(IEntityBuilderServices<T> services) : base (services)
        {
            // Registered in the constructor, so the check is in place before any Build call made
            // through a derived builder.
            Validations.AddType<ExportHistoryFileNameValidation<T>>();
        }

        public IExportHistoryBuilder<T> SetFileName(string fileName)
        {
            Instance.FileName = fileName;
            return this;
        }

        public IExportHistoryBuilder<T> SetAlreadyDownloaded(bool alreadyDownloaded)
        {
            Instance.AlreadyDownloaded = alreadyDownloaded;
            return this;
        }

        public IExportHistoryBuilder<T> SetExportedAt(DateTime? exportDate)
        {
            Instance.ExportedAt = exportDate;
            return this;
        }

        public IExportHistoryBuilder<T> SetExportVersion(string exportVersion)
        {
            Instance.ExportVersion = exportVersion;
            return this;
        }

        public IExportHistoryBuilder<T> SetMessage(string message)
        {
            Instance.Message = message;
            return this;
        }

        /// <summary>
        /// These setters return IExportHistoryBuilder&lt;T&gt;, so chaining from them loses access
        /// to derived setters. Call those directly on the derived builder.
        /// </summary>
        public IExportHistoryBuilder<T> SetStatus(ExportingStatus statusDto)
        {
            Instance.Status = statusDto;
            return this;
        }
    }
}
