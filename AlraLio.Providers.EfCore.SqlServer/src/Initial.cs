/*
 * Creates the full starting SQL Server schema for the context named in the DbContext attribute,
 * and can remove it again. Up works in three phases on one MigrationBuilder. First it creates the
 * tables with their primary keys, alternate keys and foreign keys. Then it seeds one role, one
 * group and one user, plus the two rows linking that user to the role and the group. Last it adds
 * the secondary and unique indexes. Down removes the schema by dropping tables that have
 * dependents only after those dependents are gone.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using AlraLio.Providers.EfCore.SqlServer.Context;

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    [DbContext(typeof(SqlServerAlraLioDbContext))]
    [Migration("20191004141318_Initial")]
    public partial class Initial : Migration
    {
        /// <summary>
        /// Creates the model of Initial.Designer.cs: each table after the tables its foreign keys point
        /// at, then the seeded rows, then the indexes.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Activities_Headers has no outgoing foreign keys, so it can be created first;
            // Activities_Activities, Ratings, Resources, Tags, History and UserGroupPermissions
            // all point at it later. No column in any table of this migration carries an identity
            // annotation, so every Id is a plain bigint that the inserting code must supply
            // itself, as the seed rows below do with 1, 1001 and 1002.
            migrationBuilder.CreateTable(
                name: "Activities_Headers",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    DeletedAt = table.Column<DateTime>(type: "datetime2", nullable: true),
                    DisplayName = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false)
                },
                constraints: table =>
                {
                    // DeletedAt is nullable and gets its own index further down, so queries that
                    // filter headers on whether DeletedAt is set do not need a full scan.
                    table.PrimaryKey("PK_Activities_Headers", x => x.Id);
                });

            // Agents_Instances stands alone: no foreign key enters or leaves it and no index
            // beyond its key is created, so its place in Up and Down does not matter. Both token
            // columns are required nvarchar(2048), so an insert lacking either fails, and
            // EndpointsJson is the only optional text here.
            migrationBuilder.CreateTable(
                name: "Agents_Instances",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    AgentToHostToken = table.Column<string>(type: "nvarchar(2048)", maxLength: 2048, nullable: false),
                    EndpointsJson = table.Column<string>(type: "nvarchar(2048)", maxLength: 2048, nullable: true),
                    HostToAgentToken = table.Column<string>(type: "nvarchar(2048)", maxLength: 2048, nullable: false),
                    PublishDate = table.Column<DateTime>(type: "datetime2", nullable: false),
                    ServerName = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    Version = table.Column<string>(type: "nvarchar(16)", maxLength: 16, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Agents_Instances", x => x.Id);
                });

            // Authorization_Permissions is not referenced by any table. Name is created with
            // unicode: false and so becomes varchar(64), storing non-Unicode text under the column
            // collation, while Label stays nvarchar and may be null.
            migrationBuilder.CreateTable(
                name: "Authorization_Permissions",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    Label = table.Column<string>(type: "nvarchar(128)", maxLength: 128, nullable: true),
                    Name = table.Column<string>(type: "varchar(64)", unicode: false, maxLength: 64, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Authorization_Permissions", x => x.Id);
                });

            // Roles keep their permissions as JSON text in one nvarchar(max) column; no foreign
            // key joins this table to Authorization_Permissions, so nothing in the database checks
            // that the listed permissions exist. The seeded role stores an empty JSON array here.
            migrationBuilder.CreateTable(
                name: "Authorization_Roles",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    DisplayName = table.Column<string>(type: "nvarchar(128)", maxLength: 128, nullable: false),
                    PermissionsJson = table.Column<string>(type: "nvarchar(max)", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Authorization_Roles", x => x.Id);
                });

            // Environments_Environments has no outgoing keys. Schedules_Environments and
            // Identity_UserGroupPermissions reference it with cascade delete, so deleting an
            // environment also deletes its schedule links and the permission rows that name it.
            migrationBuilder.CreateTable(
                name: "Environments_Environments",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    CustomJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    DisplayName = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    MachineName = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    WorkDirectory = table.Column<string>(type: "nvarchar(512)", maxLength: 512, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Environments_Environments", x => x.Id);
                });

            // Identity_Groups holds a tree inside one table: ParentId, RootBranchId and RootId all
            // reference this table's own Id, so it can be created among the independent tables.
            // RootId is required, so every group, the top one included, must name a root; the
            // seeded group 1 meets this by naming itself.
            migrationBuilder.CreateTable(
                name: "Identity_Groups",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    ParentId = table.Column<long>(type: "bigint", nullable: true),
                    RootBranchId = table.Column<long>(type: "bigint", nullable: true),
                    RootId = table.Column<long>(type: "bigint", nullable: false),
                    DeletedAt = table.Column<DateTime>(type: "datetime2", nullable: true),
                    Description = table.Column<string>(type: "nvarchar(256)", maxLength: 256, nullable: false),
                    DisplayName = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    Hid = table.Column<byte[]>(type: "varbinary(128)", maxLength: 128, nullable: false),
                    MailAddressesJson = table.Column<string>(type: "varchar(2048)", unicode: false, maxLength: 2048, nullable: true)
                },
                constraints: table =>
                {
                    // Hid is required varbinary(128) and DeletedAt nullable; both have no
                    // constraint beyond the key, and DeletedAt receives an index later.
                    table.PrimaryKey("PK_Identity_Groups", x => x.Id);
                    // With Restrict, a group that is still the parent of another group cannot be
                    // deleted; its children must be deleted or moved to another parent first. SQL
                    // Server would not accept a cascading action on a foreign key that refers to
                    // its own table in any case.
                    table.ForeignKey(
                        name: "FK_Identity_Groups_Identity_Groups_ParentId",
                        column: x => x.ParentId,
                        principalTable: "Identity_Groups",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // RootBranchId is nullable like ParentId, so a group may carry no branch
                    // reference; when it is set, it must name an existing group and blocks that
                    // group's deletion.
                    table.ForeignKey(
                        name: "FK_Identity_Groups_Identity_Groups_RootBranchId",
                        column: x => x.RootBranchId,
                        principalTable: "Identity_Groups",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // RootId is required and Restrict, so a group can only be deleted once no
                    // other group names it as root.
                    table.ForeignKey(
                        name: "FK_Identity_Groups_Identity_Groups_RootId",
                        column: x => x.RootId,
                        principalTable: "Identity_Groups",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Identity_Users is referenced by role links, group membership, notifications, history
            // and execution requests. Four of those five keys cascade. The key from
            // Playback_ExecutionRequests has no delete action, so deleting a user who has
            // execution requests fails as a whole.
            migrationBuilder.CreateTable(
                name: "Identity_Users",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    DisplayName = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    Email = table.Column<string>(type: "nvarchar(128)", maxLength: 128, nullable: false)
                },
                constraints: table =>
                {
                    // Only DisplayName and Email are stored; neither may be null.
                    table.PrimaryKey("PK_Identity_Users", x => x.Id);
                    // AK_Identity_Users_Email makes Email an alternate key: two users cannot share
                    // an address, and the constraint's own unique index serves lookups by email,
                    // so no separate Email index is created below. Whether addresses differing
                    // only in case count as duplicates depends on the column collation.
                    table.UniqueConstraint("AK_Identity_Users_Email", x => x.Email);
                });

            // Schedules_Schedules keeps its timing rules inline. Every ActivePeriod_ and
            // Frequence_ column is nullable, so a schedule may have none of them set.
            // ExecutionMode, NotificationCondition and the Frequence_ integers are plain ints with
            // no check constraint, so any int value is stored as given.
            migrationBuilder.CreateTable(
                name: "Schedules_Schedules",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    ExecutionMode = table.Column<int>(type: "int", nullable: false),
                    IsEnabled = table.Column<bool>(type: "bit", nullable: false),
                    NotificationCondition = table.Column<int>(type: "int", nullable: false),
                    ActivePeriod_EndDate = table.Column<DateTime>(type: "datetime2", nullable: true),
                    ActivePeriod_EndTime = table.Column<TimeSpan>(type: "time", nullable: true),
                    ActivePeriod_StartDate = table.Column<DateTime>(type: "datetime2", nullable: true),
                    ActivePeriod_StartTime = table.Column<TimeSpan>(type: "time", nullable: true),
                    Frequence_Interval = table.Column<int>(type: "int", nullable: true),
                    Frequence_RecurrenceFactor = table.Column<int>(type: "int", nullable: true),
                    Frequence_SubdayInterval = table.Column<int>(type: "int", nullable: true),
                    Frequence_SubdayType = table.Column<int>(type: "int", nullable: true),
                    Frequence_Type = table.Column<int>(type: "int", nullable: true)
                },
                constraints: table =>
                {
                    // Schedules are linked to environments, activities, notifications and
                    // permissions by other tables, and every one of those links cascades on
                    // delete.
                    table.PrimaryKey("PK_Schedules_Schedules", x => x.Id);
                });

            // Tags_Tags has no constraint or index on Name, so two tags with the same name can
            // exist. Tags are attached to headers and templates through Activities_Tags and
            // Templates_Tags, both with cascade delete.
            migrationBuilder.CreateTable(
                name: "Tags_Tags",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    Name = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false)
                },
                constraints: table =>
                {
                    // Deleting a tag removes every Activities_Tags and Templates_Tags row that
                    // uses it.
                    table.PrimaryKey("PK_Tags_Tags", x => x.Id);
                });

            // Templates_Templates requires DisplayName and a 32-character TypeHash, and keeps its
            // data as nullable JSON text. Deleting a template cascades to Templates_Tags and to
            // the permission rows that name it.
            migrationBuilder.CreateTable(
                name: "Templates_Templates",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    DataJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    DisplayName = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: false),
                    TypeHash = table.Column<string>(type: "nvarchar(32)", maxLength: 32, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Templates_Templates", x => x.Id);
                });

            // Activities_Activities stores every kind of activity in one table: Discriminator
            // records the row's type, and the prefixed columns (CSharpCode_, Grouping_, Http_,
            // IO_, Project_Graph_, Rdb_, Soap_, WinForms_) are all nullable, so rows of other
            // types can leave them empty. When an insert omits them, both OnRequestFail columns
            // default to 1 and IO_DirectoryCompare_WithSubDirectories to false. Version is
            // varchar(16), and each activity belongs to one header through the required
            // ActivityHeaderId.
            migrationBuilder.CreateTable(
                name: "Activities_Activities",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    ActivityHeaderId = table.Column<long>(type: "bigint", nullable: false),
                    CustomParametersJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    DeletedAt = table.Column<DateTime>(type: "datetime2", nullable: true),
                    Description = table.Column<string>(type: "nvarchar(2048)", maxLength: 2048, nullable: false),
                    Discriminator = table.Column<string>(type: "nvarchar(24)", maxLength: 24, nullable: false),
                    Version = table.Column<string>(type: "varchar(16)", unicode: false, maxLength: 16, nullable: false),
                    CSharpCode_ScriptJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Grouping_Filter_DisplayNameInJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Grouping_Filter_IdInJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Grouping_Filter_IdNotInJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Grouping_Filter_TagIdInJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Grouping_Filter_TypeInJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Http_HttpRequestsActivity_OnRequestFail = table.Column<int>(type: "int", nullable: true, defaultValue: 1),
                    IO_DirectoryCompare_FileSearchPattern = table.Column<string>(type: "nvarchar(32)", maxLength: 32, nullable: true),
                    IO_Path1 = table.Column<string>(type: "nvarchar(260)", maxLength: 260, nullable: true),
                    IO_Path2 = table.Column<string>(type: "nvarchar(260)", maxLength: 260, nullable: true),
                    IO_DirectoryCompare_WithSubDirectories = table.Column<bool>(type: "bit", nullable: true, defaultValue: false),
                    Project_Graph_FinalizeResourcesOnFinish = table.Column<bool>(type: "bit", nullable: true),
                    Project_Graph_RootNodeUid = table.Column<Guid>(type: "uniqueidentifier", nullable: true),
                    Rdb_ConnectionString = table.Column<string>(type: "varchar(2048)", unicode: false, maxLength: 2048, nullable: true),
                    Rdb_DbType = table.Column<int>(type: "int", nullable: true),
                    Rdb_Restore_BackupFilePath = table.Column<string>(type: "varchar(260)", unicode: false, maxLength: 260, nullable: true),
                    Rdb_Restore_DatabaseName = table.Column<string>(type: "varchar(64)", unicode: false, maxLength: 64, nullable: true),
                    Rdb_Script_OnZeroOrLessAffectedRowsBehavior = table.Column<int>(type: "int", nullable: true),
                    Rdb_Script_Script = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Rdb_Script_UseContextConnection = table.Column<bool>(type: "bit", nullable: true),
                    Rdb_Compare_FieldsToIgnoreJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    FillLeftUsingContext = table.Column<bool>(type: "bit", nullable: true),
                    Rdb_Compare_LeftJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Rdb_Compare_RightJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Soap_SoapRequestsActivity_OnRequestFail = table.Column<int>(type: "int", nullable: true, defaultValue: 1),
                    Soap_Requests_RequestsJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    WinForms_WindowsTimeoutTimerJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    WinForms_CpuUsageModifierJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    WinForms_MemoryUsageMidifierJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    WinForms_ActionsTimeoutTimerJson = table.Column<string>(type: "nvarchar(max)", nullable: true)
                },
                constraints: table =>
                {
                    // Nodes, edges, graph resources, collection items, history, HTTP requests,
                    // WinForms actions, schedule links, custom resources and logs all point at
                    // this Id, so the table is created before them and dropped after them.
                    table.PrimaryKey("PK_Activities_Activities", x => x.Id);
                    // Restrict: a header cannot be deleted while any activity row still names it.
                    // Ratings, tags, history and permissions reference the header with cascade, so
                    // after the activities are gone, deleting the header removes those rows too.
                    // Activities_Resources is the exception, because its key has no delete action.
                    table.ForeignKey(
                        name: "FK_Activities_Activities_Activities_Headers_ActivityHeaderId",
                        column: x => x.ActivityHeaderId,
                        principalTable: "Activities_Headers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Activities_Ratings stores one smallint RatingValue per row, with no column naming
            // who rated and no uniqueness, so a header may collect any number of rating rows.
            migrationBuilder.CreateTable(
                name: "Activities_Ratings",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    ActivityHeaderId = table.Column<long>(type: "bigint", nullable: false),
                    RatingValue = table.Column<short>(type: "smallint", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Activities_Ratings", x => x.Id);
                    // Cascade: deleting a header deletes its ratings with it.
                    table.ForeignKey(
                        name: "FK_Activities_Ratings_Activities_Headers_ActivityHeaderId",
                        column: x => x.ActivityHeaderId,
                        principalTable: "Activities_Headers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Activities_Resources allows ActivityHeaderId to be null, so a resource can exist
            // without a header. Name is varchar(128) and is unique per header only among rows that
            // have a header, through the filtered index created below.
            migrationBuilder.CreateTable(
                name: "Activities_Resources",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    ActivityHeaderId = table.Column<long>(type: "bigint", nullable: true),
                    Description = table.Column<string>(type: "nvarchar(2048)", maxLength: 2048, nullable: true),
                    DisplayName = table.Column<string>(type: "nvarchar(128)", maxLength: 128, nullable: false),
                    MembersJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Name = table.Column<string>(type: "varchar(128)", unicode: false, maxLength: 128, nullable: false)
                },
                constraints: table =>
                {
                    // MembersJson is nullable nvarchar(max) and DisplayName a required
                    // nvarchar(128).
                    table.PrimaryKey("PK_Activities_Resources", x => x.Id);
                    // No onDelete argument is passed, so EF Core's default NoAction applies:
                    // deleting a header that still has resources fails, and the resources are not
                    // removed with it.
                    table.ForeignKey(
                        name: "FK_Activities_Resources_Activities_Headers_ActivityHeaderId",
                        column: x => x.ActivityHeaderId,
                        principalTable: "Activities_Headers",
                        principalColumn: "Id");
                });

            // Authorization_UserRoles links users to roles one pair per row. No unique index on
            // the pair is created, so the same user and role can be linked more than once.
            migrationBuilder.CreateTable(
                name: "Authorization_UserRoles",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    RoleId = table.Column<long>(type: "bigint", nullable: false),
                    UserId = table.Column<long>(type: "bigint", nullable: false)
                },
                constraints: table =>
                {
                    // The surrogate Id is the key, so rows are deleted by Id and not by the
                    // (UserId, RoleId) pair.
                    table.PrimaryKey("PK_Authorization_UserRoles", x => x.Id);
                    // Cascade: deleting a role removes all its user links.
                    table.ForeignKey(
                        name: "FK_Authorization_UserRoles_Authorization_Roles_RoleId",
                        column: x => x.RoleId,
                        principalTable: "Authorization_Roles",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade: deleting a user removes all the user's role links.
                    table.ForeignKey(
                        name: "FK_Authorization_UserRoles_Identity_Users_UserId",
                        column: x => x.UserId,
                        principalTable: "Identity_Users",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Identity_UserGroupMember puts a user in a group, with Roles as a required int; the
            // seed member gets 1. The unique (UserGroupId, UserId) index created below allows one
            // row per user and group.
            migrationBuilder.CreateTable(
                name: "Identity_UserGroupMember",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    UserGroupId = table.Column<long>(type: "bigint", nullable: false),
                    UserId = table.Column<long>(type: "bigint", nullable: false),
                    Roles = table.Column<int>(type: "int", nullable: false)
                },
                constraints: table =>
                {
                    // Membership rows are keyed by their own Id, and the seed row uses 1001.
                    table.PrimaryKey("PK_Identity_UserGroupMember", x => x.Id);
                    // Cascade: deleting a group removes its memberships.
                    table.ForeignKey(
                        name: "FK_Identity_UserGroupMember_Identity_Groups_UserGroupId",
                        column: x => x.UserGroupId,
                        principalTable: "Identity_Groups",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade: deleting a user removes the user's memberships.
                    table.ForeignKey(
                        name: "FK_Identity_UserGroupMember_Identity_Users_UserId",
                        column: x => x.UserId,
                        principalTable: "Identity_Users",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Playback_ExecutionRequests may be made without a user, since UserId is nullable.
            // ActivitySerial is a required varchar(max), ServerName a required varchar(128), and
            // Status a plain int. Playback_Logs points back here through ExecutionRequestId.
            migrationBuilder.CreateTable(
                name: "Playback_ExecutionRequests",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    UserId = table.Column<long>(type: "bigint", nullable: true),
                    ActivitySerial = table.Column<string>(type: "varchar(max)", unicode: false, nullable: false),
                    BackgroundJobId = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    EnvironmentJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    ParametersJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    ServerName = table.Column<string>(type: "varchar(128)", unicode: false, maxLength: 128, nullable: false),
                    Status = table.Column<int>(type: "int", nullable: false)
                },
                constraints: table =>
                {
                    // BackgroundJobId, EnvironmentJson and ParametersJson are nullable
                    // nvarchar(max).
                    table.PrimaryKey("PK_Playback_ExecutionRequests", x => x.Id);
                    // No onDelete argument, so NoAction: while a user has execution requests,
                    // deleting that user fails, even though the user's rows in the other tables
                    // would cascade.
                    table.ForeignKey(
                        name: "FK_Playback_ExecutionRequests_Identity_Users_UserId",
                        column: x => x.UserId,
                        principalTable: "Identity_Users",
                        principalColumn: "Id");
                });

            // Schedules_Environments links schedules to the environments they use, one pair per
            // row.
            migrationBuilder.CreateTable(
                name: "Schedules_Environments",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    EnvironmentId = table.Column<long>(type: "bigint", nullable: false),
                    ScheduleId = table.Column<long>(type: "bigint", nullable: false)
                },
                constraints: table =>
                {
                    // Besides the Id key, the pair is protected by the alternate key on the next
                    // line.
                    table.PrimaryKey("PK_Schedules_Environments", x => x.Id);
                    // The alternate key on (ScheduleId, EnvironmentId) blocks linking the same
                    // environment to a schedule twice: after a row with ScheduleId 3 and
                    // EnvironmentId 7, a second such row fails. Its index leads with ScheduleId,
                    // so lookups by schedule can use it, and only EnvironmentId gets an index of
                    // its own below.
                    table.UniqueConstraint("AK_Schedules_Environments_ScheduleId_EnvironmentId", x => new { x.ScheduleId, x.EnvironmentId });
                    // Cascade: deleting an environment removes its schedule links.
                    table.ForeignKey(
                        name: "FK_Schedules_Environments_Environments_Environments_EnvironmentId",
                        column: x => x.EnvironmentId,
                        principalTable: "Environments_Environments",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade: deleting a schedule removes its environment links.
                    table.ForeignKey(
                        name: "FK_Schedules_Environments_Schedules_Schedules_ScheduleId",
                        column: x => x.ScheduleId,
                        principalTable: "Schedules_Schedules",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Schedules_Notifications uses Discriminator for the notification type, with
            // MailAddress, UserGroupId and UserId all nullable, so each type can fill the column
            // it needs. No check constraint requires exactly one of them to be set.
            migrationBuilder.CreateTable(
                name: "Schedules_Notifications",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    ScheduleId = table.Column<long>(type: "bigint", nullable: false),
                    Discriminator = table.Column<string>(type: "nvarchar(24)", maxLength: 24, nullable: false),
                    MailAddress = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    UserGroupId = table.Column<long>(type: "bigint", nullable: true),
                    UserId = table.Column<long>(type: "bigint", nullable: true)
                },
                constraints: table =>
                {
                    // Every row must belong to a schedule, because ScheduleId is the only required
                    // reference.
                    table.PrimaryKey("PK_Schedules_Notifications", x => x.Id);
                    // Cascade: deleting a group removes the notifications addressed to it.
                    table.ForeignKey(
                        name: "FK_Schedules_Notifications_Identity_Groups_UserGroupId",
                        column: x => x.UserGroupId,
                        principalTable: "Identity_Groups",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade: deleting a user removes the notifications addressed to that user.
                    table.ForeignKey(
                        name: "FK_Schedules_Notifications_Identity_Users_UserId",
                        column: x => x.UserId,
                        principalTable: "Identity_Users",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade: deleting a schedule removes all its notifications.
                    table.ForeignKey(
                        name: "FK_Schedules_Notifications_Schedules_Schedules_ScheduleId",
                        column: x => x.ScheduleId,
                        principalTable: "Schedules_Schedules",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Activities_Tags attaches tags to activity headers. The unique (ActivityHeaderId,
            // TagId) index below stops the same tag from being attached to a header twice.
            migrationBuilder.CreateTable(
                name: "Activities_Tags",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    ActivityHeaderId = table.Column<long>(type: "bigint", nullable: false),
                    TagId = table.Column<long>(type: "bigint", nullable: false)
                },
                constraints: table =>
                {
                    // No index is created for ActivityHeaderId alone, because the unique pair
                    // index created below leads with that column.
                    table.PrimaryKey("PK_Activities_Tags", x => x.Id);
                    // Cascade: deleting a header removes its tag links.
                    table.ForeignKey(
                        name: "FK_Activities_Tags_Activities_Headers_ActivityHeaderId",
                        column: x => x.ActivityHeaderId,
                        principalTable: "Activities_Headers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade: deleting a tag removes it from every header.
                    table.ForeignKey(
                        name: "FK_Activities_Tags_Tags_Tags_TagId",
                        column: x => x.TagId,
                        principalTable: "Tags_Tags",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Identity_UserGroupPermissions gives a group rights through CanDelete, CanModify,
            // CanManagePermissions and the nullable CanClone. Discriminator records the row type,
            // and the nullable ActivityHeaderId, EnvironmentId, ScheduleId and TemplateId columns
            // reference the object concerned. Every key here cascades, so a permission row
            // disappears with its group or with the object it names.
            migrationBuilder.CreateTable(
                name: "Identity_UserGroupPermissions",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    UserGroupId = table.Column<long>(type: "bigint", nullable: false),
                    CanDelete = table.Column<bool>(type: "bit", nullable: false),
                    CanManagePermissions = table.Column<bool>(type: "bit", nullable: false),
                    CanModify = table.Column<bool>(type: "bit", nullable: false),
                    Discriminator = table.Column<string>(type: "nvarchar(24)", maxLength: 24, nullable: false),
                    ActivityHeaderId = table.Column<long>(type: "bigint", nullable: true),
                    CanClone = table.Column<bool>(type: "bit", nullable: true),
                    EnvironmentId = table.Column<long>(type: "bigint", nullable: true),
                    ScheduleId = table.Column<long>(type: "bigint", nullable: true),
                    TemplateId = table.Column<long>(type: "bigint", nullable: true)
                },
                constraints: table =>
                {
                    // UserGroupId is the only required reference, so every permission row belongs
                    // to a group.
                    table.PrimaryKey("PK_Identity_UserGroupPermissions", x => x.Id);
                    // Cascade: deleting a header removes the permissions granted on it.
                    table.ForeignKey(
                        name: "FK_Identity_UserGroupPermissions_Activities_Headers_ActivityHeaderId",
                        column: x => x.ActivityHeaderId,
                        principalTable: "Activities_Headers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade: deleting an environment removes the permissions granted on it.
                    table.ForeignKey(
                        name: "FK_Identity_UserGroupPermissions_Environments_Environments_EnvironmentId",
                        column: x => x.EnvironmentId,
                        principalTable: "Environments_Environments",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade: deleting a group removes every permission it holds.
                    table.ForeignKey(
                        name: "FK_Identity_UserGroupPermissions_Identity_Groups_UserGroupId",
                        column: x => x.UserGroupId,
                        principalTable: "Identity_Groups",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade: deleting a schedule removes the permissions granted on it.
                    table.ForeignKey(
                        name: "FK_Identity_UserGroupPermissions_Schedules_Schedules_ScheduleId",
                        column: x => x.ScheduleId,
                        principalTable: "Schedules_Schedules",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade: deleting a template removes the permissions granted on it.
                    table.ForeignKey(
                        name: "FK_Identity_UserGroupPermissions_Templates_Templates_TemplateId",
                        column: x => x.TemplateId,
                        principalTable: "Templates_Templates",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Templates_Tags attaches tags to templates. Unlike Activities_Tags, no unique index
            // is created on the pair, so the same tag can be attached to a template twice.
            migrationBuilder.CreateTable(
                name: "Templates_Tags",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    TagId = table.Column<long>(type: "bigint", nullable: false),
                    TemplateId = table.Column<long>(type: "bigint", nullable: false)
                },
                constraints: table =>
                {
                    // Both TagId and TemplateId get separate indexes below, since no composite
                    // index covers them.
                    table.PrimaryKey("PK_Templates_Tags", x => x.Id);
                    // Cascade: deleting a tag removes it from every template.
                    table.ForeignKey(
                        name: "FK_Templates_Tags_Tags_Tags_TagId",
                        column: x => x.TagId,
                        principalTable: "Tags_Tags",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade: deleting a template removes its tag links.
                    table.ForeignKey(
                        name: "FK_Templates_Tags_Templates_Templates_TemplateId",
                        column: x => x.TemplateId,
                        principalTable: "Templates_Templates",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Activities_GraphProjects_Nodes must come after Activities_Activities, because
            // ProjectId and ActivityId both reference that table, and before edges and graph
            // resources, which reference its Uid. IgnoreResult defaults to false when an insert
            // omits it.
            migrationBuilder.CreateTable(
                name: "Activities_GraphProjects_Nodes",
                columns: table => new
                {
                    Uid = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    ActivityId = table.Column<long>(type: "bigint", nullable: false),
                    ProjectId = table.Column<long>(type: "bigint", nullable: false),
                    ActivityParametersJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    IgnoreResult = table.Column<bool>(type: "bit", nullable: false, defaultValue: false),
                    UiParametersJson = table.Column<string>(type: "nvarchar(max)", nullable: true)
                },
                constraints: table =>
                {
                    // The primary key is the Guid Uid, not Id; edges and graph resources reference
                    // nodes by Uid.
                    table.PrimaryKey("PK_Activities_GraphProjects_Nodes", x => x.Uid);
                    // Id is still kept unique across all nodes as an alternate key, and the
                    // inserting code must supply it because no identity is defined.
                    table.UniqueConstraint("AK_Activities_GraphProjects_Nodes_Id", x => x.Id);
                    // Restrict on ActivityId: an activity used by any node cannot be deleted until
                    // those nodes are deleted.
                    table.ForeignKey(
                        name: "FK_Activities_GraphProjects_Nodes_Activities_Activities_ActivityId",
                        column: x => x.ActivityId,
                        principalTable: "Activities_Activities",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Cascade on ProjectId: deleting the activity that holds the graph deletes all
                    // of its nodes.
                    table.ForeignKey(
                        name: "FK_Activities_GraphProjects_Nodes_Activities_Activities_ProjectId",
                        column: x => x.ProjectId,
                        principalTable: "Activities_Activities",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Activities_Grouping_CollectionItems lists member ActivityIds for a CollectionId
            // activity, each at an int Index; both references go to Activities_Activities.
            migrationBuilder.CreateTable(
                name: "Activities_Grouping_CollectionItems",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    ActivityId = table.Column<long>(type: "bigint", nullable: false),
                    CollectionId = table.Column<long>(type: "bigint", nullable: false),
                    Index = table.Column<int>(type: "int", nullable: false)
                },
                constraints: table =>
                {
                    // Position uniqueness within a collection comes from the unique index on
                    // (CollectionId, Index) created below.
                    table.PrimaryKey("PK_Activities_Grouping_CollectionItems", x => x.Id);
                    // Restrict: an activity that is a member of any collection cannot be deleted
                    // until it is removed from them.
                    table.ForeignKey(
                        name: "FK_Activities_Grouping_CollectionItems_Activities_Activities_ActivityId",
                        column: x => x.ActivityId,
                        principalTable: "Activities_Activities",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Cascade: deleting the collection activity deletes its item rows.
                    table.ForeignKey(
                        name: "FK_Activities_Grouping_CollectionItems_Activities_Activities_CollectionId",
                        column: x => x.CollectionId,
                        principalTable: "Activities_Activities",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Activities_History requires a header and an author but not an activity, because
            // ActivityId is nullable. Type is a tinyint and Timestamp a required datetime2.
            migrationBuilder.CreateTable(
                name: "Activities_History",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    ActivityHeaderId = table.Column<long>(type: "bigint", nullable: false),
                    ActivityId = table.Column<long>(type: "bigint", nullable: true),
                    AuthorId = table.Column<long>(type: "bigint", nullable: false),
                    Detail = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Timestamp = table.Column<DateTime>(type: "datetime2", nullable: false),
                    Type = table.Column<byte>(type: "tinyint", nullable: false)
                },
                constraints: table =>
                {
                    // Each history row gets three separate indexes below, one for each referenced
                    // column.
                    table.PrimaryKey("PK_Activities_History", x => x.Id);
                    // Cascade: deleting an activity deletes the history rows that name it.
                    table.ForeignKey(
                        name: "FK_Activities_History_Activities_Activities_ActivityId",
                        column: x => x.ActivityId,
                        principalTable: "Activities_Activities",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade: deleting a header deletes its history.
                    table.ForeignKey(
                        name: "FK_Activities_History_Activities_Headers_ActivityHeaderId",
                        column: x => x.ActivityHeaderId,
                        principalTable: "Activities_Headers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade: deleting a user deletes the history entries that user authored.
                    table.ForeignKey(
                        name: "FK_Activities_History_Identity_Users_AuthorId",
                        column: x => x.AuthorId,
                        principalTable: "Identity_Users",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Activities_Http_HttpRequestMessages stores requests belonging to an activity. Method
            // and Timeout are required ints and Url a required nvarchar(1024); the Body_ pair,
            // Alias, ExpectedResponseStatusCode and the JSON columns are nullable, so a request
            // can have no body.
            migrationBuilder.CreateTable(
                name: "Activities_Http_HttpRequestMessages",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    ActivityId = table.Column<long>(type: "bigint", nullable: false),
                    Alias = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: true),
                    AuthorizationJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    CookiesJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    ExpectedResponseStatusCode = table.Column<int>(type: "int", nullable: true),
                    HeadersJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Method = table.Column<int>(type: "int", nullable: false),
                    QueryJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Timeout = table.Column<int>(type: "int", nullable: false),
                    Url = table.Column<string>(type: "nvarchar(1024)", maxLength: 1024, nullable: false),
                    Body_Content = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Body_MediaType = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: true)
                },
                constraints: table =>
                {
                    // Nothing makes Alias unique within an activity; only the Id key constrains
                    // rows.
                    table.PrimaryKey("PK_Activities_Http_HttpRequestMessages", x => x.Id);
                    // Cascade: deleting an activity deletes its stored requests.
                    table.ForeignKey(
                        name: "FK_Activities_Http_HttpRequestMessages_Activities_Activities_ActivityId",
                        column: x => x.ActivityId,
                        principalTable: "Activities_Activities",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Activities_WinForms_Actions stores the steps of a WinForms script activity, with
            // Discriminator for the action type and nullable columns for the data each type uses.
            // SortKey is a required int, and Behavior a nullable tinyint.
            migrationBuilder.CreateTable(
                name: "Activities_WinForms_Actions",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    WinFormsScriptActivityId = table.Column<long>(type: "bigint", nullable: false),
                    CodeJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Discriminator = table.Column<string>(type: "nvarchar(24)", maxLength: 24, nullable: false),
                    SortKey = table.Column<int>(type: "int", nullable: false),
                    Control_ControlJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Behavior = table.Column<byte>(type: "tinyint", nullable: true),
                    SetText_Text = table.Column<string>(type: "nvarchar(2048)", maxLength: 2048, nullable: true),
                    Form_TargetName = table.Column<string>(type: "nvarchar(256)", maxLength: 256, nullable: true),
                    MessageBox_MessageBoxJson = table.Column<string>(type: "nvarchar(max)", nullable: true)
                },
                constraints: table =>
                {
                    // The alternate key on the next line, not the Id, fixes where an action sits
                    // in its script.
                    table.PrimaryKey("PK_Activities_WinForms_Actions", x => x.Id);
                    // Each SortKey can appear at most once per script activity: with actions at 0,
                    // 1 and 2, moving the last one to 1 by separate single-row updates first needs
                    // the current 1 moved out of the way. Because this key leads with
                    // WinFormsScriptActivityId, no separate index on that column is created.
                    table.UniqueConstraint("AK_Activities_WinForms_Actions_WinFormsScriptActivityId_SortKey", x => new { x.WinFormsScriptActivityId, x.SortKey });
                    // Cascade: deleting the script activity deletes all its actions.
                    table.ForeignKey(
                        name: "FK_Activities_WinForms_Actions_Activities_Activities_WinFormsScriptActivityId",
                        column: x => x.WinFormsScriptActivityId,
                        principalTable: "Activities_Activities",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Schedules_Activities places activities in a schedule at an int SortKey.
            migrationBuilder.CreateTable(
                name: "Schedules_Activities",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    ActivityId = table.Column<long>(type: "bigint", nullable: false),
                    ScheduleId = table.Column<long>(type: "bigint", nullable: false),
                    SortKey = table.Column<int>(type: "int", nullable: false)
                },
                constraints: table =>
                {
                    // The surrogate Id is the key, and ordering rules come from the alternate key
                    // that follows.
                    table.PrimaryKey("PK_Schedules_Activities", x => x.Id);
                    // The alternate key covers all three columns, so the same activity may appear
                    // in a schedule several times at different SortKeys. Two activities may also
                    // share a SortKey: with ScheduleId 3, rows (10, 0) and (11, 0) are both
                    // accepted, but a second (10, 0) is not. Only ActivityId gets an extra index
                    // below.
                    table.UniqueConstraint("AK_Schedules_Activities_ScheduleId_ActivityId_SortKey", x => new { x.ScheduleId, x.ActivityId, x.SortKey });
                    // Cascade: deleting an activity removes it from every schedule.
                    table.ForeignKey(
                        name: "FK_Schedules_Activities_Activities_Activities_ActivityId",
                        column: x => x.ActivityId,
                        principalTable: "Activities_Activities",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade: deleting a schedule removes all its activity entries.
                    table.ForeignKey(
                        name: "FK_Schedules_Activities_Schedules_Schedules_ScheduleId",
                        column: x => x.ScheduleId,
                        principalTable: "Schedules_Schedules",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Activities_CustomResources binds an activity to an Activities_Resources row.
            // Discriminator records the row type, and Required and Alias are nullable, so a row
            // type may leave them empty.
            migrationBuilder.CreateTable(
                name: "Activities_CustomResources",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    ActivityId = table.Column<long>(type: "bigint", nullable: false),
                    ActivityResourceId = table.Column<long>(type: "bigint", nullable: false),
                    Discriminator = table.Column<string>(type: "nvarchar(24)", maxLength: 24, nullable: false),
                    MetaJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Required = table.Column<bool>(type: "bit", nullable: true),
                    Alias = table.Column<string>(type: "nvarchar(64)", maxLength: 64, nullable: true)
                },
                constraints: table =>
                {
                    // Both required references get their own index below.
                    table.PrimaryKey("PK_Activities_CustomResources", x => x.Id);
                    // Cascade: deleting an activity removes its resource bindings.
                    table.ForeignKey(
                        name: "FK_Activities_CustomResources_Activities_Activities_ActivityId",
                        column: x => x.ActivityId,
                        principalTable: "Activities_Activities",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade: deleting a resource removes every binding to it, but the resource
                    // itself can only be deleted while its header has no NoAction conflict.
                    table.ForeignKey(
                        name: "FK_Activities_CustomResources_Activities_Resources_ActivityResourceId",
                        column: x => x.ActivityResourceId,
                        principalTable: "Activities_Resources",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Playback_Logs forms a tree in one table, like Identity_Groups: ParentId and RootId
            // reference the table itself, and RootId is required. A top-level log must therefore
            // name a root, which can be its own Id, because the Id is supplied by the inserting
            // code. The Status_ and Tests_ columns are all nullable.
            migrationBuilder.CreateTable(
                name: "Playback_Logs",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    ActivityId = table.Column<long>(type: "bigint", nullable: false),
                    ExecutionRequestId = table.Column<long>(type: "bigint", nullable: true),
                    ParentId = table.Column<long>(type: "bigint", nullable: true),
                    RootId = table.Column<long>(type: "bigint", nullable: false),
                    EnvironmentJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Hid = table.Column<byte[]>(type: "varbinary(128)", maxLength: 128, nullable: false),
                    ParametersJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Status_AlertsJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Status_CurrentStatus = table.Column<int>(type: "int", nullable: true),
                    Status_CurrentStep = table.Column<int>(type: "int", nullable: true),
                    Status_StagesJson = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Status_TotalSteps = table.Column<int>(type: "int", nullable: true),
                    Tests_ItemsJson = table.Column<string>(type: "nvarchar(max)", nullable: true)
                },
                constraints: table =>
                {
                    // Hid is a required varbinary(128), as in Identity_Groups.
                    table.PrimaryKey("PK_Playback_Logs", x => x.Id);
                    // Cascade: deleting an activity deletes the logs that name it.
                    table.ForeignKey(
                        name: "FK_Playback_Logs_Activities_Activities_ActivityId",
                        column: x => x.ActivityId,
                        principalTable: "Activities_Activities",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // No onDelete argument, so NoAction: an execution request that still has logs
                    // cannot be deleted, and ExecutionRequestId may be null for logs without a
                    // request.
                    table.ForeignKey(
                        name: "FK_Playback_Logs_Playback_ExecutionRequests_ExecutionRequestId",
                        column: x => x.ExecutionRequestId,
                        principalTable: "Playback_ExecutionRequests",
                        principalColumn: "Id");
                    // Restrict: a log that is still another log's parent cannot be deleted first.
                    table.ForeignKey(
                        name: "FK_Playback_Logs_Playback_Logs_ParentId",
                        column: x => x.ParentId,
                        principalTable: "Playback_Logs",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Restrict: a log named as root by other logs cannot be deleted before them.
                    table.ForeignKey(
                        name: "FK_Playback_Logs_Playback_Logs_RootId",
                        column: x => x.RootId,
                        principalTable: "Playback_Logs",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                });

            // Activities_GraphProjects_Edges connects two nodes of a graph: SourceNodeUid and
            // TargetNodeUid reference nodes by Uid. Condition is a required int, and Delay and
            // InteruptionCodeJson are optional.
            migrationBuilder.CreateTable(
                name: "Activities_GraphProjects_Edges",
                columns: table => new
                {
                    Uid = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    ProjectId = table.Column<long>(type: "bigint", nullable: false),
                    SourceNodeUid = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    TargetNodeUid = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    Condition = table.Column<int>(type: "int", nullable: false),
                    Delay = table.Column<int>(type: "int", nullable: true),
                    Id = table.Column<long>(type: "bigint", nullable: false),
                    InteruptionCodeJson = table.Column<string>(type: "nvarchar(max)", nullable: true)
                },
                constraints: table =>
                {
                    // Like nodes, edges are keyed by Uid.
                    table.PrimaryKey("PK_Activities_GraphProjects_Edges", x => x.Uid);
                    // Edges also carry a unique, caller-supplied Id as an alternate key.
                    table.UniqueConstraint("AK_Activities_GraphProjects_Edges_Id", x => x.Id);
                    // Cascade: deleting the project activity deletes its edges.
                    table.ForeignKey(
                        name: "FK_Activities_GraphProjects_Edges_Activities_Activities_ProjectId",
                        column: x => x.ProjectId,
                        principalTable: "Activities_Activities",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Restrict: a node that is the source of an edge cannot be deleted before the
                    // edge.
                    table.ForeignKey(
                        name: "FK_Activities_GraphProjects_Edges_Activities_GraphProjects_Nodes_SourceNodeUid",
                        column: x => x.SourceNodeUid,
                        principalTable: "Activities_GraphProjects_Nodes",
                        principalColumn: "Uid",
                        onDelete: ReferentialAction.Restrict);
                    // Restrict: a node that is the target of an edge cannot be deleted before the
                    // edge.
                    table.ForeignKey(
                        name: "FK_Activities_GraphProjects_Edges_Activities_GraphProjects_Nodes_TargetNodeUid",
                        column: x => x.TargetNodeUid,
                        principalTable: "Activities_GraphProjects_Nodes",
                        principalColumn: "Uid",
                        onDelete: ReferentialAction.Restrict);
                });

            // Activities_GraphProjects_Resources links a provider node to a consumer node within a
            // project, again keyed by Uid with Id as a unique alternate key.
            migrationBuilder.CreateTable(
                name: "Activities_GraphProjects_Resources",
                columns: table => new
                {
                    Uid = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    ConsumerNodeUid = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    ProjectId = table.Column<long>(type: "bigint", nullable: false),
                    ProviderNodeUid = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    Id = table.Column<long>(type: "bigint", nullable: false)
                },
                constraints: table =>
                {
                    // The Uid primary key follows the same pattern as nodes and edges.
                    table.PrimaryKey("PK_Activities_GraphProjects_Resources", x => x.Uid);
                    // Id must be unique across all rows and is supplied on insert.
                    table.UniqueConstraint("AK_Activities_GraphProjects_Resources_Id", x => x.Id);
                    // Cascade: deleting the project activity deletes these links.
                    table.ForeignKey(
                        name: "FK_Activities_GraphProjects_Resources_Activities_Activities_ProjectId",
                        column: x => x.ProjectId,
                        principalTable: "Activities_Activities",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Restrict: a consumer node cannot be deleted while it has resource links.
                    table.ForeignKey(
                        name: "FK_Activities_GraphProjects_Resources_Activities_GraphProjects_Nodes_ConsumerNodeUid",
                        column: x => x.ConsumerNodeUid,
                        principalTable: "Activities_GraphProjects_Nodes",
                        principalColumn: "Uid",
                        onDelete: ReferentialAction.Restrict);
                    // Restrict: a provider node cannot be deleted while it has resource links.
                    table.ForeignKey(
                        name: "FK_Activities_GraphProjects_Resources_Activities_GraphProjects_Nodes_ProviderNodeUid",
                        column: x => x.ProviderNodeUid,
                        principalTable: "Activities_GraphProjects_Nodes",
                        principalColumn: "Uid",
                        onDelete: ReferentialAction.Restrict);
                });

            // Seeding starts only after every table exists, and runs so that each row's references
            // are already in place: role, group and user first, then the two link rows. All ids
            // are written literally because no column generates them.
            migrationBuilder.InsertData(
                table: "Authorization_Roles",
                columns: new[] { "Id", "DisplayName", "PermissionsJson" },
                values: new object[] { 1L, "Acesso Root", "[]" });

            // Group 1 is the top of the group tree: ParentId and RootBranchId are null, and RootId
            // is 1, its own Id, which the self-referencing key accepts because the referenced row
            // is the one being inserted. MailAddressesJson starts as an empty JSON array, and Hid
            // is a fixed 8-byte value.
            migrationBuilder.InsertData(
                table: "Identity_Groups",
                columns: new[] { "Id", "DeletedAt", "Description", "DisplayName", "Hid", "MailAddressesJson", "ParentId", "RootBranchId", "RootId" },
                values: new object[] { 1L, null, "Grupo geral do sistema, tudo vinculado a este grupo é público", "Todos (público)", new byte[] { 1, 0, 0, 0, 0, 0, 0, 0 }, "[]", null, null, 1L });

            // User 1's Email takes its slot in the alternate key, so no later user can register
            // the same address.
            migrationBuilder.InsertData(
                table: "Identity_Users",
                columns: new[] { "Id", "DisplayName", "Email" },
                values: new object[] { 1L, "Root (Administrador geral)", "root@mail.example" });

            // Link 1002 gives user 1 role 1; it has to follow both inserts above, or its foreign
            // keys would fail.
            migrationBuilder.InsertData(
                table: "Authorization_UserRoles",
                columns: new[] { "Id", "RoleId", "UserId" },
                values: new object[] { 1002L, 1L, 1L });

            // Membership 1001 puts user 1 into group 1 with Roles 1; it has to follow the group
            // and user inserts.
            migrationBuilder.InsertData(
                table: "Identity_UserGroupMember",
                columns: new[] { "Id", "Roles", "UserGroupId", "UserId" },
                values: new object[] { 1001L, 1, 1L, 1L });

            migrationBuilder.CreateIndex(
                name: "IX_Activities_Activities_ActivityHeaderId_Version_DeletedAt",
                table: "Activities_Activities",
                columns: new[] { "ActivityHeaderId", "Version", "DeletedAt" },
                unique: true,
                filter: "[DeletedAt] IS NOT NULL");

            // Plain index on DeletedAt, separate from the composite index above, for queries that
            // filter activities by that column alone.
            migrationBuilder.CreateIndex(
                name: "IX_Activities_Activities_DeletedAt",
                table: "Activities_Activities",
                column: "DeletedAt");

            // SQL Server does not index foreign key columns by itself. Each single-column index
            // from here on covers a key column, so joins by that column, and the lookups that
            // cascade or Restrict checks make on delete, can avoid scanning the whole table.
            migrationBuilder.CreateIndex(
                name: "IX_Activities_CustomResources_ActivityId",
                table: "Activities_CustomResources",
                column: "ActivityId");

            migrationBuilder.CreateIndex(
                name: "IX_Activities_CustomResources_ActivityResourceId",
                table: "Activities_CustomResources",
                column: "ActivityResourceId");

            // Edge lookups by project, source node and target node each get their own index.
            migrationBuilder.CreateIndex(
                name: "IX_Activities_GraphProjects_Edges_ProjectId",
                table: "Activities_GraphProjects_Edges",
                column: "ProjectId");

            migrationBuilder.CreateIndex(
                name: "IX_Activities_GraphProjects_Edges_SourceNodeUid",
                table: "Activities_GraphProjects_Edges",
                column: "SourceNodeUid");

            migrationBuilder.CreateIndex(
                name: "IX_Activities_GraphProjects_Edges_TargetNodeUid",
                table: "Activities_GraphProjects_Edges",
                column: "TargetNodeUid");

            // Node indexes for both of its references to Activities_Activities.
            migrationBuilder.CreateIndex(
                name: "IX_Activities_GraphProjects_Nodes_ActivityId",
                table: "Activities_GraphProjects_Nodes",
                column: "ActivityId");

            migrationBuilder.CreateIndex(
                name: "IX_Activities_GraphProjects_Nodes_ProjectId",
                table: "Activities_GraphProjects_Nodes",
                column: "ProjectId");

            // Graph resource links get one index per referenced column.
            migrationBuilder.CreateIndex(
                name: "IX_Activities_GraphProjects_Resources_ConsumerNodeUid",
                table: "Activities_GraphProjects_Resources",
                column: "ConsumerNodeUid");

            migrationBuilder.CreateIndex(
                name: "IX_Activities_GraphProjects_Resources_ProjectId",
                table: "Activities_GraphProjects_Resources",
                column: "ProjectId");

            migrationBuilder.CreateIndex(
                name: "IX_Activities_GraphProjects_Resources_ProviderNodeUid",
                table: "Activities_GraphProjects_Resources",
                column: "ProviderNodeUid");

            // ActivityId needs its own index; CollectionId is covered by the leading column of the
            // unique index that follows.
            migrationBuilder.CreateIndex(
                name: "IX_Activities_Grouping_CollectionItems_ActivityId",
                table: "Activities_Grouping_CollectionItems",
                column: "ActivityId");

            // Unique per collection position: with items at Index 0, 1 and 2 in collection 5,
            // adding another row with CollectionId 5 and Index 1 fails. Moving items therefore has
            // to avoid two rows holding the same position at once.
            migrationBuilder.CreateIndex(
                name: "IX_Activities_Grouping_CollectionItems_CollectionId_Index",
                table: "Activities_Grouping_CollectionItems",
                columns: new[] { "CollectionId", "Index" },
                unique: true);

            // Lets header queries filter on DeletedAt without a full scan.
            migrationBuilder.CreateIndex(
                name: "IX_Activities_Headers_DeletedAt",
                table: "Activities_Headers",
                column: "DeletedAt");

            // History rows get separate indexes for header, activity and author.
            migrationBuilder.CreateIndex(
                name: "IX_Activities_History_ActivityHeaderId",
                table: "Activities_History",
                column: "ActivityHeaderId");

            migrationBuilder.CreateIndex(
                name: "IX_Activities_History_ActivityId",
                table: "Activities_History",
                column: "ActivityId");

            migrationBuilder.CreateIndex(
                name: "IX_Activities_History_AuthorId",
                table: "Activities_History",
                column: "AuthorId");

            migrationBuilder.CreateIndex(
                name: "IX_Activities_Http_HttpRequestMessages_ActivityId",
                table: "Activities_Http_HttpRequestMessages",
                column: "ActivityId");

            // Index for the cascade from headers to ratings.
            migrationBuilder.CreateIndex(
                name: "IX_Activities_Ratings_ActivityHeaderId",
                table: "Activities_Ratings",
                column: "ActivityHeaderId");

            // Plain index on the resource's header, used by the NoAction check when a header is
            // deleted.
            migrationBuilder.CreateIndex(
                name: "IX_Activities_Resources_ActivityHeaderId",
                table: "Activities_Resources",
                column: "ActivityHeaderId");

            // Unique on (Name, ActivityHeaderId), but the filter leaves out rows whose header is
            // null. Two resources named the same under header 5 are rejected, while any number of
            // header-less resources may share a name.
            migrationBuilder.CreateIndex(
                name: "IX_Activities_Resources_Name_ActivityHeaderId",
                table: "Activities_Resources",
                columns: new[] { "Name", "ActivityHeaderId" },
                unique: true,
                filter: "[ActivityHeaderId] IS NOT NULL");

            // Unique tag-per-header pair; it leads with ActivityHeaderId, so no separate header
            // index is created for this table.
            migrationBuilder.CreateIndex(
                name: "IX_Activities_Tags_ActivityHeaderId_TagId",
                table: "Activities_Tags",
                columns: new[] { "ActivityHeaderId", "TagId" },
                unique: true);

            // TagId is not the leading column of the pair index, so it gets its own index for the
            // cascade from Tags_Tags.
            migrationBuilder.CreateIndex(
                name: "IX_Activities_Tags_TagId",
                table: "Activities_Tags",
                column: "TagId");

            // Role links get one index per side, since no composite index exists.
            migrationBuilder.CreateIndex(
                name: "IX_Authorization_UserRoles_RoleId",
                table: "Authorization_UserRoles",
                column: "RoleId");

            migrationBuilder.CreateIndex(
                name: "IX_Authorization_UserRoles_UserId",
                table: "Authorization_UserRoles",
                column: "UserId");

            // Lets group queries filter on DeletedAt without a full scan.
            migrationBuilder.CreateIndex(
                name: "IX_Identity_Groups_DeletedAt",
                table: "Identity_Groups",
                column: "DeletedAt");

            // Indexes for the three self-references, used by the Restrict checks when a group is
            // deleted.
            migrationBuilder.CreateIndex(
                name: "IX_Identity_Groups_ParentId",
                table: "Identity_Groups",
                column: "ParentId");

            migrationBuilder.CreateIndex(
                name: "IX_Identity_Groups_RootBranchId",
                table: "Identity_Groups",
                column: "RootBranchId");

            migrationBuilder.CreateIndex(
                name: "IX_Identity_Groups_RootId",
                table: "Identity_Groups",
                column: "RootId");

            // One membership row per group and user; it leads with UserGroupId, so that column
            // needs no index of its own.
            migrationBuilder.CreateIndex(
                name: "IX_Identity_UserGroupMember_UserGroupId_UserId",
                table: "Identity_UserGroupMember",
                columns: new[] { "UserGroupId", "UserId" },
                unique: true);

            // UserId is second in the unique index, so it gets a separate index for lookups and
            // cascades from users.
            migrationBuilder.CreateIndex(
                name: "IX_Identity_UserGroupMember_UserId",
                table: "Identity_UserGroupMember",
                column: "UserId");

            // Permission rows get one index per reference column, five in all.
            migrationBuilder.CreateIndex(
                name: "IX_Identity_UserGroupPermissions_ActivityHeaderId",
                table: "Identity_UserGroupPermissions",
                column: "ActivityHeaderId");

            migrationBuilder.CreateIndex(
                name: "IX_Identity_UserGroupPermissions_EnvironmentId",
                table: "Identity_UserGroupPermissions",
                column: "EnvironmentId");

            migrationBuilder.CreateIndex(
                name: "IX_Identity_UserGroupPermissions_ScheduleId",
                table: "Identity_UserGroupPermissions",
                column: "ScheduleId");

            migrationBuilder.CreateIndex(
                name: "IX_Identity_UserGroupPermissions_TemplateId",
                table: "Identity_UserGroupPermissions",
                column: "TemplateId");

            migrationBuilder.CreateIndex(
                name: "IX_Identity_UserGroupPermissions_UserGroupId",
                table: "Identity_UserGroupPermissions",
                column: "UserGroupId");

            // Index for the NoAction check on user deletion.
            migrationBuilder.CreateIndex(
                name: "IX_Playback_ExecutionRequests_UserId",
                table: "Playback_ExecutionRequests",
                column: "UserId");

            // Logs are indexed on the activity, the request, the parent and the root.
            migrationBuilder.CreateIndex(
                name: "IX_Playback_Logs_ActivityId",
                table: "Playback_Logs",
                column: "ActivityId");

            migrationBuilder.CreateIndex(
                name: "IX_Playback_Logs_ExecutionRequestId",
                table: "Playback_Logs",
                column: "ExecutionRequestId");

            migrationBuilder.CreateIndex(
                name: "IX_Playback_Logs_ParentId",
                table: "Playback_Logs",
                column: "ParentId");

            migrationBuilder.CreateIndex(
                name: "IX_Playback_Logs_RootId",
                table: "Playback_Logs",
                column: "RootId");

            // Only ActivityId is indexed here; ScheduleId leads the three-column alternate key.
            migrationBuilder.CreateIndex(
                name: "IX_Schedules_Activities_ActivityId",
                table: "Schedules_Activities",
                column: "ActivityId");

            // Only EnvironmentId is indexed here; ScheduleId leads the alternate key.
            migrationBuilder.CreateIndex(
                name: "IX_Schedules_Environments_EnvironmentId",
                table: "Schedules_Environments",
                column: "EnvironmentId");

            // Notifications get an index for each of their three references.
            migrationBuilder.CreateIndex(
                name: "IX_Schedules_Notifications_ScheduleId",
                table: "Schedules_Notifications",
                column: "ScheduleId");

            migrationBuilder.CreateIndex(
                name: "IX_Schedules_Notifications_UserGroupId",
                table: "Schedules_Notifications",
                column: "UserGroupId");

            migrationBuilder.CreateIndex(
                name: "IX_Schedules_Notifications_UserId",
                table: "Schedules_Notifications",
                column: "UserId");

            // Both template tag columns are indexed, since no composite index exists for this
            // table.
            migrationBuilder.CreateIndex(
                name: "IX_Templates_Tags_TagId",
                table: "Templates_Tags",
                column: "TagId");

            migrationBuilder.CreateIndex(
                name: "IX_Templates_Tags_TemplateId",
                table: "Templates_Tags",
                column: "TemplateId");
        }

        /// <summary>
        /// Dropping a table also drops its keys, indexes and seeded rows, so Down needs no
        /// DropIndex or DeleteData calls. Its order matters: a table is dropped only after every
        /// table whose foreign keys point at it, and Activities_Headers, the most referenced table,
        /// goes last.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // This first run, up to Templates_Tags, drops tables that no other table references,
            // apart from Playback_Logs pointing at itself, so their order among themselves is
            // free.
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

            // Playback_Logs goes here, before Playback_ExecutionRequests, which it references.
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

            // Activities_Resources can go now that Activities_CustomResources, which referenced
            // it, is gone.
            migrationBuilder.DropTable(
                name: "Activities_Resources");

            // The nodes table can go now that the edges and graph resources referencing its Uid
            // are gone.
            migrationBuilder.DropTable(
                name: "Activities_GraphProjects_Nodes");

            // Roles can go once Authorization_UserRoles no longer references them.
            migrationBuilder.DropTable(
                name: "Authorization_Roles");

            // Execution requests can go once Playback_Logs is gone.
            migrationBuilder.DropTable(
                name: "Playback_ExecutionRequests");

            // Environments can go once the schedule links and permission rows that named them are
            // dropped.
            migrationBuilder.DropTable(
                name: "Environments_Environments");

            // Schedules can go once their activity, environment, notification and permission
            // tables are dropped.
            migrationBuilder.DropTable(
                name: "Schedules_Schedules");

            // Groups can go once membership, permission and notification tables are gone; the
            // group table's own self-references are removed with it.
            migrationBuilder.DropTable(
                name: "Identity_Groups");

            // Tags can go once both tag link tables are dropped.
            migrationBuilder.DropTable(
                name: "Tags_Tags");

            // Templates can go once Templates_Tags and the permissions table are gone.
            migrationBuilder.DropTable(
                name: "Templates_Templates");

            // Activities_Activities is dropped only after every table referencing it, from nodes
            // and edges to logs and schedule entries.
            migrationBuilder.DropTable(
                name: "Activities_Activities");

            // Users can go once role links, memberships, history, requests and notifications are
            // dropped.
            migrationBuilder.DropTable(
                name: "Identity_Users");

            // Headers go last, because activities, ratings, resources, tags, history and
            // permissions all referenced them.
            migrationBuilder.DropTable(
                name: "Activities_Headers");
        }
    }
}
