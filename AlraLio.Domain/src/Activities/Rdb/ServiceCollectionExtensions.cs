/*
 * Registers the Rdb module's activity builders, validations, services and serialization loader
 * with the dependency injection container, and in a second method its three execution engines.
 * Every registration is transient, so each resolution produces a new instance. AddRdbModule
 * registers no engine, so only callers of AddRdbModuleEngine get them.
 */
namespace AlraLio.Domain.Activities.Rdb;

using global::AlraLio.Domain.Activities.Rdb.Builders;
using global::AlraLio.Domain.Activities.Rdb.Engine;
using global::AlraLio.Domain.Activities.Rdb.Serialization;
using global::AlraLio.Domain.Activities.Rdb.Services;
using global::AlraLio.Domain.Activities.Rdb.Validations;
using Microsoft.Extensions.DependencyInjection;

internal static class ServiceCollectionExtensions
{
    /// <summary>
    /// Returns the same collection it was given, so further registrations can be chained onto the
    /// result.
    /// </summary>
    public static IServiceCollection AddRdbModule(this IServiceCollection services)
    {
        services
            .AddTransient<RdbCompareActivityBuilder>()
            .AddTransient<RdbRestoreActivityBuilder>()
            .AddTransient<RdbScriptActivityBuilder>()
        ;

        // The open generic registration lets the container build the credential-existence
        // validation for whichever RdbActivity type argument is requested.
        services
            .AddTransient(typeof(RdbActivityShouldHaveValidDatabaseCredentialValidation<>))
            .AddTransient<RdbCompareActivityFieldsValidation>()
            .AddTransient<RdbCompareActivityCredentialShouldBeValidWhenUsingFixedDatabaseValidation>()
            .AddTransient<EnvironmentVariableCantBeEmptyIfUseEnvironmentVariableIsTrueValidation>()
            .AddTransient<EnvironmentVariableNameCantExceedMaxLengthValidation>()
            .AddTransient<RdbRestoreActivityCredentialShouldHaveDatabaseNameWhenUsingFixedDatabaseNameValidation>()
            .AddTransient<RdbRestoreActivityShouldHaveDatabaseCredentialValidation>()
            .AddTransient<RdbScriptActivityCredentialShouldBeValidWhenUsingFixedDatabaseValidation>()
            .AddTransient<RdbScriptActivityEnvironmentVariableNamePatternValidation>()
        ;

        services
            .AddTransient<IRdbScriptEnvironmentVariableQuerier, RdbScriptEnvironmentVariableQuerier>()
            .AddTransient<IRdbDatabaseCredentialResourceManager, RdbDatabaseCredentialResourceManager>();

        services
            .AddTransient<RdbActivitySerializationLoader>();

        return services;
    }

    /// <summary>
    /// Adds only the engines; hosts that execute activities need this call in addition to
    /// AddRdbModule.
    /// </summary>
    public static IServiceCollection AddRdbModuleEngine(this IServiceCollection services)
    {
        services
            .AddTransient<RdbCompareActivityEngine>()
            .AddTransient<RdbRestoreActivityEngine>()
            .AddTransient<RdbScriptActivityEngine>();
        return services;
    }
}
