/*
 * Reports a machine's total memory as an unsigned 64-bit number, and its CPU usage and available
 * memory as floats.
 */
using System.Runtime.Serialization;
using AlraLio.Core.ServiceModel;

namespace AlraLio.Common.Contracts
{
	[DataContract]
	public class MachineStatusData: DataContractBase
	{
		[DataMember(Order = 3)]
		public ulong TotalMemory { get; set; }

		[DataMember(Order = 3)]
		public float CpuUsage { get; set; }

		[DataMember(Order = 3)]
		public float MemoryAvailable { get; set; }

		public MachineStatusData()
		{
		}
	}
}
