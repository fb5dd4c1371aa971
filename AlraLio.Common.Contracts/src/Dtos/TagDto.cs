/*
 * Tag records and the join between a tag and an activity. TagActivityDto.Id returns TagId, so a
 * joined tag reads like a TagDto by Id and Name.
 */
namespace AlraLio.Common.Contracts.Dtos
{
    public class TagDto
    {
        #region Public Properties

        public int Id { get; set; }
        public string Name { get; set; }

        #endregion Public Properties
    }
    public class TagActivityDto
    {
        #region Public Properties

        public int TagId { get; set; }
        public int ActivityEntityBaseId { get; set; }

        public int Id => TagId;

        public string Name { get; set; }

        #endregion Public Properties
    }
}
