/*
 * Base entity whose identity is its Id: equality requires the same runtime type and Id, the hash
 * is the Id's, and the operators handle null on either side.
 */
using System;

namespace AlraLio.Core.Domain.Entities
{
    public abstract class Entity : IEntity
    {
        // NOTE: Id será a pk tanto em memoria quanto em banco e este valor será gerado atraves de
        //  AlraLio.Core.Domain.Identity.IIdentityGen
        public long Id { get; set; }

        /// <summary>
        /// The hash follows Id, so changing Id while the entity sits in a hashed collection makes
        /// it unfindable there.
        /// </summary>
        public override int GetHashCode() => Id.GetHashCode();

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // Two different subclasses with equal Ids compare unequal.
            return (obj is Entity)
                && GetType() == obj.GetType()
                && Id == (obj as Entity).Id;
        }

        public static bool operator ==(Entity e1, Entity e2)
        {
            // Two nulls compare equal, while null against an entity compares unequal.
            if (e1 is null)
                return e2 is null;

            return e1.Equals(e2);
        }

        public static bool operator !=(Entity e1, Entity e2)
        {
            if (e1 is null)
                return !(e2 is null);

            return !(e1.Equals(e2));
        }

        protected Entity() { }

        protected Entity(long id)
        {
            Id = id;
        }
    }
}
