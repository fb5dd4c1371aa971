using System.Collections.Generic;
using System.ComponentModel;

namespace AlraLio.Engine.Rm
{
    /// <summary>
    /// Represents the Rm.exe iniciar input settings.
    /// </summary>
    public partial interface IIniciarRMExeInput : IIniciarRMInput
    {
    }

    public class IniciarRMExeInput : IIniciarRMExeInput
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
        /// RM Exe User
        /// </summary>
        [DefaultValue("mestre")]
        public string Usuario { get; set; }
        /// <summary>
        /// RM Exe User Password
        /// </summary>
        [DefaultValue("valrelin")]
        public string Senha { get; set; }
        /// <summary>
        /// RM Exe database alias
        /// </summary>
        public string Alias { get; set; }
    }
}
