using Microsoft.EntityFrameworkCore.Migrations;

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    public partial class Initial : Migration
    {
        /// <summary>
        /// Reverts this migration by dropping every table it created. SQL Server refuses to drop a
        /// table that a foreign key still references, so link and child tables are dropped first
        /// and the tables they point to after them.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "Activities_CustomResources");

            migrationBuilder.DropTable(
                name: "Activities_GraphProjects_Edges");

            migrationBuilder.DropTable(
                name: "Activities_GraphProjects_Resources");

            migrationBuilder.DropTable(
                name: "Activities_Grouping_CollectionItems");

            migrationBuilder.DropTable(
                name: "Activities_History");

            migrationBuilder.DropTable(
                name: "Activities_Http_HttpRequestMessages");

            migrationBuilder.DropTable(
                name: "Activities_Ratings");

            migrationBuilder.DropTable(
                name: "Activities_Tags");

            migrationBuilder.DropTable(
                name: "Activities_WinForms_Actions");

            migrationBuilder.DropTable(
                name: "Agents_Instances");

            migrationBuilder.DropTable(
                name: "Authorization_Permissions");

            migrationBuilder.DropTable(
                name: "Authorization_UserRoles");

            migrationBuilder.DropTable(
                name: "Identity_UserGroupMember");

            migrationBuilder.DropTable(
                name: "Identity_UserGroupPermissions");

            migrationBuilder.DropTable(
                name: "Playback_Logs");

            migrationBuilder.DropTable(
                name: "Schedules_Activities");

            migrationBuilder.DropTable(
                name: "Schedules_Environments");

            migrationBuilder.DropTable(
                name: "Schedules_Notifications");

            migrationBuilder.DropTable(
                name: "Templates_Tags");

            // From here on, each table dropped is one that earlier tables may reference, so moving
            // any of these above their dependents makes the drop fail.
            migrationBuilder.DropTable(
                name: "Activities_Resources");

            migrationBuilder.DropTable(
                name: "Activities_GraphProjects_Nodes");

            migrationBuilder.DropTable(
                name: "Authorization_Roles");

            migrationBuilder.DropTable(
                name: "Playback_ExecutionRequests");

            migrationBuilder.DropTable(
                name: "Environments_Environments");

            migrationBuilder.DropTable(
                name: "Schedules_Schedules");

            migrationBuilder.DropTable(
                name: "Identity_Groups");

            migrationBuilder.DropTable(
                name: "Tags_Tags");

            migrationBuilder.DropTable(
                name: "Templates_Templates");

            // Activities_Activities is dropped late because the Activities_* child tables,
            // schedule links and playback tables above may reference it.
            migrationBuilder.DropTable(
                name: "Activities_Activities");

            // Identity_Users comes after the group membership and role tables, which may reference
            // it.
            migrationBuilder.DropTable(
                name: "Identity_Users");

            // Activities_Headers is dropped last, after Activities_Activities, which may reference
            // it.
            migrationBuilder.DropTable(
                name: "Activities_Headers");
        }
    }
}
