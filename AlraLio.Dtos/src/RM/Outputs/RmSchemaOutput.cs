/*
 * Schema XML text, with the primary key names and field names as sequences.
 */
using System.Collections.Generic;

namespace AlraLio.Dtos.RM.Outputs
{
    public class RmSchemaOutput 
    {
        public IEnumerable<string> PrimaryKeys { get; set; }
        public IEnumerable<string> Fields { get; set; }
        public string SchemaXml { get; set; }
    }
}
