/*
 * Builds an ActivityHistory entry through chained setters on the Instance held by the
 * EntityBuilder base. Each setter writes one field and returns the same builder, so calls can come
 * in any order.
 */
using Newtonsoft.Json;
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Domain.Activities.Builders
{
    public class ActivityHistoryBuilder : EntityBuilder<ActivityHistory>
    {
        public ActivityHistoryBuilder(IEntityBuilderServices<ActivityHistory> services) : base(services)
        {
        }

        public ActivityHistoryBuilder WithActivityId(long activityId)
        {
            Instance.ActivityId = activityId;
            return this;
        }

        public ActivityHistoryBuilder WithActivityHeaderId(long activityHeaderId)
        {
            Instance.ActivityHeaderId = activityHeaderId;
            return this;
        }

        public ActivityHistoryBuilder WithType(ActivityHistoryTypes type)
        {
            Instance.Type = type;
            return this;
        }
        public ActivityHistoryBuilder WithAuthorId(long id)
        {
            Instance.AuthorId = id;
            return this;
        }
        public ActivityHistoryBuilder WithDetail(string detail)
        {
            Instance.Detail = detail;
            return this;
        }
        public ActivityHistoryBuilder WithDetail(object detailObj)
        {
            // Converts the object to JSON with Newtonsoft's default settings and stores the text
            // through the string overload. An object variable that holds null is stored as the
            // text "null".
            return WithDetail(JsonConvert.SerializeObject(detailObj));
        }
    }
}
