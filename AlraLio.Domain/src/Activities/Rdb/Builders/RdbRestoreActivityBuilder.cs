/*
 * Builds restore activities and adds five restore-specific validations on top of the credential
 * validation from the parent constructor. Clone and Duplicate call the parent override first,
 * which copies the base fields and the credential id. They then copy the fixed-name flag, the
 * backup file path and the source PDB name. Each setter writes straight into the instance being
 * built and returns the concrete builder, so restore-specific calls can be chained.
 */
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Domain.Activities.Rdb.Validations;

namespace AlraLio.Domain.Activities.Rdb.Builders
{
    public class RdbRestoreActivityBuilder : RdbActivityBuilder<RdbRestoreActivity>
    {
        public RdbRestoreActivityBuilder(IActivityBuilderServices<RdbRestoreActivity> builderServices) : base(builderServices)
        {
            // These run after the base constructor has already added its own credential
            // validation, so they follow it in the validation list.
            Validations.AddType<RdbRestoreActivitySqlServerBackupFilePathValidation>();
            Validations.AddType<RdbRestoreActivityOracleSourcePdbNameValidation>();
            Validations.AddType<RdbRestoreActivityOracleSourcePdbNameMaxLengthValidation>();
            Validations.AddType<RdbRestoreActivityShouldHaveDatabaseCredentialValidation>();
            Validations.AddType<RdbRestoreActivityCredentialShouldHaveDatabaseNameWhenUsingFixedDatabaseNameValidation>();
        }

        public override Core.Domain.Builders.IBuilder<RdbRestoreActivity> Clone(RdbRestoreActivity toClone)
        {   
            base.Clone(toClone);

            return CopyFrom(toClone);
        }

        public override Core.Domain.Builders.IBuilder<RdbRestoreActivity> Duplicate(RdbRestoreActivity toDuplicate)
        {
            base.Duplicate(toDuplicate);

            return CopyFrom(toDuplicate);
        }

        private Core.Domain.Builders.IBuilder<RdbRestoreActivity> CopyFrom(RdbRestoreActivity toCopy)
        {
            // Each setter returns RdbRestoreActivityBuilder, which lets the chain reach
            // WithBackupFilePath and WithSourcePdbName. Values are assigned as they are, including
            // null or empty strings.
            return SetUseFixedDatabaseName(toCopy.UseFixedDatabaseName).WithBackupFilePath(toCopy.BackupFilePath).WithSourcePdbName(toCopy.SourcePdbName);
        }

        public RdbRestoreActivityBuilder SetUseFixedDatabaseName(bool useFixedDatabaseName)
        {
            Instance.UseFixedDatabaseName = useFixedDatabaseName;

            return this;
        }

        public RdbRestoreActivityBuilder WithBackupFilePath(string backupFilePath)
        {
            Instance.BackupFilePath = backupFilePath;

            return this;
        }

        public RdbRestoreActivityBuilder WithSourcePdbName(string sourcePdbName)
        {
            Instance.SourcePdbName = sourcePdbName;

            return this;
        }
    }
}
