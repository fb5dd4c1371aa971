/*
 * Holds an email attachment's content bytes and its file name.
 */
using System.Collections.Generic;

namespace AlraLio.Core.Common.Email
{
    public class AnexoEmailDto
    {
        public IEnumerable<byte> Conteudo { get; set; }
        public string NomeArquivoAnexo { get; set; }
    }
}
