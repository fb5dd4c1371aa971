/*
 * Adds report storage to the SQL Server schema. Up creates a log table and a request table, ties
 * each request to at most one log, and gives the shared user-group permissions table a nullable
 * column pointing at logs. Down undoes these steps in reverse dependency order. One request table
 * holds both request kinds, told apart by Discriminator.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    public partial class Reports_Add_ReportLog_And_ReportRequest : Migration
    {
        /// <summary>
        /// The log table has to be created before either foreign key that points at it, which is
        /// why it comes ahead of the request table and of the final AddForeignKey.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable because existing permission rows belong to other entity kinds and have no
            // report log to point at.
            migrationBuilder.AddColumn<long>(
                name: "ReportLogId",
                table: "Identity_UserGroupPermissions",
                nullable: true);

            migrationBuilder.CreateTable(
                name: "Reports_ReportsLogs",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false),
                    Status = table.Column<int>(nullable: false),
                    ErrorMessage = table.Column<string>(nullable: true),
                    ReportRequestId = table.Column<long>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Reports_ReportsLogs", x => x.Id);
                });

            // Version and UserGroupsIds are required in the model but nullable here, because rows
            // of the base request kind leave them empty.
            migrationBuilder.CreateTable(
                name: "Reports_ReportsRequests",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false),
                    RequestedByUserDisplayName = table.Column<string>(maxLength: 256, nullable: false),
                    AuthToken = table.Column<string>(nullable: false),
                    Status = table.Column<int>(nullable: false),
                    ReportLogId = table.Column<long>(nullable: true),
                    PermissionedUserGroupsIds = table.Column<string>(nullable: true),
                    SendTo = table.Column<string>(nullable: true),
                    Discriminator = table.Column<string>(maxLength: 48, nullable: false),
                    Version = table.Column<string>(maxLength: 16, nullable: true),
                    UserGroupsIds = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Reports_ReportsRequests", x => x.Id);
                    // With cascade, deleting a log row also deletes the request that references
                    // it.
                    table.ForeignKey(
                        name: "FK_Reports_ReportsRequests_Reports_ReportsLogs_ReportLogId",
                        column: x => x.ReportLogId,
                        principalTable: "Reports_ReportsLogs",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateIndex(
                name: "IX_Identity_UserGroupPermissions_ReportLogId",
                table: "Identity_UserGroupPermissions",
                column: "ReportLogId");

            // The filtered unique index keeps the link one-to-one. Two requests cannot share a
            // log, but any number of requests may have a NULL ReportLogId.
            migrationBuilder.CreateIndex(
                name: "IX_Reports_ReportsRequests_ReportLogId",
                table: "Reports_ReportsRequests",
                column: "ReportLogId",
                unique: true,
                filter: "[ReportLogId] IS NOT NULL");

            // With cascade, deleting a log row removes the permission rows that point at it.
            migrationBuilder.AddForeignKey(
                name: "FK_Identity_UserGroupPermissions_Reports_ReportsLogs_ReportLogId",
                table: "Identity_UserGroupPermissions",
                column: "ReportLogId",
                principalTable: "Reports_ReportsLogs",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }

        /// <summary>
        /// The permissions foreign key is dropped first so the log table can go. Requests are
        /// dropped before logs because they reference them.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_Identity_UserGroupPermissions_Reports_ReportsLogs_ReportLogId",
                table: "Identity_UserGroupPermissions");

            migrationBuilder.DropTable(
                name: "Reports_ReportsRequests");

            migrationBuilder.DropTable(
                name: "Reports_ReportsLogs");

            migrationBuilder.DropIndex(
                name: "IX_Identity_UserGroupPermissions_ReportLogId",
                table: "Identity_UserGroupPermissions");

            // The column is dropped last, once its index is gone, because SQL Server will not drop
            // a column that an index still uses.
            migrationBuilder.DropColumn(
                name: "ReportLogId",
                table: "Identity_UserGroupPermissions");
        }
    }
}
