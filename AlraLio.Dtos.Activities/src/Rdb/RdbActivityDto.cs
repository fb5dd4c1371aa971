/*
 * Base for the Rdb activities, adding a nullable database credential id.
 */
using AlraLio.Dtos.Activities.Generics;

namespace AlraLio.Dtos.Activities.Rdb
{
    public class RdbActivityDto : ActivityDto
    {
        public long? DatabaseCredentialId { get; set; }
    }
}
