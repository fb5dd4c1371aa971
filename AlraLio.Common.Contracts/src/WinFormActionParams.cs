/*
 * Bundles one action with C# code text, the moment that code is meant to run, and a version
 * string.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
	[DataContract]
	public class WinFormActionParams
	{
		[DataMember(Order = 3)]
		public WinFormActionBaseData Action { get; set; }

		[DataMember(Order = 3)]
		public ExecutionTimeEnum CSharpCodeExecutionTime { get; set; }

		[DataMember(Order = 3)]
		public string CSharpCode { get; set; }

		[DataMember(Order = 3)]
		public string Version { get; set; }
	}
}
