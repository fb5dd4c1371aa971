/*
 * SpecFiles starts empty, Headed starts false, and Browser defaults to Chrome, its zero value.
 */
using System.Collections.Generic;

namespace AlraLio.Dtos.Activities.Cypress
{
    public class CypressParametersDto
    {
        public List<string> SpecFiles { get; set; } = new List<string>();
        public bool Headed { get; set; }
        public WebBrowserDto Browser { get; set; }
    }
}
