/*
 * Permission entity with a required name of up to 64 characters and an optional label of up to
 * 128.
 */
using System;
using System.ComponentModel.DataAnnotations;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Auth.Builders;


namespace AlraLio.Domain.Auth.Entities
{
    public class Permission : Entity
    {

        public const int NAME_MAX_LENGTH = 64;
        public const int LABEL_MAX_LENGTH = 128;

        [Required]
        [MaxLength(NAME_MAX_LENGTH)]
        public string Name { get; set; }

        [MaxLength(LABEL_MAX_LENGTH)]
        public string Label { get; set; }

        /// <summary>
        /// Lower-cases the whole string. Example: GetName("Users", "Edit") returns "users:edit".
        /// </summary>
        public static string GetName(string module, string action)
        {
            return $"{module}:{action}".ToLower();
        }

    }
}
