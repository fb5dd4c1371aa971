using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts.Dtos
{
    /// <summary>
    /// Members use Order = 3 so they come after the members of ActivityEntityBaseDto in the
    /// serialized form.
    /// </summary>
    [DataContract]
    public class TestPlanDto : ActivityEntityBaseDto
    {
        // O campo Order não pode se repetir nas herenças
        [DataMember(Order = 3)]
        public TestProjectNodeAgent Root { get; set; }

        [DataMember(Order = 3)]
        public string AccountName { get; set; }

        [DataMember(Order = 3)]
        public int TestCaseId { get; set; }
    }
}
