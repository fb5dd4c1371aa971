/*
 * WinForms action kinds with implicit values from Click 0 to GetFormContent 8, serialized under
 * the wire name WinFormAction.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContractAttribute(Name= "WinFormAction")]
    public enum WinFormActionEnum
    {
        Click,
        MessageBox,
        InputText,
        SelectionItem,
        GridViewSetCurrentCell,
        ReadObject,
        ReadAllForms,
        WaitAppToBeLoaded,
        GetFormContent
    }
}
