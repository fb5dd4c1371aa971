/*
 * One custom key and value; the command factory renders it as key=value in --env.
 */
namespace AlraLio.Domain.Activities.Cypress.ValueObjects
{
    public class CypressEnvironmentParam
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
