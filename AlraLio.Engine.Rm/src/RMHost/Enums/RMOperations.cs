/*
 * Operations that the request builders can target on the RM host.
 */
namespace AlraLio.Engine.Rm.RMHost.Enums
{
    public enum RMOperations
    {
        GetSchema,
        SaveRecord,
        ReadRecord,
        DeleteRecordByKey,
        ReadView,
        ExecuteWithXmlParams,
        GetJobParams
    }
}
