/*
 * Fault payload with a single message, which the only constructor requires.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
	[DataContract]
	public class TestExecutorServiceFault
	{
		public TestExecutorServiceFault(string faultMessage)
		{
			FaultMessage = faultMessage;
		}

		[DataMember(Order = 3)]
		public string FaultMessage { get; set; }
	}
}
