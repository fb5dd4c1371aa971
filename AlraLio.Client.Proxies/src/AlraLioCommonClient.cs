/*
 * Client-side proxy for the common service contract. MEF exports it as IAlraLioCommonService and
 * creates a new instance for each import. Each method hands its arguments straight to this.Channel
 * and returns whatever the remote service replies, adding no logic of its own.
 */
using System.ComponentModel.Composition;
using AlraLio.Common.Contracts;
using AlraLio.Core.ServiceModel;

namespace AlraLio.Client.Proxies
{
    [Export(typeof(IAlraLioCommonService))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class AlraLioCommonClient : UserClientBase<IAlraLioCommonService>, IAlraLioCommonService
    {
        public ActivityInfo GetActivity(int id)
        {
            return this.Channel.GetActivity(id);
        }

        public ScheduleInfo GetScheduleInfo(int scheduleId)
        {
            return this.Channel.GetScheduleInfo(scheduleId);
        }

        public string GetServerAgentVersion()
        {
            return this.Channel.GetServerAgentVersion();
        }

        public void TestFinished(TestExecutionInfoData testExecInfo)
        {
            this.Channel.TestFinished(testExecInfo);
        }
    }
}
