/*
 * Job manager that does nothing: every call succeeds without scheduling anything, and each enqueue
 * or schedule returns a fresh GUID string, so ids are distinct but refer to no job.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using AlraLio.Abstractions.Patterns;

namespace AlraLio.Core.BackgroundJobs
{
    public class NullBackgroundJobManager : Singleton<NullBackgroundJobManager>, IBackgroundJobManager
    {
        public void AddOrUpdateRecurringJob<T>(string recurringJobId, Expression<Action<T>> action, string cronExpression, TimeZoneInfo timeZone) { }
        /// <summary>
        /// Reports success for any id, including ones never issued.
        /// </summary>
        public bool DeleteJobById(string jobId) => true;
        public void DeleteRecurringJobById(string recurrentJobId) { }
        public string Enqueue<T>(Expression<Func<T, Task>> action, string parentId = null) => Guid.NewGuid().ToString();
        public string Enqueue<T>(Expression<Action<T>> action, string parentId = null) => Guid.NewGuid().ToString();
        public string Schedule<T>(Expression<Action<T>> action, DateTime when) => Guid.NewGuid().ToString();
    }
}
