using AlraLio.Abstractions.Patterns;

namespace AlraLio.Domain.Activities.Http.ValueObjects
{
    /// <summary>
    /// Base of the authorization kinds of a request. It is stored as typed JSON, so subclasses
    /// must stay deserializable for existing rows.
    /// </summary>
    public abstract class AuthorizationParameters : ICloneable<AuthorizationParameters>
    {
        /// <summary>
        /// Value of the "Authorization" header the engine adds to the request.
        /// </summary>
        public abstract string GetAuthoririzationHeader();

        public abstract AuthorizationParameters Clone();
    }
}
