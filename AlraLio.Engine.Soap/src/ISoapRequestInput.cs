namespace AlraLio.Engine.Soap
{
    /// <summary>
    /// Endpoint may end in "?wsdl"; Timeout is in seconds, as the HTTP engine reads it.
    /// </summary>
    public interface ISoapRequestInput
    {
        string Endpoint { get; set; }
        int Timeout { get; set; }
        string Username { get; set; }
        string Password { get; set; }
        ISoapRequestInputMessage Message { get; }
    }
}
