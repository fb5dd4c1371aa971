/*
 * Holds an authorization type and key/value parameters; Type defaults to None and Params starts
 * null.
 */
using System.Collections.Generic;
using AlraLio.Dtos.Generics;

namespace AlraLio.Dtos.Activities.Http
{
    public class HttpAuthorizationDto
    {
        public HttpAuthorizationTypeDto Type { get; set; }
        public ICollection<StringKeyValueDto> Params { get; set; }
    }
}
