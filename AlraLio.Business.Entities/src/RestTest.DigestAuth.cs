namespace AlraLio.Business.Entities
{
    /// <summary>
    /// Digest authentication record linked to one RestTest; only an id is stored.
    /// </summary>
    public class DigestAuth
    {
        public int DigestAuthId { get; set; }
        public virtual RestTest RestTest { get; set; }
    }
}
