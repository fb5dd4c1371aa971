using System.Dynamic;
using AlraLio.HostApi.Mails;

namespace AlraLio.HostApi.Client.Mails
{
    public static class MailAddressDtoExtensions
    {
        /// <summary>
        /// Projects the address into an anonymous object holding only address and displayName (the
        /// Host's input field names).
        /// </summary>
        public static object ToDynamic(this MailAddressDto dto)
        {
            dynamic data = new {
                address = dto.Address,
                displayName = dto.DisplayName
            };

            return data;
        }
    }
}
