using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract(Name= "PeriodEnum")]
    public enum PeriodEnum
    {
        /// <summary>
        /// Aviso, nao alterar a ordem das propriedades do enum sem propagar a mudança no código.
        /// Foi utilizado o valor 0 e 1 para calcular uma semana, por exemplo, 
        /// onde criamos um array de boleanos com 7 posições, e consideramos o value "0" (Semanal) como valor 0, e o "1" como valor 7
        /// </summary>
        [EnumMember]
        Semanal,
        /// <summary>
        /// Callers turn the 0 and 1 into week sizes, so adding or reordering members breaks that
        /// arithmetic.
        /// </summary>
        [EnumMember]
        Mensal
    }
}
