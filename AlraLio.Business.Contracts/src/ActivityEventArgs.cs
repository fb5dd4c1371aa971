/*
 * Defines the event payloads that actions raise for status text and completion percentage, an
 * abstract base for edge actions that gets its engine factory through MEF, and a plain property
 * bag implementing the engine's REST test parameter interface.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using AlraLio.Common;
using AlraLio.Common.Contracts;
using AlraLio.Core.Contracts;

namespace AlraLio.Business.Contracts
{
    public class ActivityStatusEventArgs : EventArgs
    {
        public string ReportInfo { get; set; }

        public ActivityStatusEventArgs(string reportInfo)
            : base()
        {
            ReportInfo = reportInfo;
        }
    }

    public class ActivityCompletionEventArgs : EventArgs
    {
        /// <summary>
        /// A percentage; WebServicesAction raises 25, 50 and 75 with it as it moves between stages.
        /// </summary>
        public float PercentageCompleted { get; set; }

        public ActivityCompletionEventArgs(float percentageCompleted)
            : base()
        {
            PercentageCompleted = percentageCompleted;
        }
    }

    /// <summary>
    /// Unlike AlraLioActionBase, edge actions report their outcome as a bool, and they receive the
    /// test results collection alongside the shared resources.
    /// </summary>
    public abstract class TestProjectEdgeActionBase
    {
        [Import]
        protected IAlraLioEngineFactory alraLioEngineFactory;

        public int EdgeId { get; set; }

        /// <summary>
        /// Uses the same MEF import pattern as AlraLioActionBase, so the factory stays null when
        /// no container is set.
        /// </summary>
        public TestProjectEdgeActionBase()
        {
            if (ObjectBase.Container != null)
                ObjectBase.Container.SatisfyImportsOnce(this);
        }

        public abstract bool DoWork(IEnumerable<IResourceExchange> resourceExchange,
                                   IEnumerable<TestResult> testsResults, System.Threading.CancellationToken cancellationToken);
    }

    /// <summary>
    /// Only stores values: every interface member is an auto-property with no validation.
    /// </summary>
    public class RestTestParameters : AlraLio.Engine.Common.IRestTestParameters
    {
        public AlraLio.Engine.Common.BodyParameters BodyParameters { get; set; }
        public System.Net.CookieContainer CookieContainer { get; set; }
        public IEnumerable<AlraLio.Engine.Common.RestParameters> CookiesParameters { get; set; }
        public IEnumerable<AlraLio.Engine.Common.RestParameters> HeaderParameters { get; set; }
        public IEnumerable<AlraLio.Engine.Common.RestParameters> UrlParameters { get; set; }
    }
}
