namespace AlraLio.Business.Entities
{
    /// <summary>
    /// OAuth2 record linked to one RestTest; only an id is stored.
    /// </summary>
    public class OAuth2
    {
        public int OAuth2Id { get; set; }
        public virtual RestTest RestTest { get; set; }
    }
}
