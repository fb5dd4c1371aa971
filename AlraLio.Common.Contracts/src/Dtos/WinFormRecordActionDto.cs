using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts.Dtos
{
    [DataContract(IsReference = true)]
    public  class WinFormRecordActionDto
    {
        /// <summary>
        /// Ajuste necessário pois melhoria no DNC do serviço deixava o campo de Id como 0 e estava dando conflito com outros registros de banco de dados.
        /// Dessa forma esse campo passou a ser desnecessário porém permanece na classe deixando essa por compatibilidade
        /// </summary>
        [DataMember(Order = 3)]
        public int Id { get; set; }

        /// <summary>
        /// Order fixes the playback sequence of the actions inside a record, and sorting on it is
        /// what runs them in order.
        /// </summary>
        [DataMember(Order = 3)]
        public int Order { get; set; }
         
        [DataMember(Order = 3)]
        public int WinFormRecordId { get; set; }
        
        /// <summary>
        /// This points back to the parent record, which itself lists these actions, so serializing
        /// both sides forms a loop.
        /// </summary>
        [DataMember(Order = 3)]
        public WinFormRecordDto WinFormRecord { get; set; }

        [DataMember(Order = 3)]
        public WinFormActionBaseData WinFormActionBase { get; set; }

        /// <summary>
        /// The action data is also carried as a serialized string, alongside the typed
        /// WinFormActionBase.
        /// </summary>
        [DataMember(Order = 3)]
        public string WinFormActionBaseData { get; set; }

        /// <summary>
        /// Decides whether CSharpCode runs at the beginning or at the end of this action.
        /// </summary>
        [DataMember(Order = 3)]
        public ExecutionTimeEnum CSharpCodeExecutionTime { get; set; }

        [DataMember(Order = 3)]
        public string CSharpCode { get; set; }
    }
}
