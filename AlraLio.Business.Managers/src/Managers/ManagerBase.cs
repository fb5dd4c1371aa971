/*
 * Base for service managers: its constructor fills [Import] members of the subclass from
 * ObjectBase.Container, and its helpers turn exceptions into WCF faults or run work in the
 * background.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.ServiceModel;
using System.Threading.Tasks;
using AlraLio.Common;

namespace AlraLio.Business.Managers
{
    public class ManagerBase
    {
        public ManagerBase()
        {
            // Without a container, imports stay null.
            if (ObjectBase.Container != null)
                ObjectBase.Container.SatisfyImportsOnce(this);
        }

        /// <summary>
        /// A FaultException is rethrown as is; any other exception is replaced by a FaultException
        /// carrying only its message, so its type and stack do not reach the client.
        /// </summary>
        protected T ExecuteFaultHandledOperation<T>(Func<T> codeToExecute)
        {
            try
            {
                return codeToExecute.Invoke();
            }
            catch (FaultException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.Message);
            }
        }

        protected void ExecuteFaultHandledOperation(Action codeToExecute)
        {
            try
            {
                codeToExecute.Invoke();
            }
            catch (FaultException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.Message);
            }
        }

        /// <summary>
        /// Queues the action on the thread pool and returns at once; the caller cannot await it,
        /// and a failure is only written to the event log as its message.
        /// </summary>
        protected void ExecuteThreadSafe(Action codeToExecute)
        {
            Task.Run(() =>
            {
                try
                {
                     codeToExecute.Invoke();
                }
                catch(Exception exp)
                {
                    EventViewerWriter.Write(EventLogEntryType.Error, exp.Message);
                }
            });
        }
    }
}
