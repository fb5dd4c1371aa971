/*
 * Plain account record: identity, login email, names, picture bytes, status and a token string,
 * with no attributes or logic.
 */
namespace AlraLio.Common.Contracts.Dtos
{
    public class AccountDto
    {
        public int AccountId { get; set; }
        public string LoginEmail { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public byte[] Picture { get; set; }

        public AccountStatusEnum Status { get; set; }

        public string Token { get; set; }
    }
}
