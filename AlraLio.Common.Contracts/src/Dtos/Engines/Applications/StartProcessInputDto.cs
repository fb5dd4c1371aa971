/*
 * A plain settings holder whose members are named after System.Diagnostics.ProcessStartInfo
 * members, plus an Encoding; it carries no data-contract attributes.
 */
using System.Diagnostics;
using System.Text;

namespace AlraLio.Common.Contracts.Dtos.Engines.Applications
{
    public class StartProcessInputDto
    {
        public string FileName { get; set; }
        public bool CreateNoWindow { get; set; }
        public ProcessWindowStyle WindowStyle { get; set; }
        public string WorkingDirectory { get; set; }
        public string Verb { get; set; }
        public string Arguments { get; set; }
        public bool UseShellExecute { get; set; }
        /// <summary>
        /// With ProcessStartInfo, redirecting standard output or error requires UseShellExecute to
        /// be false.
        /// </summary>
        public bool RedirectStandardOutput { get; set; }
        public bool RedirectStandardError { get; set; }
        public Encoding Encoding { get; set; }
    }
}
