/*
 * Refers to a project resource by Uid, with ignore-result and can-dispose flags that both default
 * to false.
 */
using System;

namespace AlraLio.Dtos.Activities.Projects
{
    public class GraphProjectGarbageCollectorResourceDto
    {
        public Guid Uid { get; set; }

        public Guid ProjectResourceUid { get; set; }

        public bool IgnoreResult { get; set; }

        public bool CanDispose { get; set; }
    }
}
