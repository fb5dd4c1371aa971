namespace AlraLio.Business.Entities
{
    /// <summary>
    /// Basic authentication user and password for one RestTest.
    /// </summary>
    public class BasicAuth
    {
        public int BasicAuthId { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public virtual RestTest RestTest { get; set; }
    }
}
