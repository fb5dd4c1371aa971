/*
 * Prepares an RdbCompareActivityDto for project export by setting its MockValue to null, so the
 * exported DTO carries no mock value.
 */
using AlraLio.Domain.Export.Project.Refiners;
using AlraLio.Dtos.Activities.Rdb;

namespace AlraLio.Domain.Export.Project.Refiners
{
    public class RdbCompareActivityDtoRefiner : IActivityDtoRefiner<RdbCompareActivityDto>
    {
        public void Refine(RdbCompareActivityDto activityDto)
        {
            ClearMock(activityDto);
        }
        
        private void ClearMock(RdbCompareActivityDto activityDto)
        {
            activityDto.MockValue = null;
        }
    }
}
