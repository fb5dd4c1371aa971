/*
 * Holds a request list that starts empty, plus a behavior setting for failed requests that starts
 * null.
 */
using System.Collections.Generic;
using AlraLio.Dtos.Activities.Generics;

namespace AlraLio.Dtos.Activities.Http
{
    public class HttpRequestsActivityDto : ActivityDto
    {
        public ActivityConditionalBehaviorBasicDto OnRequestFail { get; set; }

        public ICollection<HttpRequestMessageDto> Requests { get; set; } = new List<HttpRequestMessageDto>();
    }
}
