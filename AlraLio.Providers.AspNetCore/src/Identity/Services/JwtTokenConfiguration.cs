/*
 * Options holding the shared token-signing secret and a redirect URL.
 */
namespace AlraLio.Providers.AspNetCore.Identity.Services
{
    public class JwtTokenConfiguration
    {
        public string Secret { get; set; }
        public string RedirectUrl { get; set; }
    }
}
