using System;
using System.Net.Sockets;

namespace AlraLio.Domain.Activities.Http.Engine
{
    public partial class HttpRequestsActivityEngine
    {
        /// <summary>
        /// True when the host name could not be resolved, at any depth of the inner exceptions.
        /// </summary>
        internal static bool IsServerNotFound(Exception exception)
        {
            for (var e = exception; e != null; e = e.InnerException)
            {
                if (e is SocketException socket && socket.SocketErrorCode == SocketError.HostNotFound)
                    return true;

                if (e is System.Net.Http.HttpRequestException http && http.HttpRequestError == System.Net.Http.HttpRequestError.NameResolutionError)
                    return true;
            }

            return false;
        }
    }
}
