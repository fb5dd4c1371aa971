/*
 * Selects a project by activity header id, with a nullable version id.
 */
namespace AlraLio.Engine.Exports.Project.Dtos
{
    public class ProjectSelectionInput
    {
        public long ActivityHeaderId { get; set; }
        public long? VersionId { get; set; }
    }
}
