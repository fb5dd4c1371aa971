/*
 * Builds file compare activities. The constructor registers the paths validation. Clone and
 * Duplicate run the base copy first and then copy both file paths through one shared helper. Each
 * With method sets a path on Instance and returns the builder for chaining.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.IO.Entities;
using AlraLio.Domain.Activities.IO.Validations;

namespace AlraLio.Domain.Activities.IO.Builders
{
    public class FileCompareActivityBuilder : ActivityBuilder<FileCompareActivity>
    {
        public FileCompareActivityBuilder(IActivityBuilderServices<FileCompareActivity> builderServices) : base(builderServices)
        {
            // Registered in the constructor, so both file paths are checked on every activity this
            // builder produces.
            Validations.AddType<FileCompareActivityPathsValidation>();
        }

        /// <summary>
        /// The base copy runs first, then both paths are copied.
        /// </summary>
        public override IBuilder<FileCompareActivity> Clone(FileCompareActivity toClone)
        {
            base.Clone(toClone);
            return CopyFrom(toClone);
        }

        /// <summary>
        /// Follows the same order as Clone: the base copy first, then the two paths.
        /// </summary>
        public override IBuilder<FileCompareActivity> Duplicate(FileCompareActivity toDuplicate)
        {
            base.Duplicate(toDuplicate);
            return CopyFrom(toDuplicate);
        }

        private IBuilder<FileCompareActivity> CopyFrom(FileCompareActivity toCopy)
        {
            // The paths are copied as stored. Environment variables in them are expanded only when
            // the engine runs the activity.
            return WithLeftFilePath(toCopy.LeftFilePath).WithRightFilePath(toCopy.RightFilePath);
        }

        public FileCompareActivityBuilder WithLeftFilePath(string leftFilePath)
        {
            Instance.LeftFilePath = leftFilePath;
            return this;
        }

        public FileCompareActivityBuilder WithRightFilePath(string rightFilePath)
        {
            Instance.RightFilePath = rightFilePath;
            return this;
        }
    }
}
