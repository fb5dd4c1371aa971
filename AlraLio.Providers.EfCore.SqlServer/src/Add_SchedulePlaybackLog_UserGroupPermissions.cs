/*
 * Adds a nullable SchedulePlaybackLogId foreign key column to Identity_UserGroupPermissions,
 * pointing at Playback_ScheduleLogs, so permission rows can be tied to a schedule playback log. Up
 * adds the column, then an index on it, then the foreign key with restricted delete. Down removes
 * the same three objects by the same names, in reverse order. BuildTargetModel describes, through
 * entity types named by string, the whole model EF Core expects once this migration is applied:
 * table-per-hierarchy subtypes, owned types, seed rows and relationships. In that model,
 * SchedulePlaybackLogUserGroupPermissions is the subtype whose column, index and relationship Up
 * creates.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using AlraLio.Providers.EfCore.SqlServer.Context;

#nullable disable

namespace AlraLio.Providers.EfCore.SqlServer.Migrations;

/// <summary>
/// DbContext ties this migration to SqlServerAlraLioDbContext, so EF tools apply it only for that
/// context. The id given to Migration is written to EF's migrations history table once Up succeeds,
/// and migrations run in the sort order of their ids.
/// </summary>
[DbContext(typeof(SqlServerAlraLioDbContext))]
[Migration("20230327181250_Add_SchedulePlaybackLog_UserGroupPermissions")]
public class Add_SchedulePlaybackLog_UserGroupPermissions : Migration
{
    /// <summary>
    /// The three steps are queued in dependency order, because the index and the foreign key both
    /// name the column, which must exist first. Calls on migrationBuilder only record operations;
    /// the SQL Server provider turns that list into DDL when the migration is applied.
    /// </summary>
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // The column is nullable although the SchedulePlaybackLogId property in the target model
        // is a non-nullable long. The table holds every EntityUserGroupPermissions subtype, and
        // rows of the others, such as Activity or Schedule permissions, have no schedule log and
        // must be able to store NULL. No default is given, so every existing row gets NULL.
        migrationBuilder.AddColumn<long>(
            name: "SchedulePlaybackLogId",
            table: "Identity_UserGroupPermissions",
            nullable: true);

        // Down drops this index by this exact name, so renaming it here without changing Down, or
        // the other way round, makes the rollback fail.
        migrationBuilder.CreateIndex(
            name: "IX_Identity_UserGroupPermissions_SchedulePlaybackLogId",
            table: "Identity_UserGroupPermissions",
            column: "SchedulePlaybackLogId");

        // With Restrict, SQL Server refuses to delete a Playback_ScheduleLogs row while any
        // permission row still holds its Id, so those rows must be removed or nulled first. This
        // matches DeleteBehavior.Restrict in the target model, unlike the seven other permission
        // subtypes, which cascade from their owners.
        migrationBuilder.AddForeignKey(
            name: "FK_Identity_UserGroupPermissions_Playback_ScheduleLogs_SchedulePlaybackLogId",
            table: "Identity_UserGroupPermissions",
            column: "SchedulePlaybackLogId",
            principalTable: "Playback_ScheduleLogs",
            principalColumn: "Id",
            onDelete: ReferentialAction.Restrict);
    }

    /// <summary>
    /// Undoes Up in the opposite order. SQL Server won't drop a column that a constraint or index
    /// still uses, so the foreign key goes first, then the index, then the column.
    /// </summary>
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropForeignKey(
            name: "FK_Identity_UserGroupPermissions_Playback_ScheduleLogs_SchedulePlaybackLogId",
            table: "Identity_UserGroupPermissions");

        migrationBuilder.DropIndex(
            name: "IX_Identity_UserGroupPermissions_SchedulePlaybackLogId",
            table: "Identity_UserGroupPermissions");

        // Dropping the column throws away every stored link between permission rows and schedule
        // logs. Rows written with the SchedulePlaybackLogUserGroupPermissions discriminator stay
        // in the table but lose the value that tied them to a log.
        migrationBuilder.DropColumn(
            name: "SchedulePlaybackLogId",
            table: "Identity_UserGroupPermissions");
    }

    /// <summary>
    /// Builds metadata only and touches no data. Each entity's properties, keys, indexes, table and
    /// discriminator come first, then the derived types, then every relationship and owned type.
    /// Types are named by string, so renaming a CLR type does not change what is recorded here.
    /// </summary>
    protected override void BuildTargetModel(ModelBuilder modelBuilder)
    {
#pragma warning disable 612, 618
        // MaxIdentifierLength 128 is the SQL Server limit on names, and EF keeps generated index
        // and constraint names within it. IdentityColumn makes long primary keys that have no
        // other configuration, such as each Id below, into IDENTITY columns whose values the
        // database assigns on insert.
        modelBuilder
            .HasAnnotation("ProductVersion", "2.2.4-servicing-10062")
            .HasAnnotation("Relational:MaxIdentifierLength", 128)
            .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

        // Activity is the root of a table-per-hierarchy mapping. It and every type declared
        // further down with Activity (or a subtype of it) as base share Activities_Activities, and
        // the Discriminator column tells EF which CLR type to build for each row.
        modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
            {
                b.Property<long>("Id");

                // Required, so every Activity row, whatever its subtype, belongs to exactly one
                // ActivityHeader. The relationship section below makes these rows the header's
                // Versions.
                b.Property<long>("ActivityHeaderId")
                    .HasColumnName("ActivityHeaderId");

                // The property and the column have different names, so raw SQL and data scripts
                // must use CustomParametersJson. The column holds text with no length limit.
                b.Property<string>("CustomParameters")
                    .HasColumnName("CustomParametersJson");

                b.Property<DateTime?>("DeletedAt");

                b.Property<string>("Description")
                    .IsRequired()
                    .HasColumnName("Description")
                    .HasMaxLength(4096);

                // Holds the subtype name, up to 24 characters. Values in this hierarchy, such as
                // "Activity", "Grouping.Collection" or "Winforms.Script", come from the
                // HasDiscriminator calls in this method.
                b.Property<string>("Discriminator")
                    .IsRequired()
                    .HasMaxLength(24);

                // Non-Unicode with at most 16 characters, so it maps to varchar(16). It is also
                // part of the unique index below, which ties each version string to its header.
                b.Property<string>("Version")
                    .IsRequired()
                    .HasColumnName("Version")
                    .HasMaxLength(16)
                    .IsUnicode(false);

                b.HasKey("Id");

                b.HasIndex("DeletedAt");

                // Unique over header, version and DeletedAt, but the filter admits only rows whose
                // DeletedAt is set. Rows with DeletedAt NULL are outside this index, so it does
                // not compare them with each other. Two deleted rows for header 5, version "1.0"
                // and the same DeletedAt would collide.
                b.HasIndex("ActivityHeaderId", "Version", "DeletedAt")
                    .IsUnique()
                    .HasFilter("[DeletedAt] IS NOT NULL");

                b.ToTable("Activities_Activities");

                // Rows of the base type itself are written with "Activity". Derived types override
                // this value further down, and queries on Activity return rows of every
                // discriminator in the hierarchy.
                b.HasDiscriminator<string>("Discriminator").HasValue("Activity");
            });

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

        // ActivityHistory rows keep a required header and author, plus an optional ActivityId. The
        // relationship section cascades all three, so a history row disappears with any one of its
        // principals.
        modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityHistory", b =>
            {
                b.Property<long>("Id");

                b.Property<long>("ActivityHeaderId")
                    .HasColumnName("ActivityHeaderId");

                // Nullable, unlike ActivityHeaderId, so a history row can name a header without
                // naming any Activity row of it.
                b.Property<long?>("ActivityId")
                    .HasColumnName("ActivityId");

                b.Property<long>("AuthorId")
                    .HasColumnName("AuthorId");

                b.Property<string>("Detail")
                    .HasColumnName("Detail");

                b.Property<DateTime>("Timestamp")
                    .HasColumnName("Timestamp");

                // Stored as a single byte, so only values 0 to 255 fit.
                b.Property<byte>("Type")
                    .HasColumnName("Type");

                b.HasKey("Id");

                b.HasIndex("ActivityHeaderId");

                b.HasIndex("ActivityId");

                b.HasIndex("AuthorId");

                b.ToTable("Activities_History");
            });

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

        // Resources are named per header, and the header is optional. Description and DisplayName
        // are Unicode, while Name is non-Unicode varchar(128).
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

                // JSON text under MembersJson with no length limit.
                b.Property<string>("Members")
                    .HasColumnName("MembersJson");

                b.Property<string>("Name")
                    .IsRequired()
                    .HasColumnName("Name")
                    .HasMaxLength(128)
                    .IsUnicode(false);

                b.HasKey("Id");

                b.HasIndex("ActivityHeaderId");

                // Name must be unique within one header. The filter leaves out rows whose
                // ActivityHeaderId is NULL, so any number of header-less resources may share a
                // name. Two rows named "db" with a NULL header both insert, while two named "db"
                // under header 7 do not.
                b.HasIndex("Name", "ActivityHeaderId")
                    .IsUnique()
                    .HasFilter("[ActivityHeaderId] IS NOT NULL");

                b.ToTable("Activities_Resources");
            });

        // ActivityResourceRelationship is a second TPH root. ActivityResourceDependency and
        // ActivityResourceProvider, declared below, share Activities_CustomResources and are told
        // apart by "Dependency" and "Provider" in Discriminator.
        modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship", b =>
            {
                b.Property<long>("Id");

                b.Property<long>("ActivityId");

                b.Property<long>("ActivityResourceId");

                b.Property<string>("Discriminator")
                    .IsRequired()
                    .HasMaxLength(24);

                // The property is Meta, but the column is MetaJson.
                b.Property<string>("Meta")
                    .HasColumnName("MetaJson");

                b.HasKey("Id");

                b.HasIndex("ActivityId");

                b.HasIndex("ActivityResourceId");

                b.ToTable("Activities_CustomResources");

                b.HasDiscriminator<string>("Discriminator").HasValue("ActivityResourceRelationship");
            });

        modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityTag", b =>
            {
                b.Property<long>("Id");

                b.Property<long>("ActivityHeaderId")
                    .HasColumnName("ActivityHeaderId");

                b.Property<long>("TagId")
                    .HasColumnName("TagId");

                b.HasKey("Id");

                b.HasIndex("TagId");

                // A tag can be attached to a header only once, so adding the same TagId twice to
                // one ActivityHeaderId fails in the database. The separate TagId index serves
                // lookups by tag, because the composite index starts with the header.
                b.HasIndex("ActivityHeaderId", "TagId")
                    .IsUnique();

                b.ToTable("Activities_Tags");
            });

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

                // Positions within a collection are unique, so two items of collection 3 cannot
                // both have Index 0. Reordering items by swapping Index values within one save can
                // hit this constraint, depending on the order in which the rows are written.
                b.HasIndex("CollectionId", "Index")
                    .IsUnique();

                b.ToTable("Activities_Grouping_CollectionItems");
            });

        // Each request belongs to one HttpRequestsActivity through ActivityId. Authorization,
        // cookies, headers and query are kept as JSON text in their *Json columns. The body is an
        // owned type stored in this same table, mapped further down.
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

                // Url is required and up to 1024 characters, the same limit as Description. Alias
                // is optional and up to 64 characters.
                b.Property<string>("Url")
                    .IsRequired()
                    .HasColumnName("Url")
                    .HasMaxLength(1024);

                b.HasKey("Id");

                b.HasIndex("ActivityId");

                b.ToTable("Activities_Http_HttpRequestMessages");
            });

        // Graph project rows use a Guid Uid as primary key and keep a long Id as an alternate key.
        // With ValueGeneratedOnAdd, EF creates a Guid when an entity is added with an empty Uid.
        // Edges and resources refer to nodes by Uid, not by Id.
        modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectEdge", b =>
            {
                b.Property<Guid>("Uid")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("Uid");

                b.Property<int>("Condition")
                    .HasColumnName("Condition");

                b.Property<int?>("Delay")
                    .HasColumnName("Delay");

                b.Property<long>("Id");

                // The property is InterruptionCode, but the column is InteruptionCodeJson. Raw SQL
                // must use the column name as written here.
                b.Property<string>("InterruptionCode")
                    .HasColumnName("InteruptionCodeJson");

                b.Property<long>("ProjectId");

                b.Property<Guid>("SourceNodeUid")
                    .HasColumnName("SourceNodeUid");

                b.Property<Guid>("TargetNodeUid")
                    .HasColumnName("TargetNodeUid");

                b.HasKey("Uid");

                // HasAlternateKey puts a unique constraint on Id. As with any key, EF Core rejects
                // a change to its value once the entity is tracked.
                b.HasAlternateKey("Id");

                b.HasIndex("ProjectId");

                b.HasIndex("SourceNodeUid");

                b.HasIndex("TargetNodeUid");

                b.ToTable("Activities_GraphProjects_Edges");
            });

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

                // ValueGeneratedOnAdd together with a database default of false means EF leaves
                // the column out of an INSERT when the property holds the CLR default. That
                // default is also false, so the stored value always matches what the code set.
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

        // WinFormsAction is another TPH root. Control, form, message-box, timeout, left-click and
        // set-text actions share Activities_WinForms_Actions, and each row is linked to one
        // WinFormsScriptActivity through WinFormsScriptActivityId.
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

                // SortKey must be distinct within one script, so inserting a second action for
                // script 9 with SortKey 2 fails.
                b.HasIndex("WinFormsScriptActivityId", "SortKey")
                    .IsUnique();

                b.ToTable("Activities_WinForms_Actions");

                b.HasDiscriminator<string>("Discriminator").HasValue("WinFormsAction");
            });

        // Agent rows hold two required tokens of up to 2048 characters, JSON Endpoints text, and
        // required IpAddress, ServerName and Version strings. There is no index besides the
        // primary key.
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

        modelBuilder.Entity("AlraLio.Domain.Auth.Entities.Permission", b =>
            {
                b.Property<long>("Id");

                b.Property<string>("Label")
                    .HasColumnName("Label")
                    .HasMaxLength(128);

                // Name is required non-Unicode varchar(64), while the optional Label is Unicode
                // text up to 128 characters.
                b.Property<string>("Name")
                    .IsRequired()
                    .HasColumnName("Name")
                    .HasMaxLength(64)
                    .IsUnicode(false);

                b.HasKey("Id");

                b.ToTable("Authorization_Permissions");
            });

        modelBuilder.Entity("AlraLio.Domain.Auth.Entities.Role", b =>
            {
                b.Property<long>("Id");

                b.Property<string>("DisplayName")
                    .IsRequired()
                    .HasColumnName("DisplayName")
                    .HasMaxLength(128);

                // The role's permissions are JSON text in PermissionsJson, not rows in
                // Authorization_Permissions. Nothing in this model links the two tables.
                b.Property<string>("Permissions")
                    .HasColumnName("PermissionsJson");

                b.HasKey("Id");

                b.ToTable("Authorization_Roles");

                // HasData records role 1 as part of the model, so migrations insert it, and later
                // edits to this seed produce update or delete operations. Its Permissions value is
                // an empty JSON array.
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

                // HasData needs explicit key values even on IDENTITY columns, which is why Id,
                // RoleId and UserId are all spelled out. The row links seed user 1 to seed role 1.
                b.HasData(
                    new
                    {
                        Id = 1002L,
                        RoleId = 1L,
                        UserId = 1L
                    });
            });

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

        // Root of the permission hierarchy. Every *UserGroupPermissions subtype below lives in
        // Identity_UserGroupPermissions, adds a foreign key column to its own kind of entity, and
        // inherits CanDelete, CanModify, CanManagePermissions and the UserGroupId they are granted
        // to.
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

                // Required for every subtype. The relationship section cascades it from UserGroup,
                // so deleting a group removes all its permission rows, whatever their
                // Discriminator.
                b.Property<long>("UserGroupId")
                    .HasColumnName("UserGroupId");

                b.HasKey("Id");

                b.HasIndex("UserGroupId");

                b.ToTable("Identity_UserGroupPermissions");

                b.HasDiscriminator<string>("Discriminator").HasValue("EntityUserGroupPermissions");
            });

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

                // Email is an alternate key, so it is unique across users and, as a key, cannot be
                // changed on a tracked User.
                b.HasAlternateKey("Email");

                b.ToTable("Identity_Users");

                // Seed user 1 is referenced by the seed rows of UserRole and UserGroupMember. Its
                // Email also fills the alternate key, so no other user can be created with the
                // same address.
                b.HasData(
                    new
                    {
                        Id = 1L,
                        DisplayName = "Root (Administrador geral)",
                        Email = "admin@alralio.example"
                    });
            });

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

                // Hid is required binary of at most 128 bytes, so it maps to varbinary(128). The
                // seed group below sets it to an eight-byte array.
                b.Property<byte[]>("Hid")
                    .IsRequired()
                    .HasColumnName("Hid")
                    .HasMaxLength(128);

                // Stored as non-Unicode JSON text of up to 2048 characters under
                // MailAddressesJson. The seed value is an empty JSON array.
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

                // Seed group 1 has no ParentId and a RootId of 1, so it names itself as root.
                // Because RootId is a required Restrict self-reference, this row cannot be deleted
                // while any other group names it as root.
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

                // A user can be a member of a given group only once, so a second (UserGroupId,
                // UserId) pair with the same values fails. The UserId index serves lookups by
                // user, because the composite index starts with the group.
                b.HasIndex("UserGroupId", "UserId")
                    .IsUnique();

                b.ToTable("Identity_UserGroupMember");

                // Makes seed user 1 a member of seed group 1. Roles is an int with the value 1.
                b.HasData(
                    new
                    {
                        Id = 1001L,
                        Roles = 1,
                        UserGroupId = 1L,
                        UserId = 1L
                    });
            });

        // ActivitySerial is required and non-Unicode with no maximum length, so it maps to
        // varchar(max). ScheduleRequestId and UserId are both optional, so a row can exist without
        // either.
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

                b.Property<long?>("ScheduleRequestId");

                // ServerName is required non-Unicode text of up to 128 characters, the same shape
                // as ScheduleExecutionEnvironment.ServerName.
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

        modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLog", b =>
            {
                b.Property<long>("Id");

                b.Property<long>("ActivityId")
                    .HasColumnName("ActivityId");

                b.Property<string>("Environment")
                    .HasColumnName("EnvironmentJson");

                b.Property<long?>("ExecutionRequestId")
                    .HasColumnName("ExecutionRequestId");

                b.Property<byte[]>("Hid")
                    .IsRequired()
                    .HasColumnName("Hid")
                    .HasMaxLength(128);

                b.Property<string>("Parameters")
                    .HasColumnName("ParametersJson");

                // Logs form a tree in one table. ParentId is optional, while RootId is required,
                // so every log must name some log row as its root.
                b.Property<long?>("ParentId")
                    .HasColumnName("ParentId");

                // Result and ServerName are required and have no maximum length, so both map to
                // nvarchar(max).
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

        // Logs of schedule runs, stored apart from Playback_Logs. StartedAt and FinishedAt are
        // non-nullable DateTime, so every row carries a value for both, and Result is limited to
        // 30 characters.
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

                // A schedule request can have at most one SchedulePlaybackLog, so inserting a
                // second log with the same ScheduleRequestId fails.
                b.HasIndex("ScheduleRequestId")
                    .IsUnique();

                b.ToTable("Playback_ScheduleLogs");
            });

        modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ScheduleRequest", b =>
            {
                b.Property<long>("Id");

                b.Property<long>("ScheduleId");

                b.Property<long?>("SchedulePlaybackLogId");

                b.Property<string>("Status")
                    .IsRequired()
                    .HasColumnName("Status")
                    .HasMaxLength(30);

                b.Property<string>("UnavailableServers")
                    .HasColumnName("UnavailableServers");

                b.HasKey("Id");

                // Unique ScheduleId: together with the one-to-one mapping below, each schedule has
                // at most one ScheduleRequest row.
                b.HasIndex("ScheduleId")
                    .IsUnique();

                b.ToTable("Playback_ScheduleRequests");
            });

        // Description, DisplayName and Version are non-Unicode varchar columns, so characters
        // outside the database code page are not kept as entered.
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

                // The alternate key makes (ScheduleId, ActivityId, SortKey) unique, and as a key
                // it cannot change on a tracked entity. The same activity may appear more than
                // once in a schedule as long as SortKey differs.
                b.HasAlternateKey("ScheduleId", "ActivityId", "SortKey");

                b.HasIndex("ActivityId");

                b.ToTable("Schedules_Activities");
            });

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

                // An environment can be assigned to a schedule only once. Each assignment stores
                // its own required ServerName, up to 128 non-Unicode characters.
                b.HasAlternateKey("ScheduleId", "EnvironmentId");

                b.HasIndex("EnvironmentId");

                b.ToTable("Schedules_Execution_Environments");
            });

        // ScheduleNotification is a TPH root for the mail-address, user-group and user
        // notification targets declared below, all kept in Schedules_Notifications.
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

        // ScheduleTrigger is a TPH root for the once, daily and weekly triggers, all kept in
        // Schedules_Triggers. ScheduleActivePeriodTrigger sits between the root and the daily and
        // weekly kinds and adds the owned ActivePeriod columns.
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

                b.Property<int>("Order")
                    .HasColumnName("Order");

                b.Property<long>("TestCaseId")
                    .HasColumnName("TestCaseId");

                b.HasKey("Id");

                b.HasIndex("TestCaseId");

                b.ToTable("TestCases_TestCaseSteps");
            });

        // From here on, each HasBaseType entry stores its properties as extra columns in its base
        // type's table and sets the Discriminator value EF writes and filters on for that type. A
        // column name shared by several subtypes is one physical column.
        modelBuilder.Entity("AlraLio.Domain.Activities.Code.Entities.CodeActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                b.HasDiscriminator().HasValue("CodeActivity");
            });

        modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.CollectionActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                b.HasDiscriminator().HasValue("Grouping.Collection");
            });

        modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.FilterActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                b.HasDiscriminator().HasValue("Grouping.Filter");
            });

        modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestsActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                // OnRequestFail has a database default of 1 and ValueGeneratedOnAdd, so EF leaves
                // the column out of an INSERT while the property holds the CLR default 0. Setting
                // it to 0 on a new activity therefore stores 1, while a 0 written by a later
                // update is kept.
                b.Property<int>("OnRequestFail")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("Http_HttpRequestsActivity_OnRequestFail")
                    .HasDefaultValue(1);

                b.HasDiscriminator().HasValue("Http.Requests");
            });

        modelBuilder.Entity("AlraLio.Domain.Activities.IO.Entities.DirectoryCompareActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                b.Property<string>("FileSearchPattern")
                    .HasColumnName("IO_DirectoryCompare_FileSearchPattern")
                    .HasMaxLength(32);

                // LeftDirectoryPath and RightDirectoryPath use the columns IO_Path1 and IO_Path2,
                // which FileCompareActivity's two paths also use. Because both types map to the
                // same columns, their type, length and required settings have to stay the same, or
                // EF cannot map them.
                b.Property<string>("LeftDirectoryPath")
                    .IsRequired()
                    .HasColumnName("IO_Path1")
                    .HasMaxLength(260);

                b.Property<string>("RightDirectoryPath")
                    .IsRequired()
                    .HasColumnName("IO_Path2")
                    .HasMaxLength(260);

                // The default of false matches the CLR default, so omitting the column on insert
                // still stores what the code set.
                b.Property<bool>("WithSubDirectories")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("IO_DirectoryCompare_WithSubDirectories")
                    .HasDefaultValue(false);

                b.HasDiscriminator().HasValue("IO.DirectoryCompare");
            });

        modelBuilder.Entity("AlraLio.Domain.Activities.IO.Entities.FileCompareActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                // Same columns as DirectoryCompareActivity. Which pair of properties a row fills
                // depends only on its Discriminator, "IO.FileCompare" here.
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

        modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                b.Property<bool>("FinalizeResourcesOnFinish")
                    .HasColumnName("Project_Graph_FinalizeResourcesOnFinish");

                // RootNodeUid is a plain Guid column. No relationship to GraphProjectNode is
                // configured for it in this model, so the database does not check that such a node
                // exists.
                b.Property<Guid>("RootNodeUid")
                    .HasColumnName("Project_Graph_RootNodeUid");

                b.HasDiscriminator().HasValue("Project.Graph");
            });

        modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                // Non-Unicode connection text of up to 2048 characters. The Provider property
                // right after it is stored as an int in the column Rdb_DbType.
                b.Property<string>("ConnectionString")
                    .HasColumnName("Rdb_ConnectionString")
                    .HasMaxLength(2048)
                    .IsUnicode(false);

                b.Property<int>("Provider")
                    .HasColumnName("Rdb_DbType");

                b.HasDiscriminator().HasValue("RdbActivity");
            });

        modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbCompareActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                b.Property<string>("FieldsToIgnore")
                    .HasColumnName("Rdb_Compare_FieldsToIgnoreJson");

                // No column name is set, so the column takes the property name. Like other subtype
                // columns in a shared TPH table, it holds NULL for rows of other subtypes even
                // though the property is a non-nullable bool.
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

                // The Soap subtype has its own OnRequestFail column with the same default of 1 as
                // the Http one, and the same rule applies: a 0 set on a new entity is stored as 1.
                b.Property<int>("OnRequestFail")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("Soap_SoapRequestsActivity_OnRequestFail")
                    .HasDefaultValue(1);

                b.Property<string>("Requests")
                    .HasColumnName("Soap_Requests_RequestsJson");

                b.HasDiscriminator().HasValue("Soap.Requests");
            });

        modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsScriptActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                b.Property<string>("CpuUsageModifier")
                    .HasColumnName("WinForms_CpuUsageModifierJson");

                // The database and raw SQL see the column name WinForms_MemoryUsageMidifierJson,
                // not the property name.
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

                b.Property<string>("Control")
                    .HasColumnName("Control_ControlJson");

                b.HasDiscriminator().HasValue("WinFormsControlAction");
            });

        modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsFormAction", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction");

                // Behavior is a byte column named Behavior that three subtypes map: form, message
                // box and left clicks. They share one column in Activities_WinForms_Actions, and
                // each row's Discriminator decides which property the byte belongs to.
                b.Property<byte>("Behavior")
                    .HasColumnName("Behavior");

                // TargetName is required only for rows with the "Form" discriminator. In the
                // shared table, Form_TargetName still allows NULL for the other action kinds.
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

                b.Property<int>("Timeout")
                    .HasColumnName("Timeout");

                b.HasDiscriminator().HasValue("Timeout");
            });

        modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityUserGroupPermissions", b =>
            {
                // Besides its ActivityHeaderId link, this subtype adds CanClone. Rows of other
                // permission subtypes leave that column NULL.
                b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                b.Property<long>("ActivityHeaderId")
                    .HasColumnName("ActivityHeaderId");

                b.Property<bool>("CanClone")
                    .HasColumnName("CanClone");

                b.HasIndex("ActivityHeaderId");

                b.HasDiscriminator().HasValue("Activity");
            });

        modelBuilder.Entity("AlraLio.Domain.Environments.Entities.EnvironmentUserGroupPermissions", b =>
            {
                b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                b.Property<long>("EnvironmentId")
                    .HasColumnName("EnvironmentId");

                b.HasIndex("EnvironmentId");

                b.HasDiscriminator().HasValue("Environment");
            });

        modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLogUserGroupPermissions", b =>
            {
                b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                b.Property<long>("PlaybackLogId")
                    .HasColumnName("PlaybackLogId");

                b.HasIndex("PlaybackLogId");

                b.HasDiscriminator().HasValue("PlaybackLog");
            });

        // This is the subtype whose column, index and foreign key Up creates. The names used there
        // match the property, the index and the relationship declared for it here and in the
        // relationship section.
        modelBuilder.Entity("AlraLio.Domain.Playback.Entities.SchedulePlaybackLogUserGroupPermissions", b =>
            {
                b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                // A non-nullable long in the model, but NULL in the table for every other
                // permission subtype, which is why Up creates the column as nullable.
                b.Property<long>("SchedulePlaybackLogId")
                    .HasColumnName("SchedulePlaybackLogId");

                b.HasIndex("SchedulePlaybackLogId");

                // Rows of this subtype carry the full type name
                // "SchedulePlaybackLogUserGroupPermissions" as discriminator, not a short value
                // like the "Schedule" or "PlaybackLog" used by its siblings. Anything that filters
                // on Discriminator must use this exact string.
                b.HasDiscriminator().HasValue("SchedulePlaybackLogUserGroupPermissions");
            });

        modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserGroupPermissions", b =>
            {
                b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                b.Property<long>("ScheduleId")
                    .HasColumnName("ScheduleId");

                b.HasIndex("ScheduleId");

                b.HasDiscriminator().HasValue("Schedule");
            });

        modelBuilder.Entity("AlraLio.Domain.Servers.Entities.ServerUserGroupPermissions", b =>
            {
                b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                b.Property<long>("ServerId")
                    .HasColumnName("ServerId");

                b.HasIndex("ServerId");

                b.HasDiscriminator().HasValue("Server");
            });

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

                // MailAddress has no maximum length, so it maps to nvarchar(max) and stays NULL
                // for user and user-group notification rows.
                b.Property<string>("MailAddress")
                    .HasColumnName("MailAddress");

                b.HasDiscriminator().HasValue("MailAddress");
            });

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

        modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger", b =>
            {
                b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleTrigger");

                b.HasDiscriminator().HasValue("ScheduleActivePeriodTrigger");
            });

        modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleOnceTrigger", b =>
            {
                b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleTrigger");

                // Three trigger kinds have a When property, stored in three columns:
                // ScheduleOnceTrigger_When as DateTime, When for the daily trigger and
                // ScheduleWeeklyTrigger_When for the weekly one, both as TimeSpan.
                b.Property<DateTime>("When")
                    .HasColumnName("ScheduleOnceTrigger_When");

                b.HasDiscriminator().HasValue("ScheduleOnceTrigger");
            });

        // CSharpCodeActivity derives from CodeActivity, which derives from Activity, so its rows
        // are in Activities_Activities with Discriminator "Code.C#". Querying CodeActivity returns
        // these rows together with plain "CodeActivity" rows.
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

                // BackupFilePath is required, non-Unicode and up to 260 characters. The restore
                // activity also inherits ConnectionString and Provider from RdbActivity, so those
                // columns are filled for "Rdb.Restore" rows as well.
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

                // Stored as an int. RdbScriptActivity also inherits the RdbActivity columns, and
                // its Script, unlike the C# one, is required and has no length limit.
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

                b.Property<byte>("Behavior")
                    .HasColumnName("Behavior");

                b.HasDiscriminator().HasValue("LeftClicks");
            });

        modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsSetTextAction", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction");

                b.Property<string>("Text")
                    .HasColumnName("SetText_Text")
                    .HasMaxLength(2048);

                b.HasDiscriminator().HasValue("SetText");
            });

        modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleDailyTrigger", b =>
            {
                b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger");

                // Interval and When have no column names, so they use the columns Interval and
                // When. The weekly trigger names its own When column, so the daily and weekly
                // times never share a column.
                b.Property<int>("Interval");

                b.Property<TimeSpan>("When");

                b.HasDiscriminator().HasValue("ScheduleDailyTrigger");
            });

        modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleWeeklyTrigger", b =>
            {
                b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger");

                // Required text with no maximum length, written only for "ScheduleWeeklyTrigger"
                // rows.
                b.Property<string>("DaysOfWeek")
                    .IsRequired();

                b.Property<TimeSpan>("When")
                    .HasColumnName("ScheduleWeeklyTrigger_When");

                b.HasDiscriminator().HasValue("ScheduleWeeklyTrigger");
            });

        // The relationship section starts here: entity types declared above are named again to add
        // foreign keys, navigations and delete behavior. With Restrict, a principal row cannot be
        // deleted while dependents point to it; with Cascade, the database deletes the dependents
        // along with it.
        modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
            {
                // Versions hang off ActivityHeader.Versions with Restrict, so a header cannot be
                // deleted while any Activity row still points to it, including rows whose
                // DeletedAt is set.
                b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                    .WithMany("Versions")
                    .HasForeignKey("ActivityHeaderId")
                    .OnDelete(DeleteBehavior.Restrict);
            });

        // History rows cascade from all three principals, so deleting a header, an Activity or the
        // author User removes the history rows that refer to it.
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
                // ActivityHeaderId is optional and no OnDelete is given, so EF Core's
                // ClientSetNull default for optional relationships applies. EF nulls the key on
                // resources it has loaded when their header is deleted, and the database itself
                // does not cascade.
                b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                    .WithMany("Resources")
                    .HasForeignKey("ActivityHeaderId");
            });

        modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship", b =>
            {
                // Deleting an Activity or an ActivityResource removes the relationship rows that
                // join them. The activity side is exposed as Activity.CustomResources.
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

        modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.CollectionItem", b =>
            {
                // An activity that is an item of any collection cannot be deleted (Restrict),
                // while deleting the collection activity removes its items (Cascade).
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

                // Body is an owned type split into the same table. Its key, HttpRequestMessageId,
                // is the owner's Id, and Content and MediaType become the columns Body_Content and
                // Body_MediaType of Activities_Http_HttpRequestMessages, read with the message
                // without a join.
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

        modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectEdge", b =>
            {
                // Deleting a GraphProjectActivity cascades to its edges, and, through the mappings
                // below, to its nodes and resources as well.
                b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "Project")
                    .WithMany("Edges")
                    .HasForeignKey("ProjectId")
                    .OnDelete(DeleteBehavior.Cascade);

                // In this mapping, a node's TargetEdges collection holds the edges whose
                // SourceNodeUid is that node, and SourceEdges holds the edges whose TargetNodeUid
                // is that node. Both links are Restrict, so a node cannot be deleted while any
                // edge still touches it.
                b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "SourceNode")
                    .WithMany("TargetEdges")
                    .HasForeignKey("SourceNodeUid")
                    .OnDelete(DeleteBehavior.Restrict);

                b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "TargetNode")
                    .WithMany("SourceEdges")
                    .HasForeignKey("TargetNodeUid")
                    .OnDelete(DeleteBehavior.Restrict);
            });

        modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", b =>
            {
                // An Activity used by any graph node cannot be deleted, while deleting the project
                // removes its nodes.
                b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                    .WithMany()
                    .HasForeignKey("ActivityId")
                    .OnDelete(DeleteBehavior.Restrict);

                b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "Project")
                    .WithMany("Nodes")
                    .HasForeignKey("ProjectId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

        modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectResource", b =>
            {
                // Consumer and provider links are Restrict, so a node that provides or consumes
                // any resource row cannot be deleted before those rows are.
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

        modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction", b =>
            {
                // Deleting a WinFormsScriptActivity removes all its actions, of every action
                // subtype.
                b.HasOne("AlraLio.Domain.Activities.WinForms.Entities.WinFormsScriptActivity", "WinFormsScriptActivity")
                    .WithMany("Actions")
                    .HasForeignKey("WinFormsScriptActivityId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

        // Deleting a Role or a User removes the UserRole rows that link them. A user's roles are
        // exposed as User.Roles.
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

        // The relationship is declared on the base type, so the cascade from UserGroup covers
        // permission rows of every subtype in the shared table.
        modelBuilder.Entity("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions", b =>
            {
                b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup")
                    .WithMany()
                    .HasForeignKey("UserGroupId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

        modelBuilder.Entity("AlraLio.Domain.Identity.Entities.UserGroup", b =>
            {
                // Parent, RootBranch and Root are self-references on Identity_Groups, all
                // Restrict. A group cannot be deleted while another group names it as parent, root
                // branch or root, so a subtree has to be removed from the leaves upward.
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

        modelBuilder.Entity("AlraLio.Domain.Identity.Entities.UserGroupMember", b =>
            {
                // Deleting a group or a user removes the membership rows that link them. They are
                // exposed as UserGroup.Members and User.UserGroupMembership.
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
                // Deleting a ScheduleRequest cascades to its ExecutionRequests. The optional User
                // link that follows has no OnDelete, so the ClientSetNull default applies to it.
                b.HasOne("AlraLio.Domain.Playback.Entities.ScheduleRequest", "ScheduleRequest")
                    .WithMany("ExecutionRequests")
                    .HasForeignKey("ScheduleRequestId")
                    .OnDelete(DeleteBehavior.Cascade);

                b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                    .WithMany()
                    .HasForeignKey("UserId");
            });

        modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLog", b =>
            {
                b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                    .WithMany()
                    .HasForeignKey("ActivityId")
                    .OnDelete(DeleteBehavior.Cascade);

                // Optional and without OnDelete, so ClientSetNull applies: the database does not
                // delete logs along with their ExecutionRequest.
                b.HasOne("AlraLio.Domain.Playback.Entities.ExecutionRequest", "ExecutionRequest")
                    .WithMany("PlaybackLogs")
                    .HasForeignKey("ExecutionRequestId");

                // Parent and Root are both Restrict self-references, so a log cannot be deleted
                // while another log names it as parent or as root.
                b.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog", "Parent")
                    .WithMany("Children")
                    .HasForeignKey("ParentId")
                    .OnDelete(DeleteBehavior.Restrict);

                b.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog", "Root")
                    .WithMany()
                    .HasForeignKey("RootId")
                    .OnDelete(DeleteBehavior.Restrict);

                // Status is owned and stored in Playback_Logs under Status_* columns, keyed by the
                // owning log's Id. CurrentStep and TotalSteps are ints, for example 3 and 10,
                // while Alerts and Stages are JSON text.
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

                // Tests is a second owned type in the same table. Its Items are JSON text in
                // Tests_ItemsJson, and Tests_Result has no length limit.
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

        modelBuilder.Entity("AlraLio.Domain.Playback.Entities.SchedulePlaybackLog", b =>
            {
                // Deleting a Schedule cascades to its SchedulePlaybackLogs. There is no navigation
                // back from Schedule, so they are reached only through this key.
                b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                    .WithMany()
                    .HasForeignKey("ScheduleId")
                    .OnDelete(DeleteBehavior.Cascade);

                // One-to-one with ScheduleRequest.SchedulePlaybackLog, with the foreign key on the
                // log side. Restrict stops a ScheduleRequest from being deleted while its log
                // exists.
                b.HasOne("AlraLio.Domain.Playback.Entities.ScheduleRequest", "ScheduleRequest")
                    .WithOne("SchedulePlaybackLog")
                    .HasForeignKey("AlraLio.Domain.Playback.Entities.SchedulePlaybackLog", "ScheduleRequestId")
                    .OnDelete(DeleteBehavior.Restrict);
            });

        // Schedule to ScheduleRequest is one-to-one with no navigation on Schedule. Deleting a
        // schedule cascades to its request, and from there to the request's execution requests.
        modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ScheduleRequest", b =>
            {
                b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                    .WithOne()
                    .HasForeignKey("AlraLio.Domain.Playback.Entities.ScheduleRequest", "ScheduleId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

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

        modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleExecutionEnvironment", b =>
            {
                // Both links are Restrict, so neither the schedule nor the environment can be
                // deleted while an assignment row refers to it, and assignments must be removed
                // first.
                b.HasOne("AlraLio.Domain.Environments.Entities.EnvironmentSettings", "Environment")
                    .WithMany()
                    .HasForeignKey("EnvironmentId")
                    .OnDelete(DeleteBehavior.Restrict);

                b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                    .WithMany("ExecutionEnvironments")
                    .HasForeignKey("ScheduleId")
                    .OnDelete(DeleteBehavior.Restrict);
            });

        modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleNotification", b =>
            {
                // Deleting a schedule removes its notification targets of every subtype, and the
                // trigger mapping below does the same for Schedule.Triggers.
                b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                    .WithMany("NotificationTargets")
                    .HasForeignKey("ScheduleId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

        modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleTrigger", b =>
            {
                b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                    .WithMany("Triggers")
                    .HasForeignKey("ScheduleId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

        modelBuilder.Entity("AlraLio.Domain.Templates.Entities.TemplateTag", b =>
            {
                // Deleting a Tag or a Template removes the TemplateTag rows that link them.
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
                // Optional one-to-one from ActivityHeader.TestCase. With Restrict, a header that
                // has a test case cannot be deleted, and the filtered unique index on
                // ActivityHeaderId holds the one-to-one rule in the database.
                b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                    .WithOne("TestCase")
                    .HasForeignKey("AlraLio.Domain.TestCases.Entities.TestCase", "ActivityHeaderId")
                    .OnDelete(DeleteBehavior.Restrict);
            });

        modelBuilder.Entity("AlraLio.Domain.TestCases.Entities.TestCaseStep", b =>
            {
                // Deleting a test case removes its steps, exposed as TestCase.Steps.
                b.HasOne("AlraLio.Domain.TestCases.Entities.TestCase", "TestCase")
                    .WithMany("Steps")
                    .HasForeignKey("TestCaseId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

        modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.FilterActivity", b =>
            {
                // FilterActivity's Parameters are owned and stored in Activities_Activities
                // alongside the other Activity columns, under Grouping_Filter_* names and keyed by
                // the activity's Id. Each of the five lists is JSON text.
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

        modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityUserGroupPermissions", b =>
            {
                // The permission subtypes here cascade from their owner, the header in this case,
                // so deleting the owner removes its permission rows.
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

        // The only permission subtype whose owner relationship is Restrict, matching
        // ReferentialAction.Restrict in Up. A SchedulePlaybackLog with permission rows cannot be
        // deleted until those rows are deleted or their SchedulePlaybackLogId is cleared.
        modelBuilder.Entity("AlraLio.Domain.Playback.Entities.SchedulePlaybackLogUserGroupPermissions", b =>
            {
                b.HasOne("AlraLio.Domain.Playback.Entities.SchedulePlaybackLog", "SchedulePlaybackLog")
                    .WithMany("UserGroupPermissions")
                    .HasForeignKey("SchedulePlaybackLogId")
                    .OnDelete(DeleteBehavior.Restrict);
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

        modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserGroupNotification", b =>
            {
                // Deleting a UserGroup or a User removes the schedule notification rows aimed at
                // it, here and in the user mapping that follows.
                b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup")
                    .WithMany()
                    .HasForeignKey("UserGroupId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

        modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserNotification", b =>
            {
                b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                    .WithMany()
                    .HasForeignKey("UserId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

        // ActivePeriod is owned by ScheduleActivePeriodTrigger and stored in Schedules_Triggers,
        // keyed by the trigger's Id. The daily and weekly triggers that derive from it therefore
        // carry the StartAt and EndAt columns too.
        modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger", b =>
            {
                b.OwnsOne("AlraLio.Domain.Schedules.ValueObjects.ScheduleActivePeriod", "ActivePeriod", b1 =>
                    {
                        b1.Property<long>("ScheduleActivePeriodTriggerId");

                        // EndAt is nullable, so a period may have a start and no end, while
                        // StartAt is required on every active-period trigger.
                        b1.Property<DateTime?>("EndAt");

                        b1.Property<DateTime>("StartAt");

                        b1.HasKey("ScheduleActivePeriodTriggerId");

                        b1.ToTable("Schedules_Triggers");

                        b1.HasOne("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger")
                            .WithOne("ActivePeriod")
                            .HasForeignKey("AlraLio.Domain.Schedules.ValueObjects.ScheduleActivePeriod", "ScheduleActivePeriodTriggerId")
                            .OnDelete(DeleteBehavior.Cascade);
                    });
            });
#pragma warning restore 612, 618
    }
}
