/*
 * Adds three nullable string columns to Activities_Activities, renames the old context flag, and
 * copies values out of the existing left and right JSON columns into the new flat columns. Up
 * raises the database compatibility level around the JSON-parsing updates. It keeps the previous
 * level in a session temp table and restores it at the end, so the setup call, the three updates
 * and the restore must run in that order. Down renames the flag back and drops the added columns.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using AlraLio.Providers.EfCore.SqlServer.Context;

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    /// <inheritdoc />
    public partial class RdbCompare_Update : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // ADICIONAR AS NOVAS COLUNAS

            migrationBuilder.AddColumn<string>(
                name: "Rdb_Compare_Query",
                table: "Activities_Activities",
                nullable: true
            );

            // This column and the next are filled from the ConnectionString and MockValue fields
            // of Rdb_Compare_RightJson by the updates below.
            migrationBuilder.AddColumn<string>(
                name: "Rdb_Compare_MockConnectionString",
                table: "Activities_Activities",
                nullable: true
            );

            migrationBuilder.AddColumn<string>(
                name: "Rdb_Compare_MockValue",
                table: "Activities_Activities",
                nullable: true
            );

            // The rename must come before the data updates, because their WHERE clauses filter on
            // Rdb_Compare_UseContext. Rows with 1 take query, provider and connection string from
            // RightJson and reuse that connection string as the mock one. Rows with 0 take them
            // from LeftJson and the mock values from RightJson.
            migrationBuilder.RenameColumn(
                name: "FillLeftUsingContext",
                table: "Activities_Activities",
                newName: "Rdb_Compare_UseContext"
            );

            // OPENJSON needs compatibility level 130 or higher, so the current level is saved into
            // #TempCompatLevel before it is raised. Passing true runs this outside the migration
            // transaction. In the updates that follow, rows whose JSON fails ISJSON are left
            // unchanged. TRY_CAST turns a Provider of "2" into 2, and a value like "abc" into NULL
            // instead of an error.
            migrationBuilder.Sql(
                @"
                CREATE TABLE #TempCompatLevel (OriginalLevel INT);
                INSERT INTO #TempCompatLevel (OriginalLevel)
                SELECT compatibility_level
                FROM sys.databases
                WHERE name = DB_NAME();

                ALTER DATABASE CURRENT SET COMPATIBILITY_LEVEL = 130;
            ",
                true
            );

            // MIGRAR DADOS: FillLeftUsingContext = true
            migrationBuilder.Sql(
                @"
                UPDATE A
                SET 
                    Rdb_Compare_Query = j.[Query],
                    Rdb_DbType = TRY_CAST(j.[Provider] AS INT),
                    Rdb_ConnectionString = j.[ConnectionString],
                    Rdb_Compare_MockValue = j.[MockValue],
                    Rdb_Compare_MockConnectionString = j.[ConnectionString]
                FROM Activities_Activities A
                CROSS APPLY OPENJSON(A.Rdb_Compare_RightJson)
                    WITH (
                        Query NVARCHAR(MAX) '$.Query',
                        Provider NVARCHAR(100) '$.Provider',
                        ConnectionString NVARCHAR(MAX) '$.ConnectionString',
                        MockValue NVARCHAR(MAX) '$.MockValue'
                    ) AS j
                WHERE ISJSON(A.Rdb_Compare_RightJson) = 1 AND A.Rdb_Compare_UseContext = 1;
            ",
                false
            );

            // MIGRAR DADOS: FillLeftUsingContext = false
            migrationBuilder.Sql(
                @"
                UPDATE A
                SET 
                    Rdb_Compare_Query = j.[Query],
                    Rdb_DbType = TRY_CAST(j.[Provider] AS INT),
                    Rdb_ConnectionString = j.[ConnectionString]
                FROM Activities_Activities A
                CROSS APPLY OPENJSON(A.Rdb_Compare_LeftJson)
                    WITH (
                        Query NVARCHAR(MAX) '$.Query',
                        Provider NVARCHAR(100) '$.Provider',
                        ConnectionString NVARCHAR(MAX) '$.ConnectionString'
                    ) AS j
                WHERE ISJSON(A.Rdb_Compare_LeftJson) = 1 AND A.Rdb_Compare_UseContext = 0;
            ",
                false
            );

            // RIGHTJSON COM FillLeftUsingContext = false
            migrationBuilder.Sql(
                @"
                UPDATE A
                SET 
                    Rdb_Compare_MockValue = j.[MockValue],
                    Rdb_Compare_MockConnectionString = j.[ConnectionString]
                FROM Activities_Activities A
                CROSS APPLY OPENJSON(A.Rdb_Compare_RightJson)
                    WITH (
                        MockValue NVARCHAR(MAX) '$.MockValue',
                        ConnectionString NVARCHAR(MAX) '$.ConnectionString'
                    ) AS j
                WHERE ISJSON(A.Rdb_Compare_RightJson) = 1 AND A.Rdb_Compare_UseContext = 0;
            ",
                false
            );

            // Reads the saved level back and drops the temp table. The ALTER is built as a string
            // and run with EXEC because the level is spliced in from a variable. If no level was
            // captured, COALESCE falls back to 110.
            migrationBuilder.Sql(
                @"
                DECLARE @original_level INT;
                SELECT @original_level = OriginalLevel FROM #TempCompatLevel;
                DROP TABLE #TempCompatLevel;

                DECLARE @restore_sql NVARCHAR(1000);
                SET @restore_sql = N'ALTER DATABASE CURRENT SET COMPATIBILITY_LEVEL = ' + CAST(COALESCE(@original_level, 110) AS NVARCHAR(10));
                EXEC(@restore_sql);
            ",
                true
            );
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down touches only the renamed flag and the three added columns; the JSON columns,
            // Rdb_DbType and Rdb_ConnectionString keep whatever Up wrote.
            migrationBuilder.RenameColumn(
                name: "Rdb_Compare_UseContext",
                table: "Activities_Activities",
                newName: "FillLeftUsingContext"
            );

            migrationBuilder.DropColumn(
                name: "Rdb_Compare_MockConnectionString",
                table: "Activities_Activities"
            );

            migrationBuilder.DropColumn(name: "Rdb_Compare_MockValue", table: "Activities_Activities");

            migrationBuilder.DropColumn(
                name: "Rdb_Compare_Query",
                table: "Activities_Activities"
            );
        }
    }
}
