/*
 * Describes the GraphQL output type for a directory-compare activity, adding its four settings to
 * the fields built by ActivityType.
 */
using AlraLio.Domain.Activities.IO.Entities;
using AlraLio.Host.Services.Activities.Generics;
using AlraLio.Host.Services.Activities.Generics.DataLoader;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.Generics.Types;

namespace AlraLio.Host.Services.Activities.IO.Types
{
    internal class DirectoryCompareActivityType : ActivityType<DirectoryCompareActivity>
    {
        public DirectoryCompareActivityType(IActivityTypeServices<DirectoryCompareActivity> services,
            IActivityLoader activityLoader)
                : base(services, activityLoader)
        {
            Field(x => x.LeftDirectoryPath);
            Field(x => x.RightDirectoryPath);
            // The field is renamed so the output matches the input field includeSubDirectories
            // instead of the entity property name.
            Field(x => x.WithSubDirectories).Name("includeSubDirectories");
            Field(x => x.FileSearchPattern);
        }
    }
}
