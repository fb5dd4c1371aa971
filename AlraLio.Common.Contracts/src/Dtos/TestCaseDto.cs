/*
 * Test case text fields with an Id; only Name is Required, so DataAnnotations validation, when
 * run, rejects a null, empty or whitespace-only name.
 */
using System.ComponentModel.DataAnnotations;

namespace AlraLio.Common.Contracts.Dtos
{
    public class TestCaseDto
    {
        public int Id { get; set; }

        [Required]
        public string Name { get; set; }
        public string Purpose { get; set; }
        public string PreConditions { get; set; }
        public string Steps { get; set; }
        public string PostConditions { get; set; }
    }
}
