/*
 * Describes the GraphQL output type for a file-compare activity, adding the left and right file
 * paths to the fields ActivityType builds from its services and activity loader.
 */
using AlraLio.Domain.Activities.IO.Entities;
using AlraLio.Host.Services.Activities.Generics;
using AlraLio.Host.Services.Activities.Generics.DataLoader;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.Generics.Types;

namespace AlraLio.Host.Services.Activities.IO.Types
{
    internal class FileCompareActivityType : ActivityType<FileCompareActivity>
    {
        public FileCompareActivityType(IActivityTypeServices<FileCompareActivity> services,
            IActivityLoader activityLoader)
                : base(services, activityLoader)
        {
            Field(x => x.LeftFilePath);
            Field(x => x.RightFilePath);
        }
    }
}
