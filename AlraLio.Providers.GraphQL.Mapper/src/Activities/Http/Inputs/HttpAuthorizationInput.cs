/*
 * Declares the GraphQL input shape for authorization: an enumerated Type and a list of key/value
 * Params, the two fields that ToAuthorizationParameters reads.
 */
using GraphQL.Types;
using System;
using AlraLio.Dtos.Activities.Http;
using AlraLio.Providers.GraphQL.Types;

namespace AlraLio.Providers.GraphQL.Mapper.Activities.Http.Inputs
{
    public class HttpAuthorizationInput : InputObjectGraphType<HttpAuthorizationDto>
    {
        public HttpAuthorizationInput()
        {
            Field<EnumerationGraphType<HttpAuthorizationTypeDto>>("Type");
            Field<ListGraphType<StringKeyValueInput>>("Params");
        }
    }
}
