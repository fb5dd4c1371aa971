/*
 * Browser choices numbered implicitly from zero, so Chrome is the default.
 */
namespace AlraLio.Dtos.Activities.Cypress
{
    public enum WebBrowserDto
    {
        Chrome,
        Firefox,
        Edge,
        Electron,
    }
}
