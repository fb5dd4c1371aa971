/*
 * Turns a directory-comparison request DTO into a domain activity. The constructor only forwards
 * its four dependencies to the generic ActivityHandler base, and the one override supplies the
 * mapping from the DTO onto the builder.
 */
using AlraLio.Domain.Activities.IO.Builders;
using AlraLio.Domain.Activities.IO.Entities;
using AlraLio.Domain.Activities.Services;
using AlraLio.Dtos.Activities.IO;
using AlraLio.Host.Services.Core.Activities.Generics;
using AlraLio.Host.Services.Core.Activities.Generics.Services;

namespace AlraLio.Host.Services.Core.Activities.IO
{
    public sealed class DirectoryCompareActivityHandler : ActivityHandler<DirectoryCompareActivity, DirectoryCompareActivityBuilder, DirectoryCompareActivityDto>
    {
        #region constructors

        public DirectoryCompareActivityHandler(IActivityServices<DirectoryCompareActivity, DirectoryCompareActivityBuilder> services,
            Domain.Auth.Services.IAuthContextAccessor authAccessor,
            IActivityResourcesCache resourcesCache,
            AlraLio.Core.Domain.Services.IManager<Domain.Activities.Entities.ActivityResource, Domain.Activities.Builders.ActivityResourceBuilder> resourcesManager) : base(services, authAccessor, resourcesCache, resourcesManager)
        {
        }

        #endregion

        #region methods

        /// <summary>
        /// Copies the two directory paths, the subdirectory flag and the file search pattern
        /// through the fluent builder chain as they are. No checks are made here, so empty paths or
        /// patterns reach the builder unchanged. IncludeSubDirectories is passed to
        /// WithSubDirectories.
        /// </summary>
        protected override void BuildActivity(DirectoryCompareActivityDto inputDto, DirectoryCompareActivityBuilder builder)
        {
            builder.WithLeftDirectoryPath(inputDto.LeftDirectoryPath)
                .WithRightDirectoryPath(inputDto.RightDirectoryPath)
                .WithSubDirectories(inputDto.IncludeSubDirectories)
                .WithFileSearchPattern(inputDto.FileSearchPattern);
        }

        #endregion
    }
}
