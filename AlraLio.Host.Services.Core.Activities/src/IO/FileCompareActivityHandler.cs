/*
 * Turns a file-comparison request DTO into a domain activity. All dependencies are forwarded to
 * the generic base, and only the mapping from the DTO to the builder is specific to this type.
 */
using AlraLio.Domain.Activities.IO.Builders;
using AlraLio.Domain.Activities.IO.Entities;
using AlraLio.Domain.Activities.Services;
using AlraLio.Dtos.Activities.IO;
using AlraLio.Host.Services.Core.Activities.Generics;
using AlraLio.Host.Services.Core.Activities.Generics.Services;

namespace AlraLio.Host.Services.Core.Activities.IO
{
    public sealed class FileCompareActivityHandler : ActivityHandler<FileCompareActivity, FileCompareActivityBuilder, FileCompareActivityDto>
    {
        #region constructors

        public FileCompareActivityHandler(IActivityServices<FileCompareActivity, FileCompareActivityBuilder> services,
            Domain.Auth.Services.IAuthContextAccessor authAccessor,
            IActivityResourcesCache resourcesCache,
            AlraLio.Core.Domain.Services.IManager<Domain.Activities.Entities.ActivityResource, Domain.Activities.Builders.ActivityResourceBuilder> resourcesManager) : base(services, authAccessor, resourcesCache, resourcesManager)
        {
        }

        #endregion

        #region methods

        /// <summary>
        /// Passes the left and right file paths to the builder through a fluent chain. The values
        /// are not validated or changed here, so a null or empty path reaches the builder exactly
        /// as given.
        /// </summary>
        protected override void BuildActivity(FileCompareActivityDto inputDto, FileCompareActivityBuilder builder)
        {
            builder.WithLeftFilePath(inputDto.LeftFilePath)
                .WithRightFilePath(inputDto.RightFilePath);
        }

        #endregion
    }
}
