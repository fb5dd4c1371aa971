/*
 * Makes a test case's link to an activity header optional in SQL Server, and records the whole
 * model as it stands after that change. Up drops the unique index on
 * TestCases_TestCases.ActivityHeaderId, makes the column nullable, then rebuilds the index as
 * unique over non-null values only. Down runs the same three steps in the same order, back to a
 * required column with a plain unique index. The index is dropped first and rebuilt last because
 * SQL Server will not alter a column that an index depends on. BuildTargetModel does not touch the
 * database; it describes the entities, columns, keys, indexes and relationships the context has
 * once Up has run.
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
    /// The DbContext attribute ties this migration to SqlServerAlraLioDbContext, so the migration
    /// tools only pick it up for that context. The Migration attribute's id is the value written to
    /// the migrations history table once Up has run. Pending migrations are applied in order of
    /// this id, so its numeric prefix decides where this step falls among the others.
    /// </summary>
    [DbContext(typeof(SqlServerAlraLioDbContext))]
    [Migration("20230131135021_TestCase_activity_header_not_required")]
    public class TestCase_activity_header_not_required : Migration
    {
        /// <summary>
        /// Moves the schema forward. The three operations must run in this order: index off, column
        /// changed, index back on. Reordering them makes the ALTER COLUMN fail while the old index
        /// still depends on the column.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The index has to go before the column type changes. SQL Server refuses ALTER COLUMN
            // on a column that is part of an index.
            migrationBuilder.DropIndex(
                name: "IX_TestCases_TestCases_ActivityHeaderId",
                table: "TestCases_TestCases");

            // Only nullability changes; the type stays bigint. With oldClrType given and no
            // oldNullable, the previous column is taken as NOT NULL, so the change is NOT NULL to
            // NULL. Existing rows keep their values, and new rows may now omit the header.
            migrationBuilder.AlterColumn<long>(
                name: "ActivityHeaderId",
                table: "TestCases_TestCases",
                nullable: true,
                oldClrType: typeof(long));

            // The filter keeps uniqueness for real header ids while letting many rows hold NULL.
            // Without it, SQL Server treats NULL as one value in a unique index, so a second test
            // case without a header would be rejected. For example, two rows with ActivityHeaderId
            // 7 still collide, while any number of NULL rows are accepted.
            migrationBuilder.CreateIndex(
                name: "IX_TestCases_TestCases_ActivityHeaderId",
                table: "TestCases_TestCases",
                column: "ActivityHeaderId",
                unique: true,
                filter: "[ActivityHeaderId] IS NOT NULL");
        }

        /// <summary>
        /// Undoes Up step by step. It can only succeed when no test case has a NULL
        /// ActivityHeaderId, because turning the column back to NOT NULL fails on such rows. Those
        /// rows must be given a header or removed before rolling back.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The filtered index from Up has to be removed before the column is altered, for the
            // same dependency reason as in Up.
            migrationBuilder.DropIndex(
                name: "IX_TestCases_TestCases_ActivityHeaderId",
                table: "TestCases_TestCases");

            // oldNullable: true tells the builder that the column being changed is the nullable
            // one Up left behind. The ALTER to NOT NULL aborts the rollback if any NULL values
            // remain.
            migrationBuilder.AlterColumn<long>(
                name: "ActivityHeaderId",
                table: "TestCases_TestCases",
                nullable: false,
                oldClrType: typeof(long),
                oldNullable: true);

            // Rebuilt without a filter, because the column can no longer hold NULL. Each header
            // can again be referenced by at most one test case.
            migrationBuilder.CreateIndex(
                name: "IX_TestCases_TestCases_ActivityHeaderId",
                table: "TestCases_TestCases",
                column: "ActivityHeaderId",
                unique: true);
        }

        /// <summary>
        /// Describes the full model the database matches after Up, with entity types named by
        /// string so this snapshot does not depend on the domain classes. It only builds metadata
        /// and issues no SQL. Changes to entities belong in the context configuration, not here;
        /// this description has to stay in step with the schema that Up produces.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // IdentityColumn as the value generation strategy makes the long Id keys below
            // IDENTITY columns by default. The 128 limit matches SQL Server's maximum identifier
            // length, so longer generated names for tables, indexes or constraints get shortened
            // to fit.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.4-servicing-10062")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // Base of a table-per-hierarchy tree. Every activity subtype further down (code,
            // grouping, HTTP, IO, graph project, Rdb, SOAP, WinForms) is stored in
            // Activities_Activities, and the Discriminator column tells which type each row is.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
            {
                b.Property<long>("Id");

                // Each activity row is one version under a header. The Restrict relationship
                // configured near the end stops a header from being deleted while versions still
                // point at it.
                b.Property<long>("ActivityHeaderId")
                    .HasColumnName("ActivityHeaderId");

                // Several string properties here and below are stored in columns ending in Json.
                // The database just sees free text; any structure inside is handled outside this
                // model.
                b.Property<string>("CustomParameters")
                    .HasColumnName("CustomParametersJson");

                // Nullable timestamp, with its own index below so rows can be filtered by whether
                // and when they were deleted.
                b.Property<DateTime?>("DeletedAt");

                b.Property<string>("Description")
                    .IsRequired()
                    .HasMaxLength(4096)
                    .HasColumnName("Description");

                // Holds the type name that EF writes for each row and uses to choose the CLR type
                // when reading it back. It is required, so every row carries a value.
                b.Property<string>("Discriminator")
                    .IsRequired()
                    .HasMaxLength(24);

                b.Property<string>("Version")
                    .IsRequired()
                    .HasMaxLength(16)
                    .IsUnicode(false)
                    .HasColumnName("Version");

                b.HasKey("Id");

                b.HasIndex("DeletedAt");

                // Unique over header, version and deletion time, applied only to rows whose
                // DeletedAt is set. Rows with DeletedAt NULL fall outside this index and are not
                // checked by it.
                b.HasIndex("ActivityHeaderId", "Version", "DeletedAt")
                    .IsUnique()
                    .HasFilter("[DeletedAt] IS NOT NULL");

                b.ToTable("Activities_Activities");

                // Plain activity rows are tagged with this value. Each derived type declares its
                // own value further down.
                b.HasDiscriminator<string>("Discriminator").HasValue("Activity");
            });

            // Parent record that groups the versioned Activity rows. Ratings, tags, resources,
            // permissions and at most one test case also hang off it.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityHeader", b =>
            {
                b.Property<long>("Id");

                b.Property<DateTime?>("DeletedAt");

                b.Property<string>("DisplayName")
                    .IsRequired()
                    .HasMaxLength(512)
                    .HasColumnName("DisplayName");

                b.HasKey("Id");

                b.HasIndex("DeletedAt");

                b.ToTable("Activities_Headers");
            });

            // Change log for activities. It links to the header, optionally to a specific activity
            // version, and to the authoring user. Each of those links cascades, so deleting any of
            // them removes the matching history rows.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityHistory", b =>
            {
                b.Property<long>("Id");

                b.Property<long>("ActivityHeaderId")
                    .HasColumnName("ActivityHeaderId");

                // Nullable because an entry may concern the header as a whole rather than one
                // version. Its index supports lookups by version.
                b.Property<long?>("ActivityId")
                    .HasColumnName("ActivityId");

                b.Property<long>("AuthorId")
                    .HasColumnName("AuthorId");

                b.Property<string>("Detail")
                    .HasColumnName("Detail");

                b.Property<DateTime>("Timestamp")
                    .HasColumnName("Timestamp");

                // Stored as a single byte, so the entry type can only take the values 0 to 255.
                b.Property<byte>("Type")
                    .HasColumnName("Type");

                b.HasKey("Id");

                b.HasIndex("ActivityHeaderId");

                b.HasIndex("ActivityId");

                b.HasIndex("AuthorId");

                b.ToTable("Activities_History");
            });

            // One row per rating given to a header. A header can have many rating rows, and they
            // are deleted together with the header.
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

            // Resources may exist without a header, since ActivityHeaderId is nullable. Deleting a
            // header does not cascade to them; see the optional relationship near the end.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResource", b =>
            {
                b.Property<long>("Id");

                // Optional link. Rows with NULL here are not checked by the unique Name index
                // below.
                b.Property<long?>("ActivityHeaderId")
                    .HasColumnName("ActivityHeaderId");

                b.Property<string>("Description")
                    .HasMaxLength(2048)
                    .IsUnicode(true)
                    .HasColumnName("Description");

                b.Property<string>("DisplayName")
                    .IsRequired()
                    .HasMaxLength(128)
                    .IsUnicode(true)
                    .HasColumnName("DisplayName");

                b.Property<string>("Members")
                    .HasColumnName("MembersJson");

                b.Property<string>("Name")
                    .IsRequired()
                    .HasMaxLength(128)
                    .IsUnicode(false)
                    .HasColumnName("Name");

                b.HasKey("Id");

                b.HasIndex("ActivityHeaderId");

                // Resource names must be unique within one header. The filter leaves header-less
                // resources out of the check, so two header-less resources may share a name.
                b.HasIndex("Name", "ActivityHeaderId")
                    .IsUnique()
                    .HasFilter("[ActivityHeaderId] IS NOT NULL");

                b.ToTable("Activities_Resources");
            });

            // Links an activity version to a resource. Its two subtypes, Dependency and Provider,
            // share the Activities_CustomResources table and are told apart by Discriminator.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship", b =>
            {
                b.Property<long>("Id");

                b.Property<long>("ActivityId");

                b.Property<long>("ActivityResourceId");

                // Set to Dependency or Provider on derived rows and to the base value on plain
                // ones. EF uses it to pick the CLR type when reading.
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

            // Join between headers and tags. Both sides cascade, so removing either the header or
            // the tag removes the link.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityTag", b =>
            {
                b.Property<long>("Id");

                b.Property<long>("ActivityHeaderId")
                    .HasColumnName("ActivityHeaderId");

                b.Property<long>("TagId")
                    .HasColumnName("TagId");

                b.HasKey("Id");

                b.HasIndex("TagId");

                // A tag can be attached to a header only once. A second insert of the same
                // (ActivityHeaderId, TagId) pair fails.
                b.HasIndex("ActivityHeaderId", "TagId")
                    .IsUnique();

                b.ToTable("Activities_Tags");
            });

            // Ordered membership of activities in a collection activity. Index is the position
            // within the collection.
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

                // Positions are unique within one collection. For example, two items in collection
                // 5 can't both have Index 0, so reordering items has to avoid a duplicate position
                // at any point it is saved.
                b.HasIndex("CollectionId", "Index")
                    .IsUnique();

                b.ToTable("Activities_Grouping_CollectionItems");
            });

            // One HTTP request inside an HTTP requests activity. Its Body value object is stored
            // in the same table.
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
                    .HasMaxLength(1024)
                    .HasColumnName("Description");

                // Nullable, so a request can leave the expected status unset.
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

                b.Property<string>("Url")
                    .IsRequired()
                    .HasMaxLength(1024)
                    .HasColumnName("Url");

                b.HasKey("Id");

                b.HasIndex("ActivityId");

                b.ToTable("Activities_Http_HttpRequestMessages");

                // Owned value object mapped into this same table (table splitting). Its columns
                // carry the Body_ prefix, and it has no table of its own.
                b.OwnsOne("AlraLio.Domain.Activities.Http.ValueObjects.HttpRequestBody", "Body", b1 =>
                {
                    // Shadow key that equals the owning message's Id. It serves as both the owned
                    // type's key and its link back to the owner.
                    b1.Property<long>("HttpRequestMessageId");

                    b1.Property<string>("Content")
                        .HasColumnName("Body_Content");

                    b1.Property<string>("MediaType")
                        .HasMaxLength(64)
                        .HasColumnName("Body_MediaType");

                    b1.HasKey("HttpRequestMessageId");

                    b1.ToTable("Activities_Http_HttpRequestMessages");

                    // Links the owned body to its message one-to-one. Cascade means the body goes
                    // away with the message; since both share a row, this is the same deletion.
                    b1.HasOne("AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage")
                        .WithOne("Body")
                        .HasForeignKey("AlraLio.Domain.Activities.Http.ValueObjects.HttpRequestBody", "HttpRequestMessageId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            });

            // Edge between two nodes of a graph project, keyed by Guid rather than by the long Id.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectEdge", b =>
            {
                // Guid primary key that gets its value when the entity is added, so new edges have
                // a key before anything is saved.
                b.Property<Guid>("Uid")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("Uid");

                b.Property<int>("Condition")
                    .HasColumnName("Condition");

                b.Property<int?>("Delay")
                    .HasColumnName("Delay");

                // Still present and covered by an alternate key below, so it must also be unique
                // and non-null.
                b.Property<long>("Id");

                b.Property<string>("InterruptionCode")
                    .HasColumnName("InteruptionCodeJson");

                b.Property<long>("ProjectId");

                b.Property<Guid>("SourceNodeUid")
                    .HasColumnName("SourceNodeUid");

                b.Property<Guid>("TargetNodeUid")
                    .HasColumnName("TargetNodeUid");

                // The Guid, not the numeric Id, is the primary key that other tables point to. The
                // node links on SourceNodeUid and TargetNodeUid target node Uids.
                b.HasKey("Uid");

                // An alternate key adds a unique constraint on Id. It also lets Id act as the
                // target of a relationship, although none here uses it.
                b.HasAlternateKey("Id");

                b.HasIndex("ProjectId");

                b.HasIndex("SourceNodeUid");

                b.HasIndex("TargetNodeUid");

                b.ToTable("Activities_GraphProjects_Edges");
            });

            // Node in a graph project. Each node refers to an activity and belongs to a
            // GraphProjectActivity. Edges and resources point at nodes by Uid.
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

                // Database default of false. Because false is also the CLR default, an unset value
                // and an explicit false give the same stored result.
                b.Property<bool>("IgnoreResult")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(false)
                    .HasColumnName("IgnoreResult");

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

            // Resource passed between two nodes of a project: a provider node and a consumer node,
            // both referenced by Uid.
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

            // Base of the WinForms action hierarchy. Control, form, message box and timeout
            // actions, and the further click and set-text actions, all live in
            // Activities_WinForms_Actions.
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

                // Actions are ordered by SortKey within one script, and each position can be used
                // only once per script.
                b.HasIndex("WinFormsScriptActivityId", "SortKey")
                    .IsUnique();

                b.ToTable("Activities_WinForms_Actions");

                b.HasDiscriminator<string>("Discriminator").HasValue("WinFormsAction");
            });

            // Agent registration with two required tokens of up to 2048 characters each, one for
            // each direction, plus its address, server name and version.
            modelBuilder.Entity("AlraLio.Domain.Agents.Entities.AgentInstance", b =>
            {
                b.Property<long>("Id");

                b.Property<string>("AgentToHostToken")
                    .IsRequired()
                    .HasMaxLength(2048)
                    .HasColumnName("AgentToHostToken");

                b.Property<string>("Endpoints")
                    .HasColumnName("EndpointsJson");

                b.Property<string>("HostToAgentToken")
                    .IsRequired()
                    .HasMaxLength(2048)
                    .HasColumnName("HostToAgentToken");

                b.Property<string>("IpAddress")
                    .IsRequired()
                    .HasMaxLength(64);

                b.Property<DateTime>("PublishDate")
                    .HasColumnName("PublishDate");

                b.Property<string>("ServerName")
                    .IsRequired()
                    .HasMaxLength(64)
                    .HasColumnName("ServerName");

                b.Property<string>("Version")
                    .IsRequired()
                    .HasMaxLength(16);

                b.HasKey("Id");

                b.ToTable("Agents_Instances");
            });

            // Named permission. Name is stored as non-Unicode varchar(64), so it only holds
            // characters of the column's code page.
            modelBuilder.Entity("AlraLio.Domain.Auth.Entities.Permission", b =>
            {
                b.Property<long>("Id");

                b.Property<string>("Label")
                    .HasMaxLength(128)
                    .HasColumnName("Label");

                b.Property<string>("Name")
                    .IsRequired()
                    .HasMaxLength(64)
                    .IsUnicode(false)
                    .HasColumnName("Name");

                b.HasKey("Id");

                b.ToTable("Authorization_Permissions");
            });

            // Roles keep their permission list as one JSON text column rather than as join rows to
            // Permission.
            modelBuilder.Entity("AlraLio.Domain.Auth.Entities.Role", b =>
            {
                b.Property<long>("Id");

                b.Property<string>("DisplayName")
                    .IsRequired()
                    .HasMaxLength(128)
                    .HasColumnName("DisplayName");

                b.Property<string>("Permissions")
                    .HasColumnName("PermissionsJson");

                b.HasKey("Id");

                b.ToTable("Authorization_Roles");

                // Seed row with the fixed Id 1. Seeding writes it with that exact key, and
                // UserRole 1002 below refers to it. An empty JSON array gives this role no listed
                // permissions.
                b.HasData(
                    new
                    {
                        Id = 1L,
                        DisplayName = "Acesso Root",
                        Permissions = "[]"
                    });
            });

            // Join between users and roles. Both links cascade, so deleting a user or a role
            // deletes its assignment rows.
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

                // Seed that assigns role 1 to user 1. The ids must match the seeded Role and User
                // rows, or the foreign keys reject the insert.
                b.HasData(
                    new
                    {
                        Id = 1002L,
                        RoleId = 1L,
                        UserId = 1L
                    });
            });

            // Environment settings with a required display name and a working directory of up to
            // 512 characters. Free-form extras go into the CustomJson column.
            modelBuilder.Entity("AlraLio.Domain.Environments.Entities.EnvironmentSettings", b =>
            {
                b.Property<long>("Id");

                b.Property<string>("Custom")
                    .HasColumnName("CustomJson");

                b.Property<string>("DisplayName")
                    .IsRequired()
                    .HasMaxLength(64)
                    .HasColumnName("DisplayName");

                b.Property<string>("WorkDirectory")
                    .IsRequired()
                    .HasMaxLength(512)
                    .HasColumnName("WorkDirectory");

                b.HasKey("Id");

                b.ToTable("Environments_Environments");
            });

            // Base of the per-entity group permission hierarchy. Each subtype further down adds
            // its own foreign key column to this one table, and Discriminator tells which kind of
            // entity a row covers.
            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions", b =>
            {
                b.Property<long>("Id");

                b.Property<bool>("CanDelete")
                    .HasColumnName("CanDelete");

                b.Property<bool>("CanManagePermissions")
                    .HasColumnName("CanManagePermissions");

                b.Property<bool>("CanModify")
                    .HasColumnName("CanModify");

                // Declared here on the base and shared by all permission subtypes, which each set
                // their own value with HasValue.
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

            // User, keyed by Id but also constrained by a unique Email.
            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.User", b =>
            {
                b.Property<long>("Id");

                b.Property<string>("DisplayName")
                    .IsRequired()
                    .HasMaxLength(64)
                    .HasColumnName("DisplayName");

                b.Property<string>("Email")
                    .IsRequired()
                    .HasMaxLength(128)
                    .HasColumnName("Email");

                b.HasKey("Id");

                // The alternate key makes Email unique and non-null across users. A second user
                // with the same address is rejected, and the value can't be changed through EF as
                // easily as a normal column.
                b.HasAlternateKey("Email");

                b.ToTable("Identity_Users");

                // Seed user with Id 1. Seeded UserRole 1002 and UserGroupMember 1001 both point at
                // this id.
                b.HasData(
                    new
                    {
                        Id = 1L,
                        DisplayName = "Root (Administrador geral)",
                        Email = "root@alralio.example"
                    });
            });

            // Tree of user groups. ParentId gives the direct parent, RootId the top of the tree,
            // and RootBranchId an optional further link within the tree. Hid is a required binary
            // value of up to 128 bytes.
            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.UserGroup", b =>
            {
                b.Property<long>("Id");

                b.Property<DateTime?>("DeletedAt");

                b.Property<string>("Description")
                    .IsRequired()
                    .HasMaxLength(256)
                    .HasColumnName("Description");

                b.Property<string>("DisplayName")
                    .IsRequired()
                    .HasMaxLength(64)
                    .HasColumnName("DisplayName");

                // Required binary column. The seed below gives group 1 an eight-byte value.
                b.Property<byte[]>("Hid")
                    .IsRequired()
                    .HasMaxLength(128)
                    .HasColumnName("Hid");

                b.Property<string>("MailsAddresses")
                    .HasMaxLength(2048)
                    .IsUnicode(false)
                    .HasColumnName("MailAddressesJson");

                // Nullable, so a group without a parent sits at the top of its tree.
                b.Property<long?>("ParentId")
                    .HasColumnName("ParentId");

                // Has no explicit column name, so the column is named after the property. It is
                // nullable and indexed below.
                b.Property<long?>("RootBranchId");

                b.Property<long>("RootId")
                    .HasColumnName("RootId");

                b.HasKey("Id");

                b.HasIndex("DeletedAt");

                b.HasIndex("ParentId");

                b.HasIndex("RootBranchId");

                b.HasIndex("RootId");

                b.ToTable("Identity_Groups");

                // Seeds group 1 with RootId 1, so it is its own root, and with no ParentId, which
                // makes it a top-level group.
                b.HasData(
                    new
                    {
                        Id = 1L,
                        Description = "Grupo geral do sistema, tudo vinculado a este grupo é público",
                        DisplayName = "Todos (público)",
                        Hid = new byte[] { 1, 0, 0, 0, 0, 0, 0, 0 },
                        MailAddressesJson = "[]",
                        RootId = 1L
                    });
            });

            // Membership of a user in a group. The Roles int sits on the membership row.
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

                // A user can be in a given group only once. Adding the same (UserGroupId, UserId)
                // pair twice fails.
                b.HasIndex("UserGroupId", "UserId")
                    .IsUnique();

                b.ToTable("Identity_UserGroupMember");

                // Seed that makes user 1 a member of group 1. Its key 1001 must not collide with
                // membership rows created later.
                b.HasData(
                    new
                    {
                        Id = 1001L,
                        Roles = 1,
                        UserGroupId = 1L,
                        UserId = 1L
                    });
            });

            // Request to run an activity. The activity is identified by a required non-Unicode
            // serial string, and the requesting user is optional.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ExecutionRequest", b =>
            {
                b.Property<long>("Id");

                b.Property<string>("ActivitySerial")
                    .IsRequired()
                    .IsUnicode(false)
                    .HasColumnName("ActivitySerial");

                // No length limit and no column name are set, so it maps to an nvarchar(max)
                // column named after the property.
                b.Property<string>("BackgroundJobId");

                b.Property<string>("Environment")
                    .HasColumnName("EnvironmentJson");

                b.Property<string>("Parameters")
                    .HasColumnName("ParametersJson");

                b.Property<string>("ServerName")
                    .IsRequired()
                    .HasMaxLength(128)
                    .IsUnicode(false)
                    .HasColumnName("ServerName");

                b.Property<int>("Status")
                    .HasColumnName("Status");

                b.Property<long?>("UserId")
                    .HasColumnName("UserId");

                b.HasKey("Id");

                b.HasIndex("UserId");

                b.ToTable("Playback_ExecutionRequests");
            });

            // Log of one playback run, arranged as a tree through ParentId and RootId. Status and
            // Tests are value objects stored in the same table.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLog", b =>
            {
                b.Property<long>("Id");

                b.Property<long>("ActivityId")
                    .HasColumnName("ActivityId");

                b.Property<string>("Environment")
                    .HasColumnName("EnvironmentJson");

                b.Property<long?>("ExecutionRequestId")
                    .HasColumnName("ExecutionRequestId");

                // Required binary value of up to 128 bytes, as on UserGroup.
                b.Property<byte[]>("Hid")
                    .IsRequired()
                    .HasMaxLength(128)
                    .HasColumnName("Hid");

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

                // Owned value object stored in Playback_Logs with the Status_ prefix. Its key is
                // the owning log's Id, and it is removed with the log.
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

                // Second owned value object in the same row, with Tests_ prefixed columns. The two
                // owned types share the owner's key, not one another's.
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

            // Schedule with two owned value objects, ActivePeriod and Frequence, both stored in
            // Schedules_Schedules. Activities, environments, notifications and permissions point
            // at it.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.Schedule", b =>
            {
                b.Property<long>("Id");

                b.Property<int>("ExecutionMode")
                    .HasColumnName("ExecutionMode");

                b.Property<bool>("IsEnabled")
                    .HasColumnName("IsEnabled");

                b.Property<int>("NotificationCondition")
                    .HasColumnName("NotificationCondition");

                b.HasKey("Id");

                b.ToTable("Schedules_Schedules");

                // The active window lives in columns prefixed ActivePeriod_. End date, end time
                // and start date are nullable; start time is not.
                b.OwnsOne("AlraLio.Domain.Schedules.ValueObjects.ScheduleActivePeriod", "ActivePeriod", b1 =>
                {
                    b1.Property<long>("ScheduleId");

                    b1.Property<DateTime?>("EndDate")
                        .HasColumnName("ActivePeriod_EndDate");

                    b1.Property<TimeSpan?>("EndTime")
                        .HasColumnName("ActivePeriod_EndTime");

                    b1.Property<DateTime?>("StartDate")
                        .HasColumnName("ActivePeriod_StartDate");

                    // Non-nullable TimeSpan, so each schedule row stores a start time of day.
                    b1.Property<TimeSpan>("StartTime")
                        .HasColumnName("ActivePeriod_StartTime");

                    b1.HasKey("ScheduleId");

                    b1.ToTable("Schedules_Schedules");

                    b1.HasOne("AlraLio.Domain.Schedules.Entities.Schedule")
                        .WithOne("ActivePeriod")
                        .HasForeignKey("AlraLio.Domain.Schedules.ValueObjects.ScheduleActivePeriod", "ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

                // Recurrence settings as five int columns with the Frequence_ prefix, all
                // non-nullable.
                b.OwnsOne("AlraLio.Domain.Schedules.ValueObjects.ScheduleFrequence", "Frequence", b1 =>
                {
                    b1.Property<long>("ScheduleId");

                    b1.Property<int>("Interval")
                        .HasColumnName("Frequence_Interval");

                    b1.Property<int>("RecurrenceFactor")
                        .HasColumnName("Frequence_RecurrenceFactor");

                    b1.Property<int>("SubdayInterval")
                        .HasColumnName("Frequence_SubdayInterval");

                    b1.Property<int>("SubdayType")
                        .HasColumnName("Frequence_SubdayType");

                    b1.Property<int>("Type")
                        .HasColumnName("Frequence_Type");

                    b1.HasKey("ScheduleId");

                    b1.ToTable("Schedules_Schedules");

                    b1.HasOne("AlraLio.Domain.Schedules.Entities.Schedule")
                        .WithOne("Frequence")
                        .HasForeignKey("AlraLio.Domain.Schedules.ValueObjects.ScheduleFrequence", "ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            });

            // Activity attached to a schedule, together with an order key.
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

                // Unique constraint over schedule, activity and sort key. The same activity can
                // appear in one schedule more than once, as long as each entry uses a different
                // SortKey.
                b.HasAlternateKey("ScheduleId", "ActivityId", "SortKey");

                b.HasIndex("ActivityId");

                b.ToTable("Schedules_Activities");
            });

            // Join between schedules and environments.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleEnvironment", b =>
            {
                b.Property<long>("Id");

                b.Property<long>("EnvironmentId")
                    .HasColumnName("EnvironmentId");

                b.Property<long>("ScheduleId")
                    .HasColumnName("ScheduleId");

                b.HasKey("Id");

                // Each environment can be attached to a given schedule only once.
                b.HasAlternateKey("ScheduleId", "EnvironmentId");

                b.HasIndex("EnvironmentId");

                b.ToTable("Schedules_Environments");
            });

            // Base of the notification target hierarchy. Mail address, user group and user targets
            // share Schedules_Notifications, told apart by Discriminator.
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

            // Server record with a required Name of up to 64 characters and an optional
            // description.
            modelBuilder.Entity("AlraLio.Domain.Servers.Entities.Server", b =>
            {
                b.Property<long>("Id");

                b.Property<string>("Description")
                    .HasMaxLength(512)
                    .HasColumnName("Description");

                b.Property<string>("Name")
                    .IsRequired()
                    .HasMaxLength(64)
                    .HasColumnName("Name");

                b.HasKey("Id");

                b.ToTable("Servers_Servers");
            });

            // Tag, referenced by both ActivityTag and TemplateTag.
            modelBuilder.Entity("AlraLio.Domain.Tags.Entities.Tag", b =>
            {
                b.Property<long>("Id");

                b.Property<string>("Name")
                    .IsRequired()
                    .HasMaxLength(64)
                    .HasColumnName("Name");

                b.HasKey("Id");

                b.ToTable("Tags_Tags");
            });

            // Template with a JSON data column and a required TypeHash of up to 32 characters.
            modelBuilder.Entity("AlraLio.Domain.Templates.Entities.Template", b =>
            {
                b.Property<long>("Id");

                b.Property<string>("Data")
                    .HasColumnName("DataJson");

                b.Property<string>("DisplayName")
                    .IsRequired()
                    .HasMaxLength(64)
                    .HasColumnName("DisplayName");

                // Fixed-size text that matches the template to a type. Values longer than 32
                // characters are rejected by the column.
                b.Property<string>("TypeHash")
                    .IsRequired()
                    .HasMaxLength(32)
                    .HasColumnName("TypeHash");

                b.HasKey("Id");

                b.ToTable("Templates_Templates");
            });

            // Join between templates and tags. Unlike ActivityTag it has no unique index, so the
            // same pair can be stored more than once.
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

            // Test case, optionally tied to one activity header and carrying its ordered steps and
            // group permissions.
            modelBuilder.Entity("AlraLio.Domain.TestCases.Entities.TestCase", b =>
            {
                b.Property<long>("Id");

                // Nullable long, matching the nullable column Up creates. The snapshot and the
                // database agree only after Up has run.
                b.Property<long?>("ActivityHeaderId")
                    .HasColumnName("ActivityHeaderId");

                b.Property<string>("Criticality")
                    .IsRequired()
                    .HasMaxLength(32)
                    .HasColumnName("Criticality");

                b.Property<string>("Description")
                    .IsRequired()
                    .HasMaxLength(512)
                    .HasColumnName("Description");

                b.Property<string>("Name")
                    .IsRequired()
                    .HasMaxLength(256)
                    .HasColumnName("Name");

                b.Property<string>("PreConditions")
                    .IsRequired()
                    .HasMaxLength(1024)
                    .HasColumnName("PreConditions");

                b.Property<string>("Result")
                    .IsRequired()
                    .HasMaxLength(1024)
                    .HasColumnName("Result");

                b.HasKey("Id");

                // Same filtered unique index that Up builds. At most one test case per header, and
                // any number of test cases without a header.
                b.HasIndex("ActivityHeaderId")
                    .IsUnique()
                    .HasFilter("[ActivityHeaderId] IS NOT NULL");

                b.ToTable("TestCases_TestCases");
            });

            // Steps of a test case. They are deleted with the test case.
            modelBuilder.Entity("AlraLio.Domain.TestCases.Entities.TestCaseStep", b =>
            {
                b.Property<long>("Id");

                b.Property<string>("Description")
                    .IsRequired()
                    .HasMaxLength(1024)
                    .HasColumnName("Description");

                // Int position of the step. Nothing here makes it unique per test case.
                b.Property<int>("Order")
                    .HasColumnName("Order");

                b.Property<long>("TestCaseId")
                    .HasColumnName("TestCaseId");

                b.HasKey("Id");

                b.HasIndex("TestCaseId");

                b.ToTable("TestCases_TestCaseSteps");
            });

            // First of the Activity subtypes. It adds no columns of its own; CSharpCodeActivity
            // further down derives from it.
            modelBuilder.Entity("AlraLio.Domain.Activities.Code.Entities.CodeActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                // Uses the base type's Discriminator property; only the value written for this
                // type is set here.
                b.HasDiscriminator().HasValue("CodeActivity");
            });

            // Collection activity. Its items are the CollectionItem rows that point at it.
            modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.CollectionActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                b.HasDiscriminator().HasValue("Grouping.Collection");
            });

            // Filter activity whose Parameters value object is stored in Activities_Activities
            // with Grouping_Filter_ prefixed columns.
            modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.FilterActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                b.HasDiscriminator().HasValue("Grouping.Filter");

                // Table splitting inside the hierarchy table: the owned columns exist on every row
                // but are only filled for filter activities.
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

            // HTTP requests activity. Its requests are the HttpRequestMessage rows that point at
            // it.
            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestsActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                // Database default of 1. Because 0 is the CLR default, a new row whose value is
                // left at 0 is sent as unset and is stored as 1. An explicit 0 set before insert
                // therefore does not survive.
                b.Property<int>("OnRequestFail")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(1)
                    .HasColumnName("Http_HttpRequestsActivity_OnRequestFail");

                b.HasDiscriminator().HasValue("Http.Requests");
            });

            // IO comparison of two directories, sharing the generic IO_Path1 and IO_Path2 columns
            // with FileCompareActivity.
            modelBuilder.Entity("AlraLio.Domain.Activities.IO.Entities.DirectoryCompareActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                // Pattern limited to 32 characters, stored in a column only this type uses.
                b.Property<string>("FileSearchPattern")
                    .HasMaxLength(32)
                    .HasColumnName("IO_DirectoryCompare_FileSearchPattern");

                // Maps to IO_Path1, the same column FileCompareActivity uses for LeftFilePath. One
                // column serves both types, so both mappings must keep the same type and length;
                // 260 here matches there.
                b.Property<string>("LeftDirectoryPath")
                    .IsRequired()
                    .HasMaxLength(260)
                    .HasColumnName("IO_Path1");

                b.Property<string>("RightDirectoryPath")
                    .IsRequired()
                    .HasMaxLength(260)
                    .HasColumnName("IO_Path2");

                // Database default of false, which equals the CLR default, so an unset value and
                // an explicit false give the same result.
                b.Property<bool>("WithSubDirectories")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(false)
                    .HasColumnName("IO_DirectoryCompare_WithSubDirectories");

                b.HasDiscriminator().HasValue("IO.DirectoryCompare");
            });

            // Reuses the IO_Path1 and IO_Path2 columns declared by DirectoryCompareActivity. Which
            // meaning a row's values have depends on its discriminator.
            modelBuilder.Entity("AlraLio.Domain.Activities.IO.Entities.FileCompareActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                // Marked required on this type, but the column is shared in a hierarchy table. EF
                // keeps derived-type columns nullable in the database so other row types can leave
                // them empty.
                b.Property<string>("LeftFilePath")
                    .IsRequired()
                    .HasMaxLength(260)
                    .HasColumnName("IO_Path1");

                b.Property<string>("RightFilePath")
                    .IsRequired()
                    .HasMaxLength(260)
                    .HasColumnName("IO_Path2");

                b.HasDiscriminator().HasValue("IO.FileCompare");
            });

            // Graph project activity. Its nodes, edges and resources point at it through ProjectId
            // and are deleted with it.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                b.Property<bool>("FinalizeResourcesOnFinish")
                    .HasColumnName("Project_Graph_FinalizeResourcesOnFinish");

                // Plain Guid column that stores a node Uid. No relationship is configured for it
                // in this model.
                b.Property<Guid>("RootNodeUid")
                    .HasColumnName("Project_Graph_RootNodeUid");

                b.HasDiscriminator().HasValue("Project.Graph");
            });

            // Base for the relational database activities. RdbRestoreActivity and
            // RdbScriptActivity derive from it, so this hierarchy has three levels inside one
            // table.
            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                b.Property<string>("ConnectionString")
                    .HasMaxLength(2048)
                    .IsUnicode(false)
                    .HasColumnName("Rdb_ConnectionString");

                // The Provider property maps to a column named Rdb_DbType. SQL that uses the
                // column name has to use Rdb_DbType, not Provider.
                b.Property<int>("Provider")
                    .HasColumnName("Rdb_DbType");

                b.HasDiscriminator().HasValue("RdbActivity");
            });

            // Relational database comparison with left and right sides and the fields to ignore
            // stored as JSON text.
            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbCompareActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                b.Property<string>("FieldsToIgnore")
                    .HasColumnName("Rdb_Compare_FieldsToIgnoreJson");

                // No column name is given, so the column is named after the property.
                b.Property<bool>("FillLeftUsingContext");

                b.Property<string>("Left")
                    .HasColumnName("Rdb_Compare_LeftJson");

                b.Property<string>("Right")
                    .HasColumnName("Rdb_Compare_RightJson");

                b.HasDiscriminator().HasValue("Rdb.Compare");
            });

            // SOAP requests activity. Unlike the HTTP activity, it keeps its requests as one JSON
            // column rather than in child rows.
            modelBuilder.Entity("AlraLio.Domain.Activities.Soap.Entities.SoapRequestsActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                // Same default pattern as the HTTP activity, in its own column: a value left at 0
                // on insert is stored as 1.
                b.Property<int>("OnRequestFail")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(1)
                    .HasColumnName("Soap_SoapRequestsActivity_OnRequestFail");

                b.Property<string>("Requests")
                    .HasColumnName("Soap_Requests_RequestsJson");

                b.HasDiscriminator().HasValue("Soap.Requests");
            });

            // WinForms script activity. Its ordered actions are the WinFormsAction rows that point
            // at it; the timer and usage settings are JSON text.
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

            // Dependency subtype of the activity-resource relationship, adding a Required flag.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceDependency", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship");

                b.Property<bool>("Required")
                    .HasColumnName("Required");

                b.HasDiscriminator().HasValue("Dependency");
            });

            // Provider subtype, adding an optional Alias of up to 64 characters.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceProvider", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship");

                b.Property<string>("Alias")
                    .HasMaxLength(64)
                    .HasColumnName("Alias");

                b.HasDiscriminator().HasValue("Provider");
            });

            // Middle level of the WinForms action hierarchy. The left-click and set-text actions
            // derive from it and inherit the Control JSON column.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction");

                b.Property<string>("Control")
                    .HasColumnName("Control_ControlJson");

                b.HasDiscriminator().HasValue("WinFormsControlAction");
            });

            // Form action. Its byte-sized Behavior maps to the same Behavior column the message
            // box and left-click actions use.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsFormAction", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction");

                // Column shared by three action types, so they all store Behavior as one byte, 0
                // to 255.
                b.Property<byte>("Behavior")
                    .HasColumnName("Behavior");

                b.Property<string>("TargetName")
                    .IsRequired()
                    .HasMaxLength(256)
                    .HasColumnName("Form_TargetName");

                b.HasDiscriminator().HasValue("Form");
            });

            // Message box action, sharing the Behavior column and adding its own JSON column.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsMessageBoxAction", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction");

                b.Property<byte>("Behavior")
                    .HasColumnName("Behavior");

                b.Property<string>("MessageBox")
                    .HasColumnName("MessageBox_MessageBoxJson");

                b.HasDiscriminator().HasValue("MessageBox");
            });

            // Timeout action. Its int value goes into a Timeout column in the actions table.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsTimeoutAction", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction");

                // Stored in the Activities_WinForms_Actions table. HttpRequestMessage's Timeout is
                // a separate column in another table.
                b.Property<int>("Timeout")
                    .HasColumnName("Timeout");

                b.HasDiscriminator().HasValue("Timeout");
            });

            // Group permissions on an activity header, stored as a row in
            // Identity_UserGroupPermissions.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityUserGroupPermissions", b =>
            {
                b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                // Non-nullable in the CLR type, but as a derived-type column in a shared table it
                // stays nullable in the database. Rows of other permission types leave it empty.
                b.Property<long>("ActivityHeaderId")
                    .HasColumnName("ActivityHeaderId");

                b.Property<bool>("CanClone")
                    .HasColumnName("CanClone");

                b.HasIndex("ActivityHeaderId");

                // Written as Activity in the permissions table's Discriminator. It is a separate
                // column from the Activity hierarchy's discriminator, so the two values do not
                // clash.
                b.HasDiscriminator().HasValue("Activity");
            });

            // Group permissions on an environment, with an indexed EnvironmentId column.
            modelBuilder.Entity("AlraLio.Domain.Environments.Entities.EnvironmentUserGroupPermissions", b =>
            {
                b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                b.Property<long>("EnvironmentId")
                    .HasColumnName("EnvironmentId");

                b.HasIndex("EnvironmentId");

                b.HasDiscriminator().HasValue("Environment");
            });

            // Group permissions on a playback log.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLogUserGroupPermissions", b =>
            {
                b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                b.Property<long>("PlaybackLogId")
                    .HasColumnName("PlaybackLogId");

                b.HasIndex("PlaybackLogId");

                b.HasDiscriminator().HasValue("PlaybackLog");
            });

            // Group permissions on a schedule. The ScheduleId column is indexed for lookups by
            // schedule.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserGroupPermissions", b =>
            {
                b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                b.Property<long>("ScheduleId")
                    .HasColumnName("ScheduleId");

                b.HasIndex("ScheduleId");

                b.HasDiscriminator().HasValue("Schedule");
            });

            // Group permissions on a server.
            modelBuilder.Entity("AlraLio.Domain.Servers.Entities.ServerUserGroupPermissions", b =>
            {
                b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                b.Property<long>("ServerId")
                    .HasColumnName("ServerId");

                b.HasIndex("ServerId");

                b.HasDiscriminator().HasValue("Server");
            });

            // Group permissions on a template.
            modelBuilder.Entity("AlraLio.Domain.Templates.Entities.TemplateUserGroupPermissions", b =>
            {
                b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                b.Property<long>("TemplateId")
                    .HasColumnName("TemplateId");

                b.HasIndex("TemplateId");

                // Like the other permission subtypes, this one is stored in Identity_UserGroupPermissions.
                b.ToTable("Identity_UserGroupPermissions");

                b.HasDiscriminator().HasValue("Template");
            });

            // Group permissions on a test case. They cascade away when the test case is deleted.
            modelBuilder.Entity("AlraLio.Domain.TestCases.Entities.TestCaseUserGroupPermissions", b =>
            {
                b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                b.Property<long>("TestCaseId")
                    .HasColumnName("TestCaseId");

                b.HasIndex("TestCaseId");

                b.HasDiscriminator().HasValue("TestCase");
            });

            // Notification sent to a plain mail address. The address is unbounded text with no
            // length limit.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleMailAddressNotification", b =>
            {
                b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleNotification");

                b.Property<string>("MailAddress")
                    .HasColumnName("MailAddress");

                b.HasDiscriminator().HasValue("MailAddress");
            });

            // Notification sent to a user group. The group link cascades.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserGroupNotification", b =>
            {
                b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleNotification");

                b.Property<long>("UserGroupId")
                    .HasColumnName("UserGroupId");

                b.HasIndex("UserGroupId");

                b.HasDiscriminator().HasValue("UserGroup");
            });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserNotification", b =>
            {
                b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleNotification");

                b.Property<long>("UserId")
                    .HasColumnName("UserId");

                b.HasIndex("UserId");

                b.HasDiscriminator().HasValue("User");
            });

            // C# code activity, third level down from Activity through CodeActivity. Its script is
            // stored as JSON text.
            modelBuilder.Entity("AlraLio.Domain.Activities.CSharpCode.Entities.CSharpCodeActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Code.Entities.CodeActivity");

                b.Property<string>("Script")
                    .HasColumnName("CSharpCode_ScriptJson");

                b.HasDiscriminator().HasValue("Code.C#");
            });

            // Database restore activity. Backup path and database name are non-Unicode, and the
            // path is limited to 260 characters.
            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbRestoreActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity");

                b.Property<string>("BackupFilePath")
                    .IsRequired()
                    .HasMaxLength(260)
                    .IsUnicode(false)
                    .HasColumnName("Rdb_Restore_BackupFilePath");

                b.Property<string>("DatabaseName")
                    .HasMaxLength(64)
                    .IsUnicode(false)
                    .HasColumnName("Rdb_Restore_DatabaseName");

                b.HasDiscriminator().HasValue("Rdb.Restore");
            });

            // Database script activity. The script column is required on this type, and an int
            // sets the behaviour for zero or negative affected-row counts.
            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbScriptActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity");

                b.Property<int>("OnZeroOrLessAffectedRowsBehavior")
                    .HasColumnName("Rdb_Script_OnZeroOrLessAffectedRowsBehavior");

                b.Property<string>("Script")
                    .IsRequired()
                    .HasColumnName("Rdb_Script_Script");

                b.Property<bool>("UseContextConnection")
                    .HasColumnName("Rdb_Script_UseContextConnection");

                b.HasDiscriminator().HasValue("Rdb.Script");
            });

            // Left-click action, one level below the control action. It also writes its own
            // byte-sized value into the shared Behavior column.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsLeftClicksAction", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction");

                b.Property<byte>("Behavior")
                    .HasColumnName("Behavior");

                b.HasDiscriminator().HasValue("LeftClicks");
            });

            // Set-text action, storing text of up to 2048 characters.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsSetTextAction", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction");

                b.Property<string>("Text")
                    .HasMaxLength(2048)
                    .HasColumnName("SetText_Text");

                b.HasDiscriminator().HasValue("SetText");
            });

            // Relationships are declared in a second pass, after all entity types exist, so each
            // HasOne can name types defined anywhere above.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
            {
                // Restrict means the database rejects deleting a header that still has activity
                // versions. The versions have to be removed or moved first.
                b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                    .WithMany("Versions")
                    .HasForeignKey("ActivityHeaderId")
                    .OnDelete(DeleteBehavior.Restrict);
            });

            // ActivityHistory has cascading links to its header, its activity version and its
            // author. Deleting any of those three deletes the matching history rows.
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

                // Cascades from Identity_Users, so deleting a user also deletes the history
                // entries they authored.
                b.HasOne("AlraLio.Domain.Identity.Entities.User", "Author")
                    .WithMany()
                    .HasForeignKey("AuthorId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Ratings are deleted with their header.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityRating", b =>
            {
                b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                    .WithMany("Ratings")
                    .HasForeignKey("ActivityHeaderId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // No OnDelete is given for this optional link. By EF Core's default for optional
            // relationships, the database does not cascade, and EF nulls the foreign key only on
            // tracked resources.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResource", b =>
            {
                b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                    .WithMany("Resources")
                    .HasForeignKey("ActivityHeaderId");
            });

            // Relationship rows are deleted with either their activity version or their resource.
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

            // Tag links are deleted with either their header or their tag.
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

            // An activity used as a collection item cannot be deleted while the item exists,
            // because of Restrict. Deleting the collection itself cascades to its items.
            modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.CollectionItem", b =>
            {
                // Restrict avoids a second cascade path into CollectionItem: the collection is
                // itself an Activity row, and SQL Server rejects multiple cascade paths to one
                // table.
                b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                    .WithMany()
                    .HasForeignKey("ActivityId")
                    .OnDelete(DeleteBehavior.Restrict);

                b.HasOne("AlraLio.Domain.Activities.Grouping.Entities.CollectionActivity", "Collection")
                    .WithMany("Items")
                    .HasForeignKey("CollectionId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Request messages are deleted with their HTTP requests activity.
            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage", b =>
            {
                b.HasOne("AlraLio.Domain.Activities.Http.Entities.HttpRequestsActivity", "Activity")
                    .WithMany("Requests")
                    .HasForeignKey("ActivityId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Edges cascade from their project but not from their nodes. The project cascade
            // already reaches nodes and edges, so cascading through nodes as well would create the
            // multiple paths SQL Server forbids.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectEdge", b =>
            {
                // Deleting a project removes its edges directly through this link.
                b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "Project")
                    .WithMany("Edges")
                    .HasForeignKey("ProjectId")
                    .OnDelete(DeleteBehavior.Cascade);

                // Restrict on both node links, so a node with edges cannot be deleted on its own;
                // its edges must go first. The navigation names are crossed here: SourceNode pairs
                // with TargetEdges.
                b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "SourceNode")
                    .WithMany("TargetEdges")
                    .HasForeignKey("SourceNodeUid")
                    .OnDelete(DeleteBehavior.Restrict);

                b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "TargetNode")
                    .WithMany("SourceEdges")
                    .HasForeignKey("TargetNodeUid")
                    .OnDelete(DeleteBehavior.Restrict);
            });

            // Nodes cascade from their project, while the activity they run is protected by
            // Restrict.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", b =>
            {
                // An activity referenced by a graph node cannot be deleted until the node is
                // removed.
                b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                    .WithMany()
                    .HasForeignKey("ActivityId")
                    .OnDelete(DeleteBehavior.Restrict);

                b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "Project")
                    .WithMany("Nodes")
                    .HasForeignKey("ProjectId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Same pattern as edges: the project cascade removes resources, and the provider and
            // consumer node links use Restrict.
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

            // Actions are deleted with their WinForms script activity.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction", b =>
            {
                b.HasOne("AlraLio.Domain.Activities.WinForms.Entities.WinFormsScriptActivity", "WinFormsScriptActivity")
                    .WithMany("Actions")
                    .HasForeignKey("WinFormsScriptActivityId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Role assignments are deleted with their role or their user. User.Roles is the
            // navigation from the user side.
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

            // Declared on the base type, so every permission subtype row is deleted when its user
            // group is deleted.
            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions", b =>
            {
                b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup")
                    .WithMany()
                    .HasForeignKey("UserGroupId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // All three self-references use Restrict, because SQL Server rejects cascading foreign
            // keys that loop back to the same table. Groups have to be deleted children first.
            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.UserGroup", b =>
            {
                // A group with children cannot be deleted until the children are removed or moved.
                b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "Parent")
                    .WithMany("Children")
                    .HasForeignKey("ParentId")
                    .OnDelete(DeleteBehavior.Restrict);

                b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "RootBranch")
                    .WithMany()
                    .HasForeignKey("RootBranchId")
                    .OnDelete(DeleteBehavior.Restrict);

                // The seeded group 1 points at itself here, so deleting it is blocked while any
                // group, including itself, names it as root.
                b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "Root")
                    .WithMany()
                    .HasForeignKey("RootId")
                    .OnDelete(DeleteBehavior.Restrict);
            });

            // Memberships are deleted with either the group or the user.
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

            // Optional link to the requesting user with no OnDelete, so the database does not
            // cascade when the user is deleted.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ExecutionRequest", b =>
            {
                b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                    .WithMany()
                    .HasForeignKey("UserId");
            });

            // Playback logs cascade from their activity. The tree links use Restrict, and the
            // execution request link is optional.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLog", b =>
            {
                b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                    .WithMany()
                    .HasForeignKey("ActivityId")
                    .OnDelete(DeleteBehavior.Cascade);

                // Optional with no OnDelete, so deleting an execution request does not cascade to
                // its logs in the database.
                b.HasOne("AlraLio.Domain.Playback.Entities.ExecutionRequest", "ExecutionRequest")
                    .WithMany()
                    .HasForeignKey("ExecutionRequestId");

                // Self-references need Restrict for the same reason as on UserGroup. Child logs
                // have to be removed before their parent or root.
                b.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog", "Parent")
                    .WithMany("Children")
                    .HasForeignKey("ParentId")
                    .OnDelete(DeleteBehavior.Restrict);

                b.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog", "Root")
                    .WithMany()
                    .HasForeignKey("RootId")
                    .OnDelete(DeleteBehavior.Restrict);
            });

            // Schedule entries are deleted with either the activity or the schedule.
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

            // Environment links are deleted with either the environment or the schedule.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleEnvironment", b =>
            {
                b.HasOne("AlraLio.Domain.Environments.Entities.EnvironmentSettings", "Environment")
                    .WithMany()
                    .HasForeignKey("EnvironmentId")
                    .OnDelete(DeleteBehavior.Cascade);

                b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                    .WithMany("Environments")
                    .HasForeignKey("ScheduleId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Declared on the base, so every kind of notification target is deleted with its
            // schedule.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleNotification", b =>
            {
                b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                    .WithMany("NotificationTargets")
                    .HasForeignKey("ScheduleId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Template tag links are deleted with either the tag or the template.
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

            // One-to-one from test case to header. The foreign key sits on TestCase, so the header
            // side has at most one TestCase.
            modelBuilder.Entity("AlraLio.Domain.TestCases.Entities.TestCase", b =>
            {
                // Restrict blocks deleting a header while a test case still points at it, and the
                // link is now optional. Setting the test case's ActivityHeaderId to null releases
                // the header.
                b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                    .WithOne("TestCase")
                    .HasForeignKey("AlraLio.Domain.TestCases.Entities.TestCase", "ActivityHeaderId")
                    .OnDelete(DeleteBehavior.Restrict);
            });

            // Steps are deleted with their test case.
            modelBuilder.Entity("AlraLio.Domain.TestCases.Entities.TestCaseStep", b =>
            {
                b.HasOne("AlraLio.Domain.TestCases.Entities.TestCase", "TestCase")
                    .WithMany("Steps")
                    .HasForeignKey("TestCaseId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Each subtype's foreign key cascades from its target entity. Deleting a header,
            // environment, log, schedule, server, template or test case deletes its permission
            // rows.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityUserGroupPermissions", b =>
            {
                b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                    .WithMany("UserGroupPermissions")
                    .HasForeignKey("ActivityHeaderId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Environment permissions are deleted with the environment.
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

            // Test case permissions cascade alongside the steps, so deleting a test case removes
            // both.
            modelBuilder.Entity("AlraLio.Domain.TestCases.Entities.TestCaseUserGroupPermissions", b =>
            {
                b.HasOne("AlraLio.Domain.TestCases.Entities.TestCase", "TestCase")
                    .WithMany("UserGroupPermissions")
                    .HasForeignKey("TestCaseId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Group notifications are deleted with their user group.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserGroupNotification", b =>
            {
                b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup")
                    .WithMany()
                    .HasForeignKey("UserGroupId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // User notifications are deleted with their user.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserNotification", b =>
            {
                b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                    .WithMany()
                    .HasForeignKey("UserId")
                    .OnDelete(DeleteBehavior.Cascade);
            });
#pragma warning restore 612, 618
        }
    }
}
