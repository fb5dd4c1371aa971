/*
 * Request to execute the activity identified by a serial on a named server. It carries environment
 * and parameter key/value lists, a status, and an optional user id.
 */
using System.Collections.Generic;
using AlraLio.Dtos.Generics;
using AlraLio.Dtos.Playback;

namespace AlraLio.Dtos.Playback
{
    public class ExecutionRequestDto : EntityDto
    {
        public string ServerName { get; set; }
        public string ActivitySerial { get; set; }

        public ICollection<StringKeyValueDto> Environment { get; set; }
        public ICollection<StringKeyValueDto> Parameters { get; set; }
        public ExecutionRequestStatusDto Status { get; set; }

        public long? UserId { get; set; }
    }
}
