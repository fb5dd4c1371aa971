/*
 * Adds a required Result text column to the Playback_Logs table and describes the whole database
 * model as it stands once that column exists. Up and Down are the two directions of the schema
 * change: Up adds the column and Down drops it again. BuildTargetModel names every entity by its
 * full type name and lists its columns, keys, indexes, seed rows, inheritance families and
 * relationships, and EF Core reads this as the migration's target model. The entities come first,
 * then the derived types that share their base's table, then the foreign keys and owned value
 * objects, all on the same ModelBuilder.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using System;
using System.Diagnostics.CodeAnalysis;
using AlraLio.Domain.Activities.Code.Entities;
using AlraLio.Domain.Activities.CSharpCode.Entities;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Grouping.Entities;
using AlraLio.Domain.Activities.Grouping.ValueObjects;
using AlraLio.Domain.Activities.Http.Entities;
using AlraLio.Domain.Activities.Http.ValueObjects;
using AlraLio.Domain.Activities.IO.Entities;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Domain.Activities.Soap.Entities;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Domain.Agents.Entities;
using AlraLio.Domain.Auth.Entities;
using AlraLio.Domain.Environments.Entities;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Domain.Schedules.ValueObjects;
using AlraLio.Domain.Servers.Entities;
using AlraLio.Domain.Tags.Entities;
using AlraLio.Domain.Templates.Entities;
using AlraLio.Providers.EfCore.SqlServer.Context;

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    /// <summary>
    /// The DbContext attribute binds this migration to SqlServerAlraLioDbContext, so only that
    /// context's migration list picks it up. The Migration attribute's identifier sets its place in
    /// the migration sequence, and it is the value written to the migrations history table once Up
    /// has run.
    /// </summary>
    [DbContext(typeof(SqlServerAlraLioDbContext))]
    [Migration("20211202171925_Add_playbacklog_result")]
    [ExcludeFromCodeCoverage]
    public class Add_playbacklog_result : Migration
    {
        /// <summary>
        /// Runs when the database is migrated forward past this migration. It changes only
        /// Playback_Logs and leaves every other table as it was.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so rows already in Playback_Logs need a value for the
            // ALTER to succeed, and the default given here fills them. No type or length is given,
            // so the SQL Server provider maps the string to nvarchar(max), which matches the
            // unbounded Result property in the PlaybackLog block further down.
            migrationBuilder.AddColumn<string>(
                name: "Result",
                table: "Playback_Logs",
                nullable: false,
                defaultValue: "");
        }
        /// <summary>
        /// Runs when the database is migrated back below this migration, and reverses exactly what
        /// Up did.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every stored Result value. If Up is applied again, it
            // recreates the column and fills existing rows with the default, not with the old
            // results.
            migrationBuilder.DropColumn(
                name: "Result",
                table: "Playback_Logs");
        }
        /// <summary>
        /// Describes the full model after Up, not only the change. Entity types are named by
        /// string, so this description stays as written even when the domain classes change.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Model-wide settings. Identifiers are limited to 128 characters, which is the SQL
            // Server limit, and identity columns are the model's default way for SQL Server to
            // generate key values. The ProductVersion annotation records the EF Core release the
            // model was built with.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.4-servicing-10062")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // Root of a table-per-hierarchy family. Every activity type declared later with
            // HasBaseType Activity stores its rows in Activities_Activities. The Discriminator
            // column, capped at 24 characters, tells EF which CLR type each row becomes when it is
            // loaded.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
                {
                    b.Property<long>("Id");
                    // Many Activity rows can share one header. The relationship pass below calls
                    // them the header's Versions, and it forbids deleting a header that still has
                    // any.
                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");
                    // Free-form parameters are kept as JSON text in a column whose name differs
                    // from the property. No length is set, so the column becomes nvarchar(max).
                    b.Property<string>("CustomParameters")
                        .HasColumnName("CustomParametersJson");
                    b.Property<DateTime?>("DeletedAt");
                    // Required, with a 4096-character limit, so the column is nvarchar(4096) NOT
                    // NULL and longer values fail on save.
                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnName("Description")
                        .HasMaxLength(4096);
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(24);
                    // IsUnicode(false) makes this column varchar(16) rather than nvarchar. It can
                    // therefore only hold characters in the column's code page.
                    b.Property<string>("Version")
                        .IsRequired()
                        .HasColumnName("Version")
                        .IsUnicode(false)
                        .HasMaxLength(16);
                    b.HasKey("Id");
                    // DeletedAt is a nullable timestamp with its own index, so queries that filter
                    // on it do not have to scan the whole table.
                    b.HasIndex("DeletedAt");
                    b.HasIndex("ActivityHeaderId", "Version", "DeletedAt")
                        .IsUnique()
                        .HasFilter("[DeletedAt] IS NOT NULL");
                    b.ToTable("Activities_Activities");
                    // Rows of the base type itself carry the discriminator value "Activity", and
                    // each subtype below sets its own value. If any of these values changed,
                    // existing rows holding the old value would no longer map to their type.
                    b.HasDiscriminator<string>("Discriminator").HasValue("Activity");
                });
            // A header groups the versioned Activity rows. Through the relationships further down,
            // it also groups their ratings, resources, tags, history and group permissions.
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
            // ActivityHeaderId is required but ActivityId is nullable, so a history entry always
            // names a header and only sometimes a specific version.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityHistory", b =>
                {
                    b.Property<long>("Id");
                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");
                    b.Property<long?>("ActivityId")
                        .HasColumnName("ActivityId");
                    b.Property<long>("AuthorId")
                        .HasColumnName("AuthorId");
                    // Detail has no length, so it is nullable nvarchar(max). Timestamp is a
                    // non-nullable DateTime, which SQL Server stores as datetime2.
                    b.Property<string>("Detail")
                        .HasColumnName("Detail");
                    b.Property<DateTime>("Timestamp")
                        .HasColumnName("Timestamp");
                    // Type is a byte, so it maps to tinyint and can hold values from 0 to 255.
                    b.Property<byte>("Type")
                        .HasColumnName("Type");
                    b.HasKey("Id");
                    b.HasIndex("ActivityHeaderId");
                    b.HasIndex("ActivityId");
                    b.HasIndex("AuthorId");
                    b.ToTable("Activities_History");
                });
            // RatingValue is a short, stored as smallint. The index on the header is not unique,
            // so one header can hold any number of ratings.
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
            // ActivityHeaderId is nullable here, so a resource either belongs to one header or to
            // none.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResource", b =>
                {
                    b.Property<long>("Id");
                    b.Property<long?>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");
                    b.Property<string>("Description")
                        .HasColumnName("Description")
                        .IsUnicode(true)
                        .HasMaxLength(2048);
                    // DisplayName is nvarchar(128) but Name further down is varchar(128). Only
                    // DisplayName keeps characters outside the column's code page.
                    b.Property<string>("DisplayName")
                        .IsRequired()
                        .HasColumnName("DisplayName")
                        .IsUnicode(true)
                        .HasMaxLength(128);
                    // Members are stored as JSON text rather than as child rows.
                    b.Property<string>("Members")
                        .HasColumnName("MembersJson");
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("Name")
                        .IsUnicode(false)
                        .HasMaxLength(128);
                    b.HasKey("Id");
                    b.HasIndex("ActivityHeaderId");
                    // Names must be unique within a header. The filter leaves rows with a null
                    // header out of the index, so any number of resources without a header may
                    // share a name. For example, two rows with the same Name and a null
                    // ActivityHeaderId both insert, but two with the same Name and
                    // ActivityHeaderId 7 clash.
                    b.HasIndex("Name", "ActivityHeaderId")
                        .IsUnique()
                        .HasFilter("[ActivityHeaderId] IS NOT NULL");
                    b.ToTable("Activities_Resources");
                });
            // Base of a second table-per-hierarchy family, stored in Activities_CustomResources.
            // The Dependency and Provider subtypes declared below add their Required and Alias
            // columns to this same table.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship", b =>
                {
                    b.Property<long>("Id");
                    b.Property<long>("ActivityId");
                    b.Property<long>("ActivityResourceId");
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(24);
                    // Extra data for each link between an activity and a resource, kept as JSON
                    // text in MetaJson.
                    b.Property<string>("Meta")
                        .HasColumnName("MetaJson");
                    b.HasKey("Id");
                    b.HasIndex("ActivityId");
                    b.HasIndex("ActivityResourceId");
                    b.ToTable("Activities_CustomResources");
                    b.HasDiscriminator<string>("Discriminator").HasValue("ActivityResourceRelationship");
                });
            // Join between activity headers and tags.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityTag", b =>
                {
                    b.Property<long>("Id");
                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");
                    b.Property<long>("TagId")
                        .HasColumnName("TagId");
                    b.HasKey("Id");
                    // TagId has its own index because the composite index below starts with
                    // ActivityHeaderId, so it cannot serve lookups by tag alone.
                    b.HasIndex("TagId");
                    // The pair is unique, so a tag can be attached to a given header only once. A
                    // second insert of the same pair fails.
                    b.HasIndex("ActivityHeaderId", "TagId")
                        .IsUnique();
                    b.ToTable("Activities_Tags");
                });
            // Ordered membership of activities in a collection activity. The item stores the
            // activity, the collection and its position.
            modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.CollectionItem", b =>
                {
                    b.Property<long>("Id");
                    b.Property<long>("ActivityId")
                        .HasColumnName("ActivityId");
                    b.Property<long>("CollectionId")
                        .HasColumnName("CollectionId");
                    // Index is a reserved word in T-SQL. EF puts brackets around every identifier
                    // in the SQL it emits, so the name works here, but hand-written SQL must
                    // bracket it too.
                    b.Property<int>("Index")
                        .HasColumnName("Index");
                    b.HasKey("Id");
                    b.HasIndex("ActivityId");
                    // Only one item in a collection can hold each position. SQL Server checks this
                    // after every statement, so swapping two items' Index values in place collides
                    // unless one item first moves to a free value.
                    b.HasIndex("CollectionId", "Index")
                        .IsUnique();
                    b.ToTable("Activities_Grouping_CollectionItems");
                });
            // One HTTP request that belongs to an HttpRequestsActivity. The request body is not a
            // plain column here; it is an owned value object mapped into this same table in the
            // relationship pass.
            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage", b =>
                {
                    b.Property<long>("Id");
                    b.Property<long>("ActivityId")
                        .HasColumnName("ActivityId");
                    b.Property<string>("Alias")
                        .HasMaxLength(64);
                    // Authorization, cookies, headers and query are each kept as JSON text in a
                    // column ending in Json. No length is set, so each is nvarchar(max).
                    b.Property<string>("Authorization")
                        .HasColumnName("AuthorizationJson");
                    b.Property<string>("Cookies")
                        .HasColumnName("CookiesJson");
                    b.Property<string>("Description")
                        .HasColumnName("Description")
                        .HasMaxLength(1024);
                    // ExpectedResponseStatusCode is nullable, so a request may have no expected
                    // status code. Method and Timeout below are plain ints and always hold a
                    // value.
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
                    // Url is required and capped at 1024 characters, the same cap as Description.
                    b.Property<string>("Url")
                        .IsRequired()
                        .HasColumnName("Url")
                        .HasMaxLength(1024);
                    b.HasKey("Id");
                    b.HasIndex("ActivityId");
                    b.ToTable("Activities_Http_HttpRequestMessages");
                });
            // An edge between two nodes of a graph project. The primary key is the Guid Uid, which
            // EF generates on insert. The long Id is an alternate key, so it must be unique and
            // non-null, and EF refuses to change it after the row is saved.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectEdge", b =>
                {
                    b.Property<Guid>("Uid")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Uid");
                    b.Property<int>("Condition")
                        .HasColumnName("Condition");
                    // Delay is nullable, so an edge may have no delay. Condition is an int that is
                    // always stored.
                    b.Property<int?>("Delay")
                        .HasColumnName("Delay");
                    b.Property<long>("Id");
                    b.Property<string>("InterruptionCode")
                        .HasColumnName("InteruptionCodeJson");
                    b.Property<long>("ProjectId");
                    // Edges point at nodes by their Guid Uid, not by their Id, because Uid is the
                    // nodes' primary key.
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
            // A node of a graph project. It ties one Activity into the project and has its own
            // activity and UI parameters, each kept as JSON text.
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
                    // The database default of false only applies when EF leaves the column out of
                    // an insert. EF does that when the property holds false, its CLR default, so
                    // the stored value is false either way.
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
            // A resource link inside a graph project. It pairs the node that provides a resource
            // with the node that consumes it, and both are referenced by Uid.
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
            // Base of the WinForms action family, stored in Activities_WinForms_Actions. The
            // control, form, message box and timeout subtypes below add their columns to this
            // table.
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
                    // No column name is set for the script key, so its column takes the property
                    // name WinFormsScriptActivityId.
                    b.Property<long>("WinFormsScriptActivityId");
                    b.HasKey("Id");
                    // Within one script, each SortKey can belong to only one action, which gives a
                    // single order. To insert an action between two others, the keys after it must
                    // be shifted first.
                    b.HasIndex("WinFormsScriptActivityId", "SortKey")
                        .IsUnique();
                    b.ToTable("Activities_WinForms_Actions");
                    b.HasDiscriminator<string>("Discriminator").HasValue("WinFormsAction");
                });
            // A registered agent instance. No index other than the key is declared, so lookups by
            // ServerName or IpAddress scan the table.
            modelBuilder.Entity("AlraLio.Domain.Agents.Entities.AgentInstance", b =>
                {
                    b.Property<long>("Id");
                    // Both tokens are required and capped at 2048 characters each.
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
                    // IpAddress is nvarchar(64). It and Version have no explicit column name, so
                    // their columns take the property names.
                    b.Property<string>("IpAddress")
                        .IsRequired()
                        .HasMaxLength(64);
                    // PublishDate is a non-nullable DateTime, stored as datetime2.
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
            // An entry in the permission catalogue. The varchar Name is required and capped at 64
            // characters, and the Label is optional.
            modelBuilder.Entity("AlraLio.Domain.Auth.Entities.Permission", b =>
                {
                    b.Property<long>("Id");
                    b.Property<string>("Label")
                        .HasColumnName("Label")
                        .HasMaxLength(128);
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("Name")
                        .IsUnicode(false)
                        .HasMaxLength(64);
                    b.HasKey("Id");
                    b.ToTable("Authorization_Permissions");
                });
            // A role keeps its permissions in a JSON text column rather than a join table. The
            // database therefore has no foreign key between a role and the rows of
            // Authorization_Permissions.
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
                    // Seeds a role with Id 1 and an empty JSON array of permissions. EF inserts
                    // seed rows through migrations, and if a later model changes these values, the
                    // next migration updates the row to match.
                    b.HasData(
                        new
                        {
                            Id = 1L,
                            DisplayName = "Acesso Root",
                            Permissions = "[]"
                        });
                });
            // Join between roles and users, with one index on each key.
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
                    // The seed link with Id 1002 joins role 1 to user 1. Both rows are seeded in
                    // this model, so the foreign keys hold when the seed rows are inserted.
                    b.HasData(
                        new
                        {
                            Id = 1002L,
                            RoleId = 1L,
                            UserId = 1L
                        });
                });
            // Environment settings: a display name of up to 64 characters, a work directory of up
            // to 512, and free-form custom data as JSON.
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
            // Base of the permission family, stored in Identity_UserGroupPermissions. Each row
            // gives one user group delete, modify and permission-management flags on one object.
            // The Discriminator names the subtype, and the subtype says which kind of object its
            // extra key column points to.
            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions", b =>
                {
                    b.Property<long>("Id");
                    // Three non-nullable bool flags, stored as bit.
                    b.Property<bool>("CanDelete")
                        .HasColumnName("CanDelete");
                    b.Property<bool>("CanManagePermissions")
                        .HasColumnName("CanManagePermissions");
                    b.Property<bool>("CanModify")
                        .HasColumnName("CanModify");
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(24);
                    // UserGroupId is declared on the base type, so every permission row of every
                    // subtype names a group.
                    b.Property<long>("UserGroupId")
                        .HasColumnName("UserGroupId");
                    b.HasKey("Id");
                    b.HasIndex("UserGroupId");
                    b.ToTable("Identity_UserGroupPermissions");
                    b.HasDiscriminator<string>("Discriminator").HasValue("EntityUserGroupPermissions");
                });
            // The user record. Email is declared as an alternate key, so it is unique in the
            // database and fixed once saved, because EF rejects changes to key values.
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
                    // Seeds a user with Id 1. The seeded role link and group membership both point
                    // to this Id.
                    b.HasData(
                        new
                        {
                            Id = 1L,
                            DisplayName = "Root (Administrador geral)",
                            Email = "root@alralio.example"
                        });
                });
            // User groups form a tree inside this table. ParentId names the direct parent, RootId
            // names the top group, and RootBranchId names a further group in the same table.
            // RootId is not nullable, so every group must name a root, and the seeded group 1
            // names itself.
            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.UserGroup", b =>
                {
                    b.Property<long>("Id");
                    b.Property<DateTime?>("DeletedAt");
                    // Description is required and holds up to 256 characters; DisplayName is
                    // required and holds up to 64.
                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnName("Description")
                        .HasMaxLength(256);
                    b.Property<string>("DisplayName")
                        .IsRequired()
                        .HasColumnName("DisplayName")
                        .HasMaxLength(64);
                    // Hid is a required byte array of at most 128 bytes, stored as varbinary(128).
                    b.Property<byte[]>("Hid")
                        .IsRequired()
                        .HasColumnName("Hid")
                        .HasMaxLength(128);
                    // Mail addresses are kept as JSON text in a varchar(2048) column whose name
                    // differs from the property name.
                    b.Property<string>("MailsAddresses")
                        .HasColumnName("MailAddressesJson")
                        .IsUnicode(false)
                        .HasMaxLength(2048);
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
                    // Seeds group 1 with itself as its root and an empty address list. Its Hid is
                    // given byte by byte and must stay within the 128-byte limit set above.
                    b.HasData(
                        new
                        {
                            Id = 1L,
                            Description = "Grupo geral do sistema, tudo vinculado a este grupo é público",
                            DisplayName = "Todos (público)",
                            Hid = new byte[]
                            {
                                1, 0, 0, 0,
                                0, 0, 0, 0
                            },
                            MailsAddresses = "[]",
                            RootId = 1L
                        });
                });
            // Records that a user is a member of a group. Roles is a plain int stored with each
            // membership.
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
                    // A user can be a member of a given group only once. The separate UserId index
                    // serves lookups by user, which the composite index cannot do because it
                    // starts with UserGroupId.
                    b.HasIndex("UserGroupId", "UserId")
                        .IsUnique();
                    b.ToTable("Identity_UserGroupMember");
                    // The seed membership with Id 1001 puts user 1 into group 1 with Roles set to
                    // 1.
                    b.HasData(
                        new
                        {
                            Id = 1001L,
                            Roles = 1,
                            UserGroupId = 1L,
                            UserId = 1L
                        });
                });
            // A request to run an activity on a named server. It holds its status and, optionally,
            // the user who made it.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ExecutionRequest", b =>
                {
                    b.Property<long>("Id");
                    // ActivitySerial is required and non-Unicode with no length, so it maps to
                    // varchar(max).
                    b.Property<string>("ActivitySerial")
                        .IsRequired()
                        .HasColumnName("ActivitySerial")
                        .IsUnicode(false);
                    // No column name or length is given, so the column is named BackgroundJobId
                    // and is nullable nvarchar(max).
                    b.Property<string>("BackgroundJobId");
                    b.Property<string>("Environment")
                        .HasColumnName("EnvironmentJson");
                    // The environment and parameters are JSON text, each nullable nvarchar(max).
                    b.Property<string>("Parameters")
                        .HasColumnName("ParametersJson");
                    b.Property<string>("ServerName")
                        .IsRequired()
                        .HasColumnName("ServerName")
                        .IsUnicode(false)
                        .HasMaxLength(128);
                    b.Property<int>("Status")
                        .HasColumnName("Status");
                    // UserId is nullable, so a request need not have a user. The relationship pass
                    // gives this key no delete rule.
                    b.Property<long?>("UserId")
                        .HasColumnName("UserId");
                    b.HasKey("Id");
                    b.HasIndex("UserId");
                    b.ToTable("Playback_ExecutionRequests");
                });
            // One playback log entry. Entries form a tree through ParentId and RootId in this same
            // table. The owned Status and Tests value objects also add their columns to
            // Playback_Logs.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLog", b =>
                {
                    b.Property<long>("Id");
                    b.Property<long>("ActivityId")
                        .HasColumnName("ActivityId");
                    // The environment and parameters use the same JSON column names as on
                    // execution requests.
                    b.Property<string>("Environment")
                        .HasColumnName("EnvironmentJson");
                    b.Property<long?>("ExecutionRequestId")
                        .HasColumnName("ExecutionRequestId");
                    // Hid is required varbinary of at most 128 bytes, the same shape as the
                    // group's Hid.
                    b.Property<byte[]>("Hid")
                        .IsRequired()
                        .HasColumnName("Hid")
                        .HasMaxLength(128);
                    b.Property<string>("Parameters")
                        .HasColumnName("ParametersJson");
                    b.Property<long?>("ParentId")
                        .HasColumnName("ParentId");
                    // Result is required and has no length. This is the model side of the
                    // nvarchar(max) NOT NULL column that Up adds.
                    b.Property<string>("Result")
                        .IsRequired()
                        .HasColumnName("Result");
                    // RootId is non-nullable while ParentId is nullable. A top-level entry
                    // therefore has no parent but still names a root.
                    b.Property<long>("RootId")
                        .HasColumnName("RootId");
                    // ServerName is required here but has no length cap, so it is nvarchar(max),
                    // unlike the 128-character varchar on execution requests.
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
            // A schedule. Its active period and frequency are owned value objects whose columns
            // live in Schedules_Schedules; they are declared in the relationship pass.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.Schedule", b =>
                {
                    b.Property<long>("Id");
                    // Three settings stored on the schedule row itself: execution mode and
                    // notification condition as ints, and an enabled flag as bit.
                    b.Property<int>("ExecutionMode")
                        .HasColumnName("ExecutionMode");
                    b.Property<bool>("IsEnabled")
                        .HasColumnName("IsEnabled");
                    b.Property<int>("NotificationCondition")
                        .HasColumnName("NotificationCondition");
                    b.HasKey("Id");
                    b.ToTable("Schedules_Schedules");
                });
            // Links activities to a schedule in a set order given by SortKey.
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
                    // The alternate key (ScheduleId, ActivityId, SortKey) must be unique as a
                    // whole. The same activity can appear in one schedule more than once, as long
                    // as each occurrence has a different SortKey.
                    b.HasAlternateKey("ScheduleId", "ActivityId", "SortKey");
                    b.HasIndex("ActivityId");
                    b.ToTable("Schedules_Activities");
                });
            // Links environments to a schedule.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleEnvironment", b =>
                {
                    b.Property<long>("Id");
                    b.Property<long>("EnvironmentId")
                        .HasColumnName("EnvironmentId");
                    b.Property<long>("ScheduleId")
                        .HasColumnName("ScheduleId");
                    b.HasKey("Id");
                    // The alternate key on the pair means an environment can be attached to a
                    // given schedule only once.
                    b.HasAlternateKey("ScheduleId", "EnvironmentId");
                    b.HasIndex("EnvironmentId");
                    b.ToTable("Schedules_Environments");
                });
            // Base of the notification-target family, stored in Schedules_Notifications. The
            // mail-address, user-group and user subtypes add their own columns.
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
            // A server record: a required name of up to 64 characters and an optional description
            // of up to 512.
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
            // A tag with a required name of up to 64 characters.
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
            // A template. Its data is kept as JSON, and it has a required TypeHash of up to 32
            // characters.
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
            // Join between templates and tags, with one index on each key column.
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
            // The first subtype of Activity, with the discriminator value "CodeActivity".
            // CSharpCodeActivity further down derives from it, which makes a three-level hierarchy
            // in the same table.
            modelBuilder.Entity("AlraLio.Domain.Activities.Code.Entities.CodeActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");
                    b.HasDiscriminator().HasValue("CodeActivity");
                });
            // Collection and filter activities add no scalar columns here. Their items and filter
            // parameters are attached in the relationship pass.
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
                    // The column name carries a type prefix, so it stays separate from the SOAP
                    // activity's OnRequestFail column in the same table. The database default is
                    // 1, and EF leaves the column out of an insert when the property holds its CLR
                    // default of 0. In that case the stored value is 1, not 0.
                    b.Property<int>("OnRequestFail")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Http_HttpRequestsActivity_OnRequestFail")
                        .HasDefaultValue(1);
                    b.HasDiscriminator().HasValue("Http.Requests");
                });
            modelBuilder.Entity("AlraLio.Domain.Activities.IO.Entities.DirectoryCompareActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");
                    // FileSearchPattern is optional and capped at 32 characters.
                    b.Property<string>("FileSearchPattern")
                        .HasColumnName("IO_DirectoryCompare_FileSearchPattern")
                        .HasMaxLength(32);
                    // The left and right directory paths share the IO_Path1 and IO_Path2 columns
                    // with the file-compare subtype's left and right file paths. One column
                    // therefore holds either kind of path, depending on the row's discriminator.
                    // In a shared table these columns are nullable in the database, because rows
                    // of other activity types leave them empty.
                    b.Property<string>("LeftDirectoryPath")
                        .IsRequired()
                        .HasColumnName("IO_Path1")
                        .HasMaxLength(260);
                    b.Property<string>("RightDirectoryPath")
                        .IsRequired()
                        .HasColumnName("IO_Path2")
                        .HasMaxLength(260);
                    // This uses the same database-default pattern as IgnoreResult. The default is
                    // false on both sides, so the stored value matches the property.
                    b.Property<bool>("WithSubDirectories")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("IO_DirectoryCompare_WithSubDirectories")
                        .HasDefaultValue(false);
                    b.HasDiscriminator().HasValue("IO.DirectoryCompare");
                });
            modelBuilder.Entity("AlraLio.Domain.Activities.IO.Entities.FileCompareActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");
                    // Reuses IO_Path1 and IO_Path2 with the same 260-character cap as the
                    // directory-compare paths. Both definitions must keep the same type and length
                    // for the shared columns to stay consistent.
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
                    // RootNodeUid is a plain Guid column with no foreign key in this model. The
                    // database does not check that it names an existing node.
                    b.Property<bool>("FinalizeResourcesOnFinish")
                        .HasColumnName("Project_Graph_FinalizeResourcesOnFinish");
                    b.Property<Guid>("RootNodeUid")
                        .HasColumnName("Project_Graph_RootNodeUid");
                    b.HasDiscriminator().HasValue("Project.Graph");
                });
            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");
                    // The connection string is varchar(2048), and Provider is stored as an int in
                    // the Rdb_DbType column. The restore and script activities further down derive
                    // from this type and share both columns.
                    b.Property<string>("ConnectionString")
                        .HasColumnName("Rdb_ConnectionString")
                        .IsUnicode(false)
                        .HasMaxLength(2048);
                    b.Property<int>("Provider")
                        .HasColumnName("Rdb_DbType");
                    b.HasDiscriminator().HasValue("RdbActivity");
                });
            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbCompareActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");
                    // FieldsToIgnore, Left and Right are JSON text columns. FillLeftUsingContext
                    // has no column name set, so its column takes the property name.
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
                    // A separate column from the HTTP activity's OnRequestFail. It has the same
                    // default of 1, and a value of 0 is handled the same way on insert.
                    b.Property<int>("OnRequestFail")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Soap_SoapRequestsActivity_OnRequestFail")
                        .HasDefaultValue(1);
                    // The SOAP requests are kept in a single JSON text column. HTTP requests, by
                    // contrast, have their own table.
                    b.Property<string>("Requests")
                        .HasColumnName("Soap_Requests_RequestsJson");
                    b.HasDiscriminator().HasValue("Soap.Requests");
                });
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsScriptActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");
                    // Four settings kept as JSON text in columns with a WinForms_ prefix. The
                    // column names differ from the property names.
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
            // Subtypes of ActivityResourceRelationship: a dependency adds a Required flag, and a
            // provider adds an Alias of up to 64 characters. Other rows in the shared table leave
            // the Required column empty, so it is nullable in the database even though the
            // property is a bool.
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
            // Control actions add a JSON description of the target control. The left-click and
            // set-text actions below derive from this one.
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
                    // Behavior is a byte in a column named simply Behavior. The message-box and
                    // left-click actions map their own Behavior to this same column, so all three
                    // must keep it a byte.
                    b.Property<byte>("Behavior")
                        .HasColumnName("Behavior");
                    // The form's target name is required and capped at 256 characters.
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
                    // The message box settings are kept as JSON text in MessageBox_MessageBoxJson.
                    b.Property<string>("MessageBox")
                        .HasColumnName("MessageBox_MessageBoxJson");
                    b.HasDiscriminator().HasValue("MessageBox");
                });
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsTimeoutAction", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction");
                    // Timeout is an int in a column named Timeout in Activities_WinForms_Actions.
                    // It has nothing to do with the HTTP request's Timeout column, which lives in
                    // another table.
                    b.Property<int>("Timeout")
                        .HasColumnName("Timeout");
                    b.HasDiscriminator().HasValue("Timeout");
                });
            // The permission subtype for activity headers, with a CanClone flag that only this
            // subtype has. Its discriminator "Activity" is the same as the base Activity's value,
            // but the two belong to different hierarchies and tables, so they do not clash.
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
            // Each remaining permission subtype adds one long key column, with an index, for its
            // own kind of object: environments, playback logs, schedules, servers and templates.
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
                    b.ToTable("Identity_UserGroupPermissions");
                    b.HasDiscriminator().HasValue("Template");
                });
            // Mail-address notifications keep the address as nvarchar(max) text with no foreign
            // key.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleMailAddressNotification", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleNotification");
                    b.Property<string>("MailAddress")
                        .HasColumnName("MailAddress");
                    b.HasDiscriminator().HasValue("MailAddress");
                });
            // User-group and user notifications each add a key column with its own index. Their
            // foreign keys are declared at the end of the relationship pass.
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
            // Derives from CodeActivity rather than directly from Activity. Its script is JSON
            // text, and its discriminator is "Code.C#".
            modelBuilder.Entity("AlraLio.Domain.Activities.CSharpCode.Entities.CSharpCodeActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Code.Entities.CodeActivity");
                    b.Property<string>("Script")
                        .HasColumnName("CSharpCode_ScriptJson");
                    b.HasDiscriminator().HasValue("Code.C#");
                });
            // The restore activity adds a required backup file path as varchar(260) and an
            // optional database name as varchar(64). It also inherits the connection string and
            // provider.
            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbRestoreActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity");
                    b.Property<string>("BackupFilePath")
                        .IsRequired()
                        .HasColumnName("Rdb_Restore_BackupFilePath")
                        .IsUnicode(false)
                        .HasMaxLength(260);
                    b.Property<string>("DatabaseName")
                        .HasColumnName("Rdb_Restore_DatabaseName")
                        .IsUnicode(false)
                        .HasMaxLength(64);
                    b.HasDiscriminator().HasValue("Rdb.Restore");
                });
            // The script activity adds three columns: required script text as nvarchar(max), an
            // int in Rdb_Script_OnZeroOrLessAffectedRowsBehavior, and a bit flag in
            // Rdb_Script_UseContextConnection.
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
            // The left-click and set-text actions derive from the control action, so their rows
            // also carry the Control_ControlJson column. The set-text text is capped at 2048
            // characters.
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
            // Start of the relationship pass. Activity rows belong to their header as its
            // Versions. Restrict means that deleting a header fails while any version row still
            // references it.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Versions")
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Restrict);
                });
            // Every history link cascades. Deleting a header, a single activity version or the
            // authoring user deletes the matching history entries.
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
            // Ratings are deleted together with their header.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityRating", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Ratings")
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            // No delete rule is given for this optional link, so EF's default for optional
            // relationships applies. The database does not cascade, and EF sets the key to null on
            // the resources it is tracking when their header is deleted.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResource", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Resources")
                        .HasForeignKey("ActivityHeaderId");
                });
            // The links are deleted when either the activity or the resource is deleted. The
            // activity side exposes them as CustomResources.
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
            // Tag links are deleted when either the header or the tag is deleted.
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
                    // Restrict means an activity listed in any collection cannot be deleted until
                    // it is removed from those collections. Deleting the collection itself
                    // cascades to its items. Both targets live in Activities_Activities, and if
                    // both keys cascaded, SQL Server would reject them as multiple cascade paths.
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
                    // The foreign key targets the HTTP requests subtype, even though its rows sit
                    // in the shared activities table. Deleting that activity deletes its requests.
                    b.HasOne("AlraLio.Domain.Activities.Http.Entities.HttpRequestsActivity", "Activity")
                        .WithMany("Requests")
                        .HasForeignKey("ActivityId")
                        .OnDelete(DeleteBehavior.Cascade);
                    // Body is owned, so its Content and MediaType columns live in
                    // Activities_Http_HttpRequestMessages itself. HttpRequestMessageId is the
                    // owning message's own Id, so a body exists only inside its message's row.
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
                            // The owned type's key is also its one-to-one foreign key to the
                            // message. It cascades, so the body goes with the message.
                            b1.HasOne("AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage")
                                .WithOne("Body")
                                .HasForeignKey("AlraLio.Domain.Activities.Http.ValueObjects.HttpRequestBody", "HttpRequestMessageId")
                                .OnDelete(DeleteBehavior.Cascade);
                        });
                });
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectEdge", b =>
                {
                    // Deleting a graph project cascades to its edges, nodes and resources. The
                    // node links are Restrict, so a single node cannot be deleted while edges
                    // still reference it.
                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "Project")
                        .WithMany("Edges")
                        .HasForeignKey("ProjectId")
                        .OnDelete(DeleteBehavior.Cascade);
                    // The source node's collection of these edges is named TargetEdges, and the
                    // target node's collection is named SourceEdges.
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
                    // Restrict means an activity used by any graph node cannot be deleted until
                    // those nodes are gone.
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
                    // The provider and consumer node links are both Restrict. If two keys from
                    // nodes cascaded, SQL Server would see multiple cascade paths into this table.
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
                    // Actions are deleted together with their script activity.
                    b.HasOne("AlraLio.Domain.Activities.WinForms.Entities.WinFormsScriptActivity", "WinFormsScriptActivity")
                        .WithMany("Actions")
                        .HasForeignKey("WinFormsScriptActivityId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            modelBuilder.Entity("AlraLio.Domain.Auth.Entities.UserRole", b =>
                {
                    // Deleting a role or a user deletes the links between them. The user side
                    // exposes its links as Roles.
                    b.HasOne("AlraLio.Domain.Auth.Entities.Role", "Role")
                        .WithMany()
                        .HasForeignKey("RoleId")
                        .OnDelete(DeleteBehavior.Cascade);
                    b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                        .WithMany("Roles")
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions", b =>
                {
                    // Deleting a group deletes all its permission rows of every subtype, because
                    // the key sits on the shared base type.
                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup")
                        .WithMany()
                        .HasForeignKey("UserGroupId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.UserGroup", b =>
                {
                    // SQL Server does not allow a cascading delete on a key from a table to
                    // itself, so all three self-references are Restrict. A group cannot be deleted
                    // while it has children or while another group uses it as root or root branch.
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
                    // Memberships are deleted with either their group or their user. The user side
                    // exposes them as UserGroupMembership.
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
                    // An optional link with no delete rule, so the default for optional
                    // relationships applies, the same as for activity resources.
                    b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId");
                });
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLog", b =>
                {
                    // Deleting an activity version cascades to its playback logs.
                    b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                        .WithMany()
                        .HasForeignKey("ActivityId")
                        .OnDelete(DeleteBehavior.Cascade);
                    // An optional link to the request that started the run. No delete rule is set,
                    // so the default for optional relationships applies.
                    b.HasOne("AlraLio.Domain.Playback.Entities.ExecutionRequest", "ExecutionRequest")
                        .WithMany()
                        .HasForeignKey("ExecutionRequestId");
                    // Parent and Root are self-references and therefore Restrict. A log entry
                    // cannot be deleted while child entries, or entries rooted at it, remain.
                    b.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog", "Parent")
                        .WithMany("Children")
                        .HasForeignKey("ParentId")
                        .OnDelete(DeleteBehavior.Restrict);
                    b.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog", "Root")
                        .WithMany()
                        .HasForeignKey("RootId")
                        .OnDelete(DeleteBehavior.Restrict);
                    // Status is owned and split into Status_-prefixed columns of Playback_Logs. It
                    // is keyed by the log's own Id through PlaybackLogId. Alerts and stages are
                    // JSON, and the step counters and current status are ints.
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
                            // The owned key is also a one-to-one foreign key back to the log. It
                            // cascades, so the status goes with its row.
                            b1.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog")
                                .WithOne("Status")
                                .HasForeignKey("AlraLio.Domain.Playback.ValueObjects.PlaybackLogStatus", "PlaybackLogId")
                                .OnDelete(DeleteBehavior.Cascade);
                        });
                    // Tests is another owned value in the same row: a single JSON column of items.
                    b.OwnsOne("AlraLio.Domain.Playback.ValueObjects.PlaybackLogTests", "Tests", b1 =>
                        {
                            b1.Property<long>("PlaybackLogId");
                            b1.Property<string>("Items")
                                .HasColumnName("Tests_ItemsJson");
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
                    // The active period lives in columns of Schedules_Schedules. StartTime is a
                    // non-nullable TimeSpan stored as time, while the start date, end date and end
                    // time may be null.
                    b.OwnsOne("AlraLio.Domain.Schedules.ValueObjects.ScheduleActivePeriod", "ActivePeriod", b1 =>
                        {
                            b1.Property<long>("ScheduleId");
                            b1.Property<DateTime?>("EndDate")
                                .HasColumnName("ActivePeriod_EndDate");
                            b1.Property<TimeSpan?>("EndTime")
                                .HasColumnName("ActivePeriod_EndTime");
                            b1.Property<DateTime?>("StartDate")
                                .HasColumnName("ActivePeriod_StartDate");
                            b1.Property<TimeSpan>("StartTime")
                                .HasColumnName("ActivePeriod_StartTime");
                            b1.HasKey("ScheduleId");
                            b1.ToTable("Schedules_Schedules");
                            b1.HasOne("AlraLio.Domain.Schedules.Entities.Schedule")
                                .WithOne("ActivePeriod")
                                .HasForeignKey("AlraLio.Domain.Schedules.ValueObjects.ScheduleActivePeriod", "ScheduleId")
                                .OnDelete(DeleteBehavior.Cascade);
                        });
                    // The frequency settings are five non-nullable int columns in the schedule
                    // row.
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
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleActivity", b =>
                {
                    // Deleting either the activity or the schedule removes the schedule's entry
                    // for that activity.
                    b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                        .WithMany()
                        .HasForeignKey("ActivityId")
                        .OnDelete(DeleteBehavior.Cascade);
                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany("Activities")
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleEnvironment", b =>
                {
                    // Deleting an environment removes it from every schedule that used it.
                    // Deleting the schedule removes those links too.
                    b.HasOne("AlraLio.Domain.Environments.Entities.EnvironmentSettings", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany("Environments")
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleNotification", b =>
                {
                    // Notification targets of every subtype are deleted with their schedule.
                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany("NotificationTargets")
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            modelBuilder.Entity("AlraLio.Domain.Templates.Entities.TemplateTag", b =>
                {
                    // Template tag links are deleted with either the tag or the template.
                    b.HasOne("AlraLio.Domain.Tags.Entities.Tag", "Tag")
                        .WithMany()
                        .HasForeignKey("TagId")
                        .OnDelete(DeleteBehavior.Cascade);
                    b.HasOne("AlraLio.Domain.Templates.Entities.Template", "Template")
                        .WithMany("Tags")
                        .HasForeignKey("TemplateId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.FilterActivity", b =>
                {
                    // Filter parameters are owned by FilterActivity and stored as five JSON
                    // columns of Activities_Activities, keyed by the activity's own Id. Rows of
                    // other activity types leave these columns empty.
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
            // Each permission subtype's key cascades from its object. Deleting an activity header,
            // environment, playback log, schedule, server or template deletes the group
            // permissions on it.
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
            // Deleting a user group deletes the schedule notifications that target it.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserGroupNotification", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup")
                        .WithMany()
                        .HasForeignKey("UserGroupId")
                        .OnDelete(DeleteBehavior.Cascade);
                });
            // Deleting a user deletes the schedule notifications that target that user.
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
