using System;
using System.Collections.Generic;
using System.Linq;

namespace AlraLio.Engine.Activities.ActivityTests
{
    /// <summary>
    /// Holds this context's own results and reports totals and flags over the whole child subtree,
    /// since each child's Tests recurses into its own children.
    /// </summary>
    public class ActivityTestResultCollection : IActivityTestResultCollection
    {
        /// <summary>
        /// Only results added through this instance; child results are read live from
        /// Context.Children, never copied in.
        /// </summary>
        private readonly ICollection<IActivityTestResult> _tests = new List<IActivityTestResult>();


        public ActivityTestResultCollection(IActivityContext context)
        {
            Context = context;
        }


        public event EventHandler<(IActivityTestResultCollection Collection, IActivityTestResult Result)> ResultAdded;

        public IActivityContext Context { get; private set; }
        /// <summary>
        /// Derived on every read, so it changes as results are added anywhere in the subtree.
        /// </summary>
        public ActivityTestResultFlag Result => GetTestResultFlag();

        /// <summary>
        /// Local results plus every descendant's; e.g. 2 local and one child holding 3 gives 5.
        /// </summary>
        public int Count
        {
            get
            {
                return _tests.Count
                    + Context.Children.Sum(x => x.Tests.Count);
            }
        }

        /// <summary>
        /// True if any result in this context or any descendant is an Error.
        /// </summary>
        public bool IsError
        {
            get
            {
                return (
                    (_tests.Any(x => x.Result == ActivityTestResultFlag.Error) 
                    || Context.Children.Any(x => x.Tests.IsError))
                    && Count > 0
                );
            }
        }

        /// <summary>
        /// Needs no Error anywhere and at least one Success somewhere; a subtree of only Skipped
        /// results is not a success.
        /// </summary>
        public bool IsSuccess
        {
            get
            {
                return (
                    !IsError
                    && (
                        _tests.Any(x => x.IsSuccess)
                        || Context.Children
                            .Where(x => x.Tests.Count > 0)
                            .Any(x => x.Tests.IsSuccess)
                    )
                    && Count > 0
                );
            }
        }



        public IActivityTestResult AddError(string message, string dataJson = null)
        {
            return AddResult(new ActivityTestResult(ActivityTestResultFlag.Error, message, dataJson));
        }

        public IActivityTestResult AddSkipped(string message, string dataJson = null)
        {
            return AddResult(new ActivityTestResult(ActivityTestResultFlag.Skipped, message, dataJson));
        }

        public IActivityTestResult AddSuccess(string message, string dataJson = null)
        {
            return AddResult(new ActivityTestResult(ActivityTestResultFlag.Success, message, dataJson));
        }

        /// <summary>
        /// The result is stored before ResultAdded fires, so handlers already see it in Count and
        /// enumeration. Results added to child collections do not raise this event.
        /// </summary>
        private IActivityTestResult AddResult(IActivityTestResult result)
        {
            _tests.Add(result);
            ResultAdded?.Invoke(this, (this, result));
            return result;
        }


        /// <summary>
        /// Error outranks Success; an empty subtree or one with only Skipped results yields
        /// Skipped.
        /// </summary>
        private ActivityTestResultFlag GetTestResultFlag()
        {
            if (IsError) return ActivityTestResultFlag.Error;
            if (IsSuccess) return ActivityTestResultFlag.Success;
            return ActivityTestResultFlag.Skipped;
        }


        

        /// <summary>
        /// Union drops results that compare equal, so one result object reachable twice is listed
        /// once. Children are snapshotted with ToList per child.
        /// </summary>
        public IEnumerator<IActivityTestResult> GetEnumerator()
        {
            return _tests.Union(
                Context.Children.SelectMany(y => y.Tests.ToList())
            ).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
