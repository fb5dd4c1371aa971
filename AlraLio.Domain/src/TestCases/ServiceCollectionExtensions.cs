/*
 * Registers the test case module: a transient TestCaseBuilder, five field validations as
 * singletons, and the entity access control that pairs TestCase with TestCaseUserGroupPermissions.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Identity.Helpers;
using AlraLio.Domain.TestCases.Entities;

namespace AlraLio.Domain.TestCases
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddTestCasesModule(this IServiceCollection services)
        {
            services.AddTransient<AlraLio.Domain.TestCases.Builders.TestCaseBuilder>();

            // Singletons are used here because these validations keep no fields and read only the
            // instance passed to Validate, so one shared object can serve every call.
            services.AddSingleton<Validations.TestCaseNameValidation>()
                .AddSingleton<Validations.TestCaseDescriptionValidation>()
                .AddSingleton<Validations.TestCasePreConditionsValidation>()
                .AddSingleton<Validations.TestCaseResultValidation>()
                .AddSingleton<Validations.TestCaseStepsValidation>()
                ;

            // The generic pair ties TestCase to its permission entity type. The details live in
            // the AddEntityAccessControl helper.
            services.AddEntityAccessControl<TestCase, TestCaseUserGroupPermissions>();

            return services;
        }
    }
}
