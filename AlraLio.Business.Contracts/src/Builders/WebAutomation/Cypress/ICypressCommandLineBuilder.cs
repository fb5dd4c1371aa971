using AlraLio.Core.Common.Builders;

namespace AlraLio.Business.Contracts.Builders.WebAutomation.Cypress
{
    /// <summary>
    /// Builds the "cypress run" command line from its options.
    /// </summary>
    public interface ICypressCommandLineBuilder : IBuilder<string>
    {
        void AddOption(string key, string value);

        void AddOption(string key);
    }
}
