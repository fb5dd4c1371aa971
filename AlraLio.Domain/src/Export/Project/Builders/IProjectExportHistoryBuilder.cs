/*
 * Export history builder for project exports. It adds four flags: masking of mocks, masking of
 * requests, masking of user and password, and whether test cases are included.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Export.Builders;
using AlraLio.Domain.Export.Project.Entities;

namespace AlraLio.Domain.Export.Project.Builders
{
    public interface IProjectExportHistoryBuilder : IExportHistoryBuilder<ProjectExportHistory>
    {
        IProjectExportHistoryBuilder SetMaskMock(bool maskMock);
        IProjectExportHistoryBuilder SetMaskRequest(bool maskRequest);
        IProjectExportHistoryBuilder SetMaskUserAndPassword(bool maskUserAndPassword);
        IProjectExportHistoryBuilder SetWithTestCase(bool withTestCase);
    }
}
