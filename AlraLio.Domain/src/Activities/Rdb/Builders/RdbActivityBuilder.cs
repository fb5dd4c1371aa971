/*
 * Base builder for database activities. It registers the credential validation shared by every RDB
 * activity type. On clone or duplicate it lets the parent builder copy the common fields first,
 * then carries over the database credential id, so subclasses that override these methods again
 * get the credential copied before their own fields.
 */
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Domain.Activities.Rdb.Validations;

namespace AlraLio.Domain.Activities.Rdb.Builders
{
    public abstract class RdbActivityBuilder<T> : ActivityBuilder<T> where T : RdbActivity, new()
    {
        protected RdbActivityBuilder(IActivityBuilderServices<T> builderServices) : base(builderServices)
        {
            Validations.AddType<RdbActivityShouldHaveValidDatabaseCredentialValidation<T>>();
        }

        public override Core.Domain.Builders.IBuilder<T> Clone(T toClone)
        {
            base.Clone(toClone);

            return CopyFrom(toClone);
        }

        public override Core.Domain.Builders.IBuilder<T> Duplicate(T toDuplicate)
        {
            base.Duplicate(toDuplicate);

            return CopyFrom(toDuplicate);
        }

        /// <summary>
        /// Clone and Duplicate both use this, so they copy the credential id the same way; it
        /// returns the builder so calls can chain.
        /// </summary>
        private Core.Domain.Builders.IBuilder<T> CopyFrom(T toDuplicate)
        {
            return WithDatabaseCredentialId(toDuplicate.DatabaseCredentialId);
        }

        public RdbActivityBuilder<T> WithDatabaseCredentialId(long? databaseCredentialId)
        {
            Instance.DatabaseCredentialId = databaseCredentialId;

            return this;
        }
    }
}
