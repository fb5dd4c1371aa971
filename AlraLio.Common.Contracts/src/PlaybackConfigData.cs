/*
 * Groups playback timing settings: the delay between actions, the wait for windows, hardware-based
 * timeouts, and a version string.
 */
using System.Runtime.Serialization;
using AlraLio.Core.ServiceModel;

namespace AlraLio.Common.Contracts
{
	[DataContract]
	public class PlaybackConfigData: DataContractBase
	{
		/// <summary>
		/// Fills the three nested settings so they are never null on a newly constructed instance.
		/// TimeBetweenActions and TimeForWindows get separate objects.
		/// </summary>
		public PlaybackConfigData()
		{
			TimeBetweenActions = new TimeBetweenActionsData();
			TimeForWindows = new TimeBetweenActionsData();
			PlaybackHardwareBasedTimeout = new PlaybackHardwareBasedTimeout();
		}

		[DataMember(Order = 3)]
		public TimeBetweenActionsData TimeBetweenActions { get; set; }

		[DataMember(Order = 3)]
		public TimeBetweenActionsData TimeForWindows { get; set; }

		[DataMember(Order = 3)]
		public PlaybackHardwareBasedTimeout PlaybackHardwareBasedTimeout { get; set; }

		[DataMember(Order = 3)]
		public string Version { get; set; }
	}
}
