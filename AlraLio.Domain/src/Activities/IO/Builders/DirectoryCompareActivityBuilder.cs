/*
 * Builds directory compare activities. The constructor registers the paths validation. Clone and
 * Duplicate each run the base copy first and then pass through one private helper that copies the
 * four comparison settings using the fluent With methods. Each With method writes straight to the
 * builder's Instance and returns the builder, so calls can be chained in any order, and a later
 * call overwrites an earlier one.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.IO.Entities;
using AlraLio.Domain.Activities.IO.Validations;

namespace AlraLio.Domain.Activities.IO.Builders
{
    public class DirectoryCompareActivityBuilder : ActivityBuilder<DirectoryCompareActivity>
    {
        public DirectoryCompareActivityBuilder(IActivityBuilderServices<DirectoryCompareActivity> builderServices) : base(builderServices)
        {
            // Registered in the constructor, so every activity built by this builder is checked
            // for both directory paths.
            Validations.AddType<DirectoryCompareActivityPathsValidation>();
        }

        /// <summary>
        /// The base copy runs first, then the paths, subdirectory flag and pattern are copied.
        /// </summary>
        public override IBuilder<DirectoryCompareActivity> Clone(DirectoryCompareActivity toClone)
        {
            base.Clone(toClone);
            return CopyFrom(toClone);
        }

        public override IBuilder<DirectoryCompareActivity> Duplicate(DirectoryCompareActivity toDuplicate)
        {
            // Uses the same order as Clone: the base copy first, then the directory settings.
            base.Duplicate(toDuplicate);
            return CopyFrom(toDuplicate);
        }

        /// <summary>
        /// Clone and Duplicate share this helper so both copy the same four fields. A field added
        /// to the entity must also be copied here, or copies keep the Instance default.
        /// </summary>
        private IBuilder<DirectoryCompareActivity> CopyFrom(DirectoryCompareActivity toCopy)
        {
            // Each With method returns the concrete builder, so the chain can go on; the last
            // result is returned as IBuilder.
            return WithLeftDirectoryPath(toCopy.LeftDirectoryPath)
                .WithRightDirectoryPath(toCopy.RightDirectoryPath)
                .WithSubDirectories(toCopy.WithSubDirectories)
                .WithFileSearchPattern(toCopy.FileSearchPattern);
        }

        public DirectoryCompareActivityBuilder WithLeftDirectoryPath(string leftDirectoryPath)
        {
            Instance.LeftDirectoryPath = leftDirectoryPath;
            return this;
        }

        public DirectoryCompareActivityBuilder WithRightDirectoryPath(string rightDirectoryPath)
        {
            Instance.RightDirectoryPath = rightDirectoryPath;
            return this;
        }

        public DirectoryCompareActivityBuilder WithSubDirectories(bool withSubDirectories)
        {
            Instance.WithSubDirectories = withSubDirectories;
            return this;
        }

        /// <summary>
        /// The pattern is stored as given. A null or empty value is not replaced with "*.*" here.
        /// </summary>
        public DirectoryCompareActivityBuilder WithFileSearchPattern(string fileSearchPattern)
        {
            Instance.FileSearchPattern = fileSearchPattern;
            return this;
        }
    }
}
