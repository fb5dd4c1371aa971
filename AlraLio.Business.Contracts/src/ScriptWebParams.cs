namespace AlraLio.Business.Contracts
{
    /// <summary>
    /// Parâmetros de entrada/saída de um script web.
    /// </summary>
    public class ScriptWebParams
    {
        /// <summary>
        /// Saída gerada pelo navegador.
        /// </summary>
        public byte[] Print { get; set; }

        /// <summary>
        /// Nome do alias do Corpore Rm.
        /// </summary>
        public string AliasName { get; set; }
    }
}
