/*
 * Links an entity to a CodeActivity by both its id and its navigation property.
 */
using AlraLio.Domain.Activities.Code.Entities;
using AlraLio.Engine.Code;

namespace AlraLio.Domain.Activities.Code.Contracts
{
    internal interface ICodeActivityRelated<T> where  T : ICodeInput
    {
        long CodeActivityId { get; set; }
        CodeActivity<T> CodeActivity{ get; set; }
    }
}
