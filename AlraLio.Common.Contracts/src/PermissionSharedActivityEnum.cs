/*
 * Sharing permission levels View 0, Edit 1 and Remove 2, whose descriptions read view, edit, and
 * edit and remove.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract(Name= "PermissionSharedActivityEnum")]
    public enum PermissionSharedActivityEnum
    {
        [EnumMember]
        [Description("Visualizar")]
        View = 0,
        [EnumMember]
        [Description("Editar")]
        Edit = 1,
        [EnumMember]
        [Description("Editar e Remover")]
        Remove = 2
    }
}
