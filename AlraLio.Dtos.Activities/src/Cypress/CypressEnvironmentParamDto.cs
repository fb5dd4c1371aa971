/*
 * One environment parameter as a string key and a string value.
 */
namespace AlraLio.Dtos.Activities.Cypress
{
    public class CypressEnvironmentParamDto
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
