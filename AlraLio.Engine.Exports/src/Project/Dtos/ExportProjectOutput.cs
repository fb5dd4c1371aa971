/*
 * Tree node of a project export holding the project graph, a test case, activities and child nodes
 * of the same type.
 */
using System.Collections.Generic;
using AlraLio.Dtos.Activities.Generics;
using AlraLio.Dtos.Activities.Projects;
using AlraLio.Dtos.TestCases;

namespace AlraLio.Engine.Exports.Project.Dtos
{
    public class ExportProjectOutput
    {
        public GraphProjectActivityDto Project { get; set; }

        public TestCaseDto TestCase { get; set; }
        public List<ActivityDto> Activities { get; set; }

        /// <summary>
        /// Starts as an empty list, so walking the tree meets no null here unless it is reassigned.
        /// </summary>
        public List<ExportProjectOutput> SubProjects { get; set; } = new List<ExportProjectOutput>();
    }
}
