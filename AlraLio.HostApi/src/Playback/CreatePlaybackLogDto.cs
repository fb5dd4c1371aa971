/*
 * Input for creating a playback log. ExecutionRequestId and ParentId are nullable, and Environment
 * and Parameters have no initializer and start null.
 */
using System;
using System.Collections.Generic;
using AlraLio.Apis;
using AlraLio.Dtos;


namespace AlraLio.HostApi.Playback
{
    public class CreatePlaybackLogDto
    {        
        public long? ExecutionRequestId { get; set; }                


        public long ActivityId { get; set; }


        public string ServerName { get; set; }


        public IEnumerable<StringKeyValueDto> Environment { get; set; }


        public IEnumerable<StringKeyValueDto> Parameters { get; set; }


        public long? ParentId { get; set; }


        public string ActivitySerializedSnapshot { get; set; }
    }
}
