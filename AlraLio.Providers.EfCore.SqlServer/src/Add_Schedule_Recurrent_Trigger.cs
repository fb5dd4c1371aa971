/*
 * Renames the BackgroundJobId column of the Schedules_Triggers table to
 * RecurrentTrigger_BackgroundJobId on upgrade, and back on downgrade, keeping the column's data.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    public partial class Add_Schedule_Recurrent_Trigger : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.RenameColumn("BackgroundJobId", "Schedules_Triggers", "RecurrentTrigger_BackgroundJobId");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverses Up on the same table, so applying and then rolling back leaves the schema
            // unchanged.
            migrationBuilder.RenameColumn("RecurrentTrigger_BackgroundJobId", "Schedules_Triggers", "BackgroundJobId");
        }
    }
}
