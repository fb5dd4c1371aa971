namespace AlraLio.Domain.Auth.Services
{
    public interface IAuthResolver
    {
        /// <summary>
        /// Retrieves the auth response that will be deployed to the client.
        /// </summary>
        AuthResponse GetResponse();
        /// <summary>
        /// Gives the return and redirect URLs for the auth flow.
        /// </summary>
        string GetReturnUrl();
        string GetRedirectUrl();
    }
}
