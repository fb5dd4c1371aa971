/*
 * Settings for running a relational script. RdbScriptEnvironmentVariableQuerier runs Script as a
 * query and stores its single value in the environment's custom keys under
 * EnvironmentVariableName.
 */
using System;
using System.ComponentModel.DataAnnotations;
using AlraLio.Engine.Activities.Meta;
using AlraLio.Domain.Activities.ValueObjects;
using AlraLio.Domain.Credentials.DatabaseCredentials.Contracts;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using AlraLio.Engine.Rdb;

namespace AlraLio.Domain.Activities.Rdb.Entities
{
    [ActivityType("Rdb.Script", "Script de banco de dados relacional")]
    [ActivityResourceDependency(typeof(IRdbDatabaseConnectionResource), "Recurso de conexão a banco")]
    public class RdbScriptActivity : RdbActivity
    {
        public const int ENVIRONMENT_VARIABLE_NAME_MAX_LENGTH = 64;

        [Required]
        public String Script { get; set; }

        public Boolean UseContextConnection { get; set; }

        public ActivityConditionalBehavior OnZeroOrLessAffectedRowsBehavior { get; set; }

        /// <summary>
        /// Used as the key in Environment.Custom, and capped at 64 characters by validation.
        /// </summary>
        [MaxLength(ENVIRONMENT_VARIABLE_NAME_MAX_LENGTH)]
        public String EnvironmentVariableName { get; set; }
        public Boolean UseEnvironmentVariable { get; set; }
    }
}
