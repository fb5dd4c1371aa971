using AlraLio.Common.Contracts;

namespace AlraLio.Business.Entities
{
    /// <summary>
    /// Database activity that runs a SQL script in a chosen execution context.
    /// </summary>
    public class ScriptSql : DataBaseActivity
    {
        public string Script { get; set; }
        public ExecutionContextEnum ExecutionContext { get; set; }
    }
}
