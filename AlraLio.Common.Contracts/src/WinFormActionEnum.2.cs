using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{

    /// <summary>
    /// Enum che definisce le possibili azioni disponibili da eseguire sulle form Windows
    /// </summary>
    [DataContract(Name = "WinFormAction")]
    public enum WinFormActionEnum
    {
        /// <summary>
        /// Data contract serialization sends these members by name, so renaming one breaks peers
        /// still using the old name. The numbers matter only for casts and storage.
        /// </summary>
        [EnumMember] LeftClick = 0,
        [EnumMember] DoubleLeftClick = 1,
        [EnumMember] SetText = 2,
        [EnumMember] SetMessageBox = 3,
        [EnumMember] SetOpenFileDialog = 4,
        [EnumMember] SetFolderBrowserDialog = 5,
        [EnumMember] SetSaveFileDialog = 6,
        [EnumMember] CloseForm = 7,
        [EnumMember] ChangeCurrentForm = 8,
        [EnumMember] Refresh = 9,
        [EnumMember] OpenRMSAction = 10,
    }
}
