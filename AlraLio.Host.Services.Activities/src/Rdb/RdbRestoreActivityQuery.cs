/*
 * Exposes read queries for restore activities under "rdbRestore". It adds no fields, and the
 * injected services go straight to the generic ActivityQuery base.
 */
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Host.Services.Activities.Generics;
using AlraLio.Host.Services.Activities.Generics.Attributes;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.Rdb.Types;

namespace AlraLio.Host.Services.Activities.Rdb
{
    [ActivityQuery("rdbRestore", "Atividades de restauração de banco")]
    class RdbRestoreActivityQuery : ActivityQuery<RdbRestoreActivity, RdbRestoreActivityType>
    {
        public RdbRestoreActivityQuery(IActivityQueryServices<RdbRestoreActivity> services) : base(services)
        {
        }
    }
}
