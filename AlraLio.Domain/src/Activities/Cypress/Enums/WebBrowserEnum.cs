/*
 * Browsers a Cypress activity can target: Chrome, Firefox, Edge, Electron.
 */
namespace AlraLio.Domain.Activities.Cypress.Enums
{
    public enum WebBrowserEnum
    {
        Chrome,
        Firefox,
        Edge,
        Electron,
    }
}
