/*
 * Exposes reads of file-compare activities by closing the generic ActivityQuery over the entity
 * and its GraphQL type. All query behaviour comes from the base, under the name fileCompare.
 */
using AlraLio.Domain.Activities.IO.Entities;
using AlraLio.Host.Services.Activities.IO.Types;
using AlraLio.Host.Services.Activities.Generics;
using AlraLio.Host.Services.Activities.Generics.Attributes;
using AlraLio.Host.Services.Activities.Generics.Services;

namespace AlraLio.Host.Services.Activities.IO
{
    [ActivityQueryAttribute("fileCompare", "Atividade comparação de arquivos")]
    internal class FileCompareActivityQuery : ActivityQuery<FileCompareActivity, FileCompareActivityType>
    {
        public FileCompareActivityQuery(IActivityQueryServices<FileCompareActivity> services) : base(services)
        { }
    }
}
