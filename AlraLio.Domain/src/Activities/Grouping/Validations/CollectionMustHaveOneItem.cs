/*
 * Reports a collection activity as valid only when its Items collection is neither null nor empty,
 * as one ValidationItem keyed "Items".
 */
using AlraLio.Core.Domain.Validation;

namespace AlraLio.Domain.Activities.Grouping.Validations
{
    public class CollectionMustHaveOneItem : Validation<AlraLio.Domain.Activities.Grouping.Entities.CollectionActivity>
    {
        public override ValidationResult Validate(Entities.CollectionActivity instance)
        {
            return new ValidationResult(new ValidationItem("Items", !instance.Items.IsNullOrEmpty(), "A coleção deve possuir um ou mais items"));
        }
    }
}
