/*
 * Describes one credential that is needed: its type as text, whether it is required, and a label.
 */
namespace AlraLio.Dtos.IO
{
    public class CredentialRequirementDto
    {
        public string CredentialType { get; set; }
        public bool IsRequired { get; set; }
        public string Label { get; set; }
    }
}
