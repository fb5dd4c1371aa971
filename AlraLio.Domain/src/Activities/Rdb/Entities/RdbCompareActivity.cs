/*
 * Settings for a compare activity, read by RdbCompareActivityEngine. The attributes declare that
 * it provides a compare resource and depends on a database connection resource.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using AlraLio.Engine.Activities.Meta;
using AlraLio.Domain.Activities.ValueObjects;
using AlraLio.Domain.Credentials.DatabaseCredentials.Contracts;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using AlraLio.Engine.Rdb;

namespace AlraLio.Domain.Activities.Rdb.Entities
{
    [ActivityType("Rdb.Compare", "Comparação de bancos relacionais")]
    [ActivityResourceProvider(typeof(IRdbCompareResource), "Recurso de comparação de bancos", "rdb-compare-result")]
    [ActivityResourceDependency(typeof(IRdbDatabaseConnectionResource), "Recurso de conexão a banco")]
    public class RdbCompareActivity : RdbActivity
    {
        public String Query { get; set; }

        /// <summary>
        /// A blank value, or one equal to the engine's EMPTY_MOCK_VALUE placeholder, makes the
        /// engine fail the activity before it connects.
        /// </summary>
        public String MockValue { get; set; }

        public Boolean UseContext { get; set; }
        
        public ICollection<String> FieldsToIgnore{ get; set; }
    }
}
