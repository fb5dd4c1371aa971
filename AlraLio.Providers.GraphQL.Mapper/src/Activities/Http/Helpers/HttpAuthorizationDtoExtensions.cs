/*
 * Translates an authorization DTO received through GraphQL into the domain AuthorizationParameters
 * value, choosing the concrete type from the DTO's Type and pulling credentials out of its
 * key/value list.
 */
using System;
using System.Linq;
using AlraLio.Domain.Activities.Http.ValueObjects;
using AlraLio.Dtos.Activities.Http;

namespace AlraLio.Providers.GraphQL.Mapper.Activities.Http.Helpers
{
    public static class HttpAuthorizationDtoExtensions
    {
        public static AuthorizationParameters ToAuthorizationParameters(this HttpAuthorizationDto dto)
        {
            // A missing DTO and an explicit None both yield the type's default value rather than
            // throwing.
            if (dto == null)
            {
                return default;
            }

            switch (dto.Type)
            {
                case HttpAuthorizationTypeDto.None:
                    return default;
                case HttpAuthorizationTypeDto.BasicAuthentication:
                    {
                        // Keys match case-insensitively, so "UserName" also works; the first
                        // matching entry wins, and an absent key leaves the value null.
                        var username = dto.Params.FirstOrDefault(x => x.Key.Equals("username", StringComparison.InvariantCultureIgnoreCase))?.Value;
                        var password = dto.Params.FirstOrDefault(x => x.Key.Equals("password", StringComparison.InvariantCultureIgnoreCase))?.Value;

                        return new BasicAuthorizationParameters(username, password);
                    }
                default:
                    throw new InvalidCastException();
            }
        }
    }
}
