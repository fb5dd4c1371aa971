/*
 * Talks to the host through the factory's named "AlraLioHost" client, whose base address and
 * settings come from that client's registration. One call asks whether a given agent version
 * should update. The other downloads the update package as raw bytes.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using AlraLio.AgentUpdate.Domain.Queries.Responses;
using AlraLio.AgentUpdate.Domain.Services;

namespace AlraLio.AgentUpdate.Application.Services;

public class AlraLioHostService : IAlraLioHostService
{
    private readonly HttpClient _client;

    public AlraLioHostService(
            IHttpClientFactory factory)
    {
        if (factory == null) throw new ArgumentNullException(nameof(factory));

        _client = factory.CreateClient("AlraLioHost");
    }


    public async Task<bool> ShouldAgentUpdateAsync(string agentVersion)
    {
        var shouldUpdateResponse = await _client.GetAsync($"agent/should-update?agentVersion={agentVersion}");
        string responseMessage = await shouldUpdateResponse.Content.ReadAsStringAsync();

        // The body is deserialized as JSON without checking the status code, and only its
        // ShouldUpdate flag is returned.
        ShouldUpdateAgentQueryResponse response = JsonConvert.DeserializeObject<ShouldUpdateAgentQueryResponse>(responseMessage);

        return response.ShouldUpdate;
    }

    public async Task<byte[]> DownloadAgentAutoUpdateAsync()
    {
        var downloadResponse = await _client.GetAsync($"agent/auto-update");
        // A non-success status throws HttpRequestException here, so an error body is never handed
        // back as package bytes.
        downloadResponse.EnsureSuccessStatusCode();
        byte[] responseMessage = await downloadResponse.Content.ReadAsByteArrayAsync();

        return responseMessage;
    }
}
