/*
 * Models REST authorization schemes as a class hierarchy. The abstract RestAuth exposes only
 * HttpAuthorizationType. Each subclass fixes that value and adds the fields its scheme needs.
 */
using AlraLio.Common.Contracts;

namespace AlraLio.Engine.Common
{
    public abstract class RestAuth
    {
        public abstract HttpAuthorizationTypeEnum HttpAuthorizationType { get; }
    }

    /// <summary>
    /// Holds a user name and password; the parameterless constructor leaves both null so an object
    /// initializer can set them.
    /// </summary>
    public class BasicAuth: RestAuth
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public override HttpAuthorizationTypeEnum HttpAuthorizationType =>
            HttpAuthorizationTypeEnum.Basic;

        public BasicAuth()
        {

        }

        public BasicAuth(string userName, string password)
        {
            UserName = userName;
            Password = password;
        }
    }

    /// <summary>
    /// Derives from BasicAuth, so a DigestAuth is also a BasicAuth and keeps UserName and Password.
    /// Any type test for BasicAuth must come after a DigestAuth test, or use HttpAuthorizationType
    /// instead, to tell the two apart.
    /// </summary>
    public class DigestAuth : BasicAuth
    {
        public override HttpAuthorizationTypeEnum HttpAuthorizationType =>
            HttpAuthorizationTypeEnum.Digest;

        /// <summary>
        /// These fields carry the named Digest values alongside the inherited credentials; no
        /// constructor sets them.
        /// </summary>
        public string Realm { get; set; }

        public string Nonce { get; set; }

        public string Algorithm { get; set; }

        public string Qoq { get; set; }

        public string NonceCount { get; set; }

        public string ClientNonce { get; set; }

        public string Opaque { get; set; }
    }

    public class OAuth1 : RestAuth
    {
        public string CosumerKey { get; set; }

        public string ConsumerSecret { get; set; }


        /// <summary>
        /// OAuth1 has no parameterless constructor, so both values must be supplied when creating
        /// one.
        /// </summary>
        public OAuth1(string cosumerKey, string consumerSecret)
        {
            CosumerKey = cosumerKey;
            ConsumerSecret = consumerSecret;
        }

        public override HttpAuthorizationTypeEnum HttpAuthorizationType =>
            HttpAuthorizationTypeEnum.OAuth1;
    }

    public class OAuth2 : RestAuth
    {
        /// <summary>
        /// OAuth2 adds no fields; only its type value differs from the base.
        /// </summary>
        public override HttpAuthorizationTypeEnum HttpAuthorizationType =>
            HttpAuthorizationTypeEnum.OAuth2;
    }

    /// <summary>
    /// No tiene autorizacion, es publica y de libre acceso
    /// </summary>
    public class NoAuth : RestAuth
    {
        public override HttpAuthorizationTypeEnum HttpAuthorizationType =>
            HttpAuthorizationTypeEnum.Nenhum;
    }
}
