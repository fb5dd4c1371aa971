/*
 * Test outcome flags.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract(Name = "TestStatus")]
    [Flags]
    public enum TestStatusEnum
    {
        [EnumMember]
        [Description("Sucesso")]
        Success = 1,

        [EnumMember]
        [Description("Falha")]
        Failed = 1 << 1,

        [EnumMember]
        [Description("Aviso")]
        Warning = 1 << 2,

        /// <summary>
        /// Warning | Success gives 5, so HasFlag is true for Warning and Success but false for
        /// Failed.
        /// </summary>
        [EnumMember]
        [Description("Requer Execução")]
        IsDirty = Warning | Success
    }
}
