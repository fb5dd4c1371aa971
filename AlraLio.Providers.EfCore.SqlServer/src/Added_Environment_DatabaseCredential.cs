/*
 * Adds a nullable DatabaseCredentialId column to Environments_Environments, indexes it and links
 * it to Credentials_Credentials.Id by a foreign key. Down undoes these steps in reverse order. The
 * column name comes from nameof on the EnvironmentSettings property, so renaming that property
 * changes the column this migration targets.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using AlraLio.Domain.Environments.Entities;
using AlraLio.Providers.EfCore.SqlServer.Context;

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    /// <inheritdoc />
    public partial class Added_Environment_DatabaseCredential : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is nullable, existing rows get null and need no default value.
            migrationBuilder.AddColumn<long>(
                name: nameof(EnvironmentSettings.DatabaseCredentialId),
                table: "Environments_Environments",
                nullable: true);

            migrationBuilder.CreateIndex(
                name: "IX_Environments_Environments_DatabaseCredentialId",
                table: "Environments_Environments",
                column: nameof(EnvironmentSettings.DatabaseCredentialId));

            // Restrict blocks deleting a credential while any environment still references it.
            migrationBuilder.AddForeignKey(
                name: "FK_Environments_Environments_Credentials_Credentials_DatabaseCredentialId",
                table: "Environments_Environments",
                column: nameof(EnvironmentSettings.DatabaseCredentialId),
                principalTable: "Credentials_Credentials",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict
            );
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The constraint is dropped first because SQL Server will not drop the index or column
            // while the constraint depends on them.
            migrationBuilder.DropForeignKey(
                name: "FK_Environments_Environments_Credentials_Credentials_DatabaseCredentialId",
                table: "Environments_Environments"
            );

            migrationBuilder.DropIndex(
                name: "IX_Environments_Environments_DatabaseCredentialId",
                table: "Environments_Environments"
            );

            // Dropping the column discards every stored credential link.
            migrationBuilder.DropColumn(
                name: nameof(EnvironmentSettings.DatabaseCredentialId),
                table: "Environments_Environments"
            );
        }
    }
}
