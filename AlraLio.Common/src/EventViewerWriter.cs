using System;
using System.Diagnostics;

namespace AlraLio.Common
{
    /// <summary>
    /// Writes the service's log entries to Trace and the standard error (there is no Windows event
    /// log under Mono).
    /// </summary>
    public static class EventViewerWriter
    {
        /// <summary>
        /// The message is a format string only when args are given.
        /// </summary>
        public static void Write(EventLogEntryType entryType, string message, params object[] args)
        {
            var text = args != null && args.Length > 0 ? string.Format(message, args) : message;
            var line = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} AlraLio {entryType}: {text}";

            Trace.WriteLine(line);
            Console.Error.WriteLine(line);
        }
    }
}
