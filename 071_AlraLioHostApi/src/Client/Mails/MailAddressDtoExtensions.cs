using System.Dynamic;
using AlraLio.HostApi.Mails;

namespace AlraLio.HostApi.Client.Mails
{
    public static class MailAddressDtoExtensions
    {
        /// <summary>
        /// Projects the address into an anonymous object holding only Address and DisplayName.
        /// </summary>
        public static object ToDynamic(this MailAddressDto dto)
        {
            dynamic data = new {
                dto.Address,
                dto.DisplayName
            };

            return data;
        }
    }
}
