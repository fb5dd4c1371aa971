using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using AlraLio.Core.Api;

namespace AlraLio.Agent.Services.Controllers
{
    /// <summary>
    /// The Host's REST routes on the Agent (its AlraLio.AgentApi clients). Like /graphql they carry the
    /// X-TF-HostToAgentToken header, checked for every route by the Agent's host authorization
    /// middleware. A success answers 200 with the result in Data; a failure 400 with its messages.
    /// </summary>
    [ApiController]
    public abstract class AgentControllerBase : ControllerBase
    {
        protected async Task<IActionResult> HandleAsync(Func<Task<object>> action, string successMessage, string failedMessage)
        {
            try
            {
                return Ok(DefaultResponse.Success(successMessage, await action()));
            }
            catch (Exception ex)
            {
                return BadRequest(DefaultResponse.Failed(failedMessage, ex));
            }
        }
    }
}
