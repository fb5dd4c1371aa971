/*
 * Result holding the file stream opened for reading by the handler.
 */
using System.IO;

namespace AlraLio.AgentUpdate.Domain.Queries.Responses
{
    public class GetFileFromAgentFilesDirectoryQueryResponse
    {
        public FileStream FileStream { get; set; }
    }
}
