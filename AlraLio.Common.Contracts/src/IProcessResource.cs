/*
 * Extends IResourceExchange with a process id, marked as a data member at Order 3.
 */
using System.Runtime.Serialization;
using AlraLio.Core.Contracts;

namespace AlraLio.Common.Contracts
{
    public interface IProcessResource:IResourceExchange
    {
        [DataMember(Order = 3)]
        int ProcessId { get; set; }
    }
}
