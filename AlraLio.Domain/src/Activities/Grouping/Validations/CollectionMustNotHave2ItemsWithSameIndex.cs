/*
 * Flags each item of a collection activity whose Index is shared with another item; a null Items
 * list yields an empty, valid result.
 */
using System;
using System.Linq;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Activities.Grouping.Entities;

namespace AlraLio.Domain.Activities.Grouping.Validations
{
    public class CollectionMustNotHave2ItemsWithSameIndex : Validation<Entities.CollectionActivity>
    {
        public override ValidationResult Validate(Entities.CollectionActivity instance)
        {
            // Each item is checked against the whole list, so with indexes 0, 1, 1 both items at
            // index 1 fail and two invalid ValidationItems are returned.
            var items = instance.Items?.Select(x => Validate(instance, x)).ToList();
            if (items != null)
            {
                if (items.Any(x => !x.IsValid))
                {
                    return new ValidationResult(from x in items
                                                where !x.IsValid
                                                select x);
                }
            }
                        
            return new ValidationResult();
        }

        public ValidationItem Validate(Entities.CollectionActivity instance, CollectionItem item)
        {
            // An item always matches itself, so a count of exactly 1 means its index is unique.
            var matchingItemCount = instance.Items.Count(x => x.Index == item.Index);
            return new ValidationItem("Items", matchingItemCount == 1, "A coleção não pode ter dois items na mesma posição");
        }
    }
}
