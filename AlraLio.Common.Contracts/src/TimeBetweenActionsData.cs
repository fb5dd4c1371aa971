/*
 * Describes a delay setting with a fixed-or-random mode and a fixed amount.
 */
using System.Runtime.Serialization;
using AlraLio.Core.ServiceModel;

namespace AlraLio.Common.Contracts
{
	[DataContract]
	public class TimeBetweenActionsData: DataContractBase
	{
		[DataMember(Order = 3)]
		public FixedOrRandomEnum FixedOrRandomTimer { get; set; }

		[DataMember(Order = 3)]
		public int FixedValue { get; set; }

		/// <summary>
		/// Multiplies FixedValue by 1000 and ignores FixedOrRandomTimer; for example, FixedValue 3
		/// gives 3000.
		/// </summary>
		public int GetTime()
		{
			return FixedValue * 1000;
		}
	}
}
