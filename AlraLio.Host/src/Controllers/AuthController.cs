/*
 * Anonymous login flow. POST reads name and email claims from the resolver's response, finds or
 * creates the user matched by email, and passes that user to the first-admin check. It then issues
 * a token and redirects to the resolver's return URL with the token added as the access_token
 * query parameter. GET returns the resolver's redirect URL as is.
 */
using System;
using System.Web;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Identity.Builders;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Identity.Services;

namespace AlraLio.Host.Controllers
{
    [Route("auth")]
    [ApiController]
    [AllowAnonymous]
    public class AuthController : ControllerBase
    {
        private readonly IAuthResolver _resolver;
        private readonly ITokenGenerator _tokenGenerator;
        private readonly IManager<User, UserBuilder> _users;
        private readonly IFirstAdminUserGroupMemberCreator _firstUserGroupMemberCreator;

        public AuthController(IAuthResolver resolver, ITokenGenerator tokenGenerator, IManager<User, UserBuilder> users, IFirstAdminUserGroupMemberCreator firstUserGroupMemberCreator)
        {
            _resolver = resolver ?? throw new ArgumentNullException(nameof(resolver));
            _tokenGenerator = tokenGenerator ?? throw new ArgumentNullException(nameof(tokenGenerator));
            _users = users ?? throw new ArgumentNullException(nameof(users));
            _firstUserGroupMemberCreator = firstUserGroupMemberCreator ?? throw new ArgumentNullException(nameof(firstUserGroupMemberCreator));
        }

        [HttpPost]
        public IActionResult Login()
        {
            try
            {
                var response = _resolver.GetResponse();
                // FindFirst returns null when a claim is absent. The .Value reads below would then
                // throw, and the catch turns that into a 400.
                var firstName = response.ClaimsIdentity.FindFirst("FirstName");
                var lastName = response.ClaimsIdentity.FindFirst("LastName");
                var email = response.ClaimsIdentity.FindFirst("Email");
                
                // The user is matched on email. The builder callback sets the display name to
                // first and last name joined by one space, so first name X and last name Y give "X
                // Y".
                var user = _users.CreateIfNotExists(x => x.Email == email.Value, y => {
                    y.SetDisplayName(firstName.Value + " " + lastName.Value);
                    y.SetEmail(email.Value);
                });
                
                // Runs on every login with the found or created user, and always before the token
                // is generated.
                _firstUserGroupMemberCreator.CreateFirstAdminAllUserGroupMemberIfNoAdmin(user);
                var token = _tokenGenerator.GenerateToken(user);
                var returnUrl = new UriBuilder(_resolver.GetReturnUrl());
                // ParseQueryString keeps any query already on the return URL. access_token is
                // therefore added to it, or replaces an existing parameter of that name, without
                // dropping the other parameters.
                var querys = HttpUtility.ParseQueryString(returnUrl.Query);
                querys["access_token"] = token;
                returnUrl.Query = querys.ToString();

                return Redirect(returnUrl.ToString());
            
            }
            catch (Exception ex)
            {
                // Any failure, missing claims included, yields 400 with only the exception message
                // (not a DefaultResponse body), and no redirect happens.
                return BadRequest(ex.Message);
            }
            
        }
        
        [HttpGet]
        public IActionResult GetRedirectUrl()
        {
            return Ok(_resolver.GetRedirectUrl());
        }
    }
}
