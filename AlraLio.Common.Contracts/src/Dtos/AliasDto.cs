/*
 * Database activity that adds an alias type, an execution context and a file path on top of the
 * connection fields it inherits.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts.Dtos
{
    [DataContract]
    public class AliasDto : DataBaseActivityDto
    {
        #region Public Properties

        [DataMember(Order = 3)] public AliasTypeEnum AliasType { get; set; }

        [DataMember(Order = 3)] public ExecutionContextEnum ExecutionContext { get; set; }

        [DataMember(Order = 3)] public string FilePath { get; set; }

        #endregion Public Properties
    }
}
