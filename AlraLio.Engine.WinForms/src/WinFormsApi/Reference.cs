#pragma warning disable 1591

namespace WinFormsApi {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WinFormAction", Namespace="http://www.valrelin.com/AlraLio")]
    public enum WinFormAction : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LeftClick = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DoubleLeftClick = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetText = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetMessageBox = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetOpenFileDialog = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetFolderBrowserDialog = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetSaveFileDialog = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CloseForm = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ChangeCurrentForm = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Refresh = 9,
    }
    
    /// <summary>
    /// The number and types of buttons displayed in a message box.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MessageBoxButtons", Namespace="http://schemas.datacontract.org/2004/07/System.Windows.Forms")]
    public enum MessageBoxButtons : int {
        
        /// <summary>
        /// The message box displays an OK button.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OK = 0,
        
        /// <summary>
        /// The message box displays OK and Cancel buttons.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OKCancel = 1,
        
        /// <summary>
        /// The message box displays Abort, Retry, and Ignore buttons.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AbortRetryIgnore = 2,
        
        /// <summary>
        /// The message box displays Yes, No, and Cancel buttons.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        YesNoCancel = 3,
        
        /// <summary>
        /// The message box displays Yes and No buttons.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        YesNo = 4,
        
        /// <summary>
        /// The message box displays Retry and Cancel buttons.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RetryCancel = 5,
    }
    
    /// <summary>
    /// The type of message box
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MessageBoxType", Namespace="http://www.valrelin.com/AlraLio")]
    public enum MessageBoxType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MessageBox = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FolderBrowserDialog = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OpenFileDialog = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SaveFileDialog = 4,
    }
    
    /// <summary>
    /// Result of an action
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WinFormActionResult", Namespace="http://www.valrelin.com/AlraLio")]
    public enum WinFormActionResult : int {
        
        /// <summary>
        /// Action not found
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ActionNotFound = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorActionTimeout = 1,
        
        /// <summary>
        /// Control not found on current form
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorControlNotFound = 2,
        
        /// <summary>
        /// C# statement false
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorCSharpCondition = 3,
        
        /// <summary>
        /// Error
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSetText = 4,
        
        /// <summary>
        /// Error
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorCloseForm = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorNotImplemented = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorLeftClick = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorDoubleLeftClick = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorRefresh = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorChangeCurrentForm = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorSetMessageBox = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorFormNotFound = 12,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorDialogNotFound = 13,
        
        /// <summary>
        /// C# statement true
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuccessCSharpCondition = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuccessSetMessageBox = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuccessLeftClick = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuccessDoubleLeftClick = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuccessCloseForm = 18,
               
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuccessInit = 19,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuccessSetText = 20,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuccessRefresh = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuccessGetAllForms = 22,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuccessChangeCurrentForm = 23,

        /// <summary>
        /// Task was cancelled by cancellation token
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ErrorCancellationRequest = 24,
    }
    
    /// <summary>
    /// The result a dialog box returns (System.Windows.Forms.DialogResult on the service side).
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="DialogResult", Namespace="http://schemas.datacontract.org/2004/07/System.Windows.Forms")]
    public enum DialogResult : int {
        [System.Runtime.Serialization.EnumMemberAttribute()] None = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()] OK = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()] Cancel = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()] Abort = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()] Retry = 4,
        [System.Runtime.Serialization.EnumMemberAttribute()] Ignore = 5,
        [System.Runtime.Serialization.EnumMemberAttribute()] Yes = 6,
        [System.Runtime.Serialization.EnumMemberAttribute()] No = 7,
    }
    
    /// <summary>
    /// When the action's C# code runs: before (Pre) or after (Post) the action. The values are the
    /// service's member names.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ExecutionTimeEnum", Namespace="http://www.valrelin.com/AlraLio")]
    public enum ExecutionTimeEnum : int {
        [System.Runtime.Serialization.EnumMemberAttribute(Value="Beginning")] Pre = 0,
        [System.Runtime.Serialization.EnumMemberAttribute(Value="End")] Post = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WinFormsApi.IWinFormManagerService", CallbackContract=typeof(WinFormsApi.IWinFormManagerServiceCallback))]
    public interface IWinFormManagerService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWinFormManagerService/StartRecording", ReplyAction="http://tempuri.org/IWinFormManagerService/StartRecordingResponse")]
        System.Threading.Tasks.Task<WinFormsApi.WinFormControlBaseData> StartRecordingAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWinFormManagerService/ExecuteActionWinForm", ReplyAction="http://tempuri.org/IWinFormManagerService/ExecuteActionWinFormResponse")]
        System.Threading.Tasks.Task<WinFormsApi.WinFormActionResultBaseData> ExecuteActionWinFormAsync(WinFormsApi.WinFormActionParams winFormActionParams, int timeout);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWinFormManagerService/ExecuteActionMsgBox", ReplyAction="http://tempuri.org/IWinFormManagerService/ExecuteActionMsgBoxResponse")]
        System.Threading.Tasks.Task<WinFormsApi.WinFormActionResultBaseData> ExecuteActionMsgBoxAsync(WinFormsApi.MessageBoxActionData messageBoxActionData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWinFormManagerService/RefreshCurrentForm", ReplyAction="http://tempuri.org/IWinFormManagerService/RefreshCurrentFormResponse")]
        System.Threading.Tasks.Task<WinFormsApi.WinFormActionResultWithData> RefreshCurrentFormAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWinFormManagerService/GetFormContent", ReplyAction="http://tempuri.org/IWinFormManagerService/GetFormContentResponse")]
        System.Threading.Tasks.Task<WinFormsApi.WinFormActionResultWithData> GetFormContentAsync(string formName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWinFormManagerService/GetAllForms", ReplyAction="http://tempuri.org/IWinFormManagerService/GetAllFormsResponse")]
        System.Threading.Tasks.Task<WinFormsApi.FormInfo[]> GetAllFormsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWinFormManagerService/ChangeCurrentForm", ReplyAction="http://tempuri.org/IWinFormManagerService/ChangeCurrentFormResponse")]
        System.Threading.Tasks.Task<WinFormsApi.WinFormActionResultWithData> ChangeCurrentFormAsync(string formNameToBeCurrent, int timeout);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWinFormManagerService/CloseForm", ReplyAction="http://tempuri.org/IWinFormManagerService/CloseFormResponse")]
        System.Threading.Tasks.Task<WinFormsApi.WinFormActionResultWithData> CloseFormAsync(string formNameToBeClosed, int timeout);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWinFormManagerService/GetAppAgainsTestPid", ReplyAction="http://tempuri.org/IWinFormManagerService/GetAppAgainsTestPidResponse")]
        System.Threading.Tasks.Task<int> GetAppAgainsTestPidAsync();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    public interface IWinFormManagerServiceCallback {
        
        /// <summary>
        /// Dialog started to open
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IWinFormManagerService/DialogOpening")]
        void DialogOpening(WinFormsApi.DialogBoxData dialogBoxData);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IWinFormManagerService/FormOpening")]
        void FormOpening(WinFormsApi.WinFormControlBaseData winFormControlBase);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IWinFormManagerService/FormClosing")]
        void FormClosing(WinFormsApi.WinFormControlBaseData winFormControlBase);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IWinFormManagerService/ApplicationExiting")]
        void ApplicationExiting();
    }
}
#pragma warning restore 1591
