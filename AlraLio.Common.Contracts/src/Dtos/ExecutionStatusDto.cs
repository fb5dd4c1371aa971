namespace AlraLio.Common.Contracts.Dtos
{
    /// <summary>
    /// Identificativo dello stato di esecuzione di un componente
    /// </summary>
    public enum ExecutionStatusDto
    {
        /// <summary>
        /// Sottoalbero di attività non eseguito
        /// </summary>
        NotExecuted = 0,

        /// <summary>
        /// Sottoalbero di attività ignorato
        /// </summary>
        Ignored = 1,

        /// <summary>
        /// Sottoalbero di attività in esecuzione
        /// </summary>
        Executing = 2,

        /// <summary>
        /// Sottoalbero di attività eseguito con successo
        /// </summary>
        Success = 4,

        /// <summary>
        /// Sottoalbero di attività terminato con errore
        /// </summary>
        Failed = 8,
    }
}
