/*
 * Fetches scenario executions for one batch of ids from a GraphQL endpoint and returns them as
 * report DTOs. Each call builds a fresh request from the run parameters: the endpoint URL, an
 * Authorization header carrying the auth token, the fixed query text, a constant timeout, and the
 * batch as the query's only variable. The response is read at the reports.executions path and
 * deserialized into an array of ReportGraphProjectExecutionDto.
 */
using AlraLio.Domain.Reports.Parameters;
using AlraLio.Engine.GraphQL;
using AlraLio.Report.Generator.Reports.Dtos;

namespace AlraLio.Report.Generator.Reports.Fetchers
{
    public class HostApiFetcher : IHostApiFetcher
    {
        /// <summary>
        /// Sent as RequestTimeout on every request; it is the same for every batch regardless of
        /// its size.
        /// </summary>
        public const int MAX_REQUEST_TIMEOUT = 100;

        /// <summary>
        /// Supplies the endpoint URL and auth token, read again on each call.
        /// </summary>
        private readonly ReportGeneratorParameters _parameters;
        private readonly IGraphQLRequestHandler _requestHandler;

        public HostApiFetcher(ReportGeneratorParameters parameters, IGraphQLRequestHandler requestHandler)
        {
            _parameters = parameters ?? throw new ArgumentNullException(nameof(parameters));
            _requestHandler = requestHandler ?? throw new ArgumentNullException(nameof(requestHandler));
        }

        /// <summary>
        /// Called once per batch by ReportExporterService, one call at a time, with at most four
        /// ids from ReportGraphProjectBatchIterator. The DTOs come back in response order, which is
        /// the order they enter the report.
        /// </summary>
        public async Task<IEnumerable<ReportGraphProjectExecutionDto>> GetGraphProjectsExecutionsFromIds(IEnumerable<long> graphProjectsIds)
        {
            // The variable key must match $graphProjectsIdsIn declared in GetQuery, where it is
            // typed [ID]. Headers and query are rebuilt on every call rather than cached.
            var request = new GraphQLRequestInput
            {
                Endpoint = _parameters.FetchGraphProjectsApiUrl,
                Headers = GetHeaders(),
                Query = GetQuery(),
                RequestTimeout = MAX_REQUEST_TIMEOUT,
                Variables = new Dictionary<string, object?>
                {
                    { "graphProjectsIdsIn", graphProjectsIds }
                }
            };

            // Awaited without a try, so a request failure propagates through
            // ReportExporterService.Run to Program's catch and fails the whole report.
            var result = await _requestHandler.RequestAsync(request);

            // The path mirrors the query's reports then executions nesting, so renaming either
            // side breaks this lookup. The query also selects fields with no matching DTO
            // property, such as graphProjectId, status and tests.
            return result.GetValue<ReportGraphProjectExecutionDto[]>("reports.executions");
        }

        /// <summary>
        /// Built per request; the token is sent exactly as given in the parameters, with no scheme
        /// prefix added here.
        /// </summary>
        private Dictionary<string, IEnumerable<string>> GetHeaders()
        {
            return new Dictionary<string, IEnumerable<string>>
            {
                {"Authorization", new List<string>{ _parameters.AuthToken } }
            };
        }

        /// <summary>
        /// The query fetches the latest run per scenario plus its step tree. GraphQL has no
        /// recursive fragments, so depth is spelled out: the root, one childrenFragment level, then
        /// four nested childrenChildren levels. Deeper steps are never fetched. childrenChildren
        /// also fetches result. Adding DTO fields requires adding them here too.
        /// </summary>
        private static string GetQuery() => @"
                query($graphProjectsIdsIn: [ID]){
                    reports {
                        executions(graphProjectsIdsIn: $graphProjectsIdsIn){
                            graphProjectId
                            graphProjectName
                            graphProjectVersion
                            lastPlaybackLog{
                                id
                                activity{
                                    displayName
                                    version
                                }
                                executionRequest{
                                    user{
                                        displayName
                                    }
                                    environment{
                                        key
                                        value
                                    }
                                }
                                serverName
                                status{
                                    currentStatus
                                }
                                tests{
                                    result
                                }
                                startedAt
                                finishedAt
                                children{
                                    ...childrenFragment
                                }
                                result
                            }
                            testCase{
                              name
                              description
                            }
                        }
                    }
                }

                    fragment childrenFragment on PlaybackLog{
                      activity{
                        displayName
                      }
                      finishedAt
                      id
                      startedAt
                      status{
                        currentStatus
                      }
                      tests{
                        result
                      }
                      result
                      children{
                        ...childrenChildren
                        children{
                          ...childrenChildren
                          children{
                            ...childrenChildren
                            children{
                              ...childrenChildren
                            }
                          }
                        }
                      }
                    }

                    fragment childrenChildren on PlaybackLog{
                      activity{
                        displayName
                      }
                      finishedAt
                      id
                      startedAt
                      status{
                        currentStatus
                      }
                      tests{
                        result
                      }
                      result
                    }";
    }
}
