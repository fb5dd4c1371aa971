/*
 * Boolean mock flag plus ids of environments chosen for an export.
 */
namespace AlraLio.Engine.Exports.Environment.Dtos
{
    public class ExportEnvironmentInput
    {
        public bool MockVariablesValues { get; set; }
        public long[] EnvironmentIds { get; set; }
    }
}
