/*
 * Serves anonymous agent-update requests by forwarding each one to MediatR. One action returns a
 * version comparison as JSON, and two actions stream fixed files back as binary downloads. The
 * controller keeps no state beyond the mediator, so each action is a single query round trip.
 */
using System;
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using AlraLio.Abstractions.Extensions;
using AlraLio.AgentUpdate.Domain.Queries.Requests;
using AlraLio.Domain.Agents.ValueObjects;

namespace AlraLio.Host.Controllers.Agent
{
    /// <summary>
    /// Asked without a token by the Agent's updater (agent/should-update, agent/auto-update) and
    /// by AutoUpdate (agent/zip); the files come from the Host's AgentFiles directory.
    /// </summary>
    [Route("agent")]
    [ApiController]
    [AllowAnonymous]
    public class AgentController : ControllerBase
    {
        private readonly IMediator _mediator;

        public AgentController(IMediator mediator)
        {
            _mediator = mediator ?? throw new ArgumentNullException(nameof(mediator));
        }

        [HttpGet("should-update")]
        public async Task<IActionResult> ShouldUpdateAsync([FromQuery] string agentVersion)
        {
            // The Host's version comes from this controller's own assembly, so the handler
            // compares the agent against the running build.
            var response = await _mediator.Send(new ShouldUpdateAgentQueryRequest { HostVersion = GetType().Assembly.GetAssemblyVersion(), AgentVersion = agentVersion });
            return Ok(response);
        }

        [HttpGet("auto-update")]
        public Task<IActionResult> AutoUpdateAsync() => GetAgentFileAsync(AgentFiles.AutoUpdateFileName);

        [HttpGet("zip")]
        public Task<IActionResult> ZipAsync() => GetAgentFileAsync(AgentFiles.AgentZipFileName);

        private async Task<IActionResult> GetAgentFileAsync(string fileName)
        {
            var response = await _mediator.Send(new GetFileFromAgentFilesDirectoryQueryRequest { AgentFilesRootPath = AgentFiles.RootPath, FileName = fileName });
            // File writes the stream into the response and disposes it afterwards, and fileName
            // also becomes the download's file name.
            return File(response.FileStream, "application/octet-stream", fileName);
        }
    }
}
