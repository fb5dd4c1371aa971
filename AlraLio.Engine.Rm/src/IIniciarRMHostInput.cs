using System.Collections.Generic;
using System.ComponentModel;

namespace AlraLio.Engine.Rm
{
    /// <summary>
    /// Represents the Rm.Host.exe iniciar input settings.
    /// </summary>
    public partial interface IIniciarRMHostInput : IIniciarRMInput
    {
    }

    public class IniciarRMHostInput : IIniciarRMHostInput
    {
        /// <summary>
        /// The initialiser sets 360. DefaultValue only describes it.
        /// </summary>
        [DefaultValue(360)]
        public int Timeout { get; set; } = 360;
        /// <summary>
        /// Appsettings.
        /// </summary>
        public Dictionary<string, string> AppSettings { get; set; }
        /// <summary>
        /// Command line arguments
        /// </summary>
        public string ProcessArguments { get; set; }
    }
}
