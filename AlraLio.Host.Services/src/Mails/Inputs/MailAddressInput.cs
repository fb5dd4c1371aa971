/*
 * Maps a GraphQL input object onto MailAddressDto, exposing its Address and DisplayName as input
 * fields.
 */
using AlraLio.HostApi.Mails;
using GraphQL.Types;

namespace AlraLio.Host.Services.Mails.Inputs
{
    public class MailAddressInput : InputObjectGraphType<MailAddressDto>
    {
        public MailAddressInput()
        {
            Field(x => x.Address);
            Field(x => x.DisplayName);
        }
    }
}
