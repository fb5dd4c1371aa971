/*
 * WCF contract for starting test runs by test id, schedule id or test plan id, reading results by
 * an execution id string, and listing test categories or plan items for a version name. Each start
 * method takes server names, a code-coverage switch and test types to exclude.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using AlraLio.Core.Contracts;

namespace AlraLio.Common.Contracts
{
    [ServiceContract]
    public interface ITestExecutorService : IServiceContract
    {
        /// <summary>
        /// The declared typed faults let a client catch
        /// FaultException&lt;TestExecutorServiceFault&gt; or
        /// FaultException&lt;NoActivityFoundFault&gt;.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(TestExecutorServiceFault))]
        [FaultContract(typeof(NoActivityFoundFault))]
        string ExecuteTest(string testId,TestCategory[] testCategories, TestTypesToExcludeEnum[] testTypesToExclude, string[] serverNames, bool isCodeCoverage);

        [OperationContract]
        TestsResults GetTestsResults(string executionId);

        [OperationContract]
        TestCategory[] GetTestsCategories();

        /// <summary>
        /// Unlike ExecuteTest and ExecuteTestPlan, this operation declares no typed faults, and it
        /// adds the executeJustCheckedToIC switch.
        /// </summary>
        [OperationContract]
        string ExecuteSchedule(int scheduleId, IEnumerable<TestTypesToExcludeEnum> testTypesToExclude, IEnumerable<string> serverNames, bool isCodeCoverage, bool executeJustCheckedToIC);

        [OperationContract]
        [FaultContract(typeof(TestExecutorServiceFault))]
        [FaultContract(typeof(NoActivityFoundFault))]
        string ExecuteTestPlan(int testplanId, bool isCodeCoverage, IEnumerable<string> serverNames, IEnumerable<TestTypesToExcludeEnum> testTypesToExclude);

        [OperationContract]
        TestsResults GetTestPlanResults(string executionId);

        [OperationContract]
        IEnumerable<ExecutionItemDto> GetAllTestPlanIdWithExecuteIC(string versionName);
    }

    /// <summary>
    /// Values are implicit, 0 through 11 in declaration order, so inserting a member renumbers
    /// those after it; EnumMember makes the serializer write names, but stored integers would
    /// shift.
    /// </summary>
    [DataContract]
    public enum TestTypesToExcludeEnum
    {
        [EnumMember]
        TestProject,

        [EnumMember]
        ScriptSql,

        [EnumMember]
        WinFormRecord,

        [EnumMember]
        DataBaseRestore,

        [EnumMember]
        DataBaseCompare,

        [EnumMember]
        Alias,

        [EnumMember]
        CSharpCode,

        [EnumMember]
        FileComparer,

        [EnumMember]
        RestTest,

        [EnumMember]
        WebServices,

        [EnumMember]
        RMTestSuite,

        [EnumMember]
        WebAutomationCypress,
    }
}
