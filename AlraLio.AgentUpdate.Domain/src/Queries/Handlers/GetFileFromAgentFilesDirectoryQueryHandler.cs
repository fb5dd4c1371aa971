/*
 * Opens a file for reading at the path made by joining the request's root path and file name with
 * Path.Combine, and returns the open stream in the response. FileMode.Open makes a missing file
 * throw instead of creating one. FileShare.Read lets other readers open the file while it is held
 * but not writers. Whoever receives the response holds the open stream and has to dispose it.
 */
using MediatR;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using AlraLio.AgentUpdate.Domain.Queries.Requests;
using AlraLio.AgentUpdate.Domain.Queries.Responses;

namespace AlraLio.AgentUpdate.Domain.Queries.Handlers
{
    public class GetFileFromAgentFilesDirectoryQueryHandler : IRequestHandler<GetFileFromAgentFilesDirectoryQueryRequest, GetFileFromAgentFilesDirectoryQueryResponse>
    {
        public async Task<GetFileFromAgentFilesDirectoryQueryResponse> Handle(GetFileFromAgentFilesDirectoryQueryRequest request, CancellationToken cancellationToken)
        {
            var fileStream = GetFileFromAgentDirectory(request.AgentFilesRootPath, request.FileName);

            return new GetFileFromAgentFilesDirectoryQueryResponse()
            {
                FileStream = fileStream
            };
        }

        private FileStream GetFileFromAgentDirectory(string agentDirectoryRootPath, string fileName)
        {
            var filePath = GetFilePath(rootPath: agentDirectoryRootPath, fileName: fileName);

            return new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        private string GetFilePath(string rootPath, string fileName)
        {
            return Path.Combine(rootPath, fileName);
        }
    }
}
