/*
 * Reacts to the creation of a version-and-user-groups report request by saving pending changes and
 * then queuing a background job that generates the report.
 */
using System;
using AlraLio.Core.BackgroundJobs;
using AlraLio.Core.Domain.Events;
using AlraLio.Core.Events;
using AlraLio.Core.UoW;
using AlraLio.Domain.Reports.Entities;
using AlraLio.Domain.Reports.Generators;

namespace AlraLio.Domain.Reports.Events
{
    public class OnReportByVersionAndUserGroupsRequestCreatedEnqueue<T> : IEventHandler<EntityCreated<T>> where T : ReportByVersionAndUserGroupsRequest
    {
        private readonly IBackgroundJobManager _backgroundJobManager;
        private readonly IUnitOfWork _unitOfWork;

        public OnReportByVersionAndUserGroupsRequestCreatedEnqueue(IBackgroundJobManager backgroundJobManager, IUnitOfWork unitOfWork)
        {
            _backgroundJobManager = backgroundJobManager ?? throw new ArgumentNullException(nameof(backgroundJobManager));
            _unitOfWork = unitOfWork ?? throw new ArgumentNullException(nameof(unitOfWork));
        }

        public void Execute(EntityCreated<T> args)
        {
            // Changes are saved before the job is enqueued, so the new request is persisted before
            // the job starts working from it.
            _unitOfWork.SaveChanges();
            // The job runs GenerateReportByVersionAndUserGroups on an IReportGeneratorService
            // obtained by the job manager, passing the created entity.
            _backgroundJobManager.Enqueue<IReportGeneratorService>(reportGeneratorService => reportGeneratorService.GenerateReportByVersionAndUserGroups(args.Entity));
        }
    }
}
