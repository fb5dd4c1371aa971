/*
 * Adds the database schema for stored credentials, and Down removes it again. Up creates one table
 * for credentials of every kind, told apart by Discriminator. It creates a second table for
 * database provider details, tied one-to-one to a database credential. It also adds a nullable
 * CredentialId link from the shared user-group permissions table. Tables are created before the
 * indexes and foreign keys that point at them, and Down takes the same steps in reverse dependency
 * order.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    public partial class Added_Credentials : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable because Identity_UserGroupPermissions holds rows for every permissions
            // subtype, and only credential rows fill this column.
            migrationBuilder.AddColumn<long>(
                name: "CredentialId",
                table: "Identity_UserGroupPermissions",
                nullable: true);

            // Database_DbType and ProviderCredentialId are nullable because only rows of the
            // database credential subtype set them, while other kinds share this table.
            migrationBuilder.CreateTable(
                name: "Credentials_Credentials",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false),
                    Discriminator = table.Column<string>(maxLength: 48, nullable: false),
                    DeletedAt = table.Column<DateTime>(nullable: true),
                    DisplayName = table.Column<string>(maxLength: 64, nullable: false),
                    Database_DbType = table.Column<int>(nullable: true),
                    ProviderCredentialId = table.Column<long>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Credentials_Credentials", x => x.Id);
                });

            // The Oracle_ and SqlServer_ columns are nullable at the database level, since each
            // row fills only its own provider's set; the model requires some of them per subtype
            // instead.
            migrationBuilder.CreateTable(
                name: "Credentials_DatabaseProviderCredentials",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false),
                    Discriminator = table.Column<string>(maxLength: 48, nullable: false),
                    Server = table.Column<string>(maxLength: 255, nullable: false),
                    DatabaseCredentialId = table.Column<long>(nullable: false),
                    Oracle_ServiceName = table.Column<string>(maxLength: 64, nullable: true),
                    Oracle_PluggableName = table.Column<string>(maxLength: 32, nullable: true),
                    Oracle_SysdbaUsername = table.Column<string>(maxLength: 80, nullable: true),
                    Oracle_SysdbaPassword = table.Column<string>(maxLength: 30, nullable: true),
                    Oracle_PluggableUsername = table.Column<string>(maxLength: 80, nullable: true),
                    Oracle_PluggableUserPassword = table.Column<string>(maxLength: 30, nullable: true),
                    SqlServer_Username = table.Column<string>(maxLength: 128, nullable: true),
                    SqlServer_Password = table.Column<string>(maxLength: 128, nullable: true),
                    SqlServer_DatabaseName = table.Column<string>(maxLength: 128, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Credentials_DatabaseProviderCredentials", x => x.Id);
                    // Deleting a credential cascades to its provider details row.
                    table.ForeignKey(
                        name: "FK_Credentials_DatabaseProviderCredentials_Credentials_Credentials_DatabaseCredentialId",
                        column: x => x.DatabaseCredentialId,
                        principalTable: "Credentials_Credentials",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateIndex(
                name: "IX_Identity_UserGroupPermissions_CredentialId",
                table: "Identity_UserGroupPermissions",
                column: "CredentialId");

            migrationBuilder.CreateIndex(
                name: "IX_Credentials_Credentials_DeletedAt",
                table: "Credentials_Credentials",
                column: "DeletedAt");

            // The filter limits this unique index to rows where DeletedAt has a value.
            migrationBuilder.CreateIndex(
                name: "IX_Credentials_Credentials_Id_DeletedAt",
                table: "Credentials_Credentials",
                columns: new[] { "Id", "DeletedAt" },
                unique: true,
                filter: "[DeletedAt] IS NOT NULL");

            // Unique so that each database credential has at most one provider details row, which
            // gives the one-to-one link.
            migrationBuilder.CreateIndex(
                name: "IX_Credentials_DatabaseProviderCredentials_DatabaseCredentialId",
                table: "Credentials_DatabaseProviderCredentials",
                column: "DatabaseCredentialId",
                unique: true);

            // Added last because it needs both the new column and the principal table to exist;
            // deleting a credential cascades to its permission rows.
            migrationBuilder.AddForeignKey(
                name: "FK_Identity_UserGroupPermissions_Credentials_Credentials_CredentialId",
                table: "Identity_UserGroupPermissions",
                column: "CredentialId",
                principalTable: "Credentials_Credentials",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropped first, because Credentials_Credentials cannot be dropped while this
            // constraint still refers to it.
            migrationBuilder.DropForeignKey(
                name: "FK_Identity_UserGroupPermissions_Credentials_Credentials_CredentialId",
                table: "Identity_UserGroupPermissions");

            // Dropped before Credentials_Credentials because its foreign key points there.
            migrationBuilder.DropTable(
                name: "Credentials_DatabaseProviderCredentials");

            migrationBuilder.DropTable(
                name: "Credentials_Credentials");

            // The index is removed before its column, since SQL Server refuses to drop a column
            // that an index still uses.
            migrationBuilder.DropIndex(
                name: "IX_Identity_UserGroupPermissions_CredentialId",
                table: "Identity_UserGroupPermissions");

            migrationBuilder.DropColumn(
                name: "CredentialId",
                table: "Identity_UserGroupPermissions");
        }
    }
}
