/*
 * WCF contract for reporting a finished test, reading the server agent version, and fetching
 * schedule and activity info by integer id.
 */
using System;
using System.ServiceModel;
using AlraLio.Core.Contracts;
using AlraLio.Common.Contracts.DataContracts;

namespace AlraLio.Common.Contracts
{
    [ServiceContract]
    public interface IAlraLioCommonService : IServiceContract
    {
        /// <summary>
        /// One-way, so the caller does not wait for a reply and gets no result or fault from this
        /// operation.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void TestFinished(TestExecutionInfoData testExecInfo);

        [OperationContract]
        string GetServerAgentVersion();

        [OperationContract]
        ScheduleInfo GetScheduleInfo(Int32 scheduleId);

        [OperationContract]
        ActivityInfo GetActivity(Int32 id);
    }
}
