/*
 * Alias activity. It takes its database connection settings from DataBaseActivity and adds an
 * alias type, an execution context and a file path.
 */
using AlraLio.Common.Contracts;

namespace AlraLio.Business.Entities
{
    public class Alias : DataBaseActivity
    {
        public AliasTypeEnum AliasType { get; set; }
        public ExecutionContextEnum ExecutionContext { get; set; }
        public string FilePath { get; set; }
    }
}
