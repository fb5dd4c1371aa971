/*
 * Holds a requests collection and a failure behavior object; unlike the HTTP variant, Requests
 * starts null.
 */
using System.Collections.Generic;
using AlraLio.Dtos.Activities.Generics;

namespace AlraLio.Dtos.Activities.Soap
{
    public class SoapRequestsActivityDto : ActivityDto
    {
        public ICollection<SoapRequestDto> Requests { get; set; }

        public ActivityConditionalBehaviorBasicDto OnRequestFail { get; set; }
    }
}
