/*
 * Signals that a process start failed because the executable was not found. The requested path is
 * kept in ExecutableName and the original error as the inner exception.
 */
using System;

namespace AlraLio.Engine.Applications
{
    public class ProcessStartException : Exception
    {
        public string ExecutableName { get; }

        public ProcessStartException(string executableName, Exception innerException)
            : base($"O executável '{executableName}' não foi encontrado no sistema.", innerException)
        {
            ExecutableName = executableName;
        }
    }
}
