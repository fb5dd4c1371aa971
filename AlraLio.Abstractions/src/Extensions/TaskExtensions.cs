using System;
using System.Threading.Tasks;

namespace AlraLio
{
    public static class TaskExtensions
    {
        /// <summary>Blocks until the task ends and returns its result, rethrowing its own exception (not an AggregateException).</summary>
        public static T WaitAndGetResult<T>(this Task<T> task) => task.GetAwaiter().GetResult();

        public static void WaitAndGetResult(this Task task) => task.GetAwaiter().GetResult();
    }
}
