/*
 * Declares reads over a schema XML string that return its field names, a full RmSchemaOutput, or
 * its table name.
 */
using System.Collections.Generic;
using AlraLio.Dtos.RM.Outputs;

namespace AlraLio.Host.Services.RM.Services
{
    public interface IRmSchemaFieldExtractor
    {
        IEnumerable<string> ExtractFieldNames(string schemaXml);

        RmSchemaOutput ExtractFields(string schemaXml);

        string ExtractTableName(string schemaXml);
    }
}
