/*
 * Turns playback DTOs into GraphQL variables and sends them through a shared request handler to
 * create and update playback logs, set an execution request's status and fetch a server's queue.
 * Ids travel as strings for ID-typed arguments, enums are sent as uppercase names, and results are
 * read from the named path of each response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Dtos.Playback;
using AlraLio.Engine.GraphQL;
using AlraLio.HostApi.Playback;

namespace AlraLio.HostApi.Client.Playback
{
    public class PlaybackApi : IPlaybackApi
    {
        private readonly IGraphQLRequestHandler _requests;

        public PlaybackApi(IGraphQLRequestHandler requests)
        {
            if (requests == null) throw new ArgumentNullException(nameof(requests));
            _requests = requests;
        }

        public async Task<PlaybackLogDto> CreatePlaybackLogAsync(CreatePlaybackLogDto input)
        {
            var query = @"
                mutation ($data: CreatePlaybackLogInput!)
                { playback { createLog(data: $data) {id} } }";

            // Environment and parameter dictionaries become lists of key/value objects, and a
            // missing parent or execution request id is sent as null; Environment and Parameters
            // must be non-null.
            var variables = new
            {
                data = new
                {
                    activityId = input.ActivityId.ToString(),
                    environment = input.Environment.Select(x => new { key = x.Key, value = x.Value }),
                    serverName = input.ServerName,
                    parameters = input.Parameters.Select(x => new { key = x.Key, value = x.Value }),
                    parentId = input.ParentId.HasValue ? input.ParentId.Value.ToString() : null,
                    executionRequestId = input.ExecutionRequestId.HasValue ? input.ExecutionRequestId.ToString() : null,
                    activitySerializedSnapshot = input.ActivitySerializedSnapshot
                }
            };

            // Only id is selected in the mutation, so the returned DTO carries just that field.
            return (await _requests.RequestAsync(query, variables)).GetValue<PlaybackLogDto>("playback.createLog");
        }

        public async Task<PlaybackLogDto> UpdatePlaybackLogAsync(long id, UpdatePlaybackLogBag input)
        {
            var query = @"
                mutation ($id: ID!, $data: UpdatePlaybackLogInput!)
                { playback { updateLog(id: $id, data: $data) {id} } }";

            // Status, Tests and their Add lists must be non-null because each is dereferenced,
            // while a null CurrentStatus or Result is sent as null. Status names are uppercased
            // whole, but test results go through ToEnumValue, so PartialSuccess is sent as
            // PARTIAL_SUCCESS.
            var variables = new
            {
                id = id.ToString(),
                data = new
                {
                    bagId = input.BagId,
                    status = new
                    {
                        addStages = input.Status.AddStages.Select(x => new { step = x.Step, message = x.Message, timestamp = x.Timestamp }),
                        addAlerts = input.Status.AddAlerts.Select(x => new { step = x.Step, message = x.Message, timestamp = x.Timestamp }),
                        currentStatus = input.Status.CurrentStatus?.ToString().ToUpper(),
                        currentStep = input.Status.CurrentStep,
                        totalSteps = input.Status.TotalSteps
                    },
                    tests = new
                    {
                        result = ToEnumValue(input.Tests.Result),
                        addTests = input.Tests.AddTests.Select(x => new { dataJson = x.DataJson, description = x.Description, result = ToEnumValue(x.Result) })
                    }
                }
            };

            return (await _requests.RequestAsync(query, variables)).GetValue<PlaybackLogDto>("playback.updateLog");
        }

        // The Host's enum values are the member names in constant case (PartialSuccess -> PARTIAL_SUCCESS).
        private static string ToEnumValue(Enum value) => value == null ? null : System.Text.RegularExpressions.Regex.Replace(value.ToString(), "(?<=[a-z0-9])(?=[A-Z])", "_").ToUpperInvariant();

        public async Task UpdateExecutionStatusAsync(long id, ExecutionRequestStatusDto status)
        {
            var query = @"mutation ($id: ID!, $value: ExecutionRequestStatusDto!)
                        { playback { executionRequest { setStatus(id: $id, value: $value) } } }";

            // The whole member name is uppercased with no underscores inserted, so a name such as
            // InProgress would be sent as INPROGRESS.
            var variables = new
            {
                id = id.ToString(),
                value = status.ToString().ToUpper()
            };

            // The mutation's result is not read; the call completes once the handler returns.
            await _requests.RequestAsync(query, variables);
        }

        public async Task<List<ExecutionRequestDto>> SyncQueueAsync(string serverName)
        {
            // Requests each queued execution request's id, status, activity serial, and its
            // environment and parameters as key/value lists, which are mapped into
            // ExecutionRequestDto items.
            var query = @"
                query ($serverName: String!)
                { playback { queue(serverName: $serverName) {id status activitySerial environment {key value} parameters {key value} } } }";

            var variables = new { serverName = serverName };

            return (await _requests.RequestAsync(query, variables)).GetValue<List<ExecutionRequestDto>>("playback.queue");
        }
    }
}
