/*
 * One account's rating value for one CSharpCode activity, linked by both id and navigation.
 */
namespace AlraLio.Business.Entities
{
    public class Rating
    {
        public int Id { get; set; }
        public int RatingValue { get; set; }
        public int AccountId { get; set; }
        public virtual Account Account { get; set; }
        public int CSharpCodeId { get; set; }
        public virtual CSharpCode CSharpCode { get; set; }
    }
}
