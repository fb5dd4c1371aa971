/*
 * Maps an HTTP requests activity to its DTO by hand rather than through the JSON round trip. If
 * the activity arrives with no requests, they are first fetched from the repository by activity id
 * and assigned onto the passed entity, so the call mutates its input. Each request is then
 * converted field by field, covering headers, query, cookies, body and basic authorization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Http.Entities;
using AlraLio.Domain.Activities.Http.Repositories;
using AlraLio.Domain.Activities.Http.ValueObjects;
using AlraLio.Dtos.Activities.Generics;
using AlraLio.Dtos.Activities.Http;
using AlraLio.Dtos.Activities.Headers;
using AlraLio.Dtos.Generics;

namespace AlraLio.Domain.Export.Project.Mappers;

    public class HttpActivityMapper : IHttpActivityMapper
    {
        private readonly IRepository<HttpRequestsActivity> _httpRequestsRepository;

        public HttpActivityMapper(IRepository<HttpRequestsActivity> httpRequestsRepository)
        {
            _httpRequestsRepository = httpRequestsRepository ?? throw new ArgumentNullException(nameof(httpRequestsRepository));
        }

        public ActivityDto Map(HttpRequestsActivity activity)
        {
            // Loading must happen first, because the DTO's request list is built from the entity's
            // Requests.
            LoadHttpRequestActivity(activity);

            return MapHttpRequestsActivity(activity);
        }

        /// <summary>
        /// This runs only when Requests is null or empty. If no stored activity has the same id,
        /// Requests is left as it was.
        /// </summary>
        private void LoadHttpRequestActivity(HttpRequestsActivity httpActivity)
        {
            if (httpActivity.Requests is null || !httpActivity.Requests.Any())
            {
                var @http = _httpRequestsRepository.Store.Where(x => x.Id == httpActivity.Id)
                    .FirstOrDefault();

                if (http != null)
                {
                    // The stored instance is loaded before its Requests are read and copied onto
                    // the incoming entity.
                    _httpRequestsRepository.Load(http);
                    httpActivity.Requests = http.Requests;
                }
            }
        }

        private HttpRequestsActivityDto MapHttpRequestsActivity(HttpRequestsActivity httpActivity)
        {
            // Enum fields are converted by numeric cast, so each DTO enum must keep the underlying
            // values of its domain enum. Header is null when the activity has none. Requests stays
            // null when the entity's list is null, but null entries inside the list are kept.
            return new HttpRequestsActivityDto
            {
                Id = httpActivity.Id,
                Version = httpActivity.Version,
                Description = httpActivity.Description,
                Header = httpActivity.ActivityHeader is not null ? new ActivityHeaderDto { Id = httpActivity.ActivityHeader.Id, DisplayName = httpActivity.ActivityHeader.DisplayName } : null,
                OnRequestFail = (ActivityConditionalBehaviorBasicDto)httpActivity.OnRequestFail,
                Requests = httpActivity.Requests is not null ? httpActivity.Requests.Select(req => ConvertHttpRequest(req)).ToList() : null
            };
        }

        private HttpRequestMessageDto ConvertHttpRequest(HttpRequestMessage httpRequestMessageEntity)
        {
            // A null request entry maps to a null entry in the DTO list.
            if (httpRequestMessageEntity == null) { return null; }

            // Unlike Requests, null headers, query and cookies become empty lists. A header with a
            // null value gets an empty value list, so an Accept header with a null value maps to
            // Key Accept with Values [].
            var result = new HttpRequestMessageDto
            {
                Id = httpRequestMessageEntity.Id,
                Alias = httpRequestMessageEntity.Alias,
                Method = (HttpRequestMethodDto)httpRequestMessageEntity.Method,
                Url = httpRequestMessageEntity.Url,
                Timeout = httpRequestMessageEntity.Timeout,
                Description = httpRequestMessageEntity.Description,
                Headers = httpRequestMessageEntity.Headers is not null
                                    ? httpRequestMessageEntity.Headers.Select(h => new HttpRequestHeaderDto
                                    {
                                        Key = h.Key,
                                        Values = h.Value?.ToList() ?? new List<string>()
                                    }).ToList()
                                    : new List<HttpRequestHeaderDto>(),
                Query = httpRequestMessageEntity.Query is not null
                                    ? httpRequestMessageEntity.Query.Select(q => new StringKeyValueDto(q.Key, q.Value)).ToList()
                                    : new List<StringKeyValueDto>(),
                Cookies = httpRequestMessageEntity.Cookies is not null
                                    ? httpRequestMessageEntity.Cookies.Select(c => new StringKeyValueDto(c.Key, c.Value)).ToList()
                                    : new List<StringKeyValueDto>(),
                ExpectedResponseStatusCode = httpRequestMessageEntity.ExpectedResponseStatusCode,
            };

            // The body is set only when present; otherwise it is left unset.
            if (httpRequestMessageEntity.Body is not null)
            {
                result.Body = new HttpRequestBodyDto
                {
                    MediaType = httpRequestMessageEntity.Body.MediaType,
                    Content = httpRequestMessageEntity.Body.Content
                };
            }

            // Only basic authorization is exported, as a username and password pair. Any other
            // authorization kind leaves Authorization unset on the DTO.
            if (httpRequestMessageEntity.Authorization is BasicAuthorizationParameters basicAuth)
            {
                result.Authorization = new HttpAuthorizationDto
                {
                     Type = HttpAuthorizationTypeDto.BasicAuthentication,
                     Params = new List<StringKeyValueDto>
                    {
                        new StringKeyValueDto("username", basicAuth.Username),
                        new StringKeyValueDto("password", basicAuth.Password)
                    }
                };
            }

            return result;
        }
    }
