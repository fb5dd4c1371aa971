/*
 * Turns Exports_ExportHistories into one shared table for two kinds of export history, one tied to
 * an environment and one tied to a graph project, told apart by a Discriminator column. Up adds
 * the link and flag columns for each kind, makes the existing project-only flags nullable, indexes
 * both links and adds cascading foreign keys. Down removes the keys, indexes and columns in that
 * order, then makes the flags non-nullable again.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    public partial class Added_ExportHistory_Environment_and_Projects : Migration
    {
        /// <summary>
        /// Columns are added before the indexes and foreign keys that name them, because each later
        /// step needs its column to exist.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The model maps these four flags only on project exports, so environment-export rows
            // in the same table leave them empty and NULL has to be allowed.
            migrationBuilder.AlterColumn<bool>(
                name: "WithTestCase",
                table: "Exports_ExportHistories",
                nullable: true,
                oldClrType: typeof(bool));

            migrationBuilder.AlterColumn<bool>(
                name: "MaskUserAndPassword",
                table: "Exports_ExportHistories",
                nullable: true,
                oldClrType: typeof(bool));

            migrationBuilder.AlterColumn<bool>(
                name: "MaskRequest",
                table: "Exports_ExportHistories",
                nullable: true,
                oldClrType: typeof(bool));

            migrationBuilder.AlterColumn<bool>(
                name: "MaskMock",
                table: "Exports_ExportHistories",
                nullable: true,
                oldClrType: typeof(bool));

            // A NOT NULL column added to a table that already has rows needs a default to fill
            // those rows; EF reads this column to pick which subtype each row becomes.
            migrationBuilder.AddColumn<string>(
                name: "Discriminator",
                table: "Exports_ExportHistories",
                maxLength: 48,
                nullable: false,
                defaultValue: "");

            // Nullable because project-export rows have no environment; GraphProjectId below is
            // nullable for the same reason with environment-export rows.
            migrationBuilder.AddColumn<long>(
                name: "EnvironmentSettingsId",
                table: "Exports_ExportHistories",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "MockVariablesValues",
                table: "Exports_ExportHistories",
                nullable: true);

            migrationBuilder.AddColumn<long>(
                name: "GraphProjectId",
                table: "Exports_ExportHistories",
                nullable: true);

            migrationBuilder.CreateIndex(
                name: "IX_Exports_ExportHistories_EnvironmentSettingsId",
                table: "Exports_ExportHistories",
                column: "EnvironmentSettingsId");

            migrationBuilder.CreateIndex(
                name: "IX_Exports_ExportHistories_GraphProjectId",
                table: "Exports_ExportHistories",
                column: "GraphProjectId");

            // Constraints com nomes especificados
            migrationBuilder.AddForeignKey(
                name: "FK_Exports_ExportHistories_Environments_Environments_EnvironmentSettingsId",
                table: "Exports_ExportHistories",
                column: "EnvironmentSettingsId",
                principalTable: "Environments_Environments",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            // The project side references Activities_Activities because graph projects are stored
            // as rows of that shared activity table; deleting a project activity cascades to its
            // export histories.
            migrationBuilder.AddForeignKey(
                name: "FK_Exports_ExportHistories_Activities_Activities_GraphProjectId",
                table: "Exports_ExportHistories",
                column: "GraphProjectId",
                principalTable: "Activities_Activities",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }

        /// <summary>
        /// Foreign keys and indexes are dropped before their columns, since SQL Server refuses to
        /// drop a column that a constraint or index still references.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_Exports_ExportHistories_Environments_Environments_EnvironmentSettingsId",
                table: "Exports_ExportHistories");

            migrationBuilder.DropForeignKey(
                name: "FK_Exports_ExportHistories_Activities_Activities_GraphProjectId",
                table: "Exports_ExportHistories");

            migrationBuilder.DropIndex(
                name: "IX_Exports_ExportHistories_EnvironmentSettingsId",
                table: "Exports_ExportHistories");

            migrationBuilder.DropIndex(
                name: "IX_Exports_ExportHistories_GraphProjectId",
                table: "Exports_ExportHistories");

            migrationBuilder.DropColumn(
                name: "Discriminator",
                table: "Exports_ExportHistories");

            migrationBuilder.DropColumn(
                name: "EnvironmentSettingsId",
                table: "Exports_ExportHistories");

            migrationBuilder.DropColumn(
                name: "MockVariablesValues",
                table: "Exports_ExportHistories");

            migrationBuilder.DropColumn(
                name: "GraphProjectId",
                table: "Exports_ExportHistories");

            // Restoring NOT NULL requires that no row holds NULL in these flags, which
            // environment-export rows written after Up do.
            migrationBuilder.AlterColumn<bool>(
                name: "WithTestCase",
                table: "Exports_ExportHistories",
                nullable: false,
                oldClrType: typeof(bool),
                oldNullable: true);

            migrationBuilder.AlterColumn<bool>(
                name: "MaskUserAndPassword",
                table: "Exports_ExportHistories",
                nullable: false,
                oldClrType: typeof(bool),
                oldNullable: true);

            migrationBuilder.AlterColumn<bool>(
                name: "MaskRequest",
                table: "Exports_ExportHistories",
                nullable: false,
                oldClrType: typeof(bool),
                oldNullable: true);

            migrationBuilder.AlterColumn<bool>(
                name: "MaskMock",
                table: "Exports_ExportHistories",
                nullable: false,
                oldClrType: typeof(bool),
                oldNullable: true);
        }
    }
}
