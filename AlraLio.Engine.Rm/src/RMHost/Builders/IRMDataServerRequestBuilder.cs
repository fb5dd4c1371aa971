/*
 * Fluent builder for data-server requests to the RM host. Each method configures one operation
 * (schema, read view, read record, save, delete by key) from its input and returns the builder.
 * The result is produced through IBuilder or BuildWithPlaceholders.
 */
using AlraLio.Abstractions.Patterns;
using AlraLio.Engine.Rm.RMHost.DataServers.Inputs;
using AlraLio.Engine.Rm.RMHost.Outputs;

namespace AlraLio.Engine.Rm.RMHost.Builders
{
    public interface IRMDataServerRequestBuilder : IRMRequestBuilder, IBuilder<RMHostRequest>
    {
        IRMDataServerRequestBuilder GetSchema(RMHostGetSchemaRequestInput input);
        IRMDataServerRequestBuilder GetReadView(RmDataServerReadViewRequestInput input);
        IRMDataServerRequestBuilder GetReadRecord(RmDataServerReadRecordRequestInput input);
        IRMDataServerRequestBuilder SaveRecord(RmDataServerSaveRecordRequestInput input);
        IRMDataServerRequestBuilder DeleteRecordByKey(RmDataServerDeleteRecordByKeyRequestInput input);
    }
}
