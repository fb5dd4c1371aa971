/*
 * Creates the initial SQL Server schema for SqlServerAlraLioDbContext: eight tables with Guid
 * primary keys, seven foreign keys between them, and one non-unique index on each foreign-key
 * column. Up builds the tables in dependency order, so every referenced table exists before a
 * constraint points at it. It adds the indexes only after all tables are in place. The DbContext
 * and Migration attributes tie the class to that context and give it the identifier EF Core
 * records once the migration is applied. Six of the seven relationships use Restrict, so a parent
 * row can't be deleted while children still point at it. The one Cascade link runs from Tests to
 * TestExecutionItems.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using AlraLio.Providers.EfCore.SqlServer.Context;

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    [ExcludeFromCodeCoverage]
    [DbContext(typeof(SqlServerAlraLioDbContext))]
    [Migration("20191004141318_Initial")]
    public partial class Initial : Migration
    {
        /// <summary>
        /// Each builder call queues an operation, and EF Core generates SQL in that order. If a
        /// child table were created before its principal, its foreign key would reference a table
        /// that does not exist yet.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // This table has no foreign keys of its own, so it can come first; DescriptorInfos
            // later references its Id.
            migrationBuilder.CreateTable(
                name: "AssemblySpecifications",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    Name = table.Column<string>(nullable: true),
                    Configuration = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_AssemblySpecifications", x => x.Id);
                });

            // It is created early because TestExecutionEvents, TestExecutionItems and TestResults
            // all reference its Id. AssemblyId is a required Guid, but no constraint ties it to
            // AssemblySpecifications, so the database never checks that the value exists.
            migrationBuilder.CreateTable(
                name: "TestExecutions",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    StartTime = table.Column<DateTime>(nullable: false),
                    StopTime = table.Column<DateTime>(nullable: false),
                    AssemblyId = table.Column<Guid>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TestExecutions", x => x.Id);
                });

            // JobId is required but unconstrained. ExecutionId is the only link to TestExecutions
            // and is nullable, so an event row may exist without an execution. The counters are
            // nullable ints, while IsSlow must always be set. Worse is declared as a List<string>
            // column, as is TestResults.Versions.
            migrationBuilder.CreateTable(
                name: "TestExecutionEvents",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    JobId = table.Column<Guid>(nullable: false),
                    Timestamp = table.Column<DateTime>(nullable: false),
                    TotalTests = table.Column<int>(nullable: true),
                    Completed = table.Column<int>(nullable: true),
                    RunningInThread = table.Column<int>(nullable: true),
                    Cancelled = table.Column<int>(nullable: true),
                    Faulted = table.Column<int>(nullable: true),
                    Pending = table.Column<int>(nullable: true),
                    Worse = table.Column<List<string>>(nullable: true),
                    IsSlow = table.Column<bool>(nullable: false),
                    ExecutionId = table.Column<Guid>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TestExecutionEvents", x => x.Id);
                    // Restrict makes deleting a TestExecutions row fail while any event still
                    // references it; rows with a null ExecutionId are not checked.
                    table.ForeignKey(
                        name: "FK_TestExecutionEvents_TestExecutions_ExecutionId",
                        column: x => x.ExecutionId,
                        principalTable: "TestExecutions",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Content is a non-nullable byte[], so every descriptor row needs a payload.
            // DescriptorId is a plain required Guid with no constraint on it.
            migrationBuilder.CreateTable(
                name: "DescriptorInfos",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    DescriptorId = table.Column<Guid>(nullable: false),
                    Content = table.Column<byte[]>(nullable: false),
                    AssemblySpecificationId = table.Column<Guid>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DescriptorInfos", x => x.Id);
                    // Restrict means an AssemblySpecifications row can't be deleted while
                    // descriptors reference it.
                    table.ForeignKey(
                        name: "FK_DescriptorInfos_AssemblySpecifications_AssemblySpecificationId",
                        column: x => x.AssemblySpecificationId,
                        principalTable: "AssemblySpecifications",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Every column except Id is nullable, so a test row may hold any subset of the
            // chi-square and entropy settings. Versions here is a plain string, unlike the
            // List<string> column in TestResults.
            migrationBuilder.CreateTable(
                name: "Tests",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    Algorithm = table.Column<string>(nullable: true),
                    ChiSquareDOF = table.Column<int>(nullable: true),
                    ChiSquareMeasure = table.Column<double>(nullable: true),
                    ChiSquareResult = table.Column<double>(nullable: true),
                    Configuration = table.Column<string>(nullable: true),
                    EntropyLevel = table.Column<double>(nullable: true),
                    EntropyResult = table.Column<double>(nullable: true),
                    MeasurementSize = table.Column<int>(nullable: true),
                    Min_Samples = table.Column<int>(nullable: true),
                    Max_Samples = table.Column<int>(nullable: true),
                    Tag = table.Column<string>(nullable: true),
                    Versions = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Tests", x => x.Id);
                });

            // MinSamples and MaxSamples are required here, while the matching Min_Samples and
            // Max_Samples columns in Tests and TestResults are nullable.
            migrationBuilder.CreateTable(
                name: "TagRequests",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    Filter = table.Column<string>(nullable: true),
                    MinSamples = table.Column<int>(nullable: false),
                    MaxSamples = table.Column<int>(nullable: false),
                    Tag = table.Column<string>(nullable: true),
                    DescriptorId = table.Column<Guid>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TagRequests", x => x.Id);
                    // This DescriptorId references DescriptorInfos.Id, the primary key, not the
                    // DescriptorInfos.DescriptorId column.
                    table.ForeignKey(
                        name: "FK_TagRequests_DescriptorInfos_DescriptorId",
                        column: x => x.DescriptorId,
                        principalTable: "DescriptorInfos",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Both TestExecutionId and ExecutionId hold Guids, but only the nullable ExecutionId
            // has a constraint to TestExecutions. TestExecutionId is required and never checked
            // against any table.
            migrationBuilder.CreateTable(
                name: "TestExecutionItems",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    TestExecutionId = table.Column<Guid>(nullable: false),
                    TestId = table.Column<Guid>(nullable: false),
                    ExecutionId = table.Column<Guid>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TestExecutionItems", x => x.Id);
                    table.ForeignKey(
                        name: "FK_TestExecutionItems_TestExecutions_ExecutionId",
                        column: x => x.ExecutionId,
                        principalTable: "TestExecutions",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // This is the only Cascade rule: deleting a Tests row also deletes its
                    // execution items. TestId is required, so every item must name an existing
                    // test.
                    table.ForeignKey(
                        name: "FK_TestExecutionItems_Tests_TestId",
                        column: x => x.TestId,
                        principalTable: "Tests",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // This table is created last among those with constraints because it references both
            // TestExecutions and Tests. P_Value and IsSuccess are the only required result values;
            // the statistical measures are nullable.
            migrationBuilder.CreateTable(
                name: "TestResults",
                columns: table => new
                {
                    Id = table.Column<Guid>(nullable: false),
                    JobId = table.Column<Guid>(nullable: false),
                    Timestamp = table.Column<DateTime>(nullable: false),
                    Algorithm = table.Column<string>(nullable: true),
                    DegreesOfFreedom = table.Column<long>(nullable: true),
                    ChiSquareMeasure = table.Column<double>(nullable: true),
                    ChiSquareConsecutiveness = table.Column<double>(nullable: true),
                    EntropyLevel = table.Column<double>(nullable: true),
                    EntropyConsecutiveness = table.Column<double>(nullable: true),
                    Mean = table.Column<double>(nullable: true),
                    Sequences = table.Column<long>(nullable: true),
                    Ones = table.Column<long>(nullable: true),
                    NormalisedDifference = table.Column<double>(nullable: true),
                    P_Value = table.Column<double>(nullable: false),
                    IsSuccess = table.Column<bool>(nullable: false),
                    Min_Samples = table.Column<int>(nullable: true),
                    Max_Samples = table.Column<int>(nullable: true),
                    Tag = table.Column<string>(nullable: true),
                    Versions = table.Column<List<string>>(nullable: true),
                    TestId = table.Column<Guid>(nullable: true),
                    ExecutionId = table.Column<Guid>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TestResults", x => x.Id);
                    table.ForeignKey(
                        name: "FK_TestResults_TestExecutions_ExecutionId",
                        column: x => x.ExecutionId,
                        principalTable: "TestExecutions",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Restrict here overrides the effect of the Cascade on TestExecutionItems.
                    // Deleting a test that still has results fails as a whole, so its items are
                    // not removed either.
                    table.ForeignKey(
                        name: "FK_TestResults_Tests_TestId",
                        column: x => x.TestId,
                        principalTable: "Tests",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Indexes are created after all tables, one per foreign-key column. SQL Server does
            // not index foreign keys on its own, so these let child-to-parent joins and the
            // Restrict checks on parent deletes seek instead of scan.
            migrationBuilder.CreateIndex(
                name: "IX_DescriptorInfos_AssemblySpecificationId",
                table: "DescriptorInfos",
                column: "AssemblySpecificationId");

            migrationBuilder.CreateIndex(
                name: "IX_TagRequests_DescriptorId",
                table: "TagRequests",
                column: "DescriptorId");

            migrationBuilder.CreateIndex(
                name: "IX_TestExecutionEvents_ExecutionId",
                table: "TestExecutionEvents",
                column: "ExecutionId");

            migrationBuilder.CreateIndex(
                name: "IX_TestExecutionItems_ExecutionId",
                table: "TestExecutionItems",
                column: "ExecutionId");

            // TestExecutionItems gets two indexes, one for each of its foreign keys.
            migrationBuilder.CreateIndex(
                name: "IX_TestExecutionItems_TestId",
                table: "TestExecutionItems",
                column: "TestId");

            migrationBuilder.CreateIndex(
                name: "IX_TestResults_ExecutionId",
                table: "TestResults",
                column: "ExecutionId");

            // With this last index, all seven foreign-key columns are indexed.
            migrationBuilder.CreateIndex(
                name: "IX_TestResults_TestId",
                table: "TestResults",
                column: "TestId");
        }
    }
}
