/*
 * Pairs an activity id with a product name for one execution item.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
	[DataContract]
	public class ExecutionItemDto
	{
		[DataMember(Order = 3)]
		public int ActivityId { get; set; }

		[DataMember(Order = 3)]
		public string ProductName { get; set; }
	}
}
