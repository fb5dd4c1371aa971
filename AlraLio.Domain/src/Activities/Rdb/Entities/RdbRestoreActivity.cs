/*
 * Settings for restoring a relational database, with length limits enforced through MaxLength
 * validation. Both resource providers are registered under the same key, restored-database.
 */
using System;
using System.ComponentModel.DataAnnotations;
using AlraLio.Engine.Activities.Meta;
using AlraLio.Domain.Credentials.DatabaseCredentials.Contracts;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using AlraLio.Engine.Rdb;

namespace AlraLio.Domain.Activities.Rdb.Entities
{
    [ActivityType("Rdb.Restore", "Restauração de banco de dados relacional")]
    [ActivityResourceProvider(typeof(IRdbRestoredDatabaseResource), "Recurso de uma base restaurada", "restored-database")]
    [ActivityResourceProvider(typeof(IRdbDatabaseConnectionResource), "Recurso de conexão com a base de dados", "restored-database")]
    public class RdbRestoreActivity : RdbActivity
    {
        /// <summary>
        /// The limits 64, 260 and 30 also appear literally in the ErrorMessage texts below, so
        /// changing a constant also needs the matching message changed.
        /// </summary>
        public const int DATABASENAME_MAX_LENGTH = 64;
        public const int BACKUPFILEPATH_MAX_LENGTH = 260;
        public const int SOURCE_PDB_NAME_MAX_LENGHT = 30;

        public Boolean UseFixedDatabaseName { get; set; }

        [MaxLength(BACKUPFILEPATH_MAX_LENGTH, ErrorMessage = "Caminho do arquivo de backup deve ter no máximo 260 caracteres")]
        public String BackupFilePath { get; set; }
        
        [MaxLength(SOURCE_PDB_NAME_MAX_LENGHT, ErrorMessage = "Nome do PDB de origem deve ter no máximo 30 caracteres")]
        public String SourcePdbName { get; set; }

        /// <summary>
        /// Obsolete like the base's Provider and ConnectionString, but still validated to 64
        /// characters when set.
        /// </summary>
        [Obsolete, MaxLength(DATABASENAME_MAX_LENGTH, ErrorMessage = "Nome da base de dados deve ter no máximo 64 caracteres")]
        public String DatabaseName { get; set; }
    }
}
