/*
 * Status code and document text returned by a SOAP request test.
 */
namespace AlraLio.Dtos.RM.Outputs
{
    public class SoapRequestTestResult
    {
        public int StatusCode { get; set; }
        public string Document { get; set; }
    }
}
