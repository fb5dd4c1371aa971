/*
 * Namespace strings for RM host XML; SOAP_ENVELOPE is the standard SOAP 1.1 envelope namespace.
 */
namespace AlraLio.Engine.Rm.RMHost.Namespaces
{
    public static class RMNamespaces
    {
        public const string VALRELIN_NAMESPACE = "http://www.valrelin.com/";
        public const string SOAP_ENVELOPE = "http://schemas.xmlsoap.org/soap/envelope/";
    }
}
