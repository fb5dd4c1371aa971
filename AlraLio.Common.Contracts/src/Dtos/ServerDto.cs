/*
 * Server that an account can run schedules on.
 */
namespace AlraLio.Common.Contracts.Dtos
{
    public class ServerDto
    {
        #region Public Properties

        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int AccountId { get; set; }

        #endregion Public Properties
    }
}
