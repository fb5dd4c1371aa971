/*
 * Links a provider node Uid to a consumer node Uid under its own Uid.
 */
using System;

namespace AlraLio.Dtos.Activities.Projects
{
    public class GraphProjectResourceDto
    {
        public Guid Uid { get; set; }

        public Guid ConsumerNodeUid { get; set; }

        public Guid ProviderNodeUid { get; set; }
    }
}
