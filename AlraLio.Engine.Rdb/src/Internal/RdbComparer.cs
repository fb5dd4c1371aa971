/*
 * Compares the rows a database query returns against a mock stored as XML with an inline schema,
 * and builds a per-cell diff table. Compare runs the query through the injected IRdbManager and
 * rebuilds the mock with GetDataTable(string). It then checks that both tables share column names
 * and types, pairs rows by position, and records each column's test value, mock value and equality
 * flag. GetMockValue captures a query result as such XML, and ValidateMock checks a mock against
 * its own embedded schema. GetDiffTableValue turns a diff table into JSON and relies on the layout
 * GetDiffTable builds: two summary columns followed by one triple per compared column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using Newtonsoft.Json;

namespace AlraLio.Engine.Rdb.Internal
{

    /// <summary>
    /// Collects the messages ValidateMock produces; a mock counts as valid only when no message was
    /// added.
    /// </summary>
    public class RdbCompareValidateMockDto
    {
        public bool IsValid => Errors.Count == 0;
        public List<string> Errors { get; set; } = new List<string>();
    }

    public class RdbComparer : IRdbComparer
    {
        /// <summary>
        /// Names of the diff table's two leading summary columns and the suffix of each equality
        /// column; AddColumnsToDiffTableValue filters on the suffix text, so changing it changes
        /// which columns are exported.
        /// </summary>
        private const string _diffCountField = "Qtd. Valores distintos";
        private const string _diffColumnsField = "Colunas distintas";
        private const string _diffSameValueField = "Mesmo Valor";
        private readonly IRdbManager _rdbManager;
        /// <summary>
        /// Upper bound on the rows GetMockValue(IRdbCompareInput) will serialize; a result with
        /// 10001 rows throws.
        /// </summary>
        private const int MaxMockRows = 10000;


        public RdbComparer(IRdbManager rdbManager)
            => _rdbManager = rdbManager ?? throw new ArgumentNullException(nameof(rdbManager));

        /// <summary>
        /// The inputs are equal only when no diff row counts a differing column, so two empty
        /// tables compare as equal. Columns in FieldsToIgnore are left out of the diff, and a null
        /// list ignores nothing.
        /// </summary>
        public IRdbCompareResource Compare(IRdbCompareInput input, CancellationToken cancellationToken)
        {
            var diffTable = GetDiffTable(input, input.FieldsToIgnore, cancellationToken);
            var diffTableHasInequalities = diffTable
                .Rows
                .Cast<DataRow>()
                .Any(row => (int)row[_diffCountField] > 0);

            return new RdbCompareResource
            {
                AreEquals = !diffTableHasInequalities,
                DiffTable = diffTable
            };
        }

        /// <summary>
        /// Cancellation is checked only before connecting, not while the query runs. The connection
        /// resource is disposed when the query returns, whether or not it throws.
        /// </summary>
        private DataTable GetDataTable(IRdbCompareInput item, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            using (var connection = _rdbManager.Connect(item))
            {
                return connection.ExecuteQuery(item.Query);
            }
        }

        private DataTable GetDiffTable(IRdbCompareInput input, IEnumerable<string> fieldsToIgnore, CancellationToken cancellationToken)
        {
            // The mock side is parsed from input.MockValue through GetDataTable(string), which
            // normalizes typed values first.
            var table = GetDataTable(input, cancellationToken).Copy();
            var mockTable = GetDataTable(input.MockValue).Copy();

            // CheckSameColumns must run first, because CheckSameColumnTypes looks up each test
            // column in the mock by name. Both checks cover every column, including ones that are
            // ignored later.
            CheckSameColumns(table, mockTable);
            CheckSameColumnTypes(table, mockTable);

            // Column 0 holds the count of differing columns and column 1 their names as JSON.
            // After these come three columns per compared column, in the test table's order, and
            // AddColumnsToDiffTableValue and AddRowsToDiffTableValue depend on that order.
            var diffTable = new DataTable("Diff_Table");
            diffTable.Columns.Add(_diffCountField, typeof(int));
            diffTable.Columns.Add(_diffColumnsField, typeof(string));

            var columns = table
                .Columns
                .Cast<DataColumn>()
                .Select(x => x.ColumnName)
                .Where(x => fieldsToIgnore == null || !fieldsToIgnore.Contains(x))
                .ToArray();

            foreach (var columnName in columns)
            {
                // For a column Id this adds Id (Base de Teste), Id (Mock) and Id (Mesmo Valor);
                // DiffColumnName without a second argument returns its input unchanged.
                diffTable.Columns.Add(DiffColumnName(columnName + " (Base de Teste)"), table.Columns[columnName].DataType);
                diffTable.Columns.Add(DiffColumnName(columnName + " (Mock)"), mockTable.Columns[columnName].DataType);
                diffTable.Columns.Add(SameValueColumnName(columnName), typeof(bool));
            }

            // Rows are paired by position, not by key, so the query's row order matters. With 3
            // test rows and 5 mock rows, diff rows 3 and 4 read DBNull on the test side and count
            // every non-null mock cell as a difference.
            var rowCount = Math.Max(table.Rows.Count, mockTable.Rows.Count);
            for (var r = 0; r < rowCount; r++)
            {
                cancellationToken.ThrowIfCancellationRequested();

                var diffRow = diffTable.NewRow();
                var diffColumns = new List<string>();

                foreach (var columnName in columns)
                {
                    var originalValue = table.Rows.Count > r ? table.Rows[r][columnName] : DBNull.Value;
                    var mockValue = mockTable.Rows.Count > r ? mockTable.Rows[r][columnName] : DBNull.Value;

                    var originalValueIsValueNull = originalValue.Equals(DBNull.Value);
                    var mockValueIsValueNull = mockValue.Equals(DBNull.Value);

                    // Two DBNulls are equal and exactly one DBNull is a difference; two non-null
                    // values are decided by CompareTo below.
                    var isEquals = originalValueIsValueNull && mockValueIsValueNull ||
                                 !(originalValueIsValueNull || mockValueIsValueNull);

                    if (!originalValueIsValueNull && !mockValueIsValueNull)
                    {
                        // Equality follows the column type's ordering, and both sides share that
                        // type after CheckSameColumnTypes; for example, decimals 1.50 and 1.5
                        // compare equal.
                        isEquals = (originalValue as IComparable).CompareTo(mockValue as IComparable) == 0;
                    }

                    diffRow[DiffColumnName(columnName + " (Base de Teste)")] = originalValue;
                    diffRow[DiffColumnName(columnName + " (Mock)")] = mockValue;
                    diffRow[SameValueColumnName(columnName)] = isEquals;
                    if (!isEquals)
                    {
                        diffColumns.Add(columnName);
                    }
                }

                // Each diff row stores how many columns differ and their names as a JSON array,
                // for example 2 and ["Id","Nome"]; Compare reads the count.
                diffRow[_diffCountField] = diffColumns.Count;
                diffRow[_diffColumnsField] = JsonConvert.SerializeObject(diffColumns);

                diffTable.Rows.Add(diffRow);
            }

            return diffTable;
        }

        /// <summary>
        /// Passes when every test-table column name also appears in the mock. Because the
        /// intersection's count is compared with the test table's count, extra mock columns do not
        /// cause a failure.
        /// </summary>
        private static void CheckSameColumns(DataTable left, DataTable right)
        {
            var leftColumnNames = left.Columns.Cast<DataColumn>().Select(x => x.ColumnName);
            var rightColumnNames = right.Columns.Cast<DataColumn>().Select(x => x.ColumnName);
            var columnsIntersection = leftColumnNames.Intersect(rightColumnNames);
            var allColumnsInCommon = columnsIntersection.Count() == leftColumnNames.Count();
            if (!allColumnsInCommon)
            {
                throw new InvalidOperationException("Tabelas possuem colunas diferentes");
            }
        }

        /// <summary>
        /// Throws at the first test column whose DataType differs from the mock column of the same
        /// name.
        /// </summary>
        private static void CheckSameColumnTypes(DataTable left, DataTable right)
        {
            var leftColumnNames = left.Columns.Cast<DataColumn>().Select(x => x.ColumnName);
            var columnsTypes = true;

            foreach (var columnName in leftColumnNames)
            {
                var leftColumnDataType = left.Columns[columnName].DataType;
                var rightColumnDataType = right.Columns[columnName].DataType;

                if (leftColumnDataType != rightColumnDataType)
                {
                    columnsTypes = false;
                    break;
                }
            }

            if (!columnsTypes)
            {
                throw new InvalidOperationException("Colunas com mesmo nome mas de tipos diferentes");
            }
        }

        /// <summary>
        /// Appends the suffix in parentheses only when one is given; with a blank suffix the name
        /// is returned as is.
        /// </summary>
        private static string DiffColumnName(string columnName, string diffField = "") =>
            !string.IsNullOrWhiteSpace(diffField) ? columnName + " (" + diffField + ")" : columnName;

        private static string SameValueColumnName(string columnName) =>
            DiffColumnName(columnName, _diffSameValueField);

        /// <summary>
        /// Runs the query without cancellation and rejects results over MaxMockRows before
        /// serializing. The table is given a name because DataTable.WriteXml throws for an unnamed
        /// table.
        /// </summary>
        public string GetMockValue(IRdbCompareInput item)
        {
            var dt = GetDataTable(item, CancellationToken.None).Copy();

            if (dt.Rows.Count > MaxMockRows)
            {
                throw new InvalidOperationException($"A quantidade máxima permitida para o mock é de {MaxMockRows} linhas, mas o mock realizado possui {dt.Rows.Count} linhas.");
            }

            dt.TableName = "Mock";

            return GetMockValue(dt);
        }

        /// <summary>
        /// Writes the rows with an inline XSD, so GetDataTable(string) can rebuild column names and
        /// types and ValidateMock can find the schema.
        /// </summary>
        public string GetMockValue(DataTable dt)
        {
            var writer = new StringWriter();
            dt.WriteXml(writer, XmlWriteMode.WriteSchema);
            return writer.ToString();
        }

        /// <summary>
        /// The inline schema in the XML defines the new table's columns; normalization first lets
        /// ReadXml accept values such as a decimal written with a comma.
        /// </summary>
        public DataTable GetDataTable(string xml)
        {
            // Convert XML typed values 
            var convertedXml = ConvertXmlTypedValues(xml);

            var reader = new StringReader(convertedXml);
            var dt = new DataTable();

            dt.ReadXml(reader);
            return dt;
        }

        /// <summary>
        /// Produces JSON with a columns array and a rows array; each row holds one object per
        /// compared column with its test value, mock value and equality flag.
        /// </summary>
        public string GetDiffTableValue(DataTable diffTable)
        {
            var rows = new List<object>();
            var columns = new List<string>();

            AddColumnsToDiffTableValue(columns, diffTable.Columns);
            AddRowsToDiffTableValue(rows, diffTable.Rows);

            return JsonConvert.SerializeObject(new { rows, columns });
        }

        /// <summary>
        /// Starts at index 2 to skip the two summary columns and drops every name containing the
        /// equality suffix, so for a compared column Id it adds Id (Base de Teste) and Id (Mock).
        /// </summary>
        public void AddColumnsToDiffTableValue(List<string> columns, DataColumnCollection columnsCollection)
        {
            for (int i = 2; i < columnsCollection.Count; i++)
            {
                string columnName = columnsCollection[i].ColumnName;
                if (!columnName.Contains(_diffSameValueField))
                {
                    columns.Add(columnName);
                }
            }
        }

        /// <summary>
        /// The items after the two summary values are cut into groups of three, matching the test,
        /// mock and equality columns GetDiffTable adds per compared column, so this order must stay
        /// in step with GetDiffTable.
        /// </summary>
        public void AddRowsToDiffTableValue(List<object> rows, DataRowCollection rowsCollection)
        {

            var dataRows = new List<DataRow>();
            for (var i = 0; i < rowsCollection.Count; i++)
            {
                dataRows.Add(rowsCollection[i]);
            }

            foreach (var dataRow in dataRows)
            {
                var rowData = new
                {
                    RowData = new List<dynamic>()
                };

                var itemArrayWithoutQtdValoresDistintosColuimComparacao =
                    dataRow.ItemArray.Skip(2) as IEnumerable<object>;

                foreach (var columnData in itemArrayWithoutQtdValoresDistintosColuimComparacao.Chunk(3))
                {
                    var testBase = columnData.ToList()[0];
                    var mock = columnData.ToList()[1];
                    var testBaseEMockAreSameValue = columnData.ToList()[2];

                    var data = new
                    {
                        testBase,
                        mock,
                        testBaseEMockAreSameValue,
                    };

                    rowData.RowData.Add(data);

                }
                rows.Add(rowData);
            }

        }

        /// <summary>
        /// Returns false, and the caller keeps the original text, when the value is blank, the type
        /// is not one of those below, parsing fails or any exception is thrown.
        /// </summary>
        private bool TryConvertValue(string type, string originalValue, out string convertedValue)
        {
            // Only these exact patterns are accepted, with or without milliseconds and an offset;
            // dates in any other layout keep their original text.
            var datetimeFormats = new[]
                                  {
                                      "yyyy-MM-ddTHH:mm:ss.fffzzz",
                                      "yyyy-MM-ddTHH:mm:ss.fffZ",
                                      "yyyy-MM-ddTHH:mm:ss.fff",
                                      "yyyy-MM-ddTHH:mm:sszzz",
                                      "yyyy-MM-ddTHH:mm:ssZ",
                                      "yyyy-MM-ddTHH:mm:ss"
                                  };

            convertedValue = null;
            var trimmedValue = originalValue?.Trim();

            if (string.IsNullOrEmpty(trimmedValue))
                return false;

            try
            {
                switch (type.ToLower())
                {
                    case "xs:datetime":
                        if (DateTime.TryParseExact(
                            trimmedValue,
                            datetimeFormats,
                            CultureInfo.InvariantCulture,
                            DateTimeStyles.None,
                            out var dt))
                        {
                            // Milliseconds are written only when nonzero, so a value parsed with
                            // .000 comes out with no fraction.
                            convertedValue = dt.Millisecond > 0
                                ? dt.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture)
                                : dt.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
                            return true;
                        }
                        break;

                    case "xs:boolean":
                        if (bool.TryParse(trimmedValue, out var b))
                        {
                            // bool.TryParse ignores case, so True or TRUE becomes the lower-case
                            // form that XML schema booleans use.
                            convertedValue = b ? "true" : "false";
                            return true;
                        }
                        break;

                    case "xs:integer":
                    case "xs:int":
                    case "xs:int32":
                        // A comma is turned into a dot before an invariant-culture parse, so a
                        // decimal comma reads as a decimal point; NumberStyles.Any also allows
                        // signs, surrounding spaces and currency symbols.
                        trimmedValue = trimmedValue.Replace(",", ".");
                        if (int.TryParse(trimmedValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var i))
                        {
                            convertedValue = i.ToString(CultureInfo.InvariantCulture);
                            return true;
                        }
                        break;

                    case "xs:long":
                        trimmedValue = trimmedValue.Replace(",", ".");
                        if (long.TryParse(trimmedValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var l))
                        {
                            convertedValue = l.ToString(CultureInfo.InvariantCulture);
                            return true;
                        }
                        break;

                    case "xs:short":
                        trimmedValue = trimmedValue.Replace(",", ".");
                        if (short.TryParse(trimmedValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var s))
                        {
                            convertedValue = s.ToString(CultureInfo.InvariantCulture);
                            return true;
                        }
                        break;

                    case "xs:decimal":
                        // Example: 1,5 becomes 1.5 and is written back as 1.5 in invariant form.
                        trimmedValue = trimmedValue.Replace(",", ".");
                        if (decimal.TryParse(trimmedValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var d))
                        {
                            convertedValue = d.ToString(CultureInfo.InvariantCulture);
                            return true;
                        }
                        break;

                    case "xs:float":
                        trimmedValue = trimmedValue.Replace(",", ".");
                        if (float.TryParse(trimmedValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var f))
                        {
                            convertedValue = f.ToString(CultureInfo.InvariantCulture);
                            return true;
                        }
                        break;

                    case "xs:double":
                        trimmedValue = trimmedValue.Replace(",", ".");
                        if (double.TryParse(trimmedValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var db))
                        {
                            convertedValue = db.ToString(CultureInfo.InvariantCulture);
                            return true;
                        }
                        break;
                }
            }
            catch
            {
                // Ignore conversion errors
            }
            return false;
        }

        /// <summary>
        /// Maps every schema element that has both a name and a type attribute to its lower-cased
        /// type, such as xs:int; a repeated name makes ToDictionary throw. Each field whose name
        /// has a type is then rewritten with TryConvertValue, and unconvertible text stays as it
        /// was. Without a schema the input string is returned unchanged; otherwise the document is
        /// reserialized.
        /// </summary>
        private string ConvertXmlTypedValues(string xml)
        {
            var doc = XDocument.Parse(xml);
            var schemaNode = doc.Descendants().FirstOrDefault(e => e.Name.LocalName == "schema");
            if (schemaNode == null)
                return xml;

            var fieldTypes = schemaNode.Descendants()
                .Where(e => e.Name.LocalName == "element" && e.Attribute("name") != null && e.Attribute("type") != null)
                .ToDictionary(
                    e => e.Attribute("name").Value,
                    e => e.Attribute("type").Value.ToLower()
                );

            var root = doc.Root;
            if (root == null)
                return xml;

            // Rows are the root's direct children other than the schema, and fields are their
            // direct children, which is the layout DataTable.WriteXml produces.
            foreach (var rowElement in root.Elements().Where(e => e.Name.LocalName != "schema"))
            {
                foreach (var fieldElement in rowElement.Elements())
                {
                    if (fieldTypes.TryGetValue(fieldElement.Name.LocalName, out var type)
                        && TryConvertValue(type, fieldElement.Value, out var convertedValue))
                    {
                        fieldElement.Value = convertedValue;
                    }
                }
            }

            return doc.ToString();
        }

        /// <summary>
        /// Builds a Portuguese message only when the text contains is not a valid and splits on
        /// single quotes into at least four parts, taking the first quoted text as the element name
        /// and the second as the value. The first three characters of the expected type are removed
        /// and the rest is upper-cased, so xs:int shows as INT. Any other message yields an empty
        /// string, and ValidateMock then keeps the original.
        /// </summary>
        private string FormatException(string message, Dictionary<string, string> fieldTypes)
        {
            if (message.ToLower().Contains("is not a valid"))
            {
                var parts = message.Split('\'');
                if (parts.Length >= 4)
                {
                    var elementName = parts[1];
                    var invalidValue = parts[3];
                    if (fieldTypes.TryGetValue(elementName, out var expectedType))
                    {
                        return $"O campo '{elementName}' está com valor inválido: '{invalidValue}'. O Tipo Esperado: {expectedType.Substring(3).ToUpper()}.";
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Looks for the schema only among the root's direct children. Malformed XML throws from
        /// XDocument.Parse, while read errors during validation are recorded. The schema set's
        /// XmlResolver is null, so external references are not resolved.
        /// </summary>
        public RdbCompareValidateMockDto ValidateMock(string mockValue)
        {
            var result = new RdbCompareValidateMockDto();

            var document = XDocument.Parse(mockValue);
            var schemaNode = document.Root.Elements().FirstOrDefault(e => e.Name.LocalName == "schema");
            if (schemaNode == null)
            {
                result.Errors.Add("Schema embutido não encontrado no XML.");
                return result;
            }

            // The schema is removed before document.ToString() below snapshots the XML that the
            // reader validates, so the schema is not read as content.
            schemaNode.Remove();

            var fieldTypes = schemaNode.Descendants().Where(e => e.Name.LocalName == "element" && e.Attribute("name") != null && e.Attribute("type") != null)
                .ToDictionary(e => e.Attribute("name").Value, e => e.Attribute("type").Value.ToLower());

            var schemaSet = new XmlSchemaSet { XmlResolver = null };
            using (var xsdReader = schemaNode.CreateReader())
            {
                schemaSet.Add(null, xsdReader);
            }

            var settings = new XmlReaderSettings
            {
                ValidationType = ValidationType.Schema,
                Schemas = schemaSet
            };

            // A value that fails its type but converts with TryConvertValue is accepted with no
            // error recorded, and the first element with the reported name and value gets the
            // converted text. The reader works on a string taken from document before reading
            // starts, so this rewrite changes neither what is validated nor what is returned.
            settings.ValidationEventHandler += (sender, args) =>
            {
                if (args.Message.ToLower().Contains("is not a valid"))
                {
                    var parts = args.Message.Split('\'');
                    if (parts.Length >= 4)
                    {
                        var elementName = parts[1];
                        var invalidValue = parts[3];
                        var element = document.Descendants().FirstOrDefault(e => e.Name.LocalName == elementName && e.Value == invalidValue);
                        if (element != null && fieldTypes.TryGetValue(elementName, out var expectedType))
                        {
                            if (TryConvertValue(expectedType, element.Value, out var convertedValue))
                            {
                                element.Value = convertedValue;
                                return;
                            }
                        }
                    }
                }
                // Every other error or warning is recorded, using the FormatException text when it
                // matches.
                if (args.Severity == XmlSeverityType.Error || args.Severity == XmlSeverityType.Warning)
                {
                    var message = args.Message;
                    var formattedMessage = FormatException(message, fieldTypes);

                    if (!string.IsNullOrWhiteSpace(formattedMessage))
                    {
                        message = formattedMessage;
                    }

                    result.Errors.Add(message);
                }
            };

            using (var stringReader = new StringReader(document.ToString()))
            using (var reader = XmlReader.Create(stringReader, settings))
            {
                try
                {
                    // Reading to the end drives validation; schema problems go to the handler
                    // instead of throwing, and only XmlException from malformed content is caught
                    // here.
                    while (reader.Read()) { }
                }
                catch (XmlException ex)
                {
                    result.Errors.Add("Erro de leitura XML: " + ex.Message);
                }
            }

            return result;
        }
    }
}
