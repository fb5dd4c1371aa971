namespace AlraLio.Dtos.Credentials.ConnectionTest
{
    /// <summary>
    /// Marks the raw parameters of a Host-side connection test; the handler is chosen by their
    /// runtime type.
    /// </summary>
    public interface ICredentialTestParameters
    {
    }
}
