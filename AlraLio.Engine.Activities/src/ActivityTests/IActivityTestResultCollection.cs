using System;
using System.Collections.Generic;

namespace AlraLio.Engine.Activities.ActivityTests
{
    /// <summary>
    /// Enumeration and counts cover this context and all descendants.
    /// </summary>
    public interface IActivityTestResultCollection : IEnumerable<IActivityTestResult>
    {
        /// <summary>
        /// Fires only for results added to this collection itself.
        /// </summary>
        event EventHandler<(IActivityTestResultCollection Collection, IActivityTestResult Result)> ResultAdded;

        IActivityContext Context { get; }
        ActivityTestResultFlag Result { get; }
        int Count { get; }
        bool IsSuccess { get; }
        bool IsError { get; }

        IActivityTestResult AddSuccess(string message, string dataJson = null);
        IActivityTestResult AddError(string message, string dataJson = null);
        IActivityTestResult AddSkipped(string message, string dataJson = null);
    }
}
