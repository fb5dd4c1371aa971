/*
 * Runs a callback with IsSoftDeleteEnabled set to a given value, then restores the previous value.
 */
using System;

namespace AlraLio.Core.UoW
{
    public static class UnitOfWorkExtensions
    {
        public static void SoftDelete(this IUnitOfWork options, bool value, Action action) {
            var oldValue = options.IsSoftDeleteEnabled;
            options.IsSoftDeleteEnabled = value;
            // If the callback throws, the restore below is not reached and the flag keeps the
            // temporary value.
            action();
            options.IsSoftDeleteEnabled = oldValue;
        }

        public static T SoftDelete<T>(this IUnitOfWork options, bool value, Func<T> func) {
            var oldValue = options.IsSoftDeleteEnabled;
            options.IsSoftDeleteEnabled = value;
            // Same order as the Action overload, returning the callback's result after the
            // restore.
            var result = func();
            options.IsSoftDeleteEnabled = oldValue;
            return result;
        }
    }
}
