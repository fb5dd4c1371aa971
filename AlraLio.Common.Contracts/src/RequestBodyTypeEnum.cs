using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    /// <summary>
    /// https://www.getpostman.com/docs/v6/postman/sending_api_requests/requests#urlencoded-form-data
    /// </summary>
    [DataContract(Name= "RequestBodyTypeEnum")]
    public enum RequestBodyTypeEnum
    {
        /// <summary>
        /// FormData through Raw take the values 0 to 2, and Binary is set to 4, so no member has
        /// the value 3.
        /// </summary>
        [EnumMember]
        FormData,
        /// <summary>
        /// application/x-www-form-urlencoded
        /// Formato chave/valor, tipo query de web page, variaveis são separadas por &. Exemplo: firstname=John&surname=Smith
        /// </summary>
        [EnumMember]
        UrlEncoded,
        /// <summary>
        /// Informa o conteúdo (Body) da requisição no formato (application/json ou application/xml).
        /// Esse campo é utilizado em situações nas quais não é possível informar o QueryParam ou Headers Params
        /// </summary>
        [EnumMember]
        Raw,
        [EnumMember]
        Binary = 4
    }
}
