/*
 * Email notification choice with bit values NotSend 1, SendWhenError 2, SendWhenWarningOrError 4
 * and SendAlways 8; it has no Flags attribute, and 0 names no member.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract(Name= "SendEmailWhenErrorOrFinishEnum")]
    public enum SendEmailWhenErrorOrFinishEnum
    {
        [EnumMember]
        [Description("Não enviar")]
        NotSend = 1,
        [EnumMember]
        [Description("Enviar quando der erro")]
        SendWhenError = 1 << 1,
        [EnumMember]
        [Description("Enviar quando der aviso ou erro")]
        SendWhenWarningOrError = 1 << 2,
        [EnumMember]
        [Description("Enviar ao finalizar")]
        SendAlways = 1 << 3
    }
}
