/*
 * Abstract base for relational activities that holds the database credential reference, while
 * Provider and ConnectionString remain marked Obsolete. The attribute names
 * RdbActivitySerializationLoader, which fills DatabaseCredential from DatabaseCredentialId when
 * only the id is present.
 */
using System;
using System.ComponentModel.DataAnnotations;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Rdb.Serialization;
using AlraLio.Domain.Activities.Serialization;
using AlraLio.Domain.Credentials.DatabaseCredentials.Contracts;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using AlraLio.Engine.Rdb;

namespace AlraLio.Domain.Activities.Rdb.Entities
{
    [ActivitySerializationLoader(typeof(RdbActivitySerializationLoader))]
    public abstract class RdbActivity : Activity, IRdbConnectInput, IMayHaveDatabaseCredentialRelated
    {
        [Obsolete]
        public const int CONNECTIONSTRING_MAX_LENGTH = 2048;

        [Obsolete]
        public RdbProvider Provider { get; set; }

        [Obsolete, MaxLength(CONNECTIONSTRING_MAX_LENGTH)]
        public string ConnectionString { get; set; }

        /// <summary>
        /// Credencial de banco de dados utilizada nessa atividade.
        /// </summary>
        public DatabaseCredential DatabaseCredential { get; set; }
        /// <summary>
        /// Null means no credential is linked, and both the loader and the repository extension do
        /// nothing in that case.
        /// </summary>
        public virtual Int64? DatabaseCredentialId { get; set; }
    }
}
