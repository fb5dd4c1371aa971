/*
 * Exposes read queries for script activities under "rdbScript". It adds no fields, and the
 * injected services go straight to the generic ActivityQuery base.
 */
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Host.Services.Activities.Generics;
using AlraLio.Host.Services.Activities.Generics.Attributes;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.Rdb.Types;

namespace AlraLio.Host.Services.Activities.Rdb
{
    [ActivityQuery("rdbScript", "Atividades de script em banco relacional")]
    class RdbScriptActivityQuery : ActivityQuery<RdbScriptActivity, RdbScriptActivityType>
    {
        public RdbScriptActivityQuery(IActivityQueryServices<RdbScriptActivity> services) : base(services)
        {
        }
    }
}
