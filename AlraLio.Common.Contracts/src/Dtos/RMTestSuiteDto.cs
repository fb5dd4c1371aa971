/*
 * Test suite activity named by assembly and class, plus the suite result and the per-test results
 * it collects.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts.Dtos
{

    [DataContract]
    public class RMTestSuiteDto : ActivityEntityBaseDto
    {
        [DataMember(Order = 3)]
        public string AssemblyName { get; set; }

        [DataMember(Order = 3)]
        public string TestSuiteClassName { get; set; }
    }

    [DataContract]
    public class RMTestSuiteResultDto
    {
        [DataMember(Order = 3)]
        public bool IsSuccess { get; set; }

        [DataMember(Order = 3)]
        public string ExecutionMessage { get; set; }


        [DataMember(Order = 3)]
        public List<RMTestResultDto> Results { get; set; }

        /// <summary>
        /// Gives new objects an empty Results list. DataContractSerializer skips constructors, so a
        /// deserialized result without the member has Results null.
        /// </summary>
        public RMTestSuiteResultDto()
        {
            Results = new List<RMTestResultDto>();
        }

    }

    /// <summary>
    /// One test outcome: success flag, name and message.
    /// </summary>
    [DataContract]
    public class RMTestResultDto
    {
        [DataMember(Order = 3)]
        public bool IsSuccess { get; set; }

        [DataMember(Order = 3)]
        public string Name { get; set; }

        [DataMember(Order = 3)]
        public string Message { get; set; }

    }

}
