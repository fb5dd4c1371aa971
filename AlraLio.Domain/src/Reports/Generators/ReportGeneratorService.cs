/*
 * Generates a version-and-user-groups report inside a background job and mails it.
 * GenerateReportByVersionAndUserGroups prepares the request's generating context and derives
 * project ids and a filter label from the request's version and user group ids. It then runs the
 * external generator into a fresh temporary path, mails the file and marks the context as
 * successful. Any exception on that path is mailed to the recipients as a failure notice and
 * recorded on the context as an error.
 */
using System;
using System.Threading.Tasks;
using AlraLio.Abstractions.IO;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Reports.Contexts;
using AlraLio.Domain.Reports.Dtos;
using AlraLio.Domain.Reports.Entities;
using System.IO;

namespace AlraLio.Domain.Reports.Generators
{
    public partial class ReportGeneratorService : IReportGeneratorService
    {
        /// <summary>
        /// The file name is fixed; only the temporary folder chosen in GetNewReportPath varies from
        /// run to run.
        /// </summary>
        public const string REPORT_FILE_NAME = "valrelin-automacao-de-testes.pdf";

        private readonly IRepository<GraphProjectActivity> _graphProjectsRepository;
        private readonly IRepository<UserGroup> _userGroupsRepository;
        private readonly IReportGeneratorMailDispatcher _reportGeneratorMailDispatcher;
        private readonly IReportGeneratorApplicationRunner _applicationRunner;
        private readonly IReportGeneratingContext<ReportByVersionAndUserGroupsRequest> _versionAndUserGroupsGeneratingContext;

        public ReportGeneratorService(IRepository<GraphProjectActivity> graphProjectsRepository, IRepository<UserGroup> userGroupsRepository, IReportGeneratorMailDispatcher reportGeneratorMailDispatcher, IReportGeneratorApplicationRunner applicationRunner, IReportGeneratingContext<ReportByVersionAndUserGroupsRequest> versionAndUserGroupsGeneratingContext)
        {
            _graphProjectsRepository = graphProjectsRepository ?? throw new ArgumentNullException(nameof(graphProjectsRepository));
            _userGroupsRepository = userGroupsRepository ?? throw new ArgumentNullException(nameof(userGroupsRepository));
            _reportGeneratorMailDispatcher = reportGeneratorMailDispatcher ?? throw new ArgumentNullException(nameof(reportGeneratorMailDispatcher));
            _applicationRunner = applicationRunner ?? throw new ArgumentNullException(nameof(applicationRunner));
            _versionAndUserGroupsGeneratingContext = versionAndUserGroupsGeneratingContext ?? throw new ArgumentNullException(nameof(versionAndUserGroupsGeneratingContext));
        }

        public async Task GenerateReportByVersionAndUserGroups(ReportByVersionAndUserGroupsRequest request)
        {
            try
            {
                // This must run first, because MarkAsSuccessAsync and MarkAsErrorAsync take no id
                // and act on the state that PrepareAsync sets up.
                await _versionAndUserGroupsGeneratingContext.PrepareAsync(request.Id);

                var graphProjectsIds = await GetGraphProjectsIdsOrderedByDisplayName(request.Version, request.UserGroupsIds);
                var filtersDisplayName = GetUserGroupsFilterDisplayName(request.Version, request.UserGroupsIds);

                await InternalGenerateReport(request, graphProjectsIds, filtersDisplayName);

                // Success is marked only after generation and mailing have both finished without
                // throwing.
                await _versionAndUserGroupsGeneratingContext.MarkAsSuccessAsync();
            }
            catch (Exception ex)
            {
                // A failure to send this mail is ignored so the error is still recorded.
                try
                {
                    await _reportGeneratorMailDispatcher.SendFailedMailMessage(request.SendTo, ex.Message);
                }
                catch (Exception)
                {
                }
                // The original exception's message is recorded, even when sending the failure mail
                // also failed.
                await _versionAndUserGroupsGeneratingContext.MarkAsErrorAsync(ex.Message);
            }
        }

        private async Task InternalGenerateReport(ReportRequest request, System.Collections.Generic.IEnumerable<long> graphProjectsIds, string filtersDisplayName)
        {
            var reportFilePath = GetNewReportPath();
            var result = _applicationRunner.Run(request, reportFilePath, graphProjectsIds, filtersDisplayName);

            // A failed run becomes an exception, so the caller's catch sends the failure mail and
            // marks the error; the generator's message is kept inside the new text.
            if (!result.WasSucceed)
            {
                throw new ApplicationException($"Não foi possível gerar o relatório. Mensagem Original: {result.ErrorMessage}");
            }

            // The file is deleted only after the mail is sent, because the attachment stream reads
            // it during dispatch. If this step throws, the file is not deleted.
            await _reportGeneratorMailDispatcher.SendReportToTargetEmails(result, request.SendTo);

            DeleteReportFromTemp(reportFilePath);
        }

        private string GetNewReportPath()
        {
            // Builds the path from the directory returned by AlraLioDirectory.TempRandom("report")
            // and the fixed REPORT_FILE_NAME.
            return Path.Combine(AlraLioDirectory.TempRandom("report"), REPORT_FILE_NAME);
        }

        private void DeleteReportFromTemp(string reportFilePath)
        {
            try
            {
                // Any error from deleting is swallowed, so cleanup can never turn an
                // already-mailed report into a failure.
                File.Delete(reportFilePath);
            }
            catch (Exception)
            {
            }
        }
    }
}
