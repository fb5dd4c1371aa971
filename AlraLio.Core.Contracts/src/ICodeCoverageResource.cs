namespace AlraLio.Core.Contracts
{
    /// <summary>
    /// Code coverage collected for the application whose process id is ApplicationId.
    /// </summary>
    public interface ICodeCoverageResource : IResourceExchange
    {
        bool HasCodeCoverage { get; }

        int ApplicationId { get; }

        int OpenCoverPid { get; }

        string CodeCoverageFile { get; }
    }
}
