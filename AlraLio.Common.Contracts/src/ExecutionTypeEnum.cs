using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading.Tasks;

namespace AlraLio.Common.Contracts
{
    /// <summary>
    /// Configurações hierárquicas para definir como as atividades internas serão executadas.
    /// </summary>
    [DataContract(Name = "ExecutionType")]
    public enum ExecutionTypeEnum
    {
        // 0 - Elementos internos serão executados em fila um por vez, sendo iniciado o próximo somente quando o atual finalizar.
        [EnumMember]
        Queue, 
        // 1 - Serão executados em paralelo todas as atividades dentro do nó. Atividades externas não serão executadas em paralelo.
        [EnumMember]
        Parallel
    }
}
