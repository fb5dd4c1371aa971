/*
 * Empty subclass of ActivityEntityBase that the Cypress automation entity derives from.
 */
namespace AlraLio.Business.Entities.WebAutomation
{
    public class WebAutomation
        : ActivityEntityBase
    {
    }
}
