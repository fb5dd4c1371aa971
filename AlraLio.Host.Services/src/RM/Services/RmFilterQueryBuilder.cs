/*
 * Turns a list of filter DTOs into the text of a SQL WHERE condition, without the WHERE keyword
 * itself. BuildWhereClause first runs ValidateFilters over the whole list, then walks the list in
 * order, joining each condition to the previous one with that filter's own logical operator.
 * BuildFilterCondition picks a builder by operator: the IS NULL forms take no value, and IN,
 * BETWEEN and LIKE each have their own parser, while every other operator takes a single value.
 * Columns are always written as TABLE.COLUMN in upper case. Values are quoted with inner quotes
 * doubled, except text that is already a valid quoted literal and numbers inside a parenthesised
 * IN list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using AlraLio.Dtos.RM.Inputs;

namespace AlraLio.Host.Services.RM.Services
{
    public class RmFilterQueryBuilder : IRmFilterQueryBuilder
    {
        /// <summary>
        /// Operators accepted by ValidateFilters, matched case-insensitively after trimming, so
        /// 'like' passes as well as 'LIKE'. Multi-word entries must use single spaces to match, so
        /// 'NOT  LIKE' with two spaces is rejected.
        /// </summary>
        private static readonly HashSet<string> ValidOperators = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "=", "!=", "<>", ">", "<", ">=", "<=",
            "LIKE", "NOT LIKE",
            "IN", "NOT IN",
            "IS NULL", "IS NOT NULL",
            "BETWEEN"
        };

        /// <summary>
        /// Only AND and OR may join one condition to the previous one.
        /// </summary>
        private static readonly HashSet<string> ValidLogicalOperators = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "AND", "OR"
        };

        /// <summary>
        /// SanitizeValue matches values in this exact day/month/year shape and rewrites them in the
        /// year-month-day order below before quoting them.
        /// </summary>
        private const string INPUT_DATE_FORMAT = "dd/MM/yyyy";
        private const string SQL_DATE_FORMAT = "yyyy-MM-dd";

        /// <summary>
        /// Returns an empty string for a null or empty sequence, so the caller decides whether to
        /// prefix WHERE. Example: filters (Name LIKE Ana) and then (Age &gt;= 18 with AND) on table
        /// pessoa give PESSOA.NAME LIKE '%Ana%' AND PESSOA.AGE &gt;= '18'.
        /// </summary>
        public string BuildWhereClause(IEnumerable<RmFilterDto> filters, string tableName)
        {
            if (filters == null || !filters.Any())
            {
                return string.Empty;
            }

            var filterList = filters.ToList();
            ValidateFilters(filterList);

            var whereClause = new StringBuilder();

            for (int i = 0; i < filterList.Count; i++)
            {
                var filter = filterList[i];

                // The first filter's LogicalOperator is never used. Every later filter must carry
                // one, and it is upper-cased before it is placed between two conditions.
                if (i != 0)
                {
                    // ValidateFilters only checks logical operators that are present, so a missing
                    // one is caught here instead.
                    if (string.IsNullOrWhiteSpace(filter.LogicalOperator))
                    {
                        throw new ArgumentException($"O filtro na posição {i} deve conter um operador lógico (AND/OR).");
                    }

                    whereClause.Append($" {filter.LogicalOperator.ToUpperInvariant()} ");
                }

                whereClause.Append(BuildFilterCondition(filter, tableName));
            }

            return whereClause.ToString();
        }

        /// <summary>
        /// Valida os filtros antes de construir a cláusula WHERE
        /// </summary>
        private void ValidateFilters(List<RmFilterDto> filters)
        {
            // BuildWhereClause has already returned early on an empty list, so this check matters
            // only if the method is reached some other way.
            if (filters == null || filters.Count == 0)
            {
                throw new ArgumentException("A lista de filtros não pode ser nula ou vazia.", nameof(filters));
            }

            for (int i = 0; i < filters.Count; i++)
            {
                var filter = filters[i];

                if (string.IsNullOrWhiteSpace(filter.Property))
                {
                    throw new ArgumentException($"O filtro na posição {i} possui propriedade inválida ou vazia.");
                }

                if (string.IsNullOrWhiteSpace(filter.Operator))
                {
                    throw new ArgumentException($"O filtro na posição {i} possui operador inválido ou vazio.");
                }

                // The operator is trimmed before the lookup, so surrounding spaces are allowed.
                // The error message lists the whole accepted set.
                if (!ValidOperators.Contains(filter.Operator.Trim()))
                {
                    throw new ArgumentException($"Operador '{filter.Operator}' não é válido no filtro na posição {i}. Operadores válidos: {string.Join(", ", ValidOperators)}");
                }

                // The logical operator at position 0 is skipped here as well, matching its being
                // ignored when the clause is built.
                if (i > 0 && !string.IsNullOrWhiteSpace(filter.LogicalOperator) &&
                        !ValidLogicalOperators.Contains(filter.LogicalOperator.Trim()))
                {
                    throw new ArgumentException($"Operador lógico '{filter.LogicalOperator}' não é válido no filtro na posição {i}. Operadores válidos: AND, OR");
                }
            }
        }

        private string BuildFilterCondition(RmFilterDto filter, string tableName)
        {
            // The upper-cased copy is used only to choose a branch. The property is sanitised
            // first, so a bad column or table name throws before the value is looked at.
            var op = filter.Operator.Trim().ToUpperInvariant();
            var sanitizedProperty = SanitizePropertyName(filter.Property, tableName);

            // The null tests take no value, e.g. PESSOA.EMAIL IS NULL.
            if (op == "IS NULL" || op == "IS NOT NULL")
            {
                return $"{sanitizedProperty} {op}";
            }

            if (op == "IN" || op == "NOT IN")
            {
                return BuildInCondition(sanitizedProperty, filter.Value, op);
            }

            if (op == "BETWEEN")
            {
                return BuildBetweenCondition(sanitizedProperty, filter.Value);
            }

            if (op == "LIKE" || op == "NOT LIKE")
            {
                return BuildLikeCondition(sanitizedProperty, filter.Value, op);
            }

            // Plain comparisons (=, !=, <>, >, <, >=, <=) end up here. The operator is written as
            // trimmed, and the value goes through SanitizeValue, so 10 becomes '10' and O'Neil
            // becomes 'O''Neil'.
            var sanitizedValue = SanitizeValue(filter.Value);
            return $"{sanitizedProperty} {filter.Operator.Trim()} {sanitizedValue}";
        }

        /// <summary>
        /// Constrói condição IN ou NOT IN
        /// </summary>
        private string BuildInCondition(string property, string value, string operatorType)
        {
            if (string.IsNullOrWhiteSpace(value))
                throw new ArgumentException($"O operador {operatorType} requer uma lista de valores.");

            // Two input shapes are accepted: a parenthesised list such as (1, x) or a bare comma
            // list such as a,b.
            var trimmedList = value.Trim();
            if (trimmedList.StartsWith("(") && trimmedList.EndsWith(")"))
            {
                // Inside parentheses, items that parse as invariant-culture decimals stay unquoted
                // and all others are quoted, so (1, x) gives (1, 'x'). Empty items are kept and
                // become ''.
                var items = trimmedList.Substring(1, trimmedList.Length - 2).Split(',')
                    .Select(v => v.Trim())
                    .Select(v => decimal.TryParse(v, NumberStyles.Number, CultureInfo.InvariantCulture, out _) ? v : SanitizeValue(v));

                return $"{property} {operatorType} ({string.Join(", ", items)})";
            }

            // In a bare list every item is quoted, numbers included, so 1,2 gives ('1', '2').
            // SanitizeValue turns a blank item into '', which is not whitespace, so the filter
            // that follows keeps it.
            var values = value.Split(',')
                .Select(v => SanitizeValue(v.Trim()))
                .Where(v => !string.IsNullOrWhiteSpace(v));

            return $"{property} {operatorType} ({string.Join(", ", values)})";
        }

        /// <summary>
        /// Constrói condição BETWEEN
        /// </summary>
        private string BuildBetweenCondition(string property, string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                throw new ArgumentException("O operador BETWEEN requer dois valores separados por vírgula.");

            // Blank parts are dropped before counting, so 10,,20 still counts as two values and
            // gives PROP BETWEEN '10' AND '20'. Both bounds go through SanitizeValue, so
            // dd/MM/yyyy dates are reordered.
            var values = value.Split(',')
                .Select(v => v.Trim())
                .Where(v => !string.IsNullOrWhiteSpace(v))
                .ToList();

            if (values.Count != 2)
            {
                throw new ArgumentException($"O operador BETWEEN requer exatamente dois valores. Encontrados: {values.Count}");
            }

            return $"{property} BETWEEN {SanitizeValue(values[0])} AND {SanitizeValue(values[1])}";
        }

        /// <summary>
        /// Constrói condição LIKE ou NOT LIKE
        /// Se o valor já contiver % ou _, usa como está; caso contrário, adiciona % automaticamente
        /// </summary>
        private string BuildLikeCondition(string property, string value, string operatorType)
        {
            if (string.IsNullOrWhiteSpace(value))
                throw new ArgumentException($"O operador {operatorType} requer um valor.");

            // A value already written as a valid quoted literal is emitted exactly as given, and
            // no wildcards are added to it.
            if (IsQuotedLiteral(value.Trim()))
            {
                return $"{property} {operatorType} {value}";
            }

            var processedValue = value.Trim();
            // Wildcards are added only when the value has neither % nor _, so abc becomes '%abc%'
            // while a_c stays 'a_c'.
            if (!processedValue.Contains("%") && !processedValue.Contains("_"))
            {
                processedValue = $"%{processedValue}%";
            }

            return $"{property} {operatorType} '{processedValue.Replace("'", "''")}'";
        }

        /// <summary>
        /// Sanitiza nome de propriedade para prevenir SQL Injection
        /// Permite apenas letras, números e underscore
        /// </summary>
        private string SanitizePropertyName(string property, string tableName)
        {
            if (string.IsNullOrWhiteSpace(property))
            {
                throw new ArgumentException("Nome da propriedade não pode ser vazio.", nameof(property));
            }

            var trimmedProperty = property.Trim();

            // The trimmed name must start with a letter or underscore and contain only ASCII
            // letters, digits and underscores. 'Nome ' passes, while 'Nome;x' throws.
            if (!Regex.IsMatch(trimmedProperty, @"^[a-zA-Z_][a-zA-Z0-9_]*$"))
            {
                throw new ArgumentException($"Nome de propriedade inválido: '{property}'. Apenas letras, números e underscore são permitidos.");
            }

            var upperProperty = trimmedProperty.ToUpperInvariant();

            // The table name may contain dots, as in a schema-qualified name. It may also be
            // empty, which makes the result start with a dot.
            if (!Regex.IsMatch(tableName, @"^[a-zA-Z0-9_.]*$"))
            {
                throw new ArgumentException($"Nome de tabela inválido: '{tableName}'.", nameof(tableName));
            }

            // Example: table dbo.pessoa with property nome gives DBO.PESSOA.NOME.
            return $"{tableName.ToUpperInvariant()}.{upperProperty}";
        }

        /// <summary>
        /// Sanitiza valor para prevenir SQL Injection
        /// Envolve valores em aspas simples e escapa aspas internas
        /// Converte datas no formato dd/MM/yyyy para aaaa-mm-dd
        /// </summary>
        private string SanitizeValue(string value)
        {
            // A null, empty or whitespace value becomes the empty literal ''.
            if (string.IsNullOrWhiteSpace(value))
            {
                return "''";
            }

            var trimmedValue = value.Trim();

            // Only an exact dd/MM/yyyy match is converted. Other date shapes, or a date with a
            // time, pass on as plain text, and the converted date is still quoted below.
            if (DateTime.TryParseExact(trimmedValue, INPUT_DATE_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out var parsedDate))
            {
                trimmedValue = parsedDate.ToString(SQL_DATE_FORMAT, CultureInfo.InvariantCulture);
            }

            // A value that is already a valid quoted literal is returned unchanged, so quoting
            // never happens twice: 'abc' stays 'abc'.
            if (IsQuotedLiteral(trimmedValue))
            {
                return trimmedValue;
            }

            // Everything else is wrapped in quotes with embedded quotes doubled, so it's becomes
            // 'it''s'.
            return $"'{trimmedValue.Replace("'", "''")}'";
        }

        /// <summary>
        /// Indica se o texto já é um literal SQL entre aspas simples com as aspas internas escapadas
        /// </summary>
        private static bool IsQuotedLiteral(string text)
        {
            // Removes the outer pair of quotes, deletes each doubled quote, and reports true only
            // if no single quote is left. 'it''s' and '' are true, 'it's' is false, and a lone '
            // fails the length check.
            return text.Length >= 2 && text.StartsWith("'") && text.EndsWith("'") &&
                !text.Substring(1, text.Length - 2).Replace("''", string.Empty).Contains("'");
        }
    }
}
