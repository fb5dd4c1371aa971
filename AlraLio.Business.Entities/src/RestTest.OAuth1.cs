namespace AlraLio.Business.Entities
{
    /// <summary>
    /// OAuth1 consumer key and secret for one RestTest.
    /// </summary>
    public class OAuth1
    {
        public int OAuth1Id { get; set; }
        public string CosumerKey { get; set; }
        public string ConsumerSecret { get; set; }
        public virtual RestTest RestTest { get; set; }
    }
}
