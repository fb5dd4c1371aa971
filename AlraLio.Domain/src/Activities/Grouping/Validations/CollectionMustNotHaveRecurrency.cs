/*
 * Checks, through the repository, that a collection activity cannot reach itself again by
 * following its items into nested collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Activities.Grouping.Entities;
using AlraLio.Domain.Activities.Grouping.Repositories;

namespace AlraLio.Domain.Activities.Grouping.Validations
{
    public class CollectionMustNotHaveRecurrency : Validation<Entities.CollectionActivity>
    {
        private readonly IRepository<Entities.CollectionActivity> _repository;

        public CollectionMustNotHaveRecurrency(IRepository<Entities.CollectionActivity> repository)
        {
            _repository = repository ?? throw new System.ArgumentNullException(nameof(repository));
        }

        public override ValidationResult Validate(Entities.CollectionActivity instance)
        {
            return new ValidationResult(
                new ValidationItem("Items", !HasRecurrency(instance), "A colleção não deve possuir recursividade de coleções"));
        }

        /// <summary>
        /// Depth-first walk where tail holds the ids on the current path from the root. Each child
        /// gets its own copy of tail, so only a repeat along one path counts, and two branches
        /// reaching the same collection are not flagged. Example: 1 contains 2 and 2 contains 1; on
        /// the second visit to 1, tail is [1, 2] and true is returned.
        /// </summary>
        private bool HasRecurrency(Entities.CollectionActivity head, List<long> tail = null)
        {
            tail = tail ?? new List<long>();

            if (tail.Contains(head.Id))
                return true;

            tail.Add(head.Id);

            _repository.LoadItems(head);
            if (head.Items != null && head.Items.Any())
            {
                foreach(var item in head.Items)
                {
                    // Items whose activity the repository does not find are skipped rather than
                    // walked.
                    var nextHead = _repository.Find(item.ActivityId);
                    if (nextHead != null && HasRecurrency(nextHead, tail.ToList()))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
