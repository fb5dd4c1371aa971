/*
 * Holds C# source text for a test-project edge, as used by TestProjectEdgeAgent.EdgeProperty.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts.Dtos
{
    [DataContract]
    public class EdgePropertyAgent
    {
        [DataMember(Order = 3)]
        public string CSharpCode { get; set; }
    }
}
