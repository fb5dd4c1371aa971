/*
 * Pairs a host config file path with its DefaultDb value. HasDefaultDb is false for null, empty or
 * whitespace values, and DefaultDbManager.Replace uses it to skip writing.
 */
using AlraLio.Engine.Resources.Contracts;

namespace AlraLio.Engine.Rm
{
    public class DefaultDbResource : IDefaultDbResource
    {
        public const string DEFAULT_DB_KEY = "DefaultDb";

        public DefaultDbResource(string rmHostExeConfigPath, string value)
        {
            RMHostExeConfigPath = rmHostExeConfigPath;
            Value = value;
        }

        public string RMHostExeConfigPath { get; set; }
        public string Value { get; set; }
        public bool HasDefaultDb => !string.IsNullOrWhiteSpace(Value);
    }
}
