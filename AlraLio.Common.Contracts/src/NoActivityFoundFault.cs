/*
 * Fault payload holding only a message. Its single constructor requires that message.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract]
    public class NoActivityFoundFault
    {
        public NoActivityFoundFault(string faultMessage)
        {
            FaultMessage = faultMessage;
        }

        [DataMember(Order = 3)]
        public string FaultMessage { get; set; }
    }
}
