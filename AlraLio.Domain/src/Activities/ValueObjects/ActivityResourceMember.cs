/*
 * Plain holder pairing a resource member's signature with its description.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AlraLio.Domain.Activities.ValueObjects
{
    public class ActivityResourceMember
    {
        public string Signature{ get; set; }
        public string Description{ get; set; }  
    }
}
