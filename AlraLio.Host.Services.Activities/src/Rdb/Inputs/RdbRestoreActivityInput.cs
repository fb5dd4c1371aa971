/*
 * Declares the GraphQL input fields for saving a restore activity: the fixed-database-name flag,
 * backup file path, source pdb name and database credential id, each with a Portuguese
 * description. Every field is named with nameof on the matching RdbRestoreActivityDto property, so
 * renaming a DTO property renames the GraphQL field with it.
 */
using AlraLio.Dtos.Activities.Rdb;
using AlraLio.Host.Services.Activities.Generics.Inputs;

namespace AlraLio.Host.Services.Activities.Rdb.Inputs
{
    internal class RdbRestoreActivityInput : ActivityInput<RdbRestoreActivityDto>
    {
        public RdbRestoreActivityInput()
        {
            Field<GraphQL.Types.BooleanGraphType>(nameof(RdbRestoreActivityDto.UseFixedDatabaseName)).Description("Se deve usar o nome fixo na base de dados");
            Field<GraphQL.Types.StringGraphType>(nameof(RdbRestoreActivityDto.BackupFilePath)).Description("Nome do caminho do arquivo de backup");
            Field<GraphQL.Types.StringGraphType>(nameof(RdbRestoreActivityDto.SourcePdbName)).Description("Nome do pdb de origem");
            Field<GraphQL.Types.IdGraphType>(nameof(RdbRestoreActivityDto.DatabaseCredentialId)).Description("Id da credencial de banco de dados");
        }
    }
}
