/*
 * Builds script activities that run SQL on a database connection. Beyond the parent's credential
 * check, it registers four validations covering the environment variable name, its length and
 * pattern, and the credential when a fixed database is used. Clone and Duplicate let the parent
 * copy the base fields and the credential id first. They then copy the script, the
 * context-connection flag, the zero-rows behavior, the variable name and the use-variable flag.
 * Each setter assigns one property on the instance under construction and returns the builder so
 * calls chain.
 */
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Domain.Activities.Rdb.Validations;
using AlraLio.Domain.Activities.ValueObjects;

namespace AlraLio.Domain.Activities.Rdb.Builders
{
    public class RdbScriptActivityBuilder : RdbActivityBuilder<RdbScriptActivity>
    {
        public RdbScriptActivityBuilder(IActivityBuilderServices<RdbScriptActivity> builderServices) : base(builderServices)
        {
            Validations.AddType<EnvironmentVariableCantBeEmptyIfUseEnvironmentVariableIsTrueValidation>();
            Validations.AddType<EnvironmentVariableNameCantExceedMaxLengthValidation>();
            Validations.AddType<RdbScriptActivityCredentialShouldBeValidWhenUsingFixedDatabaseValidation>();
            Validations.AddType<RdbScriptActivityEnvironmentVariableNamePatternValidation>();
        }

        public override Core.Domain.Builders.IBuilder<RdbScriptActivity> Clone(RdbScriptActivity toClone)
        {
            base.Clone(toClone);
            return CopyFrom(toClone);
        }

        public override Core.Domain.Builders.IBuilder<RdbScriptActivity> Duplicate(RdbScriptActivity toDuplicate)
        {
            base.Duplicate(toDuplicate);
            return CopyFrom(toDuplicate);
        }

        private Core.Domain.Builders.IBuilder<RdbScriptActivity> CopyFrom(RdbScriptActivity toCopy)
        {
            // The chain compiles because every setter returns RdbScriptActivityBuilder. Each step
            // is a plain assignment to a different property, so the order of the calls does not
            // change the result.
            return SetScript(toCopy.Script)
                .SetUseContextConnection(toCopy.UseContextConnection)
                .SetOnZeroOrLessAffectedRowsBehavior(toCopy.OnZeroOrLessAffectedRowsBehavior)
                .SetEnvironmentVariableName(toCopy.EnvironmentVariableName)
                .SetUseEnvironmentVariable(toCopy.UseEnvironmentVariable);
        }

        public RdbScriptActivityBuilder SetScript(string script)
        {
            Instance.Script = script;

            return this;
        }

        public RdbScriptActivityBuilder SetUseContextConnection(bool useContextConnection)
        {
            Instance.UseContextConnection = useContextConnection;

            return this;
        }

        /// <summary>
        /// The script engine reads this value only when a plain script execution, not the
        /// environment-variable path, affects zero or fewer rows.
        /// </summary>
        public RdbScriptActivityBuilder SetOnZeroOrLessAffectedRowsBehavior(ActivityConditionalBehavior behavior)
        {
            Instance.OnZeroOrLessAffectedRowsBehavior = behavior;

            return this;
        }

        public RdbScriptActivityBuilder SetEnvironmentVariableName(string environmentVariableName)
        {
            Instance.EnvironmentVariableName = environmentVariableName;

            return this;
        }

        public RdbScriptActivityBuilder SetUseEnvironmentVariable(bool useEnvironmentVariable)
        {
            Instance.UseEnvironmentVariable = useEnvironmentVariable;

            return this;
        }
    }
}
