using System;

namespace AlraLio.Business.Entities
{
    /// <summary>
    /// Manual test case description that a test plan may link to.
    /// </summary>
    public class TestCase
    {
        /// <summary>
        /// Test Case Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Test Cse Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Purpose of the test case
        /// </summary>
        public string Purpose { get; set; }

        /// <summary>
        /// Test Case Preconditions
        /// </summary>
        public string PreConditions { get; set; }

        /// <summary>
        /// Test Case Steps
        /// </summary>
        public string Steps { get; set; }

        /// <summary>
        /// Test Case Post-Conditions
        /// </summary>
        public string PostConditions { get; set; }

        /// <summary>
        /// Date and time when the test case was created
        /// </summary>
        public DateTime CreatedOn { get; set; }

        /// <summary>
        /// Date and time when the test case was updated
        /// </summary>
        public DateTime? UpdatedOn { get; set; }

        /// <summary>
        /// Id from the account that updated the test case
        /// </summary>
        public int? UpdatedById { get; set; }

        /// <summary>
        /// Account who updated the test case
        /// </summary>
        public virtual Account UpdatedBy { get; set; }
    }
}
