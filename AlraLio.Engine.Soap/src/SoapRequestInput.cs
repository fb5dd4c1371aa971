/*
 * Settable ISoapRequestInput; Message adds a setter the interface lacks, and Timeout starts at
 * zero.
 */
namespace AlraLio.Engine.Soap
{
    public class SoapRequestInput : ISoapRequestInput
    {
        public string Endpoint { get; set; }
        public int Timeout { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public ISoapRequestInputMessage Message { get; set; }
    }
}
