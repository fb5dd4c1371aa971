/*
 * Declares a single async call that tests a SOAP request and returns a SoapRequestTestResult.
 */
using System.Threading.Tasks;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Dtos.RM.Outputs;

namespace AlraLio.Host.Services.RM.Services
{
    public interface IRmSoapRequestTester
    {
        Task<SoapRequestTestResult> TestSoapRequestAsync(TestSoapRequestDto input);
    }
}
