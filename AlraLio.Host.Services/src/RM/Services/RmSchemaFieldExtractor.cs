/*
 * Loads an XML string that carries an inline schema into a DataSet using XmlReadMode.ReadSchema,
 * then reports on the first table: its key and non-key column names, all its column names, or its
 * name. Each method parses the string anew, and the class keeps no state between calls. All three
 * reject null or whitespace input with ArgumentException. Any parse or read error is wrapped in
 * InvalidOperationException, keeping the original as the inner exception. Only Tables[0] is
 * examined; further tables are ignored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using AlraLio.Dtos.RM.Outputs;

namespace AlraLio.Host.Services.RM.Services
{
    /// <summary>
    /// Serviço responsável por extrair informações de um schema XML.
    /// </summary>
    public class RmSchemaFieldExtractor : IRmSchemaFieldExtractor
    {
        /// <summary>
        /// Extrai os campos do schema XML e os retorna em uma estrutura tipada.
        /// </summary>
        public RmSchemaOutput ExtractFields(string schemaXml)
        {
            // This check sits outside the try, so the ArgumentException reaches the caller
            // unwrapped.
            if (string.IsNullOrWhiteSpace(schemaXml))
                throw new ArgumentException("O schema XML é obrigatório.", nameof(schemaXml));

            try
            {
                var dataSet = new DataSet();
                using (var stringReader = new StringReader(schemaXml))
                {
                    dataSet.ReadXml(stringReader, XmlReadMode.ReadSchema);
                }

                // A schema that defines no table still returns a result, with empty key and field
                // lists and the input echoed back.
                if (dataSet.Tables.Count == 0)
                    return new RmSchemaOutput
                    {
                        PrimaryKeys = Enumerable.Empty<string>(),
                        Fields = Enumerable.Empty<string>(),
                        SchemaXml = schemaXml
                    };

                var table = dataSet.Tables[0];

                // Separando campos primários
                var primaryKeys = table.PrimaryKey
                    .Select(column => column.ColumnName)
                    .ToList();

                // The set makes each exclusion check constant time. PrimaryKeys keeps the table's
                // key order, while Fields is sorted by name. Example: columns B, A, K with key K
                // give PrimaryKeys [K] and Fields [A, B].
                var primaryKeyNames = new HashSet<string>(primaryKeys);

                var fields = table.Columns.Cast<DataColumn>()
                    .Select(column => column.ColumnName)
                    .Where(field => !primaryKeyNames.Contains(field))
                    .OrderBy(name => name)
                    .ToList();

                return new RmSchemaOutput
                {
                    PrimaryKeys = primaryKeys,
                    Fields = fields,
                    SchemaXml = schemaXml
                };
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException($"Erro ao extrair campos do schema XML.", ex);
            }
        }

        /// <summary>
        /// Unlike ExtractFields, this returns every column, keys included, in the table's own
        /// column order without sorting.
        /// </summary>
        public IEnumerable<string> ExtractFieldNames(string schemaXml)
        {
            if (string.IsNullOrWhiteSpace(schemaXml))
                throw new ArgumentException("O schema XML é obrigatório.", nameof(schemaXml));

            try
            {
                var dataSet = new DataSet();
                using (var stringReader = new StringReader(schemaXml))
                {
                    dataSet.ReadXml(stringReader, XmlReadMode.ReadSchema);
                }

                if (dataSet.Tables.Count == 0)
                    return Enumerable.Empty<string>();

                return dataSet.Tables[0].Columns.Cast<DataColumn>()
                    .Select(column => column.ColumnName)
                    .ToList();
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException($"Erro ao extrair campos do schema XML.", ex);
            }
        }

        /// <summary>
        /// Returns the first table's name, or an empty string when the schema defines no table.
        /// </summary>
        public string ExtractTableName(string schemaXml)
        {
            if (string.IsNullOrWhiteSpace(schemaXml))
                throw new ArgumentException("O schema XML é obrigatório.", nameof(schemaXml));

            try
            {
                var dataSet = new DataSet();
                using (var stringReader = new StringReader(schemaXml))
                {
                    dataSet.ReadXml(stringReader, XmlReadMode.ReadSchema);
                }

                if (dataSet.Tables.Count == 0)
                    return string.Empty;

                return dataSet.Tables[0].TableName;
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(
                    $"Erro ao extrair o nome da tabela do schema XML.", ex);
            }
        }
    }
}
