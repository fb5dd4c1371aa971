using System.Collections.Generic;
using AlraLio.Domain.Activities.Cypress.Enums;

namespace AlraLio.Domain.Activities.Cypress.ValueObjects
{
    /// <summary>
    /// SpecFiles defaults to an empty list. An empty or all-blank list adds no --spec option to the
    /// run command.
    /// </summary>
    public class CypressParameters
    {
        ///<summary>
        /// Executa o navegador com interface gráfica do navegador.
        ///</summary>
        public bool Headed { get; set; }

        /// <summary>
        /// Executa os testes em um navegador específico
        /// </summary>
        public WebBrowserEnum Browser { get; set; }

        ///<summary>
        /// Filtra quais os arquivos de teste serão executados
        ///</summary>
        public List<string> SpecFiles { get; set; } = new List<string>();
    }
}
