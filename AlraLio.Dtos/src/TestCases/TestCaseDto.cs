/*
 * Test case tied to an activity header id, with a name, description, criticality, preconditions,
 * result text, steps and user-group permissions.
 */
using System.Collections.Generic;

namespace AlraLio.Dtos.TestCases
{
    public class TestCaseDto
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public CriticalityDto Criticality { get; set; }
        
        public long ActivityHeaderId { get; set; }
        
        /// <summary>
        /// Each step carries its own Order value, which gives its position in the sequence.
        /// </summary>
        public ICollection<TestCaseStepDto> Steps { get; set; }
        
        public string PreConditions { get; set; }
        
        public string Result { get; set; }
        
        public ICollection<TestCaseUserGroupPermissionsDto> UserGroupPermissions { get; set; }
    }
}
