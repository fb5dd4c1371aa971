using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    /// <summary>
    /// An action that takes a single string argument.
    /// </summary>
    [DataContract]
    public class StringParamActionData : WinFormActionBaseData
    {
        [DataMember(Order = 3)]
        public string Param { get; set; }
    }
}
