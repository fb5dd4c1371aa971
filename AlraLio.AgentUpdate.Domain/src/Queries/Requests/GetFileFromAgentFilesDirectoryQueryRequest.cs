/*
 * Mediator query naming a root directory and a file name; the handler joins the two and opens that
 * file.
 */
using MediatR;
using AlraLio.AgentUpdate.Domain.Queries.Responses;

namespace AlraLio.AgentUpdate.Domain.Queries.Requests
{
    public class GetFileFromAgentFilesDirectoryQueryRequest : IRequest<GetFileFromAgentFilesDirectoryQueryResponse>
    {
        public string AgentFilesRootPath { get; set; }
        public string FileName { get; set; }
    }
}
