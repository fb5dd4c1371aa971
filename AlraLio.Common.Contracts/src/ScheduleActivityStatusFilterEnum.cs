/*
 * Flag filter over schedule activity outcomes.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract(Name = "ScheduleActivityStatusFilter")]
    [Flags]
    public enum ScheduleActivityStatusFilterEnum
    {
        [EnumMember]
        [Description("Sucesso")]
        Success = 1,

        [EnumMember]
        [Description("Falha")]
        Failed = 1 << 1,

        /// <summary>
        /// Failed | Success gives 3, so HasFlag(Success) and HasFlag(Failed) are both true for this
        /// value; NotExecuted takes the next bit, 4.
        /// </summary>
        [EnumMember]
        [Description("Requer Execução")]
        IsDirty = Failed | Success,

        [EnumMember]
        [Description("Não Executado")]
        NotExecuted = 1 << 2
    }
}
