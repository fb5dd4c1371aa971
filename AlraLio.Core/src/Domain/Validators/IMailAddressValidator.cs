/*
 * Checks whether a string is an acceptable mail address.
 */
namespace AlraLio.Core.Domain.Validators {
    public interface IMailAddressValidator
    {
        bool IsValid(string mailAddress);
    }
}
