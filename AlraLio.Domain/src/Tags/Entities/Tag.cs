/*
 * Tag entity whose Name is required and capped at NAME_MAX_LENGTH (64) characters by data
 * annotations.
 */
using AlraLio.Core.Domain.Entities;

namespace AlraLio.Domain.Tags.Entities
{
    public class Tag : Entity
    {
        public const int NAME_MAX_LENGTH = 64;

        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.MaxLength(NAME_MAX_LENGTH)]
        public string Name { get; set; }
    }
}
