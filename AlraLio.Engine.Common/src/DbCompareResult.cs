/*
 * Wraps the DataTable produced by a table comparison and treats a table with no rows as equality;
 * a null table is rejected at construction.
 */
using System;
using System.Data;

namespace AlraLio.Engine.Common
{
   public sealed class DbCompareResult
    {
        public DbCompareResult(DataTable result)
        {
            Result = result ?? throw new ArgumentNullException(nameof(result));
        }

        /// <summary>
        /// Reads the current Result on each call, so replacing it through the setter changes the
        /// answer; for example, a table with 3 rows gives false.
        /// </summary>
        public bool IsEqual => Result.Rows.Count == 0;

        public DataTable Result { get; set; }
    }
}
