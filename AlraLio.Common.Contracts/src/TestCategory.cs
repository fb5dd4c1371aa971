/*
 * Names a test category by numeric id and display name.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
	[DataContract]
	public class TestCategory
	{
		[DataMember(Order = 3)]
		public int Id { get; set; }

		[DataMember(Order = 3)]
		public string Name { get; set; }
	}
}
