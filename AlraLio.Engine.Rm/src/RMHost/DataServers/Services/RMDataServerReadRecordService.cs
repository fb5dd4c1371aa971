/*
 * Runs an RM ReadRecord call. It copies the caller's input into the builder's request type and
 * builds the SOAP envelope and action. It then hands the endpoint, credentials and envelope to the
 * SOAP handler and returns the handler's string task unchanged.
 */
using AlraLio.Engine.Rm.RMHost.Builders;
using AlraLio.Engine.Rm.RMHost.DataServers.Dtos;
using AlraLio.Engine.Rm.RMHost.DataServers.Inputs;
using AlraLio.Engine.Rm.RMHost.Inputs;
using AlraLio.Engine.Rm.RMHost.Services;

namespace AlraLio.Engine.Rm.RMHost.DataServers.Services;

public class RMDataServerReadRecordService : IRMDataServerReadRecordService
{
    private readonly IRMDataServerRequestBuilder _rmRequestBuilder;
    private readonly IRMSoapRequestHandler _rmSoapRequestHandler;

    public RMDataServerReadRecordService(IRMDataServerRequestBuilder rmRequestBuilder, IRMSoapRequestHandler rmSoapRequestHandler)
    {
        _rmRequestBuilder = rmRequestBuilder ?? throw new ArgumentNullException(nameof(rmRequestBuilder));
        _rmSoapRequestHandler = rmSoapRequestHandler ?? throw new ArgumentNullException(nameof(rmSoapRequestHandler));
    }

    public Task<string> ReadRecordAsync(ReadDataServerRecordInput input)
    {
        var readRecordRequestInput = new RmDataServerReadRecordRequestInput()
        {
            RMHostUrl = input.RmHostUrl,
            DataServerName = input.DataServerName,
            PrimaryKey = input.PrimaryKey,
            Context = input.Context
        };

        var rmRequest = _rmRequestBuilder.GetReadRecord(readRecordRequestInput)
            .Build();
        
        // The handler receives the builder's SoapEndpoint as RMHostUrl, not the host URL the
        // caller passed in. The timeout is 30 seconds, expressed as 30000 milliseconds.
        var rmSoapRequestInput = new RMSoapRequestInput()
        {
            RMHostUrl = rmRequest.SoapEndpoint,
            Password = input.Password,
            Username = input.Username,
            Action = rmRequest.Action,
            Envelope = rmRequest.Envelope,
            Timeout = (int) TimeSpan.FromSeconds(30).TotalMilliseconds
        };
        
        return _rmSoapRequestHandler.ExecuteAsync(rmSoapRequestInput);
    }
}
