/*
 * Four integer settings that pair a memory limit and a CPU limit, each with its own timeout. All
 * default to zero.
 */
using System.Runtime.Serialization;
using AlraLio.Core.ServiceModel;

namespace AlraLio.Common.Contracts
{
	[DataContract]
	public class PlaybackHardwareBasedTimeout: DataContractBase
	{
		[DataMember(Order = 3)]
		public int MemoryLimit { get; set; }

		[DataMember(Order = 3)]
		public int MemoryTimeout { get; set; }

		[DataMember(Order = 3)]
		public int CpuLimit { get; set; }

		[DataMember(Order = 3)]
		public int CpuTimeout { get; set; }
	}
}
