/*
 * Converts a request-body DTO into the domain HttpRequestBody value; a null DTO yields a
 * parameterless-constructed body rather than null.
 */
using AlraLio.Domain.Activities.Http.ValueObjects;
using AlraLio.Dtos.Activities.Http;

namespace AlraLio.Providers.GraphQL.Mapper.Activities.Http.Helpers
{
    public static class HttpRequestBodyDtoExtensions
    {
        public static HttpRequestBody ToHttpRequestBody(this HttpRequestBodyDto dto)
        {
            if (dto == null)
            {
                return new HttpRequestBody();
            }

            return new HttpRequestBody(dto.MediaType, dto.Content);
        }
    }
}
