namespace AlraLio.Business.Contracts.DataContracts.InternalJsonParams
{
    /// <summary>
    /// Parâmtros de um Rest Test.
    /// </summary>
    public class RestTestJsonParams
    {
        /// <summary>
        /// Indica se o teste deve utilizar a sessão de requisição anterior no servidor.
        /// </summary>
        public bool UseResourceCookieContainer { get; set; }
    }
}
