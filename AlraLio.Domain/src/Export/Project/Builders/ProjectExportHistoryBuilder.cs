/*
 * Fluent builder that sets the four export option flags on a project export history entity. It
 * extends the generic export history builder. Each setter writes one flag onto the Instance
 * inherited from that base and returns the builder itself. Calls can therefore be chained in any
 * order, and a flag set twice keeps the last value.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Export.Builders;
using AlraLio.Domain.Export.Project.Entities;

namespace AlraLio.Domain.Export.Project.Builders
{
    public class ProjectExportHistoryBuilder
        : ExportHistoryBuilder<ProjectExportHistory>, IProjectExportHistoryBuilder
    {
        public ProjectExportHistoryBuilder(
            IEntityBuilderServices<ProjectExportHistory> services)
            : base(services)
        {
        }

        public IProjectExportHistoryBuilder SetMaskMock(bool maskMock)
        {
            Instance.MaskMock = maskMock;
            return this;
        }

        public IProjectExportHistoryBuilder SetMaskRequest(bool maskRequest)
        {
            Instance.MaskRequest = maskRequest;
            return this;
        }

        public IProjectExportHistoryBuilder SetMaskUserAndPassword(bool maskUserAndPassword)
        {
            Instance.MaskUserAndPassword = maskUserAndPassword;
            return this;
        }

        public IProjectExportHistoryBuilder SetWithTestCase(bool withTestCase)
        {
            Instance.WithTestCase = withTestCase;
            return this;
        }
    }
}
