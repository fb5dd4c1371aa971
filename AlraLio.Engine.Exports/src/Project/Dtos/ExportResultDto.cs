/*
 * Envelope serialized per project, pairing one project tree with a Guid.
 */
using System;

namespace AlraLio.Engine.Exports.Project.Dtos
{
    public class ExportResultDto
    {
        public Guid ExportId { get; set; }

        public ExportProjectOutput ExportedProject { get; set; }
    }
}
