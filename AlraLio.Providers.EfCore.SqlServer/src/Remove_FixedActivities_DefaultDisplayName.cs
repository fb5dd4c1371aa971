/*
 * Removes the DefaultDisplayName column from Activities_Activities when the migration is applied,
 * and adds it back as an empty nullable string column when the migration is rolled back. Up and
 * Down are the only methods that change the database. BuildTargetModel only describes the schema
 * as it stands after Up, and no entity in that description declares a DefaultDisplayName property,
 * so the description matches the drop. The description is built in two passes. The first declares
 * each entity's properties, keys, indexes, table and discriminator. The second declares
 * relationships and owned types, naming entities from the first pass by their full type-name
 * strings.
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
    /// Attaches this migration to SqlServerAlraLioDbContext and gives it the identifier that
    /// Entity Framework Core records in the migrations history table. The identifier begins with a
    /// timestamp, and that timestamp decides where this migration runs relative to the others. If
    /// the name or the timestamp is changed after the migration has been applied, the tooling
    /// treats it as a new migration and tries to run it again.
    /// </summary>
    [DbContext(typeof(SqlServerAlraLioDbContext))]
    [Migration("20230530191913_Remove_FixedActivities_DefaultDisplayName")]
    public class Remove_FixedActivities_DefaultDisplayName : Migration
    {
        /// <summary>
        /// Runs when the database is migrated forward past this migration. The column sits in the
        /// table shared by every Activity subtype, so the drop removes the values from rows of
        /// every discriminator, not only one kind of activity. The data is gone once this runs, and
        /// Down cannot bring it back. Any values still needed must be copied elsewhere before Up
        /// executes.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The first argument is the column name and the second is the table name. No schema
            // argument is passed, so the operation targets the table in the default schema. If the
            // column has already been removed outside the migrations, the generated statement
            // fails and the migration is not recorded as applied.
            migrationBuilder
                .DropColumn(
                    "DefaultDisplayName",
                    "Activities_Activities");
        }

        /// <summary>
        /// Runs when the database is migrated back below this migration. It restores only the shape
        /// of the column. Every existing row ends up with NULL in it, because Up discarded the
        /// values and nothing here repopulates them.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // nullable: true is what lets this succeed on a populated table. SQL Server refuses to
            // add a NOT NULL column without a default to a table that already has rows. Only the
            // CLR type and nullability are given here, so no length is requested for the restored
            // column.
            migrationBuilder
                .AddColumn<string>(
                    "DefaultDisplayName",
                    "Activities_Activities",
                    nullable: true);
        }

        /// <summary>
        /// Describes the whole model after this migration, using only string type names and generic
        /// property declarations, so it does not depend on the current domain classes compiling or
        /// keeping their names. Entity Framework Core uses this description as the model state
        /// belonging to this migration. Any change to Up or Down must be mirrored here, or the next
        /// scaffolded migration compares against a wrong baseline.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // These are model-wide provider annotations recorded alongside the entities. The 128
            // limit matches SQL Server's maximum identifier length. The value-generation
            // annotation records identity columns as the model's default strategy for SQL Server.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.4-servicing-10062")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // Root of a table-per-hierarchy mapping. Every entity declared later with HasBaseType
            // of Activity, directly or through CodeActivity, FixedActivity or RdbActivity, is
            // stored in Activities_Activities, and the Discriminator column tells the rows apart.
            // Subtype columns live in the same table, which is why two subtypes can map properties
            // onto one shared column name.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
                {
                    b.Property<long>("Id");

                    // Foreign key to ActivityHeader. The relationship declared in the second pass
                    // gives the header a Versions collection and uses Restrict, so a header cannot
                    // be deleted while any Activity row still points at it.
                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    // The property and column names differ. Raw SQL and indexes must use
                    // CustomParametersJson, while LINQ queries use CustomParameters.
                    b.Property<string>("CustomParameters")
                        .HasColumnName("CustomParametersJson");

                    // A nullable timestamp. It has its own index below and is also the last column
                    // of the composite unique index.
                    b.Property<DateTime?>("DeletedAt");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnName("Description")
                        .HasMaxLength(4096);

                    // Holds the HasValue string of each subtype. Every discriminator value in this
                    // hierarchy must fit in 48 characters. The longest one declared here,
                    // CreateRmAliasFixedActivity, uses 26.
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(48);

                    // IsUnicode(false) makes this a non-Unicode column on SQL Server, so
                    // characters outside the database code page cannot be stored as written. The
                    // 16-character limit also bounds this column as a key of the unique index
                    // below.
                    b.Property<string>("Version")
                        .IsRequired()
                        .HasColumnName("Version")
                        .HasMaxLength(16)
                        .IsUnicode(false);

                    b.HasKey("Id");

                    b.HasIndex("DeletedAt");

                    // The filter limits the index to rows whose DeletedAt has a value. For
                    // example, two rows with header 5, version "1.0" and the same non-null
                    // DeletedAt are rejected. Two such rows with DeletedAt null are not covered by
                    // this index at all.
                    b.HasIndex("ActivityHeaderId", "Version", "DeletedAt")
                        .IsUnique()
                        .HasFilter("[DeletedAt] IS NOT NULL");

                    b.ToTable("Activities_Activities");

                    // Rows that are plain Activity instances, not any subtype, store "Activity" in
                    // Discriminator.
                    b.HasDiscriminator<string>("Discriminator").HasValue("Activity");
                });

            // The header is the target of most Activity-related relationships in the second pass:
            // Versions (Activity), Ratings, Resources, Tags, a one-to-one TestCase, and
            // UserGroupPermissions. Their delete behaviors differ, so deleting a header can
            // cascade to some dependants and be blocked by others.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityHeader", b =>
                {
                    b.Property<long>("Id");

                    b.Property<DateTime?>("DeletedAt");

                    // The display name is required and limited to 512 characters. It is the only
                    // descriptive column the header keeps.
                    b.Property<string>("DisplayName")
                        .IsRequired()
                        .HasColumnName("DisplayName")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.HasIndex("DeletedAt");

                    b.ToTable("Activities_Headers");
                });

            // Activity history rows. The second pass links each row to a header, an optional
            // Activity version and an author User, all with Cascade. Deleting any of those three
            // parents therefore removes the matching history rows.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityHistory", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    // Nullable, so a history row may refer to the header alone without naming one
                    // Activity version.
                    b.Property<long?>("ActivityId")
                        .HasColumnName("ActivityId");

                    b.Property<long>("AuthorId")
                        .HasColumnName("AuthorId");

                    b.Property<string>("Detail")
                        .HasColumnName("Detail");

                    b.Property<DateTime>("Timestamp")
                        .HasColumnName("Timestamp");

                    // Declared as byte, so the column holds only values from 0 to 255.
                    b.Property<byte>("Type")
                        .HasColumnName("Type");

                    b.HasKey("Id");

                    b.HasIndex("ActivityHeaderId");

                    b.HasIndex("ActivityId");

                    b.HasIndex("AuthorId");

                    b.ToTable("Activities_History");
                });

            // Ratings belong to a header through the Ratings collection and are removed with it by
            // Cascade.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityRating", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    // Declared as short, so rating values must fit in 16 bits.
                    b.Property<short>("RatingValue")
                        .HasColumnName("RatingValue");

                    b.HasKey("Id");

                    b.HasIndex("ActivityHeaderId");

                    b.ToTable("Activities_Ratings");
                });

            // Resources may be attached to a header or stand alone, since ActivityHeaderId is
            // nullable. ActivityResourceRelationship rows link them to individual Activity
            // versions.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResource", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long?>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    b.Property<string>("Description")
                        .HasColumnName("Description")
                        .HasMaxLength(2048)
                        .IsUnicode(true);

                    // DisplayName is Unicode while Name below is not. Non-ASCII text belongs in
                    // DisplayName or Description, and Name is limited to the code page.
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

                    // The filter means uniqueness applies only to resources that have a header.
                    // For example, the name "db" can appear once under header 7 and again under
                    // header 8. Resources with a null header are not covered by this index, so
                    // their names are not checked by it.
                    b.HasIndex("Name", "ActivityHeaderId")
                        .IsUnique()
                        .HasFilter("[ActivityHeaderId] IS NOT NULL");

                    b.ToTable("Activities_Resources");
                });

            // Another table-per-hierarchy base, stored in Activities_CustomResources. Its two
            // subtypes declared later, Dependency and Provider, add Required and Alias columns to
            // this table.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityId");

                    b.Property<long>("ActivityResourceId");

                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(48);

                    // Stored as text in the MetaJson column. No length limit is set.
                    b.Property<string>("Meta")
                        .HasColumnName("MetaJson");

                    b.HasKey("Id");

                    b.HasIndex("ActivityId");

                    b.HasIndex("ActivityResourceId");

                    b.ToTable("Activities_CustomResources");

                    b.HasDiscriminator<string>("Discriminator").HasValue("ActivityResourceRelationship");
                });

            // Join rows between a header and a Tag. Both foreign keys cascade, so deleting either
            // the header or the tag removes the link.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityTag", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    b.Property<long>("TagId")
                        .HasColumnName("TagId");

                    b.HasKey("Id");

                    b.HasIndex("TagId");

                    // Prevents attaching the same tag twice to one header. A second insert of an
                    // existing pair fails with a unique-key violation, so callers must check
                    // before adding.
                    b.HasIndex("ActivityHeaderId", "TagId")
                        .IsUnique();

                    b.ToTable("Activities_Tags");
                });

            // Items of a CollectionActivity in order. Collection uses Cascade and Activity uses
            // Restrict, so deleting a collection removes its items, while an Activity that is
            // listed in any collection cannot be deleted.
            modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.CollectionItem", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityId")
                        .HasColumnName("ActivityId");

                    b.Property<long>("CollectionId")
                        .HasColumnName("CollectionId");

                    // Index is a reserved word in T-SQL, so hand-written SQL must bracket this
                    // column.
                    b.Property<int>("Index")
                        .HasColumnName("Index");

                    b.HasKey("Id");

                    b.HasIndex("ActivityId");

                    // Positions are unique within one collection. Swapping two items by updating
                    // their Index values one statement at a time collides on the first update
                    // unless a temporary value is used in between.
                    b.HasIndex("CollectionId", "Index")
                        .IsUnique();

                    b.ToTable("Activities_Grouping_CollectionItems");
                });

            // Request definitions belonging to an HttpRequestsActivity through its Requests
            // collection, removed with it by Cascade. The owned Body declared in the second pass
            // adds Body_Content and Body_MediaType to this same table.
            modelBuilder.Entity(
                "AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage",
                b =>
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

                    // Nullable, so a request may carry no expected status code at all.
                    b.Property<int?>("ExpectedResponseStatusCode")
                        .HasColumnName("ExpectedResponseStatusCode");

                    b.Property<string>("Headers")
                        .HasColumnName("HeadersJson");

                    // Stored as int. The numeric values come from the domain type, which this
                    // model does not spell out.
                    b.Property<int>("Method")
                        .HasColumnName("Method");

                    b.Property<string>("Query")
                        .HasColumnName("QueryJson");

                    b.Property<int>("Timeout")
                        .HasColumnName("Timeout");

                    // The URL is required and limited to 1024 characters. Longer values fail on
                    // insert.
                    b.Property<string>("Url")
                        .IsRequired()
                        .HasColumnName("Url")
                        .HasMaxLength(1024);

                    b.HasKey("Id");

                    b.HasIndex("ActivityId");

                    b.ToTable("Activities_Http_HttpRequestMessages");
                });

            // The primary key is the Guid Uid, while the long Id is declared as an alternate key,
            // so both identify a row. Edges join a source node and a target node of the same graph
            // project through the node Uids. Both of those links use Restrict, while the link to
            // the project uses Cascade.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectEdge", b =>
                {
                    // ValueGeneratedOnAdd means a value is produced on insert when the entity
                    // arrives without one.
                    b.Property<Guid>("Uid")
                        .HasColumnName("Uid")
                        .ValueGeneratedOnAdd();

                    b.Property<int>("Condition")
                        .HasColumnName("Condition");

                    b.Property<int?>("Delay")
                        .HasColumnName("Delay");

                    b.Property<long>("Id");

                    // The column is spelled InteruptionCodeJson. Hand-written SQL must use that
                    // exact spelling.
                    b.Property<string>("InterruptionCode")
                        .HasColumnName("InteruptionCodeJson");

                    b.Property<long>("ProjectId");

                    b.Property<Guid>("SourceNodeUid")
                        .HasColumnName("SourceNodeUid");

                    b.Property<Guid>("TargetNodeUid")
                        .HasColumnName("TargetNodeUid");

                    b.HasKey("Uid");

                    // As an alternate key, Id must be unique and non-null. Entity Framework Core
                    // also refuses to change it on a tracked entity.
                    b.HasAlternateKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("SourceNodeUid");

                    b.HasIndex("TargetNodeUid");

                    b.ToTable("Activities_GraphProjects_Edges");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Activities.Project.Entities.GraphProjectNode",
                b =>
                {
                    b.Property<Guid>("Uid")
                        .HasColumnName("Uid")
                        .ValueGeneratedOnAdd();

                    b.Property<long>("ActivityId")
                        .HasColumnName("ActivityId");

                    b.Property<string>("ActivityParametersJson")
                        .HasColumnName("ActivityParametersJson");

                    b.Property<long>("Id");

                    // Together with ValueGeneratedOnAdd, the default of false means an insert
                    // carrying false leaves the value to the database, which also stores false.
                    // The stored result is the same either way.
                    b.Property<bool>("IgnoreResult")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("IgnoreResult")
                        .HasDefaultValue(false);

                    b.Property<long>("ProjectId")
                        .HasColumnName("ProjectId");

                    b.Property<string>("UiParametersJson")
                        .HasColumnName("UiParametersJson");

                    // Nodes are keyed by Uid. That is why edges and project resources refer to
                    // nodes by Guid columns rather than by Id.
                    b.HasKey("Uid");

                    b.HasAlternateKey("Id");

                    b.HasIndex("ActivityId");

                    b.HasIndex("ProjectId");

                    b.ToTable("Activities_GraphProjects_Nodes");
                });

            // Resources passed inside a graph project, from a provider node to a consumer node.
            // Both node links use Restrict, so a node cannot be deleted while a resource row
            // references it in either role.
            modelBuilder.Entity(
                "AlraLio.Domain.Activities.Project.Entities.GraphProjectResource",
                b =>
                {
                    b.Property<Guid>("Uid")
                        .HasColumnName("Uid")
                        .ValueGeneratedOnAdd();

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

            // Base of the WinForms action hierarchy stored in Activities_WinForms_Actions. Form,
            // MessageBox, Timeout and the control actions, with LeftClicks and SetText below
            // those, share this table.
            modelBuilder.Entity(
                "AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction",
                b =>
                {
                    b.Property<long>("Id");

                    b.Property<string>("Code")
                        .HasColumnName("CodeJson");

                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(48);

                    b.Property<int>("SortKey")
                        .HasColumnName("SortKey");

                    b.Property<long>("WinFormsScriptActivityId");

                    b.HasKey("Id");

                    // Each script can hold only one action per SortKey. For example, script 3
                    // cannot have two actions with SortKey 1. Reordering has the same collision
                    // issue as collection items.
                    b.HasIndex(
                        "WinFormsScriptActivityId",
                        "SortKey")
                        .IsUnique();

                    b.ToTable("Activities_WinForms_Actions");

                    b.HasDiscriminator<string>("Discriminator").HasValue("WinFormsAction");
                });

            // Agent registration rows. No relationships are declared for this table.
            modelBuilder.Entity("AlraLio.Domain.Agents.Entities.AgentInstance", b =>
                {
                    b.Property<long>("Id");

                    // AgentToHostToken and HostToAgentToken are both required strings of up to
                    // 2048 characters. A longer value fails on insert.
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

                    // No column name is given, so the column takes the property name. The same
                    // applies to Version below.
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

            // Permission definitions. Name is non-Unicode and limited to 64 characters.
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

            // Role rows. Permissions is kept as JSON text in PermissionsJson.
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

                    // Seed data is part of the model, so later migrations compare these values and
                    // emit inserts, updates or deletes when they change. The seeded Permissions
                    // value is an empty JSON array.
                    b.HasData(
                        new
                        {
                            Id = 1L,
                            DisplayName = "Acesso Root",
                            Permissions = "[]"
                        });
                });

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

                    // This seed links role 1 to user 1. Both rows are seeded in this same model,
                    // so the foreign keys declared later are satisfied when the data is inserted.
                    b.HasData(
                        new
                        {
                            Id = 1002L,
                            RoleId = 1L,
                            UserId = 1L
                        });
                });

            // Environment settings. Schedules reference them with Restrict and permission rows
            // reference them with Cascade, so deleting an environment still used by a schedule is
            // refused.
            modelBuilder.Entity(
                "AlraLio.Domain.Environments.Entities.EnvironmentSettings",
                b =>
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

            // Base of a table-per-hierarchy mapping for permissions. Each kind of permission adds
            // its own foreign key column. All of them share Identity_UserGroupPermissions.
            modelBuilder.Entity(
                "AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions",
                b =>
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
                        .HasMaxLength(48);

                    // Every permission row, of any subtype, belongs to one user group. That link
                    // cascades, so deleting a group removes all of its permission rows across
                    // every subtype.
                    b.Property<long>("UserGroupId")
                        .HasColumnName("UserGroupId");

                    b.HasKey("Id");

                    b.HasIndex("UserGroupId");

                    b.ToTable("Identity_UserGroupPermissions");

                    // Base rows store "EntityUserGroupPermissions". Each subtype stores its own
                    // value and fills only its own foreign key column.
                    b.HasDiscriminator<string>("Discriminator").HasValue("EntityUserGroupPermissions");
                });

            // User rows. Email is an alternate key, and the seeded user with Id 1 is referenced by
            // the seeded role link and the seeded group membership.
            modelBuilder.Entity(
                "AlraLio.Domain.Identity.Entities.User",
                b =>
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

                    // Email must be unique. As an alternate key, Entity Framework Core will not
                    // update it on a tracked User, so an email change needs a way around the
                    // tracked update.
                    b.HasAlternateKey("Email");

                    b.ToTable("Identity_Users");

                    b.HasData(
                        new
                        {
                            Id = 1L,
                            DisplayName = "Root (Administrador geral)",
                            Email = "root@alralio.example"
                        });
                });

            // Groups form a tree through three self-references: ParentId, RootBranchId and RootId.
            // All three use Restrict in the second pass, so a group cannot be deleted while
            // another row points to it through any of them.
            modelBuilder.Entity(
                "AlraLio.Domain.Identity.Entities.UserGroup",
                b =>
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

                    // A required binary value of at most 128 bytes. A PlaybackLog row has a column
                    // of the same shape.
                    b.Property<byte[]>("Hid")
                        .IsRequired()
                        .HasColumnName("Hid")
                        .HasMaxLength(128);

                    // A JSON list of mail addresses in a non-Unicode column limited to 2048
                    // characters.
                    b.Property<string>("MailsAddresses")
                        .HasColumnName("MailAddressesJson")
                        .HasMaxLength(2048)
                        .IsUnicode(false);

                    // ParentId and RootBranchId are nullable, while RootId below is required.
                    // Every group, including a top-level one, must name a root.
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

                    // The seeded group sets RootId to its own Id 1, which satisfies the required
                    // Root foreign key with no second row. ParentId and RootBranchId are left out
                    // and so stay null.
                    b.HasData(
                        new
                        {
                            Id = 1L,
                            Description = "Grupo geral do sistema, tudo vinculado a este grupo é público",
                            DisplayName = "Todos (público)",
                            Hid = new byte[]
                            {
                                1,
                                0,
                                0,
                                0,
                                0,
                                0,
                                0,
                                0
                            },
                            MailsAddresses = "[]",
                            RootId = 1L
                        });
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Identity.Entities.UserGroupMember",
                b =>
                {
                    b.Property<long>("Id");

                    // Stored as int. The seeded membership below stores 1.
                    b.Property<int>("Roles")
                        .HasColumnName("Roles");

                    b.Property<long>("UserGroupId")
                        .HasColumnName("UserGroupId");

                    b.Property<long>("UserId")
                        .HasColumnName("UserId");

                    b.HasKey("Id");

                    b.HasIndex("UserId");

                    // A user can appear only once in a given group. Adding an existing pair again
                    // fails with a unique-key violation.
                    b.HasIndex("UserGroupId", "UserId")
                        .IsUnique();

                    b.ToTable("Identity_UserGroupMember");

                    // Places seeded user 1 in seeded group 1. Both rows exist in this model, so
                    // the cascading foreign keys are satisfied.
                    b.HasData(
                        new
                        {
                            Id = 1001L,
                            Roles = 1,
                            UserGroupId = 1L,
                            UserId = 1L
                        });
                });

            // Execution requests may come from a ScheduleRequest, through a nullable key with
            // Cascade, and may name a User, through a nullable key with no delete behavior set.
            // Deleting a schedule request therefore removes its execution requests.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ExecutionRequest", b =>
                {
                    b.Property<long>("Id");

                    // A required non-Unicode column with no length limit set.
                    b.Property<string>("ActivitySerial")
                        .IsRequired()
                        .HasColumnName("ActivitySerial")
                        .IsUnicode(false);

                    // No column name or length is given, so the column takes the property name and
                    // has no declared limit.
                    b.Property<string>("BackgroundJobId");

                    b.Property<string>("Environment")
                        .HasColumnName("EnvironmentJson");

                    b.Property<string>("Parameters")
                        .HasColumnName("ParametersJson");

                    b.Property<long?>("ScheduleRequestId");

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

                    b.HasIndex("ScheduleRequestId");

                    b.HasIndex("UserId");

                    b.ToTable("Playback_ExecutionRequests");
                });

            // Playback logs form a tree through ParentId and RootId, both with Restrict. A log
            // cannot be deleted while children or descendants point at it. The owned Status and
            // Tests types add their columns to this same table.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLog", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityId")
                        .HasColumnName("ActivityId");

                    b.Property<string>("Environment")
                        .HasColumnName("EnvironmentJson");

                    b.Property<long?>("ExecutionRequestId")
                        .HasColumnName("ExecutionRequestId");

                    // A required binary value of at most 128 bytes, with the same shape as the
                    // group Hid.
                    b.Property<byte[]>("Hid")
                        .IsRequired()
                        .HasColumnName("Hid")
                        .HasMaxLength(128);

                    b.Property<string>("Parameters")
                        .HasColumnName("ParametersJson");

                    b.Property<long?>("ParentId")
                        .HasColumnName("ParentId");

                    // Result and ServerName are required with no length limit set. Inserts without
                    // them fail.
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

            // One log per schedule request. The unique index below backs the one-to-one link
            // declared in the second pass.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.SchedulePlaybackLog", b =>
                {
                    b.Property<long>("Id");

                    b.Property<DateTime>("FinishedAt");

                    b.Property<string>("Result")
                        .IsRequired()
                        .HasColumnName("Result")
                        .HasMaxLength(30);

                    b.Property<long>("ScheduleId");

                    b.Property<long>("ScheduleRequestId");

                    b.Property<DateTime>("StartedAt");

                    b.HasKey("Id");

                    b.HasIndex("ScheduleId");

                    // A second log for the same ScheduleRequestId is rejected by the database.
                    b.HasIndex("ScheduleRequestId")
                        .IsUnique();

                    b.ToTable("Playback_ScheduleLogs");
                });

            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ScheduleRequest", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ScheduleId");

                    // This nullable column is not used as the foreign key of the one-to-one link.
                    // That link runs through SchedulePlaybackLog.ScheduleRequestId instead.
                    b.Property<long?>("SchedulePlaybackLogId");

                    // Stored as text up to 30 characters, not as an int.
                    b.Property<string>("Status")
                        .IsRequired()
                        .HasColumnName("Status")
                        .HasMaxLength(30);

                    b.Property<string>("UnavailableServers")
                        .HasColumnName("UnavailableServers");

                    b.Property<long>("UserId");

                    b.HasKey("Id");

                    b.HasIndex("ScheduleId");

                    b.HasIndex("UserId");

                    b.ToTable("Playback_ScheduleRequests");
                });

            // Schedules. Most schedule children cascade from here: activities, execution
            // environments, notifications, triggers, permissions and schedule logs.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.Schedule", b =>
                {
                    b.Property<long>("Id");

                    b.Property<DateTime?>("DeletedAt")
                        .HasColumnName("DeletedAt")
                        .IsUnicode(false);

                    // Description and DisplayName are non-Unicode here, unlike the Unicode display
                    // names of several other entities. Non-ASCII characters cannot be stored as
                    // written.
                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnName("Description")
                        .HasMaxLength(512)
                        .IsUnicode(false);

                    b.Property<string>("DisplayName")
                        .IsRequired()
                        .HasColumnName("DisplayName")
                        .HasMaxLength(128)
                        .IsUnicode(false);

                    // ExecutionMode and NotificationCondition are ints whose meanings come from
                    // the domain types.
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

            // Activities attached to a schedule, ordered by SortKey. Unlike WinForms actions, no
            // unique index covers the order, so the database does not reject duplicate positions.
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

                    b.HasIndex("ActivityId");

                    b.HasIndex("ScheduleId");

                    b.ToTable("Schedules_Activities");
                });

            // Deleting an environment that a schedule still uses is refused by Restrict. Deleting
            // the schedule removes these rows by Cascade.
            modelBuilder.Entity(
                "AlraLio.Domain.Schedules.Entities.ScheduleExecutionEnvironment",
                b =>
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

                    b.HasIndex("EnvironmentId");

                    b.HasIndex("ScheduleId");

                    b.ToTable("Schedules_Execution_Environments");
                });

            // Base of the notification hierarchy in Schedules_Notifications. Its three subtypes
            // add MailAddress, UserGroupId or UserId to this table.
            modelBuilder.Entity(
                "AlraLio.Domain.Schedules.Entities.ScheduleNotification",
                b =>
                {
                    b.Property<long>("Id");

                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(48);

                    b.Property<long>("ScheduleId")
                        .HasColumnName("ScheduleId");

                    b.HasKey("Id");

                    b.HasIndex("ScheduleId");

                    b.ToTable("Schedules_Notifications");

                    b.HasDiscriminator<string>("Discriminator").HasValue("ScheduleNotification");
                });

            // Base of the trigger hierarchy in Schedules_Triggers. Once and Recurring derive from
            // it, ActivePeriod derives from Recurring, and Daily and Weekly derive from
            // ActivePeriod, all in one table.
            modelBuilder.Entity(
                "AlraLio.Domain.Schedules.Entities.ScheduleTrigger",
                b =>
                {
                    b.Property<long>("Id");

                    // A non-Unicode column with no length limit set.
                    b.Property<string>("BackgroundJobId")
                        .HasColumnName("BackgroundJobId")
                        .IsUnicode(false);

                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(48);

                    b.Property<long>("ScheduleId")
                        .HasColumnName("ScheduleId");

                    b.HasKey("Id");

                    b.HasIndex("ScheduleId");

                    b.ToTable("Schedules_Triggers");

                    b.HasDiscriminator<string>("Discriminator").HasValue("ScheduleTrigger");
                });

            // Servers. Only permission rows reference them, with Cascade.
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

            // Tags. They are referenced by activity tags and template tags, both with Cascade.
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

            modelBuilder.Entity("AlraLio.Domain.Templates.Entities.Template", b =>
                {
                    b.Property<long>("Id");

                    b.Property<string>("Data")
                        .HasColumnName("DataJson");

                    b.Property<string>("DisplayName")
                        .IsRequired()
                        .HasColumnName("DisplayName")
                        .HasMaxLength(64);

                    // A required value of at most 32 characters.
                    b.Property<string>("TypeHash")
                        .IsRequired()
                        .HasColumnName("TypeHash")
                        .HasMaxLength(32);

                    b.HasKey("Id");

                    b.ToTable("Templates_Templates");
                });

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

            // Test cases may attach to a header through a nullable key. The filtered unique index
            // and the one-to-one link allow at most one test case per header.
            modelBuilder.Entity(
                "AlraLio.Domain.TestCases.Entities.TestCase",
                b =>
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

                    // Only rows with a header are covered, so any number of test cases may have no
                    // header. For example, a second test case for header 4 is rejected, while two
                    // unattached ones are not.
                    b.HasIndex("ActivityHeaderId")
                        .IsUnique()
                        .HasFilter("[ActivityHeaderId] IS NOT NULL");

                    b.ToTable("TestCases_TestCases");
                });

            modelBuilder.Entity("AlraLio.Domain.TestCases.Entities.TestCaseStep", b =>
                {
                    b.Property<long>("Id");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnName("Description")
                        .HasMaxLength(1024);

                    // Order is a reserved word in T-SQL, so hand-written SQL must bracket this
                    // column.
                    b.Property<int>("Order")
                        .HasColumnName("Order");

                    b.Property<long>("TestCaseId")
                        .HasColumnName("TestCaseId");

                    b.HasKey("Id");

                    b.HasIndex("TestCaseId");

                    b.ToTable("TestCases_TestCaseSteps");
                });

            // Adds no columns of its own. Its subtype CSharpCodeActivity adds the Script column,
            // and both are stored in Activities_Activities.
            modelBuilder.Entity(
                "AlraLio.Domain.Activities.Code.Entities.CodeActivity",
                b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.HasDiscriminator().HasValue("CodeActivity");
                });

            // No properties are declared for FixedActivity or its three subtypes below, so none of
            // them maps a DefaultDisplayName column after Up. They differ only by discriminator
            // value.
            modelBuilder.Entity(
                "AlraLio.Domain.Activities.FixedActivities.Entities.FixedActivity",
                b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.HasDiscriminator().HasValue("FixedActivity");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Activities.Grouping.Entities.CollectionActivity",
                b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.HasDiscriminator().HasValue("Grouping.Collection");
                });

            // Its parameters come from the owned FilterParameters declared in the second pass.
            // They are stored as Grouping_Filter_ columns in Activities_Activities.
            modelBuilder.Entity(
                "AlraLio.Domain.Activities.Grouping.Entities.FilterActivity",
                b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.HasDiscriminator().HasValue("Grouping.Filter");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Activities.Http.Entities.HttpRequestsActivity",
                b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // With a database default of 1 and ValueGeneratedOnAdd, an insert whose value
                    // is the int default 0 leaves the column to the database. For example, a new
                    // entity with OnRequestFail set to 0 is stored as 1.
                    b.Property<int>("OnRequestFail")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Http_HttpRequestsActivity_OnRequestFail")
                        .HasDefaultValue(1);

                    b.HasDiscriminator().HasValue("Http.Requests");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Activities.IO.Entities.DirectoryCompareActivity",
                b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<string>("FileSearchPattern")
                        .HasColumnName("IO_DirectoryCompare_FileSearchPattern")
                        .HasMaxLength(32);

                    // LeftDirectoryPath maps to IO_Path1, the same column FileCompareActivity uses
                    // for LeftFilePath, and the same holds for IO_Path2. The shared columns must
                    // keep the same type and length in both subtypes, so changing one limit means
                    // changing both.
                    b.Property<string>("LeftDirectoryPath")
                        .IsRequired()
                        .HasColumnName("IO_Path1")
                        .HasMaxLength(260);

                    b.Property<string>("RightDirectoryPath")
                        .IsRequired()
                        .HasColumnName("IO_Path2")
                        .HasMaxLength(260);

                    // With a database default of false, an insert carrying false is left to the
                    // database and stores the same value.
                    b.Property<bool>("WithSubDirectories")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("IO_DirectoryCompare_WithSubDirectories")
                        .HasDefaultValue(false);

                    b.HasDiscriminator().HasValue("IO.DirectoryCompare");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Activities.IO.Entities.FileCompareActivity",
                b =>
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

            modelBuilder.Entity(
                "AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity",
                b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // GraphProjectActivity owns the Nodes, Edges and Resources collections
                    // declared in the second pass, all with Cascade. Deleting the project removes
                    // them.
                    b.Property<bool>("FinalizeResourcesOnFinish")
                        .HasColumnName("Project_Graph_FinalizeResourcesOnFinish");

                    b.Property<Guid>("RootNodeUid")
                        .HasColumnName("Project_Graph_RootNodeUid");

                    b.HasDiscriminator().HasValue("Project.Graph");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Activities.Rdb.Entities.RdbActivity",
                b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<string>("ConnectionString")
                        .HasColumnName("Rdb_ConnectionString")
                        .HasMaxLength(2048)
                        .IsUnicode(false);

                    // The property is Provider but the column is Rdb_DbType. Hand-written SQL must
                    // use the column name.
                    b.Property<int>("Provider")
                        .HasColumnName("Rdb_DbType");

                    b.HasDiscriminator().HasValue("RdbActivity");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Activities.Rdb.Entities.RdbCompareActivity",
                b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<string>("FieldsToIgnore")
                        .HasColumnName("Rdb_Compare_FieldsToIgnoreJson");

                    // No column name is given, so the column takes the property name.
                    b.Property<bool>("FillLeftUsingContext");

                    b.Property<string>("Left")
                        .HasColumnName("Rdb_Compare_LeftJson");

                    b.Property<string>("Right")
                        .HasColumnName("Rdb_Compare_RightJson");

                    b.HasDiscriminator().HasValue("Rdb.Compare");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Activities.Soap.Entities.SoapRequestsActivity",
                b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // A separate column from the HTTP one, with the same default. An insert
                    // carrying 0 stores 1 here as well.
                    b.Property<int>("OnRequestFail")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Soap_SoapRequestsActivity_OnRequestFail")
                        .HasDefaultValue(1);

                    b.Property<string>("Requests")
                        .HasColumnName("Soap_Requests_RequestsJson");

                    b.HasDiscriminator().HasValue("Soap.Requests");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Activities.WinForms.Entities.WinFormsScriptActivity",
                b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<string>("CpuUsageModifier")
                        .HasColumnName("WinForms_CpuUsageModifierJson");

                    // The column is spelled WinForms_MemoryUsageMidifierJson. Hand-written SQL
                    // must use that exact spelling.
                    b.Property<string>("MemoryUsageModifier")
                        .HasColumnName("WinForms_MemoryUsageMidifierJson");

                    b.Property<string>("TimeBetweenActionsTimeoutTimer")
                        .HasColumnName("WinForms_ActionsTimeoutTimerJson");

                    b.Property<string>("TimeBetweenWindowsTimeoutTimer")
                        .HasColumnName("WinForms_WindowsTimeoutTimerJson");

                    b.HasDiscriminator().HasValue("Winforms.Script");
                });

            // Subtype of ActivityResourceRelationship stored in Activities_CustomResources with
            // discriminator "Dependency". It adds the Required flag.
            modelBuilder.Entity(
                "AlraLio.Domain.Activities.Entities.ActivityResourceDependency",
                b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship");

                    b.Property<bool>("Required")
                        .HasColumnName("Required");

                    b.HasDiscriminator().HasValue("Dependency");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Activities.Entities.ActivityResourceProvider",
                b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship");

                    // This Alias column belongs to Activities_CustomResources. It is separate from
                    // the Alias on HTTP request messages.
                    b.Property<string>("Alias")
                        .HasColumnName("Alias")
                        .HasMaxLength(64);

                    b.HasDiscriminator().HasValue("Provider");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction",
                b =>
                {
                    // Stores its control description in Control_ControlJson. The LeftClicks and
                    // SetText actions derive from it.
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction");

                    b.Property<string>("Control")
                        .HasColumnName("Control_ControlJson");

                    b.HasDiscriminator().HasValue("WinFormsControlAction");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Activities.WinForms.Entities.WinFormsFormAction",
                b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction");

                    // Form, MessageBox and LeftClicks all map Behavior onto one shared byte
                    // column. Its type must stay the same in all three.
                    b.Property<byte>("Behavior")
                        .HasColumnName("Behavior");

                    b.Property<string>("TargetName")
                        .IsRequired()
                        .HasColumnName("Form_TargetName")
                        .HasMaxLength(256);

                    b.HasDiscriminator().HasValue("Form");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Activities.WinForms.Entities.WinFormsMessageBoxAction",
                b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction");

                    b.Property<byte>("Behavior")
                        .HasColumnName("Behavior");

                    b.Property<string>("MessageBox")
                        .HasColumnName("MessageBox_MessageBoxJson");

                    b.HasDiscriminator().HasValue("MessageBox");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Activities.WinForms.Entities.WinFormsTimeoutAction",
                b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction");

                    b.Property<int>("Timeout")
                        .HasColumnName("Timeout");

                    b.HasDiscriminator().HasValue("Timeout");
                });

            // The discriminator "Activity" repeats the Activity base value, but it lives in a
            // different hierarchy and table, so the two do not conflict.
            modelBuilder.Entity(
                "AlraLio.Domain.Activities.Entities.ActivityUserGroupPermissions",
                b =>
                {
                    b.HasBaseType(
                        "AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    // CanClone is declared only on this subtype. Rows of other permission kinds
                    // leave it unset.
                    b.Property<bool>("CanClone")
                        .HasColumnName("CanClone");

                    b.HasIndex("ActivityHeaderId");

                    b.HasDiscriminator().HasValue("Activity");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Environments.Entities.EnvironmentUserGroupPermissions",
                b =>
                {
                    b.HasBaseType(
                        "AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    // Each permission subtype adds its own foreign key column with an index. For
                    // example, environment permissions fill EnvironmentId and leave the other
                    // kinds' keys unset.
                    b.Property<long>("EnvironmentId")
                        .HasColumnName("EnvironmentId");

                    b.HasIndex("EnvironmentId");

                    b.HasDiscriminator().HasValue("Environment");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Playback.Entities.PlaybackLogUserGroupPermissions",
                b =>
                {
                    b.HasBaseType(
                        "AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    // The key to PlaybackLog, cascaded in the second pass.
                    b.Property<long>("PlaybackLogId")
                        .HasColumnName("PlaybackLogId");

                    b.HasIndex("PlaybackLogId");

                    b.HasDiscriminator().HasValue("PlaybackLog");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Playback.Entities.SchedulePlaybackLogUserGroupPermissions",
                b =>
                {
                    b.HasBaseType(
                        "AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    // Unlike the other permission links, this one uses Restrict in the second
                    // pass. A schedule log with permission rows cannot be deleted until those rows
                    // are removed.
                    b.Property<long>("SchedulePlaybackLogId")
                        .HasColumnName("SchedulePlaybackLogId");

                    b.HasIndex("SchedulePlaybackLogId");

                    b.HasDiscriminator().HasValue("SchedulePlaybackLog");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Schedules.Entities.ScheduleUserGroupPermissions",
                b =>
                {
                    b.HasBaseType(
                        "AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b.Property<long>("ScheduleId")
                        .HasColumnName("ScheduleId");

                    b.HasIndex("ScheduleId");

                    b.HasDiscriminator().HasValue("Schedule");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Servers.Entities.ServerUserGroupPermissions",
                b =>
                {
                    b.HasBaseType(
                        "AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    // The key to Server, cascaded in the second pass.
                    b.Property<long>("ServerId")
                        .HasColumnName("ServerId");

                    b.HasIndex("ServerId");

                    b.HasDiscriminator().HasValue("Server");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Templates.Entities.TemplateUserGroupPermissions",
                b =>
                {
                    b.HasBaseType(
                        "AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b.Property<long>("TemplateId")
                        .HasColumnName("TemplateId");

                    b.HasIndex("TemplateId");

                    // Like the other permission subtypes, this one is stored in the shared
                    // permissions table.
                    b.ToTable("Identity_UserGroupPermissions");

                    b.HasDiscriminator().HasValue("Template");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.TestCases.Entities.TestCaseUserGroupPermissions",
                b =>
                {
                    b.HasBaseType(
                        "AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    // The key to TestCase, cascaded in the second pass.
                    b.Property<long>("TestCaseId")
                        .HasColumnName("TestCaseId");

                    b.HasIndex("TestCaseId");

                    b.HasDiscriminator().HasValue("TestCase");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Schedules.Entities.ScheduleMailAddressNotification",
                b =>
                {
                    b.HasBaseType(
                        "AlraLio.Domain.Schedules.Entities.ScheduleNotification");

                    // No length limit is set for the address.
                    b.Property<string>("MailAddress")
                        .HasColumnName("MailAddress");

                    b.HasDiscriminator().HasValue("MailAddress");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Schedules.Entities.ScheduleUserGroupNotification",
                b =>
                {
                    b.HasBaseType(
                        "AlraLio.Domain.Schedules.Entities.ScheduleNotification");

                    // The key to UserGroup, cascaded in the second pass. This column is in
                    // Schedules_Notifications, separate from the permissions table's UserGroupId.
                    b.Property<long>("UserGroupId")
                        .HasColumnName("UserGroupId");

                    b.HasIndex("UserGroupId");

                    b.HasDiscriminator().HasValue("UserGroup");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Schedules.Entities.ScheduleUserNotification",
                b =>
                {
                    b.HasBaseType(
                        "AlraLio.Domain.Schedules.Entities.ScheduleNotification");

                    // The key to User, cascaded in the second pass.
                    b.Property<long>("UserId")
                        .HasColumnName("UserId");

                    b.HasIndex("UserId");

                    b.HasDiscriminator().HasValue("User");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Schedules.Entities.ScheduleOnceTrigger",
                b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleTrigger");

                    // A DateTime in ScheduleOnceTrigger_When. The daily and weekly triggers keep
                    // TimeSpan values in their own When columns, so the three do not share a
                    // column.
                    b.Property<DateTime>("When")
                        .HasColumnName("ScheduleOnceTrigger_When");

                    b.HasDiscriminator().HasValue("ScheduleOnceTrigger");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Schedules.Entities.ScheduleRecurringTrigger",
                b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleTrigger");

                    // Adds no columns. It is an intermediate type between ScheduleTrigger and the
                    // active-period triggers.
                    b.HasDiscriminator().HasValue("ScheduleRecurringTrigger");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Activities.CSharpCode.Entities.CSharpCodeActivity",
                b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Code.Entities.CodeActivity");

                    // Stored as text in CSharpCode_ScriptJson within Activities_Activities.
                    b.Property<string>("Script")
                        .HasColumnName("CSharpCode_ScriptJson");

                    b.HasDiscriminator().HasValue("Code.C#");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Activities.FixedActivities.Entities.CreateRmAliasFixedActivity",
                b =>
                {
                    b.HasBaseType(
                        "AlraLio.Domain.Activities.FixedActivities.Entities.FixedActivity");

                    b.HasDiscriminator().HasValue("CreateRmAliasFixedActivity");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Activities.FixedActivities.Entities.StartRmExeFixedActivity",
                b =>
                {
                    b.HasBaseType(
                        "AlraLio.Domain.Activities.FixedActivities.Entities.FixedActivity");

                    b.HasDiscriminator().HasValue("StartRmExeFixedActivity");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Activities.FixedActivities.Entities.StartRmHostFixedActivity",
                b =>
                {
                    b.HasBaseType(
                        "AlraLio.Domain.Activities.FixedActivities.Entities.FixedActivity");

                    b.HasDiscriminator().HasValue("StartRmHostFixedActivity");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Activities.Rdb.Entities.RdbRestoreActivity",
                b =>
                {
                    b.HasBaseType(
                        "AlraLio.Domain.Activities.Rdb.Entities.RdbActivity");

                    // BackupFilePath is required for restore rows, non-Unicode and limited to 260
                    // characters.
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

            modelBuilder.Entity(
                "AlraLio.Domain.Activities.Rdb.Entities.RdbScriptActivity",
                b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity");

                    // Stored as int in Rdb_Script_OnZeroOrLessAffectedRowsBehavior. Its meaning
                    // comes from the domain type.
                    b.Property<int>("OnZeroOrLessAffectedRowsBehavior")
                        .HasColumnName("Rdb_Script_OnZeroOrLessAffectedRowsBehavior");

                    b.Property<string>("Script")
                        .IsRequired()
                        .HasColumnName("Rdb_Script_Script");

                    b.Property<bool>("UseContextConnection")
                        .HasColumnName("Rdb_Script_UseContextConnection");

                    b.HasDiscriminator().HasValue("Rdb.Script");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Activities.WinForms.Entities.WinFormsLeftClicksAction",
                b =>
                {
                    b.HasBaseType(
                        "AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction");

                    b.Property<byte>("Behavior")
                        .HasColumnName("Behavior");

                    b.HasDiscriminator().HasValue("LeftClicks");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Activities.WinForms.Entities.WinFormsSetTextAction",
                b =>
                {
                    b.HasBaseType(
                        "AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction");

                    // Limited to 2048 characters. Longer text fails on insert.
                    b.Property<string>("Text")
                        .HasColumnName("SetText_Text")
                        .HasMaxLength(2048);

                    b.HasDiscriminator().HasValue("SetText");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger",
                b =>
                {
                    // Owns ActivePeriod in the second pass, which adds StartAt and EndAt to
                    // Schedules_Triggers.
                    b.HasBaseType(
                        "AlraLio.Domain.Schedules.Entities.ScheduleRecurringTrigger");

                    b.HasDiscriminator().HasValue("ScheduleActivePeriodTrigger");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Schedules.Entities.ScheduleDailyTrigger",
                b =>
                {
                    b.HasBaseType(
                        "AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger");

                    b.Property<int>("Interval");

                    // No column name is given, so this TimeSpan takes the column named When. The
                    // weekly trigger uses its own prefixed column.
                    b.Property<TimeSpan>("When");

                    b.HasDiscriminator().HasValue("ScheduleDailyTrigger");
                });

            modelBuilder.Entity(
                "AlraLio.Domain.Schedules.Entities.ScheduleWeeklyTrigger",
                b =>
                {
                    b.HasBaseType(
                        "AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger");

                    // Required with no length limit set.
                    b.Property<string>("DaysOfWeek")
                        .IsRequired();

                    b.Property<TimeSpan>("When")
                        .HasColumnName("ScheduleWeeklyTrigger_When");

                    b.HasDiscriminator().HasValue("ScheduleWeeklyTrigger");
                });

            // The second pass starts here. Each block reopens an entity declared above and adds
            // relationships or owned types, so every type-name string must match one declared in
            // the first pass.
            modelBuilder
                .Entity(
                    "AlraLio.Domain.Activities.Entities.Activity",
                    b =>
                {
                    // Restrict means a header with at least one Activity version cannot be
                    // deleted. The versions must be removed or moved first.
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Versions")
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Activities.Entities.ActivityHistory",
                    b =>
                {
                    // All three history links cascade, so deleting a header, an Activity or a User
                    // removes their history rows.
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

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Activities.Entities.ActivityRating",
                    b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Ratings")
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Activities.Entities.ActivityResource",
                    b =>
                {
                    // No delete behavior is set for this optional link. It is not declared as
                    // Cascade.
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Resources")
                        .HasForeignKey("ActivityHeaderId");
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Activities.Entities.ActivityResourceRelationship",
                    b =>
                {
                    // Deleting an Activity or an ActivityResource removes the relationship rows
                    // that reference it.
                    b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                        .WithMany("CustomResources")
                        .HasForeignKey("ActivityId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityResource", "ActivityResource")
                        .WithMany()
                        .HasForeignKey("ActivityResourceId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Activities.Entities.ActivityTag",
                    b =>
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

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Activities.Grouping.Entities.CollectionItem",
                    b =>
                {
                    // The two links from CollectionItem both lead back to Activities_Activities.
                    // Restrict here means only the collection side cascades.
                    b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                        .WithMany()
                        .HasForeignKey("ActivityId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Activities.Grouping.Entities.CollectionActivity", "Collection")
                        .WithMany("Items")
                        .HasForeignKey("CollectionId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage",
                    b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Http.Entities.HttpRequestsActivity", "Activity")
                        .WithMany("Requests")
                        .HasForeignKey("ActivityId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // The owned Body shares the message's table and key. HttpRequestMessageId is
                    // the message's own Id, so the body columns are read and written with the
                    // message row.
                    b.OwnsOne(
                        "AlraLio.Domain.Activities.Http.ValueObjects.HttpRequestBody",
                        "Body",
                        b1 =>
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
                                .HasForeignKey(
                                    "AlraLio.Domain.Activities.Http.ValueObjects.HttpRequestBody",
                                    "HttpRequestMessageId")
                                .OnDelete(DeleteBehavior.Cascade);
                        });
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Activities.Project.Entities.GraphProjectEdge",
                    b =>
                {
                    // Deleting the project removes its edges. The two node links below use
                    // Restrict.
                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "Project")
                        .WithMany("Edges")
                        .HasForeignKey("ProjectId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // The edge's SourceNode is paired with the node's TargetEdges collection, and
                    // TargetNode with SourceEdges. Code navigating from a node must use these
                    // pairings as declared.
                    b.HasOne(
                            "AlraLio.Domain.Activities.Project.Entities.GraphProjectNode",
                            "SourceNode")
                        .WithMany("TargetEdges")
                        .HasForeignKey("SourceNodeUid")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne(
                            "AlraLio.Domain.Activities.Project.Entities.GraphProjectNode",
                            "TargetNode")
                        .WithMany("SourceEdges")
                        .HasForeignKey("TargetNodeUid")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Activities.Project.Entities.GraphProjectNode",
                    b =>
                {
                    // An Activity used by any graph node cannot be deleted while that node exists.
                    b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                        .WithMany()
                        .HasForeignKey("ActivityId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "Project")
                        .WithMany("Nodes")
                        .HasForeignKey("ProjectId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Activities.Project.Entities.GraphProjectResource",
                    b =>
                {
                    // Restrict on both node links means a node cannot be deleted while it consumes
                    // or provides a project resource.
                    b.HasOne(
                            "AlraLio.Domain.Activities.Project.Entities.GraphProjectNode",
                            "ConsumerNode")
                        .WithMany("ConsumeResources")
                        .HasForeignKey("ConsumerNodeUid")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "Project")
                        .WithMany("Resources")
                        .HasForeignKey("ProjectId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne(
                            "AlraLio.Domain.Activities.Project.Entities.GraphProjectNode",
                            "ProviderNode")
                        .WithMany("ProvideResources")
                        .HasForeignKey("ProviderNodeUid")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction",
                    b =>
                {
                    // Deleting a WinForms script activity removes all of its actions.
                    b.HasOne(
                            "AlraLio.Domain.Activities.WinForms.Entities.WinFormsScriptActivity",
                            "WinFormsScriptActivity")
                        .WithMany("Actions")
                        .HasForeignKey("WinFormsScriptActivityId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Auth.Entities.UserRole",
                    b =>
                {
                    // Deleting a role or a user removes the UserRole links.
                    b.HasOne("AlraLio.Domain.Auth.Entities.Role", "Role")
                        .WithMany()
                        .HasForeignKey("RoleId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                        .WithMany("Roles")
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions",
                    b =>
                {
                    // This link on the base type applies to every permission subtype row in the
                    // shared table.
                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup")
                        .WithMany()
                        .HasForeignKey("UserGroupId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Identity.Entities.UserGroup",
                    b =>
                {
                    // All three self-references use Restrict, so a group tree is removed
                    // bottom-up. Children and rows naming a group as root or root branch must go
                    // before that group.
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

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Identity.Entities.UserGroupMember",
                    b =>
                {
                    // Deleting a group or a user removes the matching membership rows.
                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup")
                        .WithMany("Members")
                        .HasForeignKey("UserGroupId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                        .WithMany("UserGroupMembership")
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Playback.Entities.ExecutionRequest",
                    b =>
                {
                    // Deleting a schedule request removes its execution requests, and through them
                    // the logs' ExecutionRequestId links are affected as declared below.
                    b.HasOne(
                            "AlraLio.Domain.Playback.Entities.ScheduleRequest",
                            "ScheduleRequest")
                        .WithMany("ExecutionRequests")
                        .HasForeignKey("ScheduleRequestId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // No delete behavior is set, so removing a User is not declared to cascade to
                    // execution requests.
                    b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId");
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Playback.Entities.PlaybackLog",
                    b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                        .WithMany()
                        .HasForeignKey("ActivityId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // No delete behavior is set on this optional link to the execution request.
                    b.HasOne("AlraLio.Domain.Playback.Entities.ExecutionRequest", "ExecutionRequest")
                        .WithMany("PlaybackLogs")
                        .HasForeignKey("ExecutionRequestId");

                    // Parent and Root both use Restrict. Deleting a log requires removing logs
                    // that point to it first.
                    b.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog", "Parent")
                        .WithMany("Children")
                        .HasForeignKey("ParentId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog", "Root")
                        .WithMany()
                        .HasForeignKey("RootId")
                        .OnDelete(DeleteBehavior.Restrict);

                    // Status columns live in Playback_Logs under the Status_ prefix, keyed by the
                    // log's own Id. They are loaded and saved with the log row.
                    b.OwnsOne(
                        "AlraLio.Domain.Playback.ValueObjects.PlaybackLogStatus",
                        "Status",
                        b1 =>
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
                                .HasForeignKey(
                                    "AlraLio.Domain.Playback.ValueObjects.PlaybackLogStatus",
                                    "PlaybackLogId")
                                .OnDelete(DeleteBehavior.Cascade);
                        });

                    // Tests columns also live in Playback_Logs, under the Tests_ prefix.
                    b.OwnsOne(
                        "AlraLio.Domain.Playback.ValueObjects.PlaybackLogTests",
                        "Tests",
                        b1 =>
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
                                .HasForeignKey(
                                    "AlraLio.Domain.Playback.ValueObjects.PlaybackLogTests",
                                    "PlaybackLogId")
                                .OnDelete(DeleteBehavior.Cascade);
                        });
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Playback.Entities.SchedulePlaybackLog",
                    b =>
                {
                    // Deleting a schedule removes its schedule logs.
                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany()
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // A one-to-one link with the foreign key on SchedulePlaybackLog, backed by the
                    // unique ScheduleRequestId index. Restrict blocks deleting a request that
                    // still has its log.
                    b.HasOne(
                            "AlraLio.Domain.Playback.Entities.ScheduleRequest",
                            "ScheduleRequest")
                        .WithOne("SchedulePlaybackLog")
                        .HasForeignKey(
                            "AlraLio.Domain.Playback.Entities.SchedulePlaybackLog",
                            "ScheduleRequestId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Playback.Entities.ScheduleRequest",
                    b =>
                {
                    // Declared as one-to-one with the foreign key on ScheduleRequest. Deleting the
                    // schedule cascades to the request.
                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithOne()
                        .HasForeignKey(
                            "AlraLio.Domain.Playback.Entities.ScheduleRequest",
                            "ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // Also declared as one-to-one, keyed by UserId on ScheduleRequest. Deleting
                    // the user cascades to the request.
                    b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                        .WithOne()
                        .HasForeignKey(
                            "AlraLio.Domain.Playback.Entities.ScheduleRequest",
                            "UserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Schedules.Entities.ScheduleActivity",
                    b =>
                {
                    // Deleting either the Activity or the Schedule removes the ScheduleActivity
                    // rows.
                    b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                        .WithMany()
                        .HasForeignKey("ActivityId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany("Activities")
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Schedules.Entities.ScheduleExecutionEnvironment",
                    b =>
                {
                    // Restrict blocks deleting an environment still named by a schedule.
                    b.HasOne(
                            "AlraLio.Domain.Environments.Entities.EnvironmentSettings",
                            "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany("ExecutionEnvironments")
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Schedules.Entities.ScheduleNotification",
                    b =>
                {
                    // Deleting a schedule removes its notification targets of every subtype.
                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany("NotificationTargets")
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Schedules.Entities.ScheduleTrigger",
                    b =>
                {
                    // Deleting a schedule removes its triggers of every subtype, together with
                    // their owned active periods.
                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany("Triggers")
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Templates.Entities.TemplateTag",
                    b =>
                {
                    // Deleting a tag or a template removes the template tag links.
                    b.HasOne("AlraLio.Domain.Tags.Entities.Tag", "Tag")
                        .WithMany()
                        .HasForeignKey("TagId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Templates.Entities.Template", "Template")
                        .WithMany("Tags")
                        .HasForeignKey("TemplateId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.TestCases.Entities.TestCase",
                    b =>
                {
                    // A one-to-one link keyed on TestCase.ActivityHeaderId. Restrict blocks
                    // deleting a header while its test case exists.
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithOne("TestCase")
                        .HasForeignKey(
                            "AlraLio.Domain.TestCases.Entities.TestCase",
                            "ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.TestCases.Entities.TestCaseStep",
                    b =>
                {
                    // Deleting a test case removes its steps.
                    b.HasOne("AlraLio.Domain.TestCases.Entities.TestCase", "TestCase")
                        .WithMany("Steps")
                        .HasForeignKey("TestCaseId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Activities.Grouping.Entities.FilterActivity",
                    b =>
                {
                    // FilterParameters is stored in Activities_Activities and keyed by the filter
                    // activity's own Id. Its JSON columns are read with the activity row.
                    b.OwnsOne(
                        "AlraLio.Domain.Activities.Grouping.ValueObjects.FilterParameters",
                        "Parameters",
                        b1 =>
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
                                .HasForeignKey(
                                    "AlraLio.Domain.Activities.Grouping.ValueObjects.FilterParameters",
                                    "FilterActivityId")
                                .OnDelete(DeleteBehavior.Cascade);
                        });
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Activities.Entities.ActivityUserGroupPermissions",
                    b =>
                {
                    // Deleting a header removes its activity permission rows.
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Environments.Entities.EnvironmentUserGroupPermissions",
                    b =>
                {
                    // Deleting an environment removes its permission rows. A schedule still using
                    // the environment blocks the delete first.
                    b.HasOne(
                            "AlraLio.Domain.Environments.Entities.EnvironmentSettings",
                            "Environment")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Playback.Entities.PlaybackLogUserGroupPermissions",
                    b =>
                {
                    // Deleting a playback log removes its permission rows. Parent and root links
                    // can still block the delete.
                    b.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog", "PlaybackLog")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("PlaybackLogId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Playback.Entities.SchedulePlaybackLogUserGroupPermissions",
                    b =>
                {
                    // This is the one permission link with Restrict. Permission rows must be
                    // deleted before their schedule log.
                    b.HasOne(
                            "AlraLio.Domain.Playback.Entities.SchedulePlaybackLog",
                            "SchedulePlaybackLog")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("SchedulePlaybackLogId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Schedules.Entities.ScheduleUserGroupPermissions",
                    b =>
                {
                    // Deleting a schedule removes its permission rows.
                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Servers.Entities.ServerUserGroupPermissions",
                    b =>
                {
                    // Deleting a server removes its permission rows.
                    b.HasOne("AlraLio.Domain.Servers.Entities.Server", "Server")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Templates.Entities.TemplateUserGroupPermissions",
                    b =>
                {
                    // Deleting a template removes its permission rows.
                    b.HasOne("AlraLio.Domain.Templates.Entities.Template", "Template")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("TemplateId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.TestCases.Entities.TestCaseUserGroupPermissions",
                    b =>
                {
                    // Deleting a test case removes its permission rows.
                    b.HasOne("AlraLio.Domain.TestCases.Entities.TestCase", "TestCase")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("TestCaseId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Schedules.Entities.ScheduleUserGroupNotification",
                    b =>
                {
                    // Deleting a user group removes the notifications that target it.
                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup")
                        .WithMany()
                        .HasForeignKey("UserGroupId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Schedules.Entities.ScheduleUserNotification",
                    b =>
                {
                    // Deleting a user removes the notifications that target that user.
                    b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder
                .Entity(
                    "AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger",
                    b =>
                {
                    // The active period is stored in Schedules_Triggers and keyed by the trigger's
                    // own Id. It exists only for triggers of the active-period hierarchy.
                    b.OwnsOne(
                        "AlraLio.Domain.Schedules.ValueObjects.ScheduleActivePeriod",
                        "ActivePeriod",
                        b1 =>
                        {
                            b1.Property<long>("ScheduleActivePeriodTriggerId");

                            // EndAt is nullable while StartAt is required. A period always has a
                            // start but may have no end value.
                            b1.Property<DateTime?>("EndAt");

                            b1.Property<DateTime>("StartAt");

                            b1.HasKey("ScheduleActivePeriodTriggerId");

                            b1.ToTable("Schedules_Triggers");

                            b1.HasOne("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger")
                                .WithOne("ActivePeriod")
                                .HasForeignKey(
                                    "AlraLio.Domain.Schedules.ValueObjects.ScheduleActivePeriod",
                                    "ScheduleActivePeriodTriggerId")
                                .OnDelete(DeleteBehavior.Cascade);
                        });
                });
        }
    }
}
