/*
 * Exposes reads of directory-compare activities by closing the generic ActivityQuery over the
 * entity and its GraphQL type. All query behaviour comes from the base, under the name
 * directoryCompare.
 */
using AlraLio.Domain.Activities.IO.Entities;
using AlraLio.Host.Services.Activities.IO.Types;
using AlraLio.Host.Services.Activities.Generics;
using AlraLio.Host.Services.Activities.Generics.Attributes;
using AlraLio.Host.Services.Activities.Generics.Services;

namespace AlraLio.Host.Services.Activities.IO
{
    [ActivityQueryAttribute("directoryCompare", "Atividades de comparação de diretórios")]
    internal class DirectoryCompareActivityQuery : ActivityQuery<DirectoryCompareActivity, DirectoryCompareActivityType>
    {
        public DirectoryCompareActivityQuery(IActivityQueryServices<DirectoryCompareActivity> services) : base(services)
        { }
    }
}
