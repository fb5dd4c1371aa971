using AlraLio.Core.Domain.Identity;
using System.Collections.Generic;

namespace AlraLio.Core.Domain.Entities 
{
    /// <summary>
    /// T is the concrete subtype itself, so Root, Parent and Children are typed as that subtype.
    /// </summary>
    public abstract class TreeEntity<T> : Entity where T : TreeEntity<T>
    {
        /// <summary>
        /// Referencia o <see cref="Entity.Id"/> do template que iniciou esta árvore.
        /// </summary>
        public long RootId { get; set; }

        /// <summary>
        /// Referencia o template que iniciou esta árvore.
        /// </summary>
        public virtual T Root { get; set; }
        
        /// <summary>
        /// Referencia o <see cref="Entity.Id"/> do pai deste template.
        /// </summary>
        public long? ParentId { get; set; }

        /// <summary>
        /// Referencia o pai deste template.
        /// </summary>
        public virtual T Parent { get; set; }

        /// <summary>
        /// Esta propriedade guarda qual é o caminho correto para este 
        /// nó chegar dentro da arvore.
        /// O caminho é calculado na construção deste nó pelo TreeEntityBuilder.
        /// </summary>
        public virtual HierarchyId Hid { get; set; }

        /// <summary>
        /// Referencia todos os filhos deste nó.
        /// Não eh obrigatorio que este campo seja definido.
        /// </summary>
        public virtual ICollection<T> Children { get; set; }

        /// <summary>
        /// Tree fields are filled by the tree builder, not here; a bare instance has RootId 0 and
        /// no Hid.
        /// </summary>
        protected TreeEntity() 
        {
        }
    }
}
