/*
 * Declares the collection activity type, registered as "Grouping.Collection" with its own
 * serialization loader; Items holds its member activities as CollectionItem rows.
 */
using System.Collections.Generic;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Serialization;
using AlraLio.Domain.Activities.Grouping.Serialization;
using AlraLio.Engine.Activities.Meta;

namespace AlraLio.Domain.Activities.Grouping.Entities
{
    [ActivityType("Grouping.Collection", "Coleção de atividades")]
    [ActivitySerializationLoader(typeof(CollectionActivitySerializationLoader))]
    public class CollectionActivity : Activity
    {
        public virtual ICollection<CollectionItem> Items { get; set; }
    }
}
