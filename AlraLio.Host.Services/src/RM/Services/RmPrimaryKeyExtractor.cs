/*
 * Turns a selected record into the key string that DataServer calls expect: the record's value for
 * each named primary key, joined by ';'. ExtractPrimaryKeyValues validates the arguments, splits
 * the key names, converts the record to a JObject and looks up each key case-insensitively. It
 * throws when a key is missing or its value is empty.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Linq;

namespace AlraLio.Host.Services.RM.Services
{
    /// <summary>
    /// Classe responsável pela extração de valores de chaves primárias a partir dos registros.
    /// Centraliza a lógica de processamento de chaves compostas (separadas por ';').
    /// </summary>
    public class RmPrimaryKeyExtractor : IRmPrimaryKeyExtractor
    {
        /// <summary>
        /// Extrai os valores das chaves primárias de um registro e retorna como string separada por ';'
        /// </summary>
        /// <param name="primaryKeyNames">Nomes das chaves primárias separados por ';'</param>
        /// <param name="selectedRecord">Registro contendo os valores das chaves primárias (JObject ou JSON string)</param>
        public string ExtractPrimaryKeyValues(string primaryKeyNames, object selectedRecord)
        {
            ValidateParameters(primaryKeyNames, selectedRecord);

            // Names are trimmed and empty entries dropped, so ' A ; B ;' gives the two names A and
            // B.
            var primaryKeys = primaryKeyNames
                .Split(';')
                .Select(k => k.Trim())
                .Where(k => !string.IsNullOrEmpty(k))
                .ToArray();

            // Reached when the names contain only separators and spaces, e.g. ';;'.
            if (primaryKeys.Length == 0)
            {
                throw new ArgumentException("Nenhum nome de chave primária foi informado.", nameof(primaryKeyNames));
            }

            var record = ConvertToJObject(selectedRecord);

            // Values follow the order of the names, not of the record: names B;A on {A:1,B:2} give
            // 2;1.
            var values = primaryKeys
                .Select(keyName => GetValueFromRecord(record, keyName))
                .ToArray();

            return string.Join(";", values);
        }

        private void ValidateParameters(string primaryKeyNames, object selectedRecord)
        {
            if (string.IsNullOrWhiteSpace(primaryKeyNames))
            {
                throw new ArgumentException("Os nomes das chaves primárias são obrigatórios.", nameof(primaryKeyNames));
            }

            if (selectedRecord == null)
            {
                throw new ArgumentException("O registro selecionado é obrigatório para extrair os valores das chaves primárias.", nameof(selectedRecord));
            }
        }

        private JObject ConvertToJObject(object selectedRecord)
        {
            // A JObject is used as is, a string is parsed as JSON, and any other object is
            // converted with JObject.FromObject. A string that is not a JSON object makes
            // JObject.Parse throw.
            if (selectedRecord is JObject jObject)
            {
                return jObject;
            }

            if (selectedRecord is string jsonString)
            {
                return JObject.Parse(jsonString);
            }

            return JObject.FromObject(selectedRecord);
        }

        private string GetValueFromRecord(JObject record, string keyName)
        {
            // The match ignores case. If several properties differ only by case, the first one is
            // used.
            var property = record.Properties()
                .FirstOrDefault(p => string.Equals(p.Name, keyName, StringComparison.OrdinalIgnoreCase));

            if (property == null)
            {
                // The error lists every property name in the record so the wrong key name can be
                // spotted.
                var availableProperties = string.Join(", ", record.Properties().Select(p => p.Name));
                throw new InvalidOperationException(
                    $"A propriedade '{keyName}' não foi encontrada no registro selecionado. " +
                    $"Propriedades disponíveis: {availableProperties}");
            }

            // A primitive gives its plain text, and a JSON null gives empty text, which the check
            // below rejects.
            var value = property.Value?.ToString();

            if (string.IsNullOrWhiteSpace(value))
            {
                throw new InvalidOperationException(
                    $"O valor da chave primária '{keyName}' está vazio ou nulo no registro selecionado.");
            }

            return value;
        }
    }
}
