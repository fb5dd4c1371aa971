using System.Collections.Generic;
using System.ComponentModel;

namespace AlraLio.Engine.Rm
{
    /// <summary>
    /// Represents the Rm.Host.exe iniciarservico input settings.
    /// </summary>
    public partial interface IIniciarRMHostServiceInput : IIniciarRMHostInput
    {
    }

    public class IniciarRMHostServiceInput : IniciarRMHostInput, IIniciarRMHostServiceInput
    {
        /// <summary>
        /// Outros serviços que estão vinculados ao serviço principal. Ie. o serviço LicenseService deve ser executado em conjunto com o RM.
        /// </summary>
        public List<ICustomServiceInput> CustomServices { get; set; }
        /// <summary>
        /// The default value is true.
        /// </summary>
        [DefaultValue(true)]
        public bool CloseCurrentApps { get; set; }
    }
}
