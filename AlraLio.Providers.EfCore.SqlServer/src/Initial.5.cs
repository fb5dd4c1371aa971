/*
 * Declares the keys of a table that links schedules to activities: a primary key on Id, a
 * uniqueness rule over three columns and two cascading foreign keys. The column shape below
 * supplies the builders that each key lambda selects.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Microsoft.EntityFrameworkCore.Migrations.Operations.Builders;

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    public partial class Initial : Migration
    {
        private sealed partial class be
        {
            internal void ze(CreateTableBuilder<ScheduleActivityColumns> table)
            {
                table.PrimaryKey("PK_Schedules_Activities", (x) => x.Id);
                var constraintBuilder = table;
                // The same activity may sit in one schedule more than once only if each row has a
                // different SortKey.
                constraintBuilder.UniqueConstraint("AK_Schedules_Activities_ScheduleId_ActivityId_SortKey", (x) => new
                {
                    x.ScheduleId,
                    x.ActivityId,
                    x.SortKey
                });
                // Cascade means that deleting a row from either referenced table also deletes its
                // link rows here.
                constraintBuilder.ForeignKey("FK_Schedules_Activities_Activities_Activities_ActivityId", (x) => x.ActivityId, "Activities_Activities", "Id", onDelete: ReferentialAction.Cascade);
                constraintBuilder.ForeignKey("FK_Schedules_Activities_Schedules_Schedules_ScheduleId", (x) => x.ScheduleId, "Schedules_Schedules", "Id", onDelete: ReferentialAction.Cascade);
            }
        }

        /// <summary>
        /// Each property holds the builder for one added column, so key lambdas pick columns by
        /// property.
        /// </summary>
        private sealed class ScheduleActivityColumns
        {
            public OperationBuilder<AddColumnOperation> Id { get; set; }

            public OperationBuilder<AddColumnOperation> ScheduleId { get; set; }

            public OperationBuilder<AddColumnOperation> ActivityId { get; set; }

            public OperationBuilder<AddColumnOperation> SortKey { get; set; }
        }
    }
}
