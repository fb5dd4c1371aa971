/*
 * Extension methods that run a delegate against an ISynchronizeInvoke target, such as a form, on
 * the thread that owns it. Each checks InvokeRequired and either marshals the call or runs it
 * directly, passing the target itself as the delegate's argument. Each catches
 * ObjectDisposedException, so a closed target gives default(TResult) or nothing.
 */
using System;
using System.ComponentModel;

namespace AlraLio.WinForms.Extensions
{
    public static class UtilsExtensions
    {
        /// <summary>
        /// Blocks until the owning thread has run call; when TResult is a reference type, a
        /// disposed target yields null.
        /// </summary>
        public static TResult SafeInvoke<T, TResult>(this T isi, Func<T, TResult> call) where T : ISynchronizeInvoke
        {
            try
            {
                if (isi.InvokeRequired)
                {
                    var result = (TResult)isi.Invoke(call, new object[] { isi });
                    return result;
                }

                return call(isi);

            }
            catch (ObjectDisposedException)
            {
                return default(TResult);
            }
        }

        public static void SafeInvoke<T>(this T isi, Action<T> call) where T : ISynchronizeInvoke
        {
            try
            {
                if (isi.InvokeRequired)
                {
                    isi.Invoke(call, new object[] { isi });
                }
                else
                {
                    call(isi);
                }
            }
            catch (ObjectDisposedException)
            {

            }
        }

        /// <summary>
        /// EndInvoke right after BeginInvoke waits for the delegate to finish, so the caller blocks
        /// just as it does with SafeInvoke.
        /// </summary>
        public static TResult SafeInvokeAsync<T, TResult>(this T isi, Func<T, TResult> call) where T : ISynchronizeInvoke
        {
            try
            {
                if (isi.InvokeRequired)
                {
                    IAsyncResult result = isi.BeginInvoke(call, new object[] { isi });
                    object endResult = isi.EndInvoke(result);
                    return (TResult)endResult;
                }

                return call(isi);
            }
            catch (ObjectDisposedException)
            {
                return default(TResult);
            }
        }

        /// <summary>
        /// BeginInvoke is not followed by EndInvoke here, so the method can return before a
        /// marshalled call has run.
        /// </summary>
        public static void SafeInvokeAsync<T>(this T isi, Action<T> call) where T : ISynchronizeInvoke
        {
            try
            {
                if (isi.InvokeRequired)
                {
                    isi.BeginInvoke(call, new object[] { isi });

                }
                else
                {
                    call(isi);
                }
            }
            catch (ObjectDisposedException)
            {

            }
        }
    }
}
