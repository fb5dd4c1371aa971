using System;
using System.Linq;
using System.Text;
using AlraLio.Core.Common.Builders;

namespace AlraLio.Business.Contracts.Builders.WebAutomation.Cypress
{
    public class  CypressCommandLineBuilder : ICypressCommandLineBuilder
    {
        /// <summary>
        /// Opções inválidas da linha de comando do cypress. 
        /// </summary>
        /// <see cref="https://docs.cypress.io/guides/guides/command-line.html#cypress-run"/>
        private readonly string[] _invalidCypressOptionsKeys = new string[] 
        {
            "--ci-build-id", 
            "--component", 
            "--group",
            "--help",  "-h", 
            "--key", "-k",
            "--no-exit",
            "--parallel", 
            "--quiet", "-q",
            "--record" 
        };
        
        private readonly StringBuilder _commandBuilder;

        /// <summary>
        /// Constrói o Cli do Cypress
        /// </summary>
        public CypressCommandLineBuilder()
        {
            _commandBuilder = new StringBuilder();
            _commandBuilder.Append($"cypress run");
        }

        /// <summary>
        /// Adiciona uma opção.
        /// </summary> 
        public void AddOption(string key, string value)
        {
            InternalAddOption(key, value);
        }

        /// <summary>
        /// Adiciona um opção com "flag" (exemplo de opção com flag: --headless. O mesmo não armazena valor).
        /// </summary>
        /// <param name="key"></param>
        public void AddOption(string key)
        {            
            InternalAddOption(key);        
        }
             
        /// <summary>
        /// Adiciona uma opção.
        /// </summary>        
        private void InternalAddOption(string key, string value ="")
        {
            if (!CanAddOption(key)) 
            {
                throw new ArgumentException($"Não é possível adicionar a opção '{key}'.");
            }

            // Non-blank values are wrapped in double quotes; quotes inside the value are not
            // escaped. Example: key "--spec", value "a b" appends --spec "a b".
            string resultValue = String.IsNullOrWhiteSpace(value) ? string.Empty : $"\"{value}\"";
            // A flag with no value leaves a trailing space, which the command line ignores.
            _commandBuilder.Append($" {key} {resultValue}");
        }

        /// <summary>
        /// Retorna um booleando se a opção informada pode ser adicionada.
        /// </summary>
        /// <returns></returns>
        public bool CanAddOption(string key)
        {
            // Comparison uses the trimmed, lower-cased key, so "  --Record" is rejected too, but
            // the untrimmed key is what gets appended.
            return key != null &&
                !_invalidCypressOptionsKeys.Contains(key.Trim().ToLower());
        }

        public string Build()
        {
            return _commandBuilder.ToString();
        }
    }
}
