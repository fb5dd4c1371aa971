/*
 * Wraps the collection of credential requirements for an import.
 */
using System.Collections.Generic;

namespace AlraLio.Dtos.IO
{
    public class ImportCredentialRequirementsResultDto
    {
        public ICollection<CredentialRequirementDto> Requirements { get; set; }

    }
}
