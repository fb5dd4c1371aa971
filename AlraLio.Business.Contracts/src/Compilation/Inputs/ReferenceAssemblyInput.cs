using System.IO;

namespace AlraLio.Business.Contracts.Compilation.Inputs
{
    /// <summary>
    /// Entrada com as informações do assembly que o script necessita.
    /// </summary>
    public class ReferenceAssemblyInput
    {
        /// <summary>
        /// Diretório completo onde o assembly está.
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// Full Name do assembly.
        /// </summary>
        public string FullName { get; set; }
    }
}
