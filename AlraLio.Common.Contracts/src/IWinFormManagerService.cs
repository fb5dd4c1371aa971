/*
 * Duplex WCF contract for driving a WinForms application: start recording, execute actions, read,
 * refresh, switch or close forms, list forms, open an RMS action with parameters, and get a
 * process id. Clients must supply an IWinFormManagerCallback endpoint.
 */
using System.Collections.Generic;
using System.ServiceModel;
using AlraLio.Common.Contracts.DataContracts;
using AlraLio.Core.Contracts;

namespace AlraLio.Common.Contracts
{
    [ServiceContract(CallbackContract = typeof(IWinFormManagerCallback))]
    public interface IWinFormManagerService : IServiceContract
    {
        [OperationContract]
        WinFormControlBaseData StartRecording();

        /// <summary>
        /// WCF needs a unique operation name for each overload, so this one takes action parameters
        /// and a timeout while the other takes a message-box action.
        /// </summary>
        [OperationContract(Name = "ExecuteActionWinForm")]
        WinFormActionResultBaseData ExecuteAction(WinFormActionParams winFormActionParams, int timeout);

        [OperationContract(Name = "ExecuteActionMsgBox")]
        WinFormActionResultBaseData ExecuteAction(MessageBoxActionData messageBoxActionData);

        [OperationContract]
        WinFormActionResultWithData GetFormContent( string formName);

        [OperationContract]
        WinFormActionResultWithData RefreshCurrentForm();

        [OperationContract]
        IEnumerable<FormInfo> GetAllForms();

        [OperationContract]
        WinFormActionResultWithData ChangeCurrentForm(string formNameToBeCurrent, int timeout);

        [OperationContract]
        WinFormActionResultWithData CloseForm(string formNameToBeClosed, int timeout);

        [OperationContract]
        WinFormActionResultWithData OpenRMSAction(string rmsActionName, IEnumerable<KeyValuePair<string, string>> rmsActionParameters);

        [OperationContract]
        int GetAppAgainsTestPid();
    }
}
