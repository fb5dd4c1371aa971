/*
 * Pairs a process name with its process id as a serializable record. The two-argument constructor
 * fills both at once.
 */
using System.Runtime.Serialization;
using AlraLio.Core.ServiceModel;

namespace AlraLio.Common.Contracts
{
	[DataContract]
	public class MachineProcessData: DataContractBase
	{
		[DataMember(Order = 3)]
		public string ProcessName { get; set; }

		[DataMember(Order = 3)]
		public int ProcessId { get; set; }

		public MachineProcessData()
		{
		}

		public MachineProcessData(string processName, int processId)
		{
			ProcessName = processName;
			ProcessId = processId;
		}
	}
}
