/*
 * Builds WinFormsFormAction inputs for common form operations: refresh, switch the current form
 * and close a form. Each call returns a new instance typed as IWinFormsActionInput, which can be
 * passed to ScriptRecordHub.ExecuteAction or straight to the executor.
 */
namespace AlraLio.Engine.WinFormsRecorder
{
    using AlraLio.Domain.Activities.WinForms.Entities;
    using AlraLio.Engine.WinForms.Abstractions;

    public static class WinFormsFactory
    {
        /// <summary>
        /// Refresh sets no TargetName, so this action does not name a form.
        /// </summary>
        public static IWinFormsActionInput NewRefreshAction()
        {
            return new WinFormsFormAction()
            {
                Behavior = FormBehavior.Refresh
            };
        }

        /// <summary>
        /// TargetName holds the name of the form to make current, paired with the GoToForm
        /// behavior.
        /// </summary>
        public static IWinFormsActionInput NewChangeCurrentForm(string formNameToBeCurrent)
        {
            return new WinFormsFormAction()
            {
                Behavior = FormBehavior.GoToForm,
                TargetName = formNameToBeCurrent
            };
        }
        /// <summary>
        /// Closes the form named by the target.
        /// </summary>
        public static IWinFormsActionInput NewCloseFormAction(string formToBeClosed)
        {
            return new WinFormsFormAction()
            {
                Behavior = FormBehavior.Close,
                TargetName = formToBeClosed
            };
        }
    }
}
