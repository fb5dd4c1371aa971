// Stand-in for the vendor application server's data (RM.Host's data servers, processes and job
// executions): a few data servers held as DataTables and a list of job executions, in memory.
using System.Data;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace RM.Host.Server;

public class RmStore
{
    public const string DATASET_NAME = "NewDataSet";

    public record DataServer(string Name, string Service, DataTable Table);

    public record JobExecution(long ExecutionId, long JobId, string Status, DateTime StartedDate, string ProcessName, XElement Params);

    private readonly Dictionary<string, DataServer> _dataServers = new(StringComparer.OrdinalIgnoreCase);
    private readonly List<JobExecution> _executions = new();
    private readonly object _lock = new();

    public RmStore()
    {
        AddDataServer("GlbColigadaDataBR", "globais", "GCOLIGADA", new[] { ("CODCOLIGADA", typeof(int)) }, new[] { ("NOMEFANTASIA", typeof(string)), ("CGC", typeof(string)) },
            new object[] { 1, "Coligada Um", "11.111.111/0001-11" }, new object[] { 2, "Coligada Dois", "22.222.222/0001-22" });
        AddDataServer("FinCFODataBR", "financeiro", "FCFO", new[] { ("CODCOLIGADA", typeof(int)), ("CODCFO", typeof(string)) }, new[] { ("NOMEFANTASIA", typeof(string)), ("CIDADE", typeof(string)), ("DATACRIACAO", typeof(DateTime)) },
            new object[] { 1, "C00001", "Ana Souza", "Belo Horizonte", new DateTime(2024, 3, 1) },
            new object[] { 1, "C00002", "Bruno Lima", "Recife", new DateTime(2024, 5, 20) },
            new object[] { 2, "C00001", "Carla Dias", "Belo Horizonte", new DateTime(2025, 1, 15) });

        var now = Now();
        AddExecution(1, "Baixa de lançamentos", "FinLanBaixaData", now.AddHours(-26));
        AddExecution(2, "Cálculo da folha", "FopCalculoData", now.AddMinutes(-30));
        AddExecution(3, "Baixa de lançamentos", "FinLanBaixaData", now.AddMinutes(-5));
    }

    /// <summary>The server's clock is in Brazilian time, as the job execution filter is.</summary>
    public static DateTime Now() => TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.UtcNow, "America/Sao_Paulo");

    public IEnumerable<DataServer> DataServers
    {
        get { lock (_lock) return _dataServers.Values.ToList(); }
    }

    public string GetSchema(string dataServerName)
    {
        lock (_lock) return XElement.Parse(NewDataSet(Find(dataServerName).Table.Clone()).GetXmlSchema()).ToString();
    }

    /// <summary>
    /// The filter is the SQL-like where clause the callers send ("FCFO.CIDADE LIKE '%Belo%'"):
    /// table prefixes, '!=' and BETWEEN are turned into DataTable expression syntax.
    /// </summary>
    public string ReadView(string dataServerName, string filter)
    {
        lock (_lock)
        {
            var table = Find(dataServerName).Table;
            var expression = Regex.Replace(filter ?? "", $@"\b{table.TableName}\.", "", RegexOptions.IgnoreCase).Replace("!=", "<>");
            expression = Regex.Replace(expression, @"(\w+)\s+BETWEEN\s+('(?:[^']|'')*'|\S+)\s+AND\s+('(?:[^']|'')*'|\S+)", "($1 >= $2 AND $1 <= $3)", RegexOptions.IgnoreCase);
            var view = table.Clone();
            foreach (var row in table.Select(expression))
                view.ImportRow(row);
            using var writer = new StringWriter();
            NewDataSet(view).WriteXml(writer, XmlWriteMode.WriteSchema);
            return writer.ToString();
        }
    }

    /// <summary>The key holds the primary key values in the key's column order, split by ';'.</summary>
    public string ReadRecord(string dataServerName, string primaryKey)
    {
        lock (_lock)
        {
            var table = Find(dataServerName).Table;
            var record = table.Clone();
            var row = table.Rows.Find(ParseKey(table, primaryKey));
            if (row != null)
                record.ImportRow(row);
            return NewDataSet(record).GetXml();
        }
    }

    /// <summary>
    /// Inserts or updates the rows of the given dataset XML; on an update only the fields given
    /// are changed. Returns the key of the last row saved.
    /// </summary>
    public string SaveRecord(string dataServerName, string xml)
    {
        lock (_lock)
        {
            var table = Find(dataServerName).Table;
            var incoming = NewDataSet(table.Clone());
            incoming.EnforceConstraints = false;
            incoming.ReadXml(new StringReader(xml), XmlReadMode.IgnoreSchema);
            var rows = incoming.Tables[0].Rows.Cast<DataRow>().ToList();
            if (rows.Count == 0)
                throw new InvalidOperationException($"Nenhum registro de {table.TableName} foi informado para o DataServer {dataServerName}.");

            DataRow saved = null;
            foreach (var row in rows)
            {
                var key = table.PrimaryKey.Select(c => row[c.ColumnName]).ToArray();
                saved = table.Rows.Find(key) ?? table.Rows.Add(key.Concat(new object[table.Columns.Count - key.Length]).ToArray());
                foreach (DataColumn column in table.Columns)
                    if (row[column.ColumnName] != DBNull.Value)
                        saved[column] = row[column.ColumnName];
            }
            table.AcceptChanges();
            return string.Join(";", table.PrimaryKey.Select(c => saved[c]));
        }
    }

    public int DeleteRecordByKey(string dataServerName, string primaryKey)
    {
        lock (_lock)
        {
            var table = Find(dataServerName).Table;
            var row = table.Rows.Find(ParseKey(table, primaryKey)) ?? throw new InvalidOperationException($"Registro '{primaryKey}' não encontrado no DataServer {dataServerName}.");
            table.Rows.Remove(row);
            return 1;
        }
    }

    public XElement GetJobParams(long jobId, long executionId)
    {
        lock (_lock)
            return _executions.FirstOrDefault(e => e.JobId == jobId && e.ExecutionId == executionId)?.Params
                ?? throw new InvalidOperationException($"Execução {executionId} do job {jobId} não encontrada.");
    }

    /// <summary>Runs a process: records a new job execution with the given parameters.</summary>
    public long ExecuteWithXmlParams(string processServerName, string xmlParams)
    {
        var parameters = XElement.Parse(xmlParams);
        lock (_lock)
            return AddExecution(_executions.Max(e => e.JobId) + 1, parameters.Name.LocalName.Replace("ParamsProc", ""), processServerName, Now(), parameters).ExecutionId;
    }

    /// <summary>Executions started in [from, to), newest first when descending.</summary>
    public List<JobExecution> SearchExecutions(DateTime? from, DateTime? to, bool descending)
    {
        lock (_lock)
        {
            var found = _executions.Where(e => (from == null || e.StartedDate >= from) && (to == null || e.StartedDate < to));
            return (descending ? found.OrderByDescending(e => e.StartedDate) : found.OrderBy(e => e.StartedDate)).ToList();
        }
    }

    private DataServer Find(string dataServerName)
    {
        return _dataServers.TryGetValue(dataServerName ?? "", out var dataServer)
            ? dataServer
            : throw new InvalidOperationException($"DataServer '{dataServerName}' não encontrado.");
    }

    private static object[] ParseKey(DataTable table, string primaryKey)
    {
        var values = (primaryKey ?? "").Split(';');
        if (values.Length != table.PrimaryKey.Length)
            throw new InvalidOperationException($"A chave '{primaryKey}' deve ter {table.PrimaryKey.Length} valor(es) separados por ';'.");
        return table.PrimaryKey.Select((c, i) => Convert.ChangeType(values[i].Trim(), c.DataType)).ToArray();
    }

    private static DataSet NewDataSet(DataTable table)
    {
        var dataSet = new DataSet(DATASET_NAME);
        dataSet.Tables.Add(table);
        return dataSet;
    }

    private void AddDataServer(string name, string service, string tableName, (string, Type)[] keys, (string, Type)[] fields, params object[][] rows)
    {
        var table = new DataTable(tableName);
        foreach (var (column, type) in keys.Concat(fields))
            if (type == typeof(DateTime))
                table.Columns.Add(column, type).DateTimeMode = DataSetDateTime.Unspecified;
            else
                table.Columns.Add(column, type);
        table.PrimaryKey = keys.Select(k => table.Columns[k.Item1]).ToArray();
        foreach (var row in rows)
            table.Rows.Add(row);
        table.AcceptChanges();
        _dataServers.Add(name, new DataServer(name, service, table));
    }

    private JobExecution AddExecution(long jobId, string processName, string serverName, DateTime startedDate, XElement parameters = null)
    {
        parameters ??= new XElement(serverName.Replace("Data", "ParamsProc"),
            new XElement("ServerName", serverName), new XElement("CodColigada", 1), new XElement("JobId", jobId));
        var execution = new JobExecution(_executions.Count + 1, jobId, "Concluído", startedDate, processName, parameters);
        _executions.Add(execution);
        return execution;
    }
}
