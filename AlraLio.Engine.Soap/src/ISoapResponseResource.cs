/*
 * Exposes the reply XML, which the HTTP handler leaves null for empty bodies.
 */
using System.Xml.Linq;

namespace AlraLio.Engine.Soap
{
    public interface ISoapResponseResource
    {
        XElement Document { get; }
    }
}
