/*
 * Pairs export options with the list of project versions selected for export.
 */
using System.Collections.Generic;

namespace AlraLio.Engine.Exports.Project.Dtos
{
    public class ExportProjectArgumentsDto
    {
        public ExportProjectInput ExportInput { get; set; }
        public List<ProjectSelectionInput> Projects { get; set; }
    }
}
