/*
 * Rating value an account gave, keyed by its own id.
 */
namespace AlraLio.Common.Contracts.Dtos
{
    public class RatingDto
    {
        #region Public Properties

        public int Id { get; set; }
        public int RatingValue { get; set; }
        public int AccountId { get; set; }

        #endregion Public Properties
    }
}
