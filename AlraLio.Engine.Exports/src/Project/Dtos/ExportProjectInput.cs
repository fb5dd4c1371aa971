/*
 * Boolean options for a project export, named for test case inclusion and masking.
 */
namespace AlraLio.Engine.Exports.Project.Dtos
{
    public class ExportProjectInput
    {
        public bool WithTestCase { get; set; }
        public bool MaskUserAndPassword { get; set; }
        public bool MaskMock { get; set; }
        public bool MaskRequest { get; set; }
    }
}
