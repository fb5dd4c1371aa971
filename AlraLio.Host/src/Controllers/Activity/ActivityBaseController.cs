/*
 * Abstract base that puts derived controllers under the api/activity route, with API-controller
 * behavior and authorization required.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace AlraLio.Host.Controllers.Activity
{
    [Route("api/activity")]
    [ApiController]
    [Authorize]
    public abstract class ActivityBaseController : ControllerBase
    {
    }
}
