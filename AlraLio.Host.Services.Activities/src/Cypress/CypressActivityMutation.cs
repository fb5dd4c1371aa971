/*
 * Fills a Cypress activity builder from the GraphQL "data" argument during create and update
 * mutations, which the attribute registers under the "cypress" key. The generic base class
 * receives the mutation services and auth accessor, and this class overrides only BuildActivity.
 * BuildActivity copies the scalar settings first. It then rebuilds the spec-file and
 * environment-parameter collections from scratch.
 */
using GraphQL;
using GraphQL.Types;

using AlraLio.Domain.Activities.Cypress.Builders;
using AlraLio.Domain.Activities.Cypress.Entities;
using AlraLio.Domain.Auth.Services;
using AlraLio.Dtos.Activities.Cypress;
using AlraLio.Host.Services.Activities.Cypress.Inputs;
using AlraLio.Host.Services.Activities.Cypress.Types;
using AlraLio.Host.Services.Activities.Generics;
using AlraLio.Host.Services.Activities.Generics.Attributes;
using AlraLio.Host.Services.Activities.Generics.Services;

namespace AlraLio.Host.Services.Activities.Cypress
{
    [ActivityMutation("cypress", "Atividades de testes Cypress")]
    internal class CypressActivityMutation : CreateAndUpdateActivityMutation<CypressActivity, CypressActivityBuilder, CypressActivityType, CypressActivityInput>
    {
        public CypressActivityMutation(IActivityMutationServices<CypressActivity, CypressActivityBuilder> services, IAuthContextAccessor authAccessor)
            : base(services, authAccessor) { }

        protected override void BuildActivity(IResolveFieldContext<object> context, CypressActivityBuilder builder)
        {
            // The argument is bound to CypressActivityDto using the field shape declared by
            // CypressActivityInput.
            var input = context.GetArgument<CypressActivityDto>("data");

            // The DTO enums are cast to the domain enums by underlying value, so each pair of
            // enums must keep matching member values.
            builder.SetRepositorySource((AlraLio.Domain.Activities.Cypress.Enums.RepositorySource)input.RepositorySource);
            builder.SetGitRepositoryCredentialId(input.GitRepositoryCredentialId);
            builder.SetLocalPath(input.LocalPath);
            // Parameters is dereferenced without a null check. CypressActivityInput declares it
            // non-null, so a request that leaves it out is rejected first.
            builder.SetHeaded(input.Parameters.Headed);
            builder.SetBrowser((AlraLio.Domain.Activities.Cypress.Enums.WebBrowserEnum)input.Parameters.Browser);

            // Clearing before adding makes an update replace the spec list rather than append to
            // it. A null list leaves the activity with no spec files.
            builder.ClearSpecFiles();
            if (input.Parameters.SpecFiles != null)
                foreach (var specFile in input.Parameters.SpecFiles)
                {
                    builder.AddSpecFile(specFile);
                }

            // The same rule applies here: the old parameters are dropped and a null list means
            // none. Duplicate keys are passed to the builder as they come.
            builder.ClearEnvironmentParams();
            if (input.EnvironmentParams != null)
                foreach (var envParam in input.EnvironmentParams)
                {
                    builder.AddEnvironmentParam(envParam.Key, envParam.Value);
                }
        }
    }
}
