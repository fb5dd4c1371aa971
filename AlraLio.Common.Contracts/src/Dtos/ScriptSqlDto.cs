/*
 * SQL script database activity with an execution context; unlike its siblings it has no
 * DataContract attribute.
 */
namespace AlraLio.Common.Contracts.Dtos
{
    public class ScriptSqlDto : DataBaseActivityDto
    {
        #region Public Properties

        public string Script { get; set; }

        public ExecutionContextEnum ExecutionContext { get; set; }

        #endregion Public Properties
    }
}
