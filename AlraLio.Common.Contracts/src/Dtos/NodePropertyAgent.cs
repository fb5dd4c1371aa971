using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts.Dtos
{
    /// <summary>
    /// Member order sets the element order that existing serialized data depends on, so leave it
    /// unchanged.
    /// </summary>
    [DataContract]
    public class NodePropertyAgent
    {
        // Caso o Json atualizado modificar a ordem do atributo IgnoreResult, podem ocorrer erros em interpretar o json
        [DataMember(Order = 3)]
        public bool IgnoreResult { get; set; }

        // O campo Order não pode se repetir nas herenças
        [DataMember(Order = 3)]
        public string JsonResource { get; set; }
    }
}
