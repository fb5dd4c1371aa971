/*
 * Exposes Cypress activities for reading under the "cypress" key. All query behaviour comes from
 * the generic ActivityQuery base, and CypressActivityType shapes the results.
 */
using AlraLio.Domain.Activities.Cypress.Entities;
using AlraLio.Host.Services.Activities.Cypress.Types;
using AlraLio.Host.Services.Activities.Generics;
using AlraLio.Host.Services.Activities.Generics.Attributes;
using AlraLio.Host.Services.Activities.Generics.Services;

namespace AlraLio.Host.Services.Activities.Cypress
{
    [ActivityQuery("cypress", "Atividades de testes Cypress")]
    internal class CypressActivityQuery : ActivityQuery<CypressActivity, CypressActivityType>
    {
        public CypressActivityQuery(IActivityQueryServices<CypressActivity> services) : base(services) { }
    }
}
