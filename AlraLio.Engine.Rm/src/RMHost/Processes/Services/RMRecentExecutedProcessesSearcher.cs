/*
 * Lists the RM job executions started today, ordered by -startedDate, through the host's REST job
 * execution API. SearchAsync builds a GET URL with the order, page size and a date filter. It
 * sends the request with basic authorization through the injected HTTP handler. It then
 * deserializes the JSON body with Newtonsoft.Json into RmJobExecutionResponseDto.
 */
using AlraLio.Abstractions.Extensions;
using AlraLio.Core.Api;
using AlraLio.Engine.Http;
using AlraLio.Engine.Rm.RMHost.Processes.Dtos;
using AlraLio.Engine.Rm.RMHost.Processes.Inputs;
using Newtonsoft.Json;

namespace AlraLio.Engine.Rm.RMHost.Processes.Services;

public class RMRecentExecutedProcessesSearcher : IRMRecentExecutedProcessesSearcher
{
    public const string HOST_API_TEMPLATE = "{0}/api/framework/v1/jobExecution";
    public const string ORDER_QUERY_KEY = "query.order";
    public const string ORDER_QUERY_VALUE = "-startedDate";
    public const string PAGE_SIZE_QUERY_KEY = "query.pageSize";
    public const string FITLER_KEY = "$filter";
    public const string PROCESSES_FROM_TODAY_FITLER_TEMPLATE = "startedDate ge {0} and startedDate lt {1}";
    private readonly IHttpRequestHandler _handler;

    public RMRecentExecutedProcessesSearcher(IHttpRequestHandler handler)
    {
        _handler = handler ?? throw new ArgumentNullException(nameof(handler));
    }

    public async Task<IEnumerable<RmJobExecutionDto>> SearchAsync(RMLastExecutedProcessesSearchInput input)
    {
        // rmHostUrl is inserted verbatim before /api/framework/v1/jobExecution, without the slash
        // trimming that the SOAP builders apply.
        var url = GetJobExecutionRequestUrl(input.RmHostUrl, input.PageSize);

        var request = new HttpRequestInput()
        {
            Url = url,
            Method = HttpMethod.Get,
            Headers = new Dictionary<string, IEnumerable<string>>(),
            Timeout = (int) TimeSpan.FromSeconds(30).TotalSeconds
        };
        
        request.Headers.AddBasicAuthorizationHeader(input.Username, input.Password);

        var response = await _handler.ExecuteAsync(request);
        
        // Every non-success status, whatever its code, is raised as UnauthorizedAccessException
        // with the response body as its message.
        if (!response.IsSuccessStatusCode)
        {
            throw new UnauthorizedAccessException(response.Body);
        }
        
        var recentExecutedProcessesResponseDto = JsonConvert.DeserializeObject<RmJobExecutionResponseDto>(response.Body);
        
        // Only Items is handed back to the caller.
        return recentExecutedProcessesResponseDto!.Items;
    }

    private static string GetJobExecutionRequestUrl(string rmHostUrl, int pageSize)
    {
        var baseUrl = string.Format(HOST_API_TEMPLATE, rmHostUrl);

        var queryParameters = new Dictionary<string, string>()
        {
            {ORDER_QUERY_KEY, ORDER_QUERY_VALUE},
            {PAGE_SIZE_QUERY_KEY, pageSize.ToString()},
            {FITLER_KEY, GetDateQueryFilter()}
        };

        return ApiUrlBuilder.Build(baseUrl, queryParameters);
    }

    public static string GetDateQueryFilter()
    {
        // Both bounds come from the date that ToBrazilianDateTime gives for the current UTC time,
        // so the day boundary follows that conversion rather than the machine's local zone.
        var today = DateTime.UtcNow.ToBrazilianDateTime();
        
        var tomorrow = today.AddDays(1);
        
        // Builds a half-open one-day range in yyyy-MM-dd form, such as startedDate ge D and
        // startedDate lt D+1, where D+1 is the next calendar day. Month and year rollovers come
        // from AddDays.
        return string.Format(PROCESSES_FROM_TODAY_FITLER_TEMPLATE, $"{today:yyyy-MM-dd}", $"{tomorrow:yyyy-MM-dd}");
    }
}
