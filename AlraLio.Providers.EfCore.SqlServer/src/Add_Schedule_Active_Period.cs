/*
 * Adds the two columns that hold a schedule's active period to Schedules_Schedules, and drops them
 * again on rollback. Up creates ActivePeriod_EndAt as a nullable date and ActivePeriod_StartAt as
 * a required date, whose default fills the rows that already exist; Down drops both.
 * BuildTargetModel records the whole model EF Core expects once this migration has run. It names
 * entities by string and covers table-per-hierarchy mappings, owned value objects stored in their
 * owner's table, seed rows and delete rules. In that model, the owned ActivePeriod type of
 * Schedule is what the two new columns back.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using AlraLio.Providers.EfCore.SqlServer.Context;

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    /// <summary>
    /// DbContext ties this migration to SqlServerAlraLioDbContext, so the tooling lists and applies
    /// it only for that context. The Migration attribute gives the identifier that EF Core writes
    /// to its history table after Up succeeds. Migrations are ordered by these identifiers, so this
    /// one must sort after every migration whose tables it alters.
    /// </summary>
    [DbContext(typeof(SqlServerAlraLioDbContext))]
    [Migration("20230321172856_Add_Schedule_Active_Period")]
    public class Add_Schedule_Active_Period : Migration
    {
        /// <summary>
        /// Runs when the database is moved forward past this migration. The two AddColumn calls do
        /// not depend on each other, so their order does not matter. Both target the table that
        /// BuildTargetModel maps Schedule and its owned ActivePeriod to, so these names must match
        /// the column names that mapping produces.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so every existing schedule gets NULL here, which matches the DateTime?
            // EndAt property of the owned period. The name follows EF Core's default naming for
            // owned-type columns: navigation name, underscore, property name. ActivePeriod plus
            // EndAt gives ActivePeriod_EndAt.
            migrationBuilder.AddColumn<DateTime>(
                name: "ActivePeriod_EndAt",
                table: "Schedules_Schedules",
                nullable: true);

            // A NOT NULL column cannot be added to a table that already holds rows unless a
            // default is given, so the default value fills every existing schedule. new
            // DateTime(1, 1, 1, 0, 0, 0, 0) equals DateTime.MinValue. A schedule created before
            // this migration therefore reads back with StartAt at midnight on the first day of
            // year 1 until something updates it.
            migrationBuilder.AddColumn<DateTime>(
                name: "ActivePeriod_StartAt",
                table: "Schedules_Schedules",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));
        }

        /// <summary>
        /// Reverses Up by dropping both columns. Any period data stored in them is lost. Running Up
        /// again afterwards gives every row the year-1 start once more, not the values it held
        /// before the rollback.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Each DropColumn must name the same table and column as its AddColumn in Up. A
            // mismatch leaves a column behind or makes the rollback fail on a name that does not
            // exist.
            migrationBuilder.DropColumn(
                name: "ActivePeriod_EndAt",
                table: "Schedules_Schedules");

            migrationBuilder.DropColumn(
                name: "ActivePeriod_StartAt",
                table: "Schedules_Schedules");
        }
        /// <summary>
        /// Describes the full model after this migration. Entities are named by string and their
        /// properties are declared as Property&lt;T&gt;("Name"), so this block does not depend on
        /// the domain classes as they are later changed. The order is: every entity's scalar
        /// properties, keys, indexes, table and discriminator; then derived types through
        /// HasBaseType; then relationships and owned types in further Entity calls that reuse the
        /// same names. EF Core merges every Entity call for one name into one entity type.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // MaxIdentifierLength 128 caps the names EF Core generates for keys, indexes and
            // constraints at SQL Server's identifier limit. SequenceHiLo is the model-wide SQL
            // Server value generation strategy for properties that are marked as generated.
            // ProductVersion records which EF Core build produced this model.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.4-servicing-10062")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.SequenceHiLo);

            // Activity is the root of a table-per-hierarchy mapping. It and every type declared
            // below with HasBaseType of Activity share Activities_Activities, including types two
            // levels down such as CSharpCodeActivity and the relational database activities. The
            // Discriminator column decides which CLR type EF builds for each row, and properties
            // declared on subtypes become extra columns in this same table.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
                {
                    b.Property<long>("Id");

                    // Links each activity row to its header. The relationship block further down
                    // makes this a required foreign key with Restrict, so a header that still has
                    // activities in its Versions collection cannot be deleted.
                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    // Stored as a plain string in CustomParametersJson. No maximum length is set,
                    // so EF maps it to an unbounded text column.
                    b.Property<string>("CustomParameters")
                        .HasColumnName("CustomParametersJson");

                    b.Property<DateTime?>("DeletedAt");

                    // Required and capped at 4096 characters. Saving a longer string fails at the
                    // database, not in EF.
                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnName("Description")
                        .HasMaxLength(4096);

                    // Holds the string given by each HasValue call in this hierarchy. Because
                    // Activity declares it, every subtype row carries it too.
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(24);

                    // IsUnicode(false) makes this a non-Unicode varchar column of 16 characters
                    // rather than nvarchar. Characters outside the column's code page are not kept
                    // as given.
                    b.Property<string>("Version")
                        .IsRequired()
                        .HasColumnName("Version")
                        .HasMaxLength(16)
                        .IsUnicode(false);

                    b.HasKey("Id");

                    // DeletedAt also has this single-column index, separate from the composite
                    // unique index below, so queries that filter only on DeletedAt can use it.
                    b.HasIndex("DeletedAt");

                    b.HasIndex("ActivityHeaderId", "Version", "DeletedAt")
                        .IsUnique()
                        .HasFilter("[DeletedAt] IS NOT NULL");

                    b.ToTable("Activities_Activities");

                    // Rows of the base type itself store "Activity". Each derived type below sets
                    // its own value; for example, a CollectionActivity row holds
                    // "Grouping.Collection". If any of these strings change, rows already saved
                    // with the old value no longer match their type.
                    b.HasDiscriminator<string>("Discriminator").HasValue("Activity");
                });

            // ActivityHeader is the principal that activity versions, ratings, resources, tags,
            // history, a test case and activity permissions point to, as the relationship blocks
            // further down show. Its only own data is a required DisplayName of up to 512
            // characters and a nullable, indexed DeletedAt.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityHeader", b =>
                {
                    b.Property<long>("Id");

                    b.Property<DateTime?>("DeletedAt");

                    b.Property<string>("DisplayName")
                        .IsRequired()
                        .HasColumnName("DisplayName")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.HasIndex("DeletedAt");

                    b.ToTable("Activities_Headers");
                });

            // Each history row points at a header, optionally at one activity (ActivityId is
            // long?, so it may be NULL) and at the authoring user. All three foreign keys cascade,
            // so deleting any of those principals also deletes the matching history rows. Each
            // foreign key has its own index.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityHistory", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    b.Property<long?>("ActivityId")
                        .HasColumnName("ActivityId");

                    b.Property<long>("AuthorId")
                        .HasColumnName("AuthorId");

                    b.Property<string>("Detail")
                        .HasColumnName("Detail");

                    b.Property<DateTime>("Timestamp")
                        .HasColumnName("Timestamp");

                    // Type is a byte, so every value it takes must lie between 0 and 255. Detail
                    // has no length limit, and Timestamp is a required date.
                    b.Property<byte>("Type")
                        .HasColumnName("Type");

                    b.HasKey("Id");

                    b.HasIndex("ActivityHeaderId");

                    b.HasIndex("ActivityId");

                    b.HasIndex("AuthorId");

                    b.ToTable("Activities_History");
                });

            // One rating per row, keyed to a header and stored as a short. No uniqueness is
            // declared on ActivityHeaderId, so a header can collect any number of ratings. They
            // cascade away with the header.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityRating", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    b.Property<short>("RatingValue")
                        .HasColumnName("RatingValue");

                    b.HasKey("Id");

                    b.HasIndex("ActivityHeaderId");

                    b.ToTable("Activities_Ratings");
                });

            // ActivityHeaderId is long?, so a resource can exist without a header. Description and
            // DisplayName are Unicode. Name is non-Unicode varchar(128) and is also the first
            // column of the filtered unique index below.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResource", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long?>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    b.Property<string>("Description")
                        .HasColumnName("Description")
                        .HasMaxLength(2048)
                        .IsUnicode(true);

                    b.Property<string>("DisplayName")
                        .IsRequired()
                        .HasColumnName("DisplayName")
                        .HasMaxLength(128)
                        .IsUnicode(true);

                    b.Property<string>("Members")
                        .HasColumnName("MembersJson");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("Name")
                        .HasMaxLength(128)
                        .IsUnicode(false);

                    b.HasKey("Id");

                    b.HasIndex("ActivityHeaderId");

                    // Within one header, each Name may appear only once: header 7 cannot hold two
                    // resources named "db". The filter limits the index to rows with a header, so
                    // resources whose ActivityHeaderId is NULL are not checked by it and may
                    // repeat names.
                    b.HasIndex("Name", "ActivityHeaderId")
                        .IsUnique()
                        .HasFilter("[ActivityHeaderId] IS NOT NULL");

                    b.ToTable("Activities_Resources");
                });

            // A second table-per-hierarchy root, stored in Activities_CustomResources.
            // ActivityResourceDependency adds Required and ActivityResourceProvider adds Alias.
            // Each row links one Activity to one ActivityResource, with Meta kept as a JSON
            // string. Both foreign keys cascade, so removing either end removes the link.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityId");

                    b.Property<long>("ActivityResourceId");

                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(24);

                    b.Property<string>("Meta")
                        .HasColumnName("MetaJson");

                    b.HasKey("Id");

                    b.HasIndex("ActivityId");

                    b.HasIndex("ActivityResourceId");

                    b.ToTable("Activities_CustomResources");

                    b.HasDiscriminator<string>("Discriminator").HasValue("ActivityResourceRelationship");
                });

            // Join table between headers and tags. Lookups by header can use the leading column of
            // the composite index, so only TagId needs a separate index.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityTag", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    b.Property<long>("TagId")
                        .HasColumnName("TagId");

                    b.HasKey("Id");

                    b.HasIndex("TagId");

                    // A tag can be attached to a given header only once: a second row with header
                    // 3 and tag 8 is rejected by this unique index.
                    b.HasIndex("ActivityHeaderId", "TagId")
                        .IsUnique();

                    b.ToTable("Activities_Tags");
                });

            // Gives a collection an ordered list of activities. Index is the position, and the
            // same ActivityId may appear at several positions.
            modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.CollectionItem", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityId")
                        .HasColumnName("ActivityId");

                    b.Property<long>("CollectionId")
                        .HasColumnName("CollectionId");

                    b.Property<int>("Index")
                        .HasColumnName("Index");

                    b.HasKey("Id");

                    b.HasIndex("ActivityId");

                    // Each position in a collection holds one item: collection 3 cannot have two
                    // rows at Index 0. To move an item into an occupied position, the occupying
                    // row must first be moved or removed, or the save fails on this index.
                    b.HasIndex("CollectionId", "Index")
                        .IsUnique();

                    b.ToTable("Activities_Grouping_CollectionItems");
                });

            // One HTTP request that belongs to an HttpRequestsActivity through ActivityId.
            // Authorization, cookies, headers and query are stored as strings in JSON columns.
            // Method and Timeout are required ints, and ExpectedResponseStatusCode may be NULL.
            // The request body is an owned type declared in the relationship section, in this same
            // table.
            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityId")
                        .HasColumnName("ActivityId");

                    b.Property<string>("Alias")
                        .HasMaxLength(64);

                    b.Property<string>("Authorization")
                        .HasColumnName("AuthorizationJson");

                    b.Property<string>("Cookies")
                        .HasColumnName("CookiesJson");

                    b.Property<string>("Description")
                        .HasColumnName("Description")
                        .HasMaxLength(1024);

                    b.Property<int?>("ExpectedResponseStatusCode")
                        .HasColumnName("ExpectedResponseStatusCode");

                    b.Property<string>("Headers")
                        .HasColumnName("HeadersJson");

                    b.Property<int>("Method")
                        .HasColumnName("Method");

                    b.Property<string>("Query")
                        .HasColumnName("QueryJson");

                    b.Property<int>("Timeout")
                        .HasColumnName("Timeout");

                    // Url is required and limited to 1024 characters. Longer addresses are
                    // rejected by the column, not trimmed.
                    b.Property<string>("Url")
                        .IsRequired()
                        .HasColumnName("Url")
                        .HasMaxLength(1024);

                    b.HasKey("Id");

                    b.HasIndex("ActivityId");

                    b.ToTable("Activities_Http_HttpRequestMessages");
                });

            // Nodes, edges and resources of a graph project use a Guid Uid as the primary key.
            // ValueGeneratedOnAdd on a Guid key means EF supplies a new Guid on insert when the
            // property still holds Guid.Empty. Edges reference nodes by Uid, not by the long Id.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectEdge", b =>
                {
                    b.Property<Guid>("Uid")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Uid");

                    b.Property<int>("Condition")
                        .HasColumnName("Condition");

                    b.Property<int?>("Delay")
                        .HasColumnName("Delay");

                    // Id is declared as an alternate key below. It must therefore be unique across
                    // all edges as well, and it can serve as a principal key for other
                    // relationships.
                    b.Property<long>("Id");

                    b.Property<string>("InterruptionCode")
                        .HasColumnName("InteruptionCodeJson");

                    b.Property<long>("ProjectId");

                    // Source and target node Uids each have their own index, because edges are
                    // looked up from both ends. Both references use Restrict, as declared in the
                    // relationship section.
                    b.Property<Guid>("SourceNodeUid")
                        .HasColumnName("SourceNodeUid");

                    b.Property<Guid>("TargetNodeUid")
                        .HasColumnName("TargetNodeUid");

                    b.HasKey("Uid");

                    b.HasAlternateKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("SourceNodeUid");

                    b.HasIndex("TargetNodeUid");

                    b.ToTable("Activities_GraphProjects_Edges");
                });

            // A node wraps one Activity, with its parameters and UI settings kept as JSON strings,
            // and belongs to one project. ProjectId cascades from the project, while the Activity
            // reference is Restrict: an activity used by any node cannot be deleted.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", b =>
                {
                    b.Property<Guid>("Uid")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Uid");

                    b.Property<long>("ActivityId")
                        .HasColumnName("ActivityId");

                    b.Property<string>("ActivityParametersJson")
                        .HasColumnName("ActivityParametersJson");

                    b.Property<long>("Id");

                    // The database default is false. Since false is also the CLR default for bool,
                    // EF omits the value on insert when it is false and the column default writes
                    // false, so the stored result is the same either way.
                    b.Property<bool>("IgnoreResult")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("IgnoreResult")
                        .HasDefaultValue(false);

                    b.Property<long>("ProjectId")
                        .HasColumnName("ProjectId");

                    b.Property<string>("UiParametersJson")
                        .HasColumnName("UiParametersJson");

                    b.HasKey("Uid");

                    b.HasAlternateKey("Id");

                    b.HasIndex("ActivityId");

                    b.HasIndex("ProjectId");

                    b.ToTable("Activities_GraphProjects_Nodes");
                });

            // Records that one node provides a resource to another node in the same project. Both
            // node references are Restrict, so neither node can be deleted while such a row points
            // at it. The project reference cascades.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectResource", b =>
                {
                    b.Property<Guid>("Uid")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Uid");

                    b.Property<Guid>("ConsumerNodeUid")
                        .HasColumnName("ConsumerNodeUid");

                    b.Property<long>("Id");

                    b.Property<long>("ProjectId");

                    b.Property<Guid>("ProviderNodeUid")
                        .HasColumnName("ProviderNodeUid");

                    b.HasKey("Uid");

                    b.HasAlternateKey("Id");

                    b.HasIndex("ConsumerNodeUid");

                    b.HasIndex("ProjectId");

                    b.HasIndex("ProviderNodeUid");

                    b.ToTable("Activities_GraphProjects_Resources");
                });

            // A third table-per-hierarchy root, stored in Activities_WinForms_Actions, with
            // control, form, message box, timeout, left-click and set-text subtypes declared
            // below. Each action belongs to one WinFormsScriptActivity and carries its script in
            // CodeJson.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction", b =>
                {
                    b.Property<long>("Id");

                    b.Property<string>("Code")
                        .HasColumnName("CodeJson");

                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(24);

                    b.Property<int>("SortKey")
                        .HasColumnName("SortKey");

                    b.Property<long>("WinFormsScriptActivityId");

                    b.HasKey("Id");

                    // SortKey orders actions within one script, and each value may be used once
                    // per script. If script 4 has actions at 0, 1 and 2, a new action at 1 needs
                    // the existing one moved first, or the save fails.
                    b.HasIndex("WinFormsScriptActivityId", "SortKey")
                        .IsUnique();

                    b.ToTable("Activities_WinForms_Actions");

                    b.HasDiscriminator<string>("Discriminator").HasValue("WinFormsAction");
                });

            // One row per registered agent. It holds two required strings of up to 2048
            // characters, one for each direction, plus IP address, server name, version and
            // endpoint JSON. There are no indexes besides the primary key, so lookups by server
            // name or address scan the table.
            modelBuilder.Entity("AlraLio.Domain.Agents.Entities.AgentInstance", b =>
                {
                    b.Property<long>("Id");

                    b.Property<string>("AgentToHostToken")
                        .IsRequired()
                        .HasColumnName("AgentToHostToken")
                        .HasMaxLength(2048);

                    b.Property<string>("Endpoints")
                        .HasColumnName("EndpointsJson");

                    b.Property<string>("HostToAgentToken")
                        .IsRequired()
                        .HasColumnName("HostToAgentToken")
                        .HasMaxLength(2048);

                    b.Property<string>("IpAddress")
                        .IsRequired()
                        .HasMaxLength(64);

                    b.Property<DateTime>("PublishDate")
                        .HasColumnName("PublishDate");

                    b.Property<string>("ServerName")
                        .IsRequired()
                        .HasColumnName("ServerName")
                        .HasMaxLength(64);

                    b.Property<string>("Version")
                        .IsRequired()
                        .HasMaxLength(16);

                    b.HasKey("Id");

                    b.ToTable("Agents_Instances");
                });

            // No relationship to Permission is declared anywhere in this model. Role keeps its
            // permissions in the PermissionsJson string instead, so nothing at the database level
            // ties those entries to these rows.
            modelBuilder.Entity("AlraLio.Domain.Auth.Entities.Permission", b =>
                {
                    b.Property<long>("Id");

                    b.Property<string>("Label")
                        .HasColumnName("Label")
                        .HasMaxLength(128);

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("Name")
                        .HasMaxLength(64)
                        .IsUnicode(false);

                    b.HasKey("Id");

                    b.ToTable("Authorization_Permissions");
                });

            // A role is a display name plus a JSON string of permissions. Users get roles through
            // the UserRole join table.
            modelBuilder.Entity("AlraLio.Domain.Auth.Entities.Role", b =>
                {
                    b.Property<long>("Id");

                    b.Property<string>("DisplayName")
                        .IsRequired()
                        .HasColumnName("DisplayName")
                        .HasMaxLength(128);

                    b.Property<string>("Permissions")
                        .HasColumnName("PermissionsJson");

                    b.HasKey("Id");

                    b.ToTable("Authorization_Roles");

                    // Seed rows need explicit key values. When the HasData values change,
                    // migrations insert, update or delete these rows, so Id 1 must stay fixed. The
                    // UserRole seed below refers to it. Permissions "[]" is an empty JSON array.
                    b.HasData(
                        new
                        {
                            Id = 1L,
                            DisplayName = "Acesso Root",
                            Permissions = "[]"
                        });
                });

            // Join table between users and roles. Both foreign keys cascade, so deleting either a
            // user or a role removes the link. No uniqueness is declared on the UserId and RoleId
            // pair, so the same pair can be stored twice.
            modelBuilder.Entity("AlraLio.Domain.Auth.Entities.UserRole", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("RoleId")
                        .HasColumnName("RoleId");

                    b.Property<long>("UserId")
                        .HasColumnName("UserId");

                    b.HasKey("Id");

                    b.HasIndex("RoleId");

                    b.HasIndex("UserId");

                    b.ToTable("Authorization_UserRoles");

                    // Links seed user 1 to seed role 1. Both foreign key values must match seeded
                    // principal keys, or applying the seed fails on the foreign key constraints.
                    b.HasData(
                        new
                        {
                            Id = 1002L,
                            RoleId = 1L,
                            UserId = 1L
                        });
                });

            // An execution environment, with a required work directory of up to 512 characters and
            // free-form settings in CustomJson. Schedules reference it with Restrict and
            // permission rows with Cascade, as set in the relationship section.
            modelBuilder.Entity("AlraLio.Domain.Environments.Entities.EnvironmentSettings", b =>
                {
                    b.Property<long>("Id");

                    b.Property<string>("Custom")
                        .HasColumnName("CustomJson");

                    b.Property<string>("DisplayName")
                        .IsRequired()
                        .HasColumnName("DisplayName")
                        .HasMaxLength(64);

                    b.Property<string>("WorkDirectory")
                        .IsRequired()
                        .HasColumnName("WorkDirectory")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("Environments_Environments");
                });

            // The root of the permissions hierarchy stored in Identity_UserGroupPermissions. A row
            // grants one user group CanDelete, CanModify and CanManagePermissions on one protected
            // entity. The discriminator picks which subtype's foreign key column names that
            // entity: ActivityHeaderId, EnvironmentId, PlaybackLogId, ScheduleId, ServerId,
            // TemplateId or TestCaseId. Rows cascade away with their group.
            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions", b =>
                {
                    b.Property<long>("Id");

                    b.Property<bool>("CanDelete")
                        .HasColumnName("CanDelete");

                    b.Property<bool>("CanManagePermissions")
                        .HasColumnName("CanManagePermissions");

                    b.Property<bool>("CanModify")
                        .HasColumnName("CanModify");

                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(24);

                    b.Property<long>("UserGroupId")
                        .HasColumnName("UserGroupId");

                    b.HasKey("Id");

                    b.HasIndex("UserGroupId");

                    b.ToTable("Identity_UserGroupPermissions");

                    b.HasDiscriminator<string>("Discriminator").HasValue("EntityUserGroupPermissions");
                });

            // Email is both required and an alternate key. The database therefore enforces one
            // user per address, and EF treats Email as a key value that cannot be changed on a
            // tracked entity.
            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.User", b =>
                {
                    b.Property<long>("Id");

                    b.Property<string>("DisplayName")
                        .IsRequired()
                        .HasColumnName("DisplayName")
                        .HasMaxLength(64);

                    b.Property<string>("Email")
                        .IsRequired()
                        .HasColumnName("Email")
                        .HasMaxLength(128);

                    b.HasKey("Id");

                    b.HasAlternateKey("Email");

                    b.ToTable("Identity_Users");

                    // Seed user 1 is the account that the UserRole and UserGroupMember seeds
                    // attach to the root role and the top group. Its Email occupies a slot in the
                    // alternate key, so no other user can register with the same value.
                    b.HasData(
                        new
                        {
                            Id = 1L,
                            DisplayName = "Root (Administrador geral)",
                            Email = "admin@company.example"
                        });
                });

            // User groups form a tree. ParentId is nullable, so top groups have no parent. RootId
            // is required and points at the top of the tree. RootBranchId is nullable and named
            // without an explicit column. All three self-references use Restrict. Hid is a
            // required byte array of up to 128 bytes, and MailsAddresses is stored in
            // MailAddressesJson as non-Unicode text of up to 2048 characters.
            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.UserGroup", b =>
                {
                    b.Property<long>("Id");

                    b.Property<DateTime?>("DeletedAt");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnName("Description")
                        .HasMaxLength(256);

                    b.Property<string>("DisplayName")
                        .IsRequired()
                        .HasColumnName("DisplayName")
                        .HasMaxLength(64);

                    b.Property<byte[]>("Hid")
                        .IsRequired()
                        .HasColumnName("Hid")
                        .HasMaxLength(128);

                    b.Property<string>("MailsAddresses")
                        .HasColumnName("MailAddressesJson")
                        .HasMaxLength(2048)
                        .IsUnicode(false);

                    b.Property<long?>("ParentId")
                        .HasColumnName("ParentId");

                    b.Property<long?>("RootBranchId");

                    b.Property<long>("RootId")
                        .HasColumnName("RootId");

                    b.HasKey("Id");

                    b.HasIndex("DeletedAt");

                    b.HasIndex("ParentId");

                    b.HasIndex("RootBranchId");

                    b.HasIndex("RootId");

                    b.ToTable("Identity_Groups");

                    // The seed group has Id 1 and RootId 1, so it is its own root and has no
                    // ParentId. The UserGroupMember seed adds user 1 to it. MailsAddresses "[]" is
                    // an empty JSON array.
                    b.HasData(
                        new
                        {
                            Id = 1L,
                            Description = "Grupo geral do sistema, tudo vinculado a este grupo é público",
                            DisplayName = "Todos (público)",
                            Hid = new byte[] { 1, 0, 0, 0, 0, 0, 0, 0 },
                            MailsAddresses = "[]",
                            RootId = 1L
                        });
                });

            // Membership of a user in a group, with an int Roles value stored per membership. The
            // unique index on the group and user pair means a user joins a given group only once.
            // The separate UserId index serves lookups from the user side.
            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.UserGroupMember", b =>
                {
                    b.Property<long>("Id");

                    b.Property<int>("Roles")
                        .HasColumnName("Roles");

                    b.Property<long>("UserGroupId")
                        .HasColumnName("UserGroupId");

                    b.Property<long>("UserId")
                        .HasColumnName("UserId");

                    b.HasKey("Id");

                    b.HasIndex("UserId");

                    b.HasIndex("UserGroupId", "UserId")
                        .IsUnique();

                    b.ToTable("Identity_UserGroupMember");

                    // Places seed user 1 in seed group 1 with Roles set to 1. Its key, 1001,
                    // differs from the UserRole seed's 1002 but lives in a different table.
                    b.HasData(
                        new
                        {
                            Id = 1001L,
                            Roles = 1,
                            UserGroupId = 1L,
                            UserId = 1L
                        });
                });

            // A request to run an activity. ActivitySerial is required non-Unicode text without a
            // length limit, ServerName is varchar(128) and Status is an int. UserId is optional
            // and has no OnDelete, so EF Core's default for an optional relationship applies.
            // Playback logs may point back at a request through ExecutionRequestId.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ExecutionRequest", b =>
                {
                    b.Property<long>("Id");

                    b.Property<string>("ActivitySerial")
                        .IsRequired()
                        .HasColumnName("ActivitySerial")
                        .IsUnicode(false);

                    b.Property<string>("BackgroundJobId");

                    b.Property<string>("Environment")
                        .HasColumnName("EnvironmentJson");

                    b.Property<string>("Parameters")
                        .HasColumnName("ParametersJson");

                    b.Property<string>("ServerName")
                        .IsRequired()
                        .HasColumnName("ServerName")
                        .HasMaxLength(128)
                        .IsUnicode(false);

                    b.Property<int>("Status")
                        .HasColumnName("Status");

                    b.Property<long?>("UserId")
                        .HasColumnName("UserId");

                    b.HasKey("Id");

                    b.HasIndex("UserId");

                    b.ToTable("Playback_ExecutionRequests");
                });

            // Playback logs form a tree like user groups: ParentId is nullable, RootId is
            // required, and both self-references are Restrict. Each log references the Activity it
            // ran, which cascades, and optionally an ExecutionRequest. Status and Tests are owned
            // types kept in extra columns of this table. Result and ServerName are required and
            // unbounded.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLog", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityId")
                        .HasColumnName("ActivityId");

                    b.Property<string>("Environment")
                        .HasColumnName("EnvironmentJson");

                    b.Property<long?>("ExecutionRequestId")
                        .HasColumnName("ExecutionRequestId");

                    // Hid is required and limited to 128 bytes. It is the same shape as
                    // UserGroup's Hid column, with no index declared on it.
                    b.Property<byte[]>("Hid")
                        .IsRequired()
                        .HasColumnName("Hid")
                        .HasMaxLength(128);

                    b.Property<string>("Parameters")
                        .HasColumnName("ParametersJson");

                    b.Property<long?>("ParentId")
                        .HasColumnName("ParentId");

                    b.Property<string>("Result")
                        .IsRequired()
                        .HasColumnName("Result");

                    b.Property<long>("RootId")
                        .HasColumnName("RootId");

                    b.Property<string>("ServerName")
                        .IsRequired()
                        .HasColumnName("ServerName");

                    b.HasKey("Id");

                    b.HasIndex("ActivityId");

                    b.HasIndex("ExecutionRequestId");

                    b.HasIndex("ParentId");

                    b.HasIndex("RootId");

                    b.ToTable("Playback_Logs");
                });

            // Schedule's own scalar columns. The ActivePeriod owned type, declared in the
            // relationship section, adds the ActivePeriod_StartAt and ActivePeriod_EndAt columns
            // that Up creates. Description, DisplayName and Version are non-Unicode. ExecutionMode
            // and NotificationCondition are stored as ints.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.Schedule", b =>
                {
                    b.Property<long>("Id");

                    b.Property<DateTime?>("DeletedAt")
                        .HasColumnName("DeletedAt")
                        .IsUnicode(false);

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnName("Description")
                        .HasMaxLength(4096)
                        .IsUnicode(false);

                    b.Property<string>("DisplayName")
                        .IsRequired()
                        .HasColumnName("DisplayName")
                        .HasMaxLength(512)
                        .IsUnicode(false);

                    b.Property<int>("ExecutionMode")
                        .HasColumnName("ExecutionMode");

                    b.Property<bool>("IsEnabled")
                        .HasColumnName("IsEnabled");

                    b.Property<int>("NotificationCondition")
                        .HasColumnName("NotificationCondition");

                    b.Property<string>("Version")
                        .IsRequired()
                        .HasColumnName("Version")
                        .HasMaxLength(16)
                        .IsUnicode(false);

                    b.HasKey("Id");

                    b.HasIndex("DeletedAt");

                    b.ToTable("Schedules_Schedules");
                });

            // Lists the activities a schedule runs, in SortKey order. The alternate key on
            // ScheduleId, ActivityId and SortKey allows the same activity twice at different
            // positions: (2, 9, 0) and (2, 9, 1) both fit, but (2, 9, 0) cannot be stored twice.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleActivity", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityId")
                        .HasColumnName("ActivityId");

                    b.Property<long>("ScheduleId")
                        .HasColumnName("ScheduleId");

                    b.Property<int>("SortKey")
                        .HasColumnName("SortKey");

                    b.HasKey("Id");

                    // Because these three columns form an alternate key rather than a plain unique
                    // index, EF refuses to change their values on a tracked entity. Reordering
                    // therefore means removing and re-adding rows, not editing SortKey.
                    b.HasAlternateKey("ScheduleId", "ActivityId", "SortKey");

                    b.HasIndex("ActivityId");

                    b.ToTable("Schedules_Activities");
                });

            // Pairs a schedule with an environment and records the server name to use for that
            // pair. The alternate key allows one row per schedule and environment pair. Both
            // foreign keys are Restrict, so these rows must be removed before either the schedule
            // or the environment can be deleted.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleExecutionEnvironment", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("EnvironmentId")
                        .HasColumnName("EnvironmentId");

                    b.Property<long>("ScheduleId")
                        .HasColumnName("ScheduleId");

                    b.Property<string>("ServerName")
                        .IsRequired()
                        .HasColumnName("ServerName")
                        .HasMaxLength(128)
                        .IsUnicode(false);

                    b.HasKey("Id");

                    b.HasAlternateKey("ScheduleId", "EnvironmentId");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("Schedules_Execution_Environments");
                });

            // Table-per-hierarchy root for schedule notification targets in
            // Schedules_Notifications. The mail address, user group and user subtypes each add one
            // column. Every row belongs to one schedule and cascades away with it.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleNotification", b =>
                {
                    b.Property<long>("Id");

                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(24);

                    b.Property<long>("ScheduleId")
                        .HasColumnName("ScheduleId");

                    b.HasKey("Id");

                    b.HasIndex("ScheduleId");

                    b.ToTable("Schedules_Notifications");

                    b.HasDiscriminator<string>("Discriminator").HasValue("ScheduleNotification");
                });

            // Table-per-hierarchy root for schedule triggers in Schedules_Triggers, with daily,
            // once and weekly subtypes declared below. BackgroundJobId is non-Unicode text without
            // a length limit, and there is no index on it.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleTrigger", b =>
                {
                    b.Property<long>("Id");

                    b.Property<string>("BackgroundJobId")
                        .HasColumnName("BackgroundJobId")
                        .IsUnicode(false);

                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(24);

                    b.Property<long>("ScheduleId")
                        .HasColumnName("ScheduleId");

                    b.HasKey("Id");

                    b.HasIndex("ScheduleId");

                    b.ToTable("Schedules_Triggers");

                    b.HasDiscriminator<string>("Discriminator").HasValue("ScheduleTrigger");
                });

            // A server has a required Name of up to 64 characters and an optional description. No
            // unique index is declared on Name, so two servers can share it.
            modelBuilder.Entity("AlraLio.Domain.Servers.Entities.Server", b =>
                {
                    b.Property<long>("Id");

                    b.Property<string>("Description")
                        .HasColumnName("Description")
                        .HasMaxLength(512);

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("Name")
                        .HasMaxLength(64);

                    b.HasKey("Id");

                    b.ToTable("Servers_Servers");
                });

            // Tag names are required and at most 64 characters. As with servers, nothing makes
            // them unique.
            modelBuilder.Entity("AlraLio.Domain.Tags.Entities.Tag", b =>
                {
                    b.Property<long>("Id");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("Name")
                        .HasMaxLength(64);

                    b.HasKey("Id");

                    b.ToTable("Tags_Tags");
                });

            // A template stores its payload in DataJson, together with a required 32-character
            // TypeHash and a display name. Tags and permissions attach to it through the tables
            // below.
            modelBuilder.Entity("AlraLio.Domain.Templates.Entities.Template", b =>
                {
                    b.Property<long>("Id");

                    b.Property<string>("Data")
                        .HasColumnName("DataJson");

                    b.Property<string>("DisplayName")
                        .IsRequired()
                        .HasColumnName("DisplayName")
                        .HasMaxLength(64);

                    b.Property<string>("TypeHash")
                        .IsRequired()
                        .HasColumnName("TypeHash")
                        .HasMaxLength(32);

                    b.HasKey("Id");

                    b.ToTable("Templates_Templates");
                });

            // Join table between templates and tags, with one index on each foreign key. Unlike
            // ActivityTag, it has no unique index on the pair, so the same tag can be linked to a
            // template more than once.
            modelBuilder.Entity("AlraLio.Domain.Templates.Entities.TemplateTag", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("TagId")
                        .HasColumnName("TagId");

                    b.Property<long>("TemplateId")
                        .HasColumnName("TemplateId");

                    b.HasKey("Id");

                    b.HasIndex("TagId");

                    b.HasIndex("TemplateId");

                    b.ToTable("Templates_Tags");
                });

            // A test case may be attached to one activity header, or to none, since
            // ActivityHeaderId is nullable. Criticality is stored as a required string of up to 32
            // characters, not as a number.
            modelBuilder.Entity("AlraLio.Domain.TestCases.Entities.TestCase", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long?>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    b.Property<string>("Criticality")
                        .IsRequired()
                        .HasColumnName("Criticality")
                        .HasMaxLength(32);

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnName("Description")
                        .HasMaxLength(512);

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("Name")
                        .HasMaxLength(256);

                    b.Property<string>("PreConditions")
                        .IsRequired()
                        .HasColumnName("PreConditions")
                        .HasMaxLength(1024);

                    b.Property<string>("Result")
                        .IsRequired()
                        .HasColumnName("Result")
                        .HasMaxLength(1024);

                    b.HasKey("Id");

                    // This index is what makes the WithOne("TestCase") relationship below
                    // one-to-one. A header can have at most one test case. Because the filter
                    // limits the index to rows with a header, any number of test cases with a NULL
                    // header are allowed.
                    b.HasIndex("ActivityHeaderId")
                        .IsUnique()
                        .HasFilter("[ActivityHeaderId] IS NOT NULL");

                    b.ToTable("TestCases_TestCases");
                });

            // Steps belong to one test case and are ordered by Order. No uniqueness is declared on
            // TestCaseId and Order, so two steps may share a position.
            modelBuilder.Entity("AlraLio.Domain.TestCases.Entities.TestCaseStep", b =>
                {
                    b.Property<long>("Id");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnName("Description")
                        .HasMaxLength(1024);

                    b.Property<int>("Order")
                        .HasColumnName("Order");

                    b.Property<long>("TestCaseId")
                        .HasColumnName("TestCaseId");

                    b.HasKey("Id");

                    b.HasIndex("TestCaseId");

                    b.ToTable("TestCases_TestCaseSteps");
                });

            // CodeActivity adds no columns of its own. It serves as the base for
            // CSharpCodeActivity, which makes this hierarchy three levels deep in the same table.
            modelBuilder.Entity("AlraLio.Domain.Activities.Code.Entities.CodeActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.HasDiscriminator().HasValue("CodeActivity");
                });

            // CollectionActivity adds no columns. Its items live in
            // Activities_Grouping_CollectionItems and reach it through the Items navigation.
            modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.CollectionActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.HasDiscriminator().HasValue("Grouping.Collection");
                });

            // FilterActivity's columns come from its owned FilterParameters, declared in the
            // relationship section, not from properties here.
            modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.FilterActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.HasDiscriminator().HasValue("Grouping.Filter");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestsActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // On insert, EF omits this column when OnRequestFail holds 0, the CLR default
                    // for int, and the database default stores 1. Any nonzero value is written as
                    // given. So an HTTP activity saved with 0 reads back as 1.
                    b.Property<int>("OnRequestFail")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Http_HttpRequestsActivity_OnRequestFail")
                        .HasDefaultValue(1);

                    b.HasDiscriminator().HasValue("Http.Requests");
                });

            // Left and right directory paths map to IO_Path1 and IO_Path2, the same columns
            // FileCompareActivity uses for its file paths. Sibling types in one hierarchy may
            // share a column only when the type and facets agree. Both mappings here are required
            // strings of 260 characters, so changing one side's length means changing the other.
            modelBuilder.Entity("AlraLio.Domain.Activities.IO.Entities.DirectoryCompareActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<string>("FileSearchPattern")
                        .HasColumnName("IO_DirectoryCompare_FileSearchPattern")
                        .HasMaxLength(32);

                    b.Property<string>("LeftDirectoryPath")
                        .IsRequired()
                        .HasColumnName("IO_Path1")
                        .HasMaxLength(260);

                    b.Property<string>("RightDirectoryPath")
                        .IsRequired()
                        .HasColumnName("IO_Path2")
                        .HasMaxLength(260);

                    // Defaults to false, the same as the CLR default for bool, so the stored value
                    // is false whether or not the property was set.
                    b.Property<bool>("WithSubDirectories")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("IO_DirectoryCompare_WithSubDirectories")
                        .HasDefaultValue(false);

                    b.HasDiscriminator().HasValue("IO.DirectoryCompare");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.IO.Entities.FileCompareActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<string>("LeftFilePath")
                        .IsRequired()
                        .HasColumnName("IO_Path1")
                        .HasMaxLength(260);

                    b.Property<string>("RightFilePath")
                        .IsRequired()
                        .HasColumnName("IO_Path2")
                        .HasMaxLength(260);

                    b.HasDiscriminator().HasValue("IO.FileCompare");
                });

            // RootNodeUid is a plain Guid column here, not a foreign key; no relationship is
            // declared on it. Nodes, edges and resources reference this activity through ProjectId
            // and cascade away with it.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<bool>("FinalizeResourcesOnFinish")
                        .HasColumnName("Project_Graph_FinalizeResourcesOnFinish");

                    b.Property<Guid>("RootNodeUid")
                        .HasColumnName("Project_Graph_RootNodeUid");

                    b.HasDiscriminator().HasValue("Project.Graph");
                });

            // RdbActivity has its own discriminator value and is also the base of the restore and
            // script activities below, which inherit ConnectionString and Provider. Provider is an
            // int stored in a column named Rdb_DbType.
            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<string>("ConnectionString")
                        .HasColumnName("Rdb_ConnectionString")
                        .HasMaxLength(2048)
                        .IsUnicode(false);

                    b.Property<int>("Provider")
                        .HasColumnName("Rdb_DbType");

                    b.HasDiscriminator().HasValue("RdbActivity");
                });

            // Left, Right and FieldsToIgnore are JSON strings. FillLeftUsingContext has no
            // HasColumnName, so its column takes the property name.
            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbCompareActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<string>("FieldsToIgnore")
                        .HasColumnName("Rdb_Compare_FieldsToIgnoreJson");

                    b.Property<bool>("FillLeftUsingContext");

                    b.Property<string>("Left")
                        .HasColumnName("Rdb_Compare_LeftJson");

                    b.Property<string>("Right")
                        .HasColumnName("Rdb_Compare_RightJson");

                    b.HasDiscriminator().HasValue("Rdb.Compare");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Soap.Entities.SoapRequestsActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // Same default pattern as the HTTP activity: inserting 0 stores 1. These two
                    // sibling properties share a name but are mapped to separate columns, unlike
                    // the shared IO_Path columns.
                    b.Property<int>("OnRequestFail")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Soap_SoapRequestsActivity_OnRequestFail")
                        .HasDefaultValue(1);

                    // SOAP requests are kept as one JSON string on the activity row, while HTTP
                    // requests get their own table.
                    b.Property<string>("Requests")
                        .HasColumnName("Soap_Requests_RequestsJson");

                    b.HasDiscriminator().HasValue("Soap.Requests");
                });

            // The four timing and usage settings are each stored as a JSON string. The script's
            // individual steps are WinFormsAction rows that reach it through the Actions
            // navigation.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsScriptActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<string>("CpuUsageModifier")
                        .HasColumnName("WinForms_CpuUsageModifierJson");

                    b.Property<string>("MemoryUsageModifier")
                        .HasColumnName("WinForms_MemoryUsageMidifierJson");

                    b.Property<string>("TimeBetweenActionsTimeoutTimer")
                        .HasColumnName("WinForms_ActionsTimeoutTimerJson");

                    b.Property<string>("TimeBetweenWindowsTimeoutTimer")
                        .HasColumnName("WinForms_WindowsTimeoutTimerJson");

                    b.HasDiscriminator().HasValue("Winforms.Script");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceDependency", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship");

                    // Required exists only on dependency rows. Provider rows use Alias instead,
                    // and each subtype's column is empty on the other subtype's rows.
                    b.Property<bool>("Required")
                        .HasColumnName("Required");

                    b.HasDiscriminator().HasValue("Dependency");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceProvider", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship");

                    b.Property<string>("Alias")
                        .HasColumnName("Alias")
                        .HasMaxLength(64);

                    b.HasDiscriminator().HasValue("Provider");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction");

                    // WinFormsControlAction stores its target control as JSON and is the base of
                    // the left-click and set-text actions below, which add their own columns.
                    b.Property<string>("Control")
                        .HasColumnName("Control_ControlJson");

                    b.HasDiscriminator().HasValue("WinFormsControlAction");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsFormAction", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction");

                    // Form, message box and left-click actions all map their byte Behavior to the
                    // single column named Behavior. This works because all three use the same CLR
                    // type and no further facets.
                    b.Property<byte>("Behavior")
                        .HasColumnName("Behavior");

                    // TargetName is required for form actions and limited to 256 characters. It is
                    // stored in Form_TargetName.
                    b.Property<string>("TargetName")
                        .IsRequired()
                        .HasColumnName("Form_TargetName")
                        .HasMaxLength(256);

                    b.HasDiscriminator().HasValue("Form");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsMessageBoxAction", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction");

                    b.Property<byte>("Behavior")
                        .HasColumnName("Behavior");

                    b.Property<string>("MessageBox")
                        .HasColumnName("MessageBox_MessageBoxJson");

                    b.HasDiscriminator().HasValue("MessageBox");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsTimeoutAction", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction");

                    // The timeout action's Timeout maps to a column named Timeout in the actions
                    // table, separate from HttpRequestMessage's Timeout in its own table.
                    b.Property<int>("Timeout")
                        .HasColumnName("Timeout");

                    b.HasDiscriminator().HasValue("Timeout");
                });

            // The discriminator "Activity" here equals the one used by the Activity entity.
            // Discriminator values only need to be distinct within one hierarchy, and these two
            // hierarchies live in different tables. This subtype alone adds CanClone.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityUserGroupPermissions", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    b.Property<bool>("CanClone")
                        .HasColumnName("CanClone");

                    b.HasIndex("ActivityHeaderId");

                    b.HasDiscriminator().HasValue("Activity");
                });

            // This subtype adds one foreign key column and an index on it. Like the other
            // permission subtypes, it shares Identity_UserGroupPermissions, and its column stays
            // empty on rows of the other subtypes.
            modelBuilder.Entity("AlraLio.Domain.Environments.Entities.EnvironmentUserGroupPermissions", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b.Property<long>("EnvironmentId")
                        .HasColumnName("EnvironmentId");

                    b.HasIndex("EnvironmentId");

                    b.HasDiscriminator().HasValue("Environment");
                });

            // Grants a group rights on one playback log through PlaybackLogId. The rows cascade
            // away when that log is deleted.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLogUserGroupPermissions", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b.Property<long>("PlaybackLogId")
                        .HasColumnName("PlaybackLogId");

                    b.HasIndex("PlaybackLogId");

                    b.HasDiscriminator().HasValue("PlaybackLog");
                });

            // Grants a group rights on one schedule through ScheduleId, in the same table as the
            // other permission subtypes.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserGroupPermissions", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b.Property<long>("ScheduleId")
                        .HasColumnName("ScheduleId");

                    b.HasIndex("ScheduleId");

                    b.HasDiscriminator().HasValue("Schedule");
                });

            // Grants a group rights on one server through ServerId. Rows are removed by cascade
            // when the server goes.
            modelBuilder.Entity("AlraLio.Domain.Servers.Entities.ServerUserGroupPermissions", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b.Property<long>("ServerId")
                        .HasColumnName("ServerId");

                    b.HasIndex("ServerId");

                    b.HasDiscriminator().HasValue("Server");
                });

            // Grants a group rights on one template through TemplateId, which is indexed like the
            // other permission subtypes' foreign keys.
            modelBuilder.Entity("AlraLio.Domain.Templates.Entities.TemplateUserGroupPermissions", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b.Property<long>("TemplateId")
                        .HasColumnName("TemplateId");

                    b.HasIndex("TemplateId");

                    // This subtype stays in the shared permissions table, like the other
                    // permission subtypes.
                    b.ToTable("Identity_UserGroupPermissions");

                    b.HasDiscriminator().HasValue("Template");
                });

            // Grants a group rights on one test case through TestCaseId. Rows cascade away with
            // that test case.
            modelBuilder.Entity("AlraLio.Domain.TestCases.Entities.TestCaseUserGroupPermissions", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b.Property<long>("TestCaseId")
                        .HasColumnName("TestCaseId");

                    b.HasIndex("TestCaseId");

                    b.HasDiscriminator().HasValue("TestCase");
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleMailAddressNotification", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleNotification");

                    // MailAddress is optional and has no length limit. It is the target address
                    // for rows with discriminator "MailAddress".
                    b.Property<string>("MailAddress")
                        .HasColumnName("MailAddress");

                    b.HasDiscriminator().HasValue("MailAddress");
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserGroupNotification", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleNotification");

                    // Points a notification at a whole user group. The cascade declared below
                    // removes it when the group is deleted.
                    b.Property<long>("UserGroupId")
                        .HasColumnName("UserGroupId");

                    b.HasIndex("UserGroupId");

                    b.HasDiscriminator().HasValue("UserGroup");
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserNotification", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleNotification");

                    // Points a notification at a single user. It is indexed, and it cascades with
                    // that user.
                    b.Property<long>("UserId")
                        .HasColumnName("UserId");

                    b.HasIndex("UserId");

                    b.HasDiscriminator().HasValue("User");
                });

            // Three trigger subtypes each have a property named When. Daily uses a TimeSpan in a
            // column named When, Once uses a DateTime in ScheduleOnceTrigger_When, and Weekly uses
            // a TimeSpan in ScheduleWeeklyTrigger_When. They get separate columns because their
            // names were set apart, and in the Once case the types differ too. The Daily trigger's
            // Interval is an int.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleDailyTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleTrigger");

                    b.Property<int>("Interval");

                    b.Property<TimeSpan>("When");

                    b.HasDiscriminator().HasValue("ScheduleDailyTrigger");
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleOnceTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleTrigger");

                    b.Property<DateTime>("When")
                        .HasColumnName("ScheduleOnceTrigger_When");

                    b.HasDiscriminator().HasValue("ScheduleOnceTrigger");
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleWeeklyTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleTrigger");

                    // DaysOfWeek is a required string without a length limit. It is required only
                    // for weekly trigger rows, and other trigger rows leave it empty.
                    b.Property<string>("DaysOfWeek")
                        .IsRequired();

                    b.Property<TimeSpan>("When")
                        .HasColumnName("ScheduleWeeklyTrigger_When");

                    b.HasDiscriminator().HasValue("ScheduleWeeklyTrigger");
                });

            // Its base is CodeActivity rather than Activity, so the row carries both discriminator
            // lineages' columns in Activities_Activities. The script text is stored in
            // CSharpCode_ScriptJson.
            modelBuilder.Entity("AlraLio.Domain.Activities.CSharpCode.Entities.CSharpCodeActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Code.Entities.CodeActivity");

                    b.Property<string>("Script")
                        .HasColumnName("CSharpCode_ScriptJson");

                    b.HasDiscriminator().HasValue("Code.C#");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbRestoreActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity");

                    // BackupFilePath is required non-Unicode text of up to 260 characters.
                    // DatabaseName is optional and limited to 64.
                    b.Property<string>("BackupFilePath")
                        .IsRequired()
                        .HasColumnName("Rdb_Restore_BackupFilePath")
                        .HasMaxLength(260)
                        .IsUnicode(false);

                    b.Property<string>("DatabaseName")
                        .HasColumnName("Rdb_Restore_DatabaseName")
                        .HasMaxLength(64)
                        .IsUnicode(false);

                    b.HasDiscriminator().HasValue("Rdb.Restore");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbScriptActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity");

                    // An int controlling behaviour when a script affects zero or fewer rows,
                    // alongside a required, unbounded Script and a flag for using the context
                    // connection.
                    b.Property<int>("OnZeroOrLessAffectedRowsBehavior")
                        .HasColumnName("Rdb_Script_OnZeroOrLessAffectedRowsBehavior");

                    b.Property<string>("Script")
                        .IsRequired()
                        .HasColumnName("Rdb_Script_Script");

                    b.Property<bool>("UseContextConnection")
                        .HasColumnName("Rdb_Script_UseContextConnection");

                    b.HasDiscriminator().HasValue("Rdb.Script");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsLeftClicksAction", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction");

                    // Maps to the same Behavior column as the form and message box actions, even
                    // though its base type is WinFormsControlAction.
                    b.Property<byte>("Behavior")
                        .HasColumnName("Behavior");

                    b.HasDiscriminator().HasValue("LeftClicks");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsSetTextAction", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction");

                    // SetText's Text is optional and capped at 2048 characters, in column
                    // SetText_Text.
                    b.Property<string>("Text")
                        .HasColumnName("SetText_Text")
                        .HasMaxLength(2048);

                    b.HasDiscriminator().HasValue("SetText");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
                {
                    // Restrict means a header with any remaining activity version cannot be
                    // deleted. Versions must be removed first. This contrasts with ratings and
                    // tags, which cascade.
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Versions")
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // Each of the three history references cascades. Deleting a header, one activity or
            // the authoring user therefore deletes the history rows pointing at it.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityHistory", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany()
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                        .WithMany()
                        .HasForeignKey("ActivityId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Identity.Entities.User", "Author")
                        .WithMany()
                        .HasForeignKey("AuthorId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityRating", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Ratings")
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResource", b =>
                {
                    // No OnDelete is given for this optional reference, so EF Core's default for
                    // an optional relationship applies to resources whose header is deleted.
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Resources")
                        .HasForeignKey("ActivityHeaderId");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                        .WithMany("CustomResources")
                        .HasForeignKey("ActivityId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityResource", "ActivityResource")
                        .WithMany()
                        .HasForeignKey("ActivityResourceId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityTag", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Tags")
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Tags.Entities.Tag", "Tag")
                        .WithMany()
                        .HasForeignKey("TagId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Restrict on Activity means an activity listed in any collection cannot be deleted.
            // Cascade on Collection means deleting the collection activity removes all its items.
            modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.CollectionItem", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                        .WithMany()
                        .HasForeignKey("ActivityId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Activities.Grouping.Entities.CollectionActivity", "Collection")
                        .WithMany("Items")
                        .HasForeignKey("CollectionId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Http.Entities.HttpRequestsActivity", "Activity")
                        .WithMany("Requests")
                        .HasForeignKey("ActivityId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // HttpRequestBody is owned and shares the request's table. Its key
                    // HttpRequestMessageId is also the foreign key to the owning request, so the
                    // body lives in the same row, in columns Body_Content and Body_MediaType.
                    b.OwnsOne("AlraLio.Domain.Activities.Http.ValueObjects.HttpRequestBody", "Body", b1 =>
                        {
                            b1.Property<long>("HttpRequestMessageId");

                            b1.Property<string>("Content")
                                .HasColumnName("Body_Content");

                            b1.Property<string>("MediaType")
                                .HasColumnName("Body_MediaType")
                                .HasMaxLength(64);

                            b1.HasKey("HttpRequestMessageId");

                            b1.ToTable("Activities_Http_HttpRequestMessages");

                            b1.HasOne("AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage")
                                .WithOne("Body")
                                .HasForeignKey("AlraLio.Domain.Activities.Http.ValueObjects.HttpRequestBody", "HttpRequestMessageId")
                                .OnDelete(DeleteBehavior.Cascade);
                        });
                });

            // The project reference cascades, while both node references are Restrict: a node
            // cannot be deleted while an edge touches it. SourceNode's inverse collection is
            // TargetEdges and TargetNode's is SourceEdges, which is the mapping EF uses when
            // loading those navigations.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectEdge", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "Project")
                        .WithMany("Edges")
                        .HasForeignKey("ProjectId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "SourceNode")
                        .WithMany("TargetEdges")
                        .HasForeignKey("SourceNodeUid")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "TargetNode")
                        .WithMany("SourceEdges")
                        .HasForeignKey("TargetNodeUid")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // The activity a node runs is protected by Restrict, while deleting the project
            // removes its nodes through the cascade.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                        .WithMany()
                        .HasForeignKey("ActivityId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "Project")
                        .WithMany("Nodes")
                        .HasForeignKey("ProjectId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // A project resource cascades with its project but blocks deletion of either its
            // consumer or its provider node.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectResource", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "ConsumerNode")
                        .WithMany("ConsumeResources")
                        .HasForeignKey("ConsumerNodeUid")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "Project")
                        .WithMany("Resources")
                        .HasForeignKey("ProjectId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "ProviderNode")
                        .WithMany("ProvideResources")
                        .HasForeignKey("ProviderNodeUid")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // Actions cascade with their script, so deleting a WinFormsScriptActivity deletes
            // every action in it.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.WinForms.Entities.WinFormsScriptActivity", "WinFormsScriptActivity")
                        .WithMany("Actions")
                        .HasForeignKey("WinFormsScriptActivityId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a role or a user removes their UserRole rows. The User side exposes them as
            // the Roles navigation.
            modelBuilder.Entity("AlraLio.Domain.Auth.Entities.UserRole", b =>
                {
                    b.HasOne("AlraLio.Domain.Auth.Entities.Role", "Role")
                        .WithMany()
                        .HasForeignKey("RoleId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                        .WithMany("Roles")
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Declared once on the root type, so every permission subtype row cascades away when
            // its user group is deleted.
            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup")
                        .WithMany()
                        .HasForeignKey("UserGroupId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // All three self-references are Restrict. A group cannot be deleted while another
            // group names it as parent, branch root or root, so a tree must be removed from its
            // leaves upward.
            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.UserGroup", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "Parent")
                        .WithMany("Children")
                        .HasForeignKey("ParentId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "RootBranch")
                        .WithMany()
                        .HasForeignKey("RootBranchId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "Root")
                        .WithMany()
                        .HasForeignKey("RootId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // Membership rows cascade from both sides: deleting a group or a user drops the
            // matching memberships.
            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.UserGroupMember", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup")
                        .WithMany("Members")
                        .HasForeignKey("UserGroupId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                        .WithMany("UserGroupMembership")
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ExecutionRequest", b =>
                {
                    // Optional reference without OnDelete. EF Core's default for an optional
                    // relationship decides what happens to requests when their user is deleted.
                    b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId");
                });

            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLog", b =>
                {
                    // Deleting an activity cascades to the logs that ran it, while the Parent and
                    // Root self-references below are Restrict.
                    b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                        .WithMany()
                        .HasForeignKey("ActivityId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Playback.Entities.ExecutionRequest", "ExecutionRequest")
                        .WithMany()
                        .HasForeignKey("ExecutionRequestId");

                    b.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog", "Parent")
                        .WithMany("Children")
                        .HasForeignKey("ParentId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog", "Root")
                        .WithMany()
                        .HasForeignKey("RootId")
                        .OnDelete(DeleteBehavior.Restrict);

                    // PlaybackLogStatus is owned and stored in Playback_Logs on the owner's row.
                    // PlaybackLogId is both its key and its foreign key, and its properties map to
                    // the Status_ columns.
                    b.OwnsOne("AlraLio.Domain.Playback.ValueObjects.PlaybackLogStatus", "Status", b1 =>
                        {
                            b1.Property<long>("PlaybackLogId");

                            b1.Property<string>("Alerts")
                                .HasColumnName("Status_AlertsJson");

                            b1.Property<int>("CurrentStatus")
                                .HasColumnName("Status_CurrentStatus");

                            b1.Property<int>("CurrentStep")
                                .HasColumnName("Status_CurrentStep");

                            b1.Property<string>("Stages")
                                .HasColumnName("Status_StagesJson");

                            b1.Property<int>("TotalSteps")
                                .HasColumnName("Status_TotalSteps");

                            b1.HasKey("PlaybackLogId");

                            b1.ToTable("Playback_Logs");

                            b1.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog")
                                .WithOne("Status")
                                .HasForeignKey("AlraLio.Domain.Playback.ValueObjects.PlaybackLogStatus", "PlaybackLogId")
                                .OnDelete(DeleteBehavior.Cascade);
                        });

                    // PlaybackLogTests follows the same pattern as Status: same table, same key,
                    // with its items and result in the Tests_ columns.
                    b.OwnsOne("AlraLio.Domain.Playback.ValueObjects.PlaybackLogTests", "Tests", b1 =>
                        {
                            b1.Property<long>("PlaybackLogId");

                            b1.Property<string>("Items")
                                .HasColumnName("Tests_ItemsJson");

                            b1.Property<string>("Result")
                                .HasColumnName("Tests_Result");

                            b1.HasKey("PlaybackLogId");

                            b1.ToTable("Playback_Logs");

                            b1.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog")
                                .WithOne("Tests")
                                .HasForeignKey("AlraLio.Domain.Playback.ValueObjects.PlaybackLogTests", "PlaybackLogId")
                                .OnDelete(DeleteBehavior.Cascade);
                        });
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.Schedule", b =>
                {
                    // This is the model change that Up puts into the database.
                    // ScheduleActivePeriod is owned by Schedule and stored in Schedules_Schedules.
                    // ScheduleId is both its key and its foreign key, so the period lives on the
                    // schedule's own row. StartAt is a required DateTime and EndAt a DateTime?,
                    // matching the NOT NULL and nullable columns Up adds under the ActivePeriod_
                    // names.
                    b.OwnsOne("AlraLio.Domain.Schedules.ValueObjects.ScheduleActivePeriod", "ActivePeriod", b1 =>
                        {
                            b1.Property<long>("ScheduleId");

                            b1.Property<DateTime?>("EndAt");

                            b1.Property<DateTime>("StartAt");

                            b1.HasKey("ScheduleId");

                            b1.ToTable("Schedules_Schedules");

                            b1.HasOne("AlraLio.Domain.Schedules.Entities.Schedule")
                                .WithOne("ActivePeriod")
                                .HasForeignKey("AlraLio.Domain.Schedules.ValueObjects.ScheduleActivePeriod", "ScheduleId")
                                .OnDelete(DeleteBehavior.Cascade);
                        });
                });

            // Both references cascade, so deleting either the schedule or the activity removes the
            // ScheduleActivity rows that link them.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleActivity", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                        .WithMany()
                        .HasForeignKey("ActivityId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany("Activities")
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Both sides are Restrict, so execution environment rows must be deleted before their
            // schedule or environment can be.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleExecutionEnvironment", b =>
                {
                    b.HasOne("AlraLio.Domain.Environments.Entities.EnvironmentSettings", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany("ExecutionEnvironments")
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // Notification targets of every subtype cascade away with their schedule.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleNotification", b =>
                {
                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany("NotificationTargets")
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Triggers of every subtype cascade with their schedule through this single
            // declaration on the root type.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleTrigger", b =>
                {
                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany("Triggers")
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting either a tag or a template removes the TemplateTag rows that link them.
            modelBuilder.Entity("AlraLio.Domain.Templates.Entities.TemplateTag", b =>
                {
                    b.HasOne("AlraLio.Domain.Tags.Entities.Tag", "Tag")
                        .WithMany()
                        .HasForeignKey("TagId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Templates.Entities.Template", "Template")
                        .WithMany("Tags")
                        .HasForeignKey("TemplateId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.TestCases.Entities.TestCase", b =>
                {
                    // One-to-one from header to test case, backed by the filtered unique index on
                    // ActivityHeaderId. Restrict means a header that still has a test case cannot
                    // be deleted.
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithOne("TestCase")
                        .HasForeignKey("AlraLio.Domain.TestCases.Entities.TestCase", "ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            modelBuilder.Entity("AlraLio.Domain.TestCases.Entities.TestCaseStep", b =>
                {
                    // Steps cascade with their test case through the Steps navigation.
                    b.HasOne("AlraLio.Domain.TestCases.Entities.TestCase", "TestCase")
                        .WithMany("Steps")
                        .HasForeignKey("TestCaseId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.FilterActivity", b =>
                {
                    // FilterParameters is owned by FilterActivity, a derived type, so its five
                    // JSON columns sit in Activities_Activities next to the other activity
                    // columns. FilterActivityId is its key and its foreign key to the owning row.
                    b.OwnsOne("AlraLio.Domain.Activities.Grouping.ValueObjects.FilterParameters", "Parameters", b1 =>
                        {
                            b1.Property<long>("FilterActivityId");

                            b1.Property<string>("DisplayNameIn")
                                .HasColumnName("Grouping_Filter_DisplayNameInJson");

                            b1.Property<string>("IdIn")
                                .HasColumnName("Grouping_Filter_IdInJson");

                            b1.Property<string>("IdNotIn")
                                .HasColumnName("Grouping_Filter_IdNotInJson");

                            b1.Property<string>("TagIdIn")
                                .HasColumnName("Grouping_Filter_TagIdInJson");

                            b1.Property<string>("TypeIn")
                                .HasColumnName("Grouping_Filter_TypeInJson");

                            b1.HasKey("FilterActivityId");

                            b1.ToTable("Activities_Activities");

                            b1.HasOne("AlraLio.Domain.Activities.Grouping.Entities.FilterActivity")
                                .WithOne("Parameters")
                                .HasForeignKey("AlraLio.Domain.Activities.Grouping.ValueObjects.FilterParameters", "FilterActivityId")
                                .OnDelete(DeleteBehavior.Cascade);
                        });
                });

            // Each permission subtype's foreign key cascades from the entity it protects. Deleting
            // a header, environment, playback log, schedule, server, template or test case
            // therefore deletes the group permissions attached to it.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Environments.Entities.EnvironmentUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Environments.Entities.EnvironmentSettings", "Environment")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLogUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog", "PlaybackLog")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("PlaybackLogId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Servers.Entities.ServerUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Servers.Entities.Server", "Server")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Templates.Entities.TemplateUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Templates.Entities.Template", "Template")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("TemplateId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.TestCases.Entities.TestCaseUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.TestCases.Entities.TestCase", "TestCase")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("TestCaseId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // A user group notification is deleted together with the group it targets.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserGroupNotification", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup")
                        .WithMany()
                        .HasForeignKey("UserGroupId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // A user notification is deleted together with the user it targets. This closes the
            // list of relationships in the model.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserNotification", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
        }
    }
}
