/*
 * Adds an IpAddress column to the Agents_Instances table and removes it again on rollback, as an
 * Entity Framework Core migration for SQL Server. Up and Down are the only parts that change the
 * database, and Down must undo exactly what Up does. BuildTargetModel touches no database. It
 * describes the whole entity model as it stands once Up has run: tables, columns, keys, indexes,
 * inheritance discriminators, seed rows and relationships, with every entity named by a string. EF
 * reads that description as the model state at this point in the migration chain, so it has to
 * agree with what Up and Down do to the Agents_Instances table.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using AlraLio.Providers.EfCore.SqlServer.Context;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    /// <summary>
    /// The DbContext attribute ties this migration to SqlServerAlraLioDbContext, so the EF tools
    /// apply it only through that context. The Migration attribute gives the id by which EF sorts
    /// migrations. Once Up succeeds, EF records that id in its history table. Renaming the id after
    /// the migration has run makes EF treat it as a migration that has not been applied yet.
    /// </summary>
    [DbContext(typeof(SqlServerAlraLioDbContext))]
    [Migration("20200427180556_Add_AgentInstance_IpAddress")]
    [ExcludeFromCodeCoverage]
    public class Add_AgentInstance_IpAddress : Migration
    {
        /// <summary>
        /// Runs once, when the database moves forward past this migration. It issues a single
        /// schema change and writes no rows beyond what the column default supplies.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<string>(
                name: "IpAddress",
                table: "Agents_Instances",
                maxLength: 15,
                nullable: false,
                defaultValue: "");
        }

        /// <summary>
        /// Runs when the database is rolled back to the migration before this one.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every stored IpAddress value. Running Up again brings
            // the column back filled with empty strings, not with the old addresses.
            migrationBuilder.DropColumn(
                name: "IpAddress",
                table: "Agents_Instances");
        }

        /// <summary>
        /// Each entity is named by its full type name as a string, so this description does not
        /// depend on the current CLR classes. Properties given no HasColumnName keep their property
        /// name as the column name. Most entities appear twice: first with their columns, keys,
        /// indexes and discriminators, then further down with their relationships. EF merges both
        /// calls made for the same name into one entity.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // A MaxIdentifierLength of 128 matches SQL Server's limit on object names, and EF
            // shortens any index or constraint name it derives that would run longer. The
            // IdentityColumn strategy turns long keys that have no other setting into IDENTITY
            // columns, so SQL Server numbers new rows.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.4-servicing-10062")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // Activity is the root of a table-per-hierarchy mapping. It and every type that names
            // it later in HasBaseType share Activities_Activities, and the Discriminator column
            // tells the rows apart. Properties declared on subtypes become extra columns in this
            // same table.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
                {
                    // A long key with no explicit setting falls under the model-wide
                    // IdentityColumn strategy, so SQL Server assigns the value on insert. The
                    // other long Id primary keys in this model follow the same rule.
                    b.Property<long>("Id");

                    // The foreign key to ActivityHeader, which is configured with Restrict in the
                    // relationship section further down.
                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    // Stored as unbounded text in CustomParametersJson. The model sets no length
                    // and puts no check on the content.
                    b.Property<string>("CustomParameters")
                        .HasColumnName("CustomParametersJson");

                    // Nullable, so rows without a timestamp are allowed. It has its own index and
                    // also appears in the filtered unique index below.
                    b.Property<DateTime?>("DeletedAt");

                    // Description is required and limited to 2048 characters for every type in the
                    // Activities_Activities hierarchy.
                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnName("Description")
                        .HasMaxLength(2048);

                    // Holds the values set by HasValue. The longest ones in this hierarchy,
                    // "Grouping.Collection" and "IO.DirectoryCompare", have 19 characters, so they
                    // fit in 24. A new subtype with a longer value needs this column widened.
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(24);

                    // IsUnicode(false) makes the column varchar(16) instead of nvarchar, which
                    // stores one byte per character.
                    b.Property<string>("Version")
                        .IsRequired()
                        .HasColumnName("Version")
                        .HasMaxLength(16)
                        .IsUnicode(false);

                    // Id is the primary key for the whole hierarchy, so it is unique across every
                    // activity subtype.
                    b.HasKey("Id");

                    // A standalone index, so queries that filter on DeletedAt alone can use it.
                    b.HasIndex("DeletedAt");

                    // The unique index covers header, version and deletion time, but its filter
                    // keeps only rows whose DeletedAt is set. Example: two rows for header 5 with
                    // Version "1.0" and DeletedAt null both fall outside the index and are both
                    // accepted. Two such rows with the same non-null DeletedAt violate it.
                    b.HasIndex("ActivityHeaderId", "Version", "DeletedAt")
                        .IsUnique()
                        .HasFilter("[DeletedAt] IS NOT NULL");

                    b.ToTable("Activities_Activities");

                    // Rows of the plain Activity type store the discriminator value "Activity".
                    b.HasDiscriminator<string>("Discriminator").HasValue("Activity");
                });

            // Holds the display name shared by an activity's versions. Activity rows, ratings,
            // tags, resources, history and activity permission rows all reference it by
            // ActivityHeaderId, as set in the relationship section.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityHeader", b =>
                {
                    b.Property<long>("Id");

                    b.Property<DateTime?>("DeletedAt");

                    b.Property<string>("DisplayName")
                        .IsRequired()
                        .HasColumnName("DisplayName")
                        .HasMaxLength(128);

                    b.HasKey("Id");

                    b.HasIndex("DeletedAt");

                    b.ToTable("Activities_Headers");
                });

            // Each history entry points to a header, optionally to a specific activity, and to the
            // user who authored it. All three foreign keys have their own index.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityHistory", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    // Nullable, so an entry can refer to a header without naming a version.
                    b.Property<long?>("ActivityId")
                        .HasColumnName("ActivityId");

                    b.Property<long>("AuthorId")
                        .HasColumnName("AuthorId");

                    b.Property<string>("Detail")
                        .HasColumnName("Detail");

                    b.Property<DateTime>("Timestamp")
                        .HasColumnName("Timestamp");

                    // A byte maps to tinyint, so values range from 0 to 255.
                    b.Property<byte>("Type")
                        .HasColumnName("Type");

                    b.HasKey("Id");

                    b.HasIndex("ActivityHeaderId");

                    b.HasIndex("ActivityId");

                    b.HasIndex("AuthorId");

                    b.ToTable("Activities_History");
                });

            // Ratings attach to a header, not to a single version.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityRating", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    // A short maps to smallint, from -32768 to 32767. The model sets no narrower
                    // range.
                    b.Property<short>("RatingValue")
                        .HasColumnName("RatingValue");

                    b.HasKey("Id");

                    b.HasIndex("ActivityHeaderId");

                    b.ToTable("Activities_Ratings");
                });

            // A resource is either tied to one header or has a null ActivityHeaderId.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResource", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long?>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    // IsUnicode(true) makes the nvarchar explicit. The description is optional, up
                    // to 2048 characters.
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

                    // Name is varchar(128) and takes part in the filtered unique index below.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("Name")
                        .HasMaxLength(128)
                        .IsUnicode(false);

                    b.HasKey("Id");

                    b.HasIndex("ActivityHeaderId");

                    // The filter keeps only rows that have a header. Within one header, a Name can
                    // appear only once. Rows with a null ActivityHeaderId are outside the index,
                    // so two of them may share the name "x".
                    b.HasIndex("Name", "ActivityHeaderId")
                        .IsUnique()
                        .HasFilter("[ActivityHeaderId] IS NOT NULL");

                    b.ToTable("Activities_Resources");
                });

            // The base of a table-per-hierarchy mapping in Activities_CustomResources. Each row
            // links one activity to one resource, and the Dependency and Provider subtypes further
            // down add their own columns.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityId");

                    b.Property<long>("ActivityResourceId");

                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(24);

                    // Free-form JSON text in MetaJson, with no length limit.
                    b.Property<string>("Meta")
                        .HasColumnName("MetaJson");

                    b.HasKey("Id");

                    // Each of the two foreign keys gets its own index, so lookups from either side
                    // can use one.
                    b.HasIndex("ActivityId");

                    b.HasIndex("ActivityResourceId");

                    b.ToTable("Activities_CustomResources");

                    b.HasDiscriminator<string>("Discriminator").HasValue("ActivityResourceRelationship");
                });

            // A join row between a header and a tag.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityTag", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    b.Property<long>("TagId")
                        .HasColumnName("TagId");

                    b.HasKey("Id");

                    // The composite unique index below starts with ActivityHeaderId and already
                    // serves lookups by header. This index serves lookups by tag.
                    b.HasIndex("TagId");

                    // A tag can be attached to a given header at most once.
                    b.HasIndex("ActivityHeaderId", "TagId")
                        .IsUnique();

                    b.ToTable("Activities_Tags");
                });

            // An ordered entry of a collection activity. Index is the item's position, and
            // ActivityId names the activity placed there.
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

                    // Each position in a collection is held by one item. Moving items within one
                    // save in a way that briefly gives two rows the same Index violates this
                    // index.
                    b.HasIndex("CollectionId", "Index")
                        .IsUnique();

                    b.ToTable("Activities_Grouping_CollectionItems");
                });

            // One HTTP request of an HTTP requests activity, stored in its own table. Headers,
            // query, cookies and authorization are kept as JSON text columns.
            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityId")
                        .HasColumnName("ActivityId");

                    // No HasColumnName, so the column is named Alias: an optional nvarchar(64).
                    b.Property<string>("Alias")
                        .HasMaxLength(64);

                    b.Property<string>("Authorization")
                        .HasColumnName("AuthorizationJson");

                    b.Property<string>("Cookies")
                        .HasColumnName("CookiesJson");

                    // Nullable int, so a request can leave the expected status code unset.
                    b.Property<int?>("ExpectedResponseStatusCode")
                        .HasColumnName("ExpectedResponseStatusCode");

                    b.Property<string>("Headers")
                        .HasColumnName("HeadersJson");

                    // Method and Timeout are plain ints. The model sets no range or unit for them.
                    b.Property<int>("Method")
                        .HasColumnName("Method");

                    b.Property<string>("Query")
                        .HasColumnName("QueryJson");

                    b.Property<int>("Timeout")
                        .HasColumnName("Timeout");

                    // The one required text field of a request, limited to 1024 characters.
                    b.Property<string>("Url")
                        .IsRequired()
                        .HasColumnName("Url")
                        .HasMaxLength(1024);

                    b.HasKey("Id");

                    b.HasIndex("ActivityId");

                    b.ToTable("Activities_Http_HttpRequestMessages");
                });

            // Edges, nodes and resources of a graph project use a Guid Uid as the primary key and
            // a long Id as an alternate key.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectEdge", b =>
                {
                    // ValueGeneratedOnAdd lets EF supply a new Guid when an edge is added without
                    // one set.
                    b.Property<Guid>("Uid")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Uid");

                    b.Property<int>("Condition")
                        .HasColumnName("Condition");

                    b.Property<int?>("Delay")
                        .HasColumnName("Delay");

                    // The alternate key configured below makes Id unique and non-null. EF does not
                    // allow changing a key value on a tracked entity.
                    b.Property<long>("Id");

                    // Stored as JSON text. The column name is spelled differently from the
                    // property, and raw SQL has to use the column's name.
                    b.Property<string>("InterruptionCode")
                        .HasColumnName("InteruptionCodeJson");

                    b.Property<long>("ProjectId");

                    // Source and target nodes are referenced by Uid, not by Id. Both columns are
                    // indexed and use Restrict on delete.
                    b.Property<Guid>("SourceNodeUid")
                        .HasColumnName("SourceNodeUid");

                    b.Property<Guid>("TargetNodeUid")
                        .HasColumnName("TargetNodeUid");

                    // Uid is the key that the foreign keys from this table point to.
                    b.HasKey("Uid");

                    b.HasAlternateKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("SourceNodeUid");

                    b.HasIndex("TargetNodeUid");

                    b.ToTable("Activities_GraphProjects_Edges");
                });

            // A node places one activity inside a graph project and carries per-node parameters as
            // JSON text.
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

                    // HasDefaultValue(false) gives the column a database default. EF leaves a CLR
                    // default out of the INSERT, so a node saved with false gets the database
                    // default, which is also false.
                    b.Property<bool>("IgnoreResult")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValue(false)
                        .HasColumnName("IgnoreResult");

                    b.Property<long>("ProjectId")
                        .HasColumnName("ProjectId");

                    // UI parameters are kept apart from ActivityParametersJson, and both are
                    // unbounded text.
                    b.Property<string>("UiParametersJson")
                        .HasColumnName("UiParametersJson");

                    b.HasKey("Uid");

                    b.HasAlternateKey("Id");

                    b.HasIndex("ActivityId");

                    b.HasIndex("ProjectId");

                    b.ToTable("Activities_GraphProjects_Nodes");
                });

            // A resource link says which node in a project provides a resource and which node
            // consumes it. Both nodes are referenced by Uid.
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

            // The base of a table-per-hierarchy mapping in Activities_WinForms_Actions. Each row
            // is one step of a WinForms script, ordered by SortKey.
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

                    // No HasColumnName, so the foreign key column is named
                    // WinFormsScriptActivityId.
                    b.Property<long>("WinFormsScriptActivityId");

                    b.HasKey("Id");

                    // Within one script, each SortKey can be used only once. Renumbering actions
                    // in a way that briefly gives two of them the same key in one script violates
                    // this index.
                    b.HasIndex("WinFormsScriptActivityId", "SortKey")
                        .IsUnique();

                    b.ToTable("Activities_WinForms_Actions");

                    b.HasDiscriminator<string>("Discriminator").HasValue("WinFormsAction");
                });

            // The entity this migration changes. Its IpAddress definition below must describe the
            // same column that Up adds.
            modelBuilder.Entity("AlraLio.Domain.Agents.Entities.AgentInstance", b =>
                {
                    b.Property<long>("Id");

                    // Both tokens are required and limited to 2048 characters. Each direction has
                    // its own column.
                    b.Property<string>("AgentToHostToken")
                        .IsRequired()
                        .HasColumnName("AgentToHostToken")
                        .HasMaxLength(2048);

                    // Stored as JSON text. Unlike most JSON columns here, it is capped at 2048
                    // characters.
                    b.Property<string>("Endpoints")
                        .HasColumnName("EndpointsJson")
                        .HasMaxLength(2048);

                    b.Property<string>("HostToAgentToken")
                        .IsRequired()
                        .HasColumnName("HostToAgentToken")
                        .HasMaxLength(2048);

                    // No HasColumnName, so the column is named IpAddress. IsRequired matches
                    // nullable: false in Up, and 15 matches maxLength. Changing one of these
                    // without the other leaves the model and the database disagreeing.
                    b.Property<string>("IpAddress")
                        .IsRequired()
                        .HasMaxLength(15);

                    // A non-nullable DateTime, so every agent row needs a publish date.
                    b.Property<DateTime>("PublishDate")
                        .HasColumnName("PublishDate");

                    b.Property<string>("ServerName")
                        .IsRequired()
                        .HasColumnName("ServerName")
                        .HasMaxLength(64);

                    // Version keeps its property name as its column name. It is required
                    // nvarchar(16).
                    b.Property<string>("Version")
                        .IsRequired()
                        .HasMaxLength(16);

                    b.HasKey("Id");

                    b.ToTable("Agents_Instances");
                });

            // A permission entry with a required varchar(64) Name and an optional Label. No index
            // is defined on Name here.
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

            // A role with a display name and its permissions held as JSON text.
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

                    // Seeds role 1 with an empty JSON array of permissions. EF inserts seed rows
                    // with their explicit ids. If a later model changes or removes this row, EF
                    // emits an update or a delete for it.
                    b.HasData(
                        new
                        {
                            Id = 1L,
                            DisplayName = "Acesso Root",
                            Permissions = "[]"
                        });
                });

            // A join row between a user and a role, with an index on each foreign key.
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

                    // Seeds link 1002, which gives user 1 role 1. It relies on the user and role
                    // seeded under those ids.
                    b.HasData(
                        new
                        {
                            Id = 1002L,
                            RoleId = 1L,
                            UserId = 1L
                        });
                });

            // Settings for one environment: a display name, a server name, a working directory and
            // custom JSON.
            modelBuilder.Entity("AlraLio.Domain.Environments.Entities.EnvironmentSettings", b =>
                {
                    b.Property<long>("Id");

                    b.Property<string>("Custom")
                        .HasColumnName("CustomJson");

                    b.Property<string>("DisplayName")
                        .IsRequired()
                        .HasColumnName("DisplayName")
                        .HasMaxLength(64);

                    // The ServerName property is stored in a column named MachineName, so raw SQL
                    // and the C# name differ.
                    b.Property<string>("ServerName")
                        .IsRequired()
                        .HasColumnName("MachineName")
                        .HasMaxLength(64);

                    // Required, with room for 512 characters.
                    b.Property<string>("WorkDirectory")
                        .IsRequired()
                        .HasColumnName("WorkDirectory")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("Environments_Environments");
                });

            // The base of a table-per-hierarchy mapping in Identity_UserGroupPermissions. Each row
            // grants a user group the flags CanDelete, CanModify and CanManagePermissions. The
            // subtypes further down add the foreign key of the item the flags apply to: an
            // activity header, environment, playback log, schedule or template.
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

            // A user with a display name and an email.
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

                    // The alternate key makes Email unique and non-null. Because it is a key, EF
                    // refuses to change it on a tracked user, so changing an email means replacing
                    // the row.
                    b.HasAlternateKey("Email");

                    b.ToTable("Identity_Users");

                    // Seeds user 1. The seeded UserRole 1002 and UserGroupMember 1001 rows point
                    // to this id.
                    b.HasData(
                        new
                        {
                            Id = 1L,
                            DisplayName = "Root (Administrador geral)",
                            Email = "root@alralio.example"
                        });
                });

            // User groups form a tree through three self-references: ParentId for the direct
            // parent, RootId for the tree's root, and RootBranchId, which is nullable.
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

                    // A byte[] with a maximum length maps to varbinary(128), and it is required.
                    b.Property<byte[]>("Hid")
                        .IsRequired()
                        .HasColumnName("Hid")
                        .HasMaxLength(128);

                    // The mail addresses are stored as varchar JSON text of up to 2048 characters.
                    b.Property<string>("MailsAddresses")
                        .HasColumnName("MailAddressesJson")
                        .HasMaxLength(2048)
                        .IsUnicode(false);

                    b.Property<long?>("ParentId")
                        .HasColumnName("ParentId");

                    // Nullable and without HasColumnName, so the column is named RootBranchId.
                    b.Property<long?>("RootBranchId");

                    b.Property<long>("RootId")
                        .HasColumnName("RootId");

                    b.HasKey("Id");

                    b.HasIndex("DeletedAt");

                    b.HasIndex("ParentId");

                    b.HasIndex("RootBranchId");

                    b.HasIndex("RootId");

                    b.ToTable("Identity_Groups");

                    // Seeds group 1 with RootId 1 pointing to itself and with no parent, which
                    // makes it the top of its tree. Its Hid bytes are a fixed seed value, and
                    // MailsAddresses starts as an empty JSON array.
                    b.HasData(
                        new
                        {
                            Id = 1L,
                            Description = "Grupo geral do sistema, tudo vinculado a este grupo é público",
                            DisplayName = "Todos (público)",
                            Hid = new byte[] { (byte)1, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0 },
                            MailsAddresses = "[]",
                            RootId = 1L
                        });
                });

            // Membership of a user in a group, with Roles stored as an int.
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
                    // serves lookups by user.
                    b.HasIndex("UserGroupId", "UserId")
                        .IsUnique();

                    b.ToTable("Identity_UserGroupMember");

                    // Seeds membership 1001, which places user 1 in group 1 with Roles set to 1.
                    b.HasData(
                        new
                        {
                            Id = 1001L,
                            Roles = 1,
                            UserGroupId = 1L,
                            UserId = 1L
                        });
                });

            // A request to run an activity on a named server, with its state kept in Status.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ExecutionRequest", b =>
                {
                    b.Property<long>("Id");

                    // Required varchar with no length, so varchar(max).
                    b.Property<string>("ActivitySerial")
                        .IsRequired()
                        .HasColumnName("ActivitySerial")
                        .IsUnicode(false);

                    // No HasColumnName and no length, so the column is a nullable nvarchar(max)
                    // named BackgroundJobId.
                    b.Property<string>("BackgroundJobId");

                    b.Property<string>("Environment")
                        .HasColumnName("EnvironmentJson");

                    b.Property<string>("Parameters")
                        .HasColumnName("ParametersJson");

                    // ServerName is varchar(128).
                    b.Property<string>("ServerName")
                        .IsRequired()
                        .HasColumnName("ServerName")
                        .HasMaxLength(128)
                        .IsUnicode(false);

                    b.Property<int>("Status")
                        .HasColumnName("Status");

                    // UserId is nullable, so a request can exist without a user.
                    b.Property<long?>("UserId")
                        .HasColumnName("UserId");

                    b.HasKey("Id");

                    b.HasIndex("UserId");

                    b.ToTable("Playback_ExecutionRequests");
                });

            // A log of one playback of an activity. Logs nest through ParentId and RootId, and
            // ExecutionRequestId can link a log to the request behind it.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLog", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityId")
                        .HasColumnName("ActivityId");

                    b.Property<string>("Environment")
                        .HasColumnName("EnvironmentJson");

                    b.Property<long?>("ExecutionRequestId")
                        .HasColumnName("ExecutionRequestId");

                    // Required varbinary(128), the same shape as the Hid column of user groups.
                    b.Property<byte[]>("Hid")
                        .IsRequired()
                        .HasColumnName("Hid")
                        .HasMaxLength(128);

                    b.Property<string>("Parameters")
                        .HasColumnName("ParametersJson");

                    b.Property<long?>("ParentId")
                        .HasColumnName("ParentId");

                    b.Property<long>("RootId")
                        .HasColumnName("RootId");

                    b.HasKey("Id");

                    b.HasIndex("ActivityId");

                    b.HasIndex("ExecutionRequestId");

                    b.HasIndex("ParentId");

                    b.HasIndex("RootId");

                    b.ToTable("Playback_Logs");
                });

            // Only three columns are declared here. The owned ActivePeriod and Frequence types
            // further down add their prefixed columns to the same Schedules_Schedules table.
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
                });

            // Places an activity into a schedule at a position given by SortKey.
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

                    // The alternate key makes the triple unique. The same activity can appear
                    // twice in one schedule if SortKey differs: (1, 7, 0) and (1, 7, 1) are both
                    // allowed, but two rows of (1, 7, 0) are not. As key values, these columns
                    // cannot be changed on a tracked row.
                    b.HasAlternateKey("ScheduleId", "ActivityId", "SortKey");

                    b.HasIndex("ActivityId");

                    b.ToTable("Schedules_Activities");
                });

            // Links an environment to a schedule.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleEnvironment", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("EnvironmentId")
                        .HasColumnName("EnvironmentId");

                    b.Property<long>("ScheduleId")
                        .HasColumnName("ScheduleId");

                    b.HasKey("Id");

                    // Each environment can be linked to a given schedule only once, and being key
                    // values, the two ids are fixed once the row is tracked.
                    b.HasAlternateKey("ScheduleId", "EnvironmentId");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("Schedules_Environments");
                });

            // The base of a table-per-hierarchy mapping in Schedules_Notifications. The
            // MailAddress, UserGroup and User subtypes say who is notified for a schedule.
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

            // A tag with a required Name of up to 64 characters. The model puts no unique index on
            // Name.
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

            // A template with its data as JSON text and a required TypeHash of up to 32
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

            // A join row between a template and a tag, with an index on each foreign key.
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

            // Adds no columns. It is the middle level between Activity and CSharpCodeActivity, and
            // its own rows are marked "CodeActivity".
            modelBuilder.Entity("AlraLio.Domain.Activities.Code.Entities.CodeActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.HasDiscriminator().HasValue("CodeActivity");
                });

            // A collection activity adds no columns. Its items live in
            // Activities_Grouping_CollectionItems.
            modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.CollectionActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.HasDiscriminator().HasValue("Grouping.Collection");
                });

            // Its filter settings come from the owned Parameters type mapped near the end of the
            // model.
            modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.FilterActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.HasDiscriminator().HasValue("Grouping.Filter");
                });

            // The requests of an HTTP requests activity are rows in
            // Activities_Http_HttpRequestMessages, linked through their ActivityId.
            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestsActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // The column name carries an Http prefix so it stays apart from the SOAP
                    // activity's OnRequestFail column in the shared table. With default 1, EF
                    // leaves a value of 0 out of the INSERT, so an activity saved with 0 is stored
                    // as 1. Nonzero values are written as given.
                    b.Property<int>("OnRequestFail")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValue(1)
                        .HasColumnName("Http_HttpRequestsActivity_OnRequestFail");

                    b.HasDiscriminator().HasValue("Http.Requests");
                });

            // Shares the IO_Path1 and IO_Path2 columns with FileCompareActivity. EF allows one
            // column for both only while type, length and requiredness match, so changing one side
            // means changing the other as well.
            modelBuilder.Entity("AlraLio.Domain.Activities.IO.Entities.DirectoryCompareActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<string>("FileSearchPattern")
                        .HasColumnName("IO_DirectoryCompare_FileSearchPattern")
                        .HasMaxLength(32);

                    // Declared on a subtype, so the shared column is nullable in the table because
                    // rows of other types leave it empty. EF enforces IsRequired only for this
                    // type.
                    b.Property<string>("LeftDirectoryPath")
                        .IsRequired()
                        .HasColumnName("IO_Path1")
                        .HasMaxLength(260);

                    b.Property<string>("RightDirectoryPath")
                        .IsRequired()
                        .HasColumnName("IO_Path2")
                        .HasMaxLength(260);

                    // The database default false equals the CLR default, so leaving the value out
                    // of the INSERT does not change the stored result.
                    b.Property<bool>("WithSubDirectories")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValue(false)
                        .HasColumnName("IO_DirectoryCompare_WithSubDirectories");

                    b.HasDiscriminator().HasValue("IO.DirectoryCompare");
                });

            // Uses the same two path columns as DirectoryCompareActivity. The discriminator
            // decides whether they hold file or directory paths.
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

            // Nodes, edges and resources of a graph project point to this subtype's Id through
            // their ProjectId.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<bool>("FinalizeResourcesOnFinish")
                        .HasColumnName("Project_Graph_FinalizeResourcesOnFinish");

                    // A plain Guid column. No relationship is configured for it in this model, so
                    // the database does not check it against a node row.
                    b.Property<Guid>("RootNodeUid")
                        .HasColumnName("Project_Graph_RootNodeUid");

                    b.HasDiscriminator().HasValue("Project.Graph");
                });

            // The middle level between Activity and the restore and script subtypes, which inherit
            // its connection string and provider columns.
            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<string>("ConnectionString")
                        .HasColumnName("Rdb_ConnectionString")
                        .HasMaxLength(2048)
                        .IsUnicode(false);

                    // The Provider property is stored in a column named Rdb_DbType.
                    b.Property<int>("Provider")
                        .HasColumnName("Rdb_DbType");

                    b.HasDiscriminator().HasValue("RdbActivity");
                });

            // Compares two sides whose settings are stored as JSON text in the Left and Right
            // columns.
            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbCompareActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<string>("FieldsToIgnore")
                        .HasColumnName("Rdb_Compare_FieldsToIgnoreJson");

                    // No HasColumnName, so the column is named FillLeftUsingContext, without the
                    // Rdb_Compare_ prefix the other columns here use.
                    b.Property<bool>("FillLeftUsingContext");

                    b.Property<string>("Left")
                        .HasColumnName("Rdb_Compare_LeftJson");

                    b.Property<string>("Right")
                        .HasColumnName("Rdb_Compare_RightJson");

                    b.HasDiscriminator().HasValue("Rdb.Compare");
                });

            // Unlike the HTTP activity, its requests are kept inline as JSON text instead of in a
            // separate table.
            modelBuilder.Entity("AlraLio.Domain.Activities.Soap.Entities.SoapRequestsActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // The same default rule as the HTTP activity applies: a value of 0 is left out
                    // of the INSERT and stored as 1. It uses its own column.
                    b.Property<int>("OnRequestFail")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValue(1)
                        .HasColumnName("Soap_SoapRequestsActivity_OnRequestFail");

                    b.Property<string>("Requests")
                        .HasColumnName("Soap_Requests_RequestsJson");

                    b.HasDiscriminator().HasValue("Soap.Requests");
                });

            // Timers and usage modifiers are stored as JSON text. The script's steps are rows in
            // Activities_WinForms_Actions.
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

            // A resource relationship that marks a resource as needed by an activity, with a
            // Required flag.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceDependency", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship");

                    b.Property<bool>("Required")
                        .HasColumnName("Required");

                    b.HasDiscriminator().HasValue("Dependency");
                });

            // A resource relationship in which the activity provides the resource, optionally
            // under an Alias.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceProvider", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship");

                    b.Property<string>("Alias")
                        .HasColumnName("Alias")
                        .HasMaxLength(64);

                    b.HasDiscriminator().HasValue("Provider");
                });

            // Stores the targeted control as JSON text. It is the base of the left-click and
            // set-text actions.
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

                    // Form, MessageBox and LeftClicks actions all map a byte named Behavior to one
                    // shared tinyint column. The row's discriminator decides which meaning
                    // applies, and a change to the type on one of them has to be made on all
                    // three.
                    b.Property<byte>("Behavior")
                        .HasColumnName("Behavior");

                    // Required for form actions only. The column is nullable in the table because
                    // other action rows leave it empty.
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

            // Only timeout actions use this Timeout column in the actions table.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsTimeoutAction", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction");

                    b.Property<int>("Timeout")
                        .HasColumnName("Timeout");

                    b.HasDiscriminator().HasValue("Timeout");
                });

            // Its discriminator value, "Activity", lives in Identity_UserGroupPermissions, so it
            // does not clash with the "Activity" value in Activities_Activities. It adds the
            // header foreign key and a CanClone flag.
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

            // Grants a group permissions on one environment, through EnvironmentId.
            modelBuilder.Entity("AlraLio.Domain.Environments.Entities.EnvironmentUserGroupPermissions", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b.Property<long>("EnvironmentId")
                        .HasColumnName("EnvironmentId");

                    b.HasIndex("EnvironmentId");

                    b.HasDiscriminator().HasValue("Environment");
                });

            // Grants a group permissions on one playback log, through PlaybackLogId.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLogUserGroupPermissions", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b.Property<long>("PlaybackLogId")
                        .HasColumnName("PlaybackLogId");

                    b.HasIndex("PlaybackLogId");

                    b.HasDiscriminator().HasValue("PlaybackLog");
                });

            // Grants a group permissions on one schedule, through ScheduleId.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserGroupPermissions", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b.Property<long>("ScheduleId")
                        .HasColumnName("ScheduleId");

                    b.HasIndex("ScheduleId");

                    b.HasDiscriminator().HasValue("Schedule");
                });

            // Grants a group permissions on one template, through TemplateId.
            modelBuilder.Entity("AlraLio.Domain.Templates.Entities.TemplateUserGroupPermissions", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b.Property<long>("TemplateId")
                        .HasColumnName("TemplateId");

                    b.HasIndex("TemplateId");

                    // Like the rest of the EntityUserGroupPermissions hierarchy, this subtype
                    // sits in Identity_UserGroupPermissions.
                    b.ToTable("Identity_UserGroupPermissions");

                    // Template permission rows are marked "Template" in the shared Discriminator
                    // column.
                    b.HasDiscriminator().HasValue("Template");
                });

            // Notifies a mail address. No length is set, so the column is nvarchar(max).
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleMailAddressNotification", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleNotification");

                    b.Property<string>("MailAddress")
                        .HasColumnName("MailAddress");

                    b.HasDiscriminator().HasValue("MailAddress");
                });

            // Notifies every member of a user group. The UserGroupId column is indexed.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserGroupNotification", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleNotification");

                    b.Property<long>("UserGroupId")
                        .HasColumnName("UserGroupId");

                    b.HasIndex("UserGroupId");

                    b.HasDiscriminator().HasValue("UserGroup");
                });

            // Notifies a single user.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserNotification", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleNotification");

                    b.Property<long>("UserId")
                        .HasColumnName("UserId");

                    b.HasIndex("UserId");

                    b.HasDiscriminator().HasValue("User");
                });

            // The third level of Activity to CodeActivity to CSharpCodeActivity. Its script is
            // JSON text in its own column, not the Rdb_Script_Script column.
            modelBuilder.Entity("AlraLio.Domain.Activities.CSharpCode.Entities.CSharpCodeActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Code.Entities.CodeActivity");

                    b.Property<string>("Script")
                        .HasColumnName("CSharpCode_ScriptJson");

                    b.HasDiscriminator().HasValue("Code.C#");
                });

            // Inherits Rdb_ConnectionString and Rdb_DbType from RdbActivity. The backup path is
            // required varchar(260), and the database name is optional varchar(64).
            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbRestoreActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity");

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

            // Inherits the RdbActivity columns. Script is required text without a length limit.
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

            // Stores its Behavior in the same tinyint column as the form and message box actions.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsLeftClicksAction", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction");

                    b.Property<byte>("Behavior")
                        .HasColumnName("Behavior");

                    b.HasDiscriminator().HasValue("LeftClicks");
                });

            // The text to set is capped at 2048 characters.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsSetTextAction", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction");

                    b.Property<string>("Text")
                        .HasColumnName("SetText_Text")
                        .HasMaxLength(2048);

                    b.HasDiscriminator().HasValue("SetText");
                });

            // Relationships begin here. Restrict means a header cannot be deleted while any
            // version still points to it, and the header sees its versions through Versions.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Versions")
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // Each of the three foreign keys cascades: deleting the header, the specific activity
            // or the author user also deletes the matching history rows.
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

            // Deleting a header deletes its ratings.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityRating", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Ratings")
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // No OnDelete is given for this optional key, so EF's default for optional
            // relationships applies. The database takes no action, and EF sets ActivityHeaderId to
            // null on tracked resources when their header is deleted.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResource", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Resources")
                        .HasForeignKey("ActivityHeaderId");
                });

            // Deleting either the activity or the resource removes the relationship rows that use
            // it.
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

            // Deleting a header or a tag removes the join rows between them.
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

            // Restrict keeps an activity from being deleted while a collection still lists it.
            // Deleting the collection activity itself cascades to its items.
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

            // The foreign key accepts only HTTP requests activities in the model. In the database
            // it refers to Activities_Activities, the table the whole hierarchy shares.
            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Http.Entities.HttpRequestsActivity", "Activity")
                        .WithMany("Requests")
                        .HasForeignKey("ActivityId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // The owned Body is stored in the request's own table as the Body_Content and
                    // Body_MediaType columns. Its key HttpRequestMessageId is the request's Id,
                    // not an extra column.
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

            // Deleting a project cascades to its edges and its nodes. The node foreign keys use
            // Restrict, because a cascade there would give SQL Server a second path from project
            // to edge, which it refuses. Deleting a single node that still has edges fails until
            // those edges are removed.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectEdge", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "Project")
                        .WithMany("Edges")
                        .HasForeignKey("ProjectId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // An edge whose SourceNodeUid is a node appears in that node's TargetEdges
                    // collection. An edge that ends at a node appears in its SourceEdges.
                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "SourceNode")
                        .WithMany("TargetEdges")
                        .HasForeignKey("SourceNodeUid")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "TargetNode")
                        .WithMany("SourceEdges")
                        .HasForeignKey("TargetNodeUid")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // An activity used by a graph node cannot be deleted. Deleting the project removes its
            // nodes.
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

            // Provider and consumer nodes use Restrict for the same reason as the edges, and the
            // project cascade removes the resource rows.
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

            // Deleting a WinForms script activity deletes all of its actions.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.WinForms.Entities.WinFormsScriptActivity", "WinFormsScriptActivity")
                        .WithMany("Actions")
                        .HasForeignKey("WinFormsScriptActivityId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a role or a user removes the join rows between them.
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

            // Deleting a user group removes its permission rows of every subtype, because the
            // foreign key sits on the base type.
            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup")
                        .WithMany()
                        .HasForeignKey("UserGroupId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // All three self-references use Restrict, so a group cannot be deleted while another
            // group names it as Parent, RootBranch or Root. A tree has to be removed from the
            // leaves up. SQL Server also rejects cascades on self-referencing keys.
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

            // Deleting a group or a user removes the memberships between them.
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

            // No OnDelete is given for this optional user link, so the database takes no action
            // and EF nulls UserId only on tracked requests.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ExecutionRequest", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId");
                });

            // Deleting an activity deletes its playback logs. The link to the execution request is
            // optional and follows the same default as the request's user link.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLog", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                        .WithMany()
                        .HasForeignKey("ActivityId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Playback.Entities.ExecutionRequest", "ExecutionRequest")
                        .WithMany()
                        .HasForeignKey("ExecutionRequestId");

                    // Parent and Root use Restrict, so a log cannot be deleted while other logs
                    // point to it as parent or root.
                    b.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog", "Parent")
                        .WithMany("Children")
                        .HasForeignKey("ParentId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog", "Root")
                        .WithMany()
                        .HasForeignKey("RootId")
                        .OnDelete(DeleteBehavior.Restrict);

                    // The owned Status is split into Status_ columns of Playback_Logs and is keyed
                    // by the log's Id. Steps are plain ints, and alerts and stages are JSON text.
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

                    // The owned Tests value uses the same table, with a single JSON column for its
                    // items.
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
                    // ActivePeriod stores its fields in ActivePeriod_ columns of
                    // Schedules_Schedules. StartTime is a required time, while the start date, end
                    // date and end time are nullable.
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

                    // Frequence adds five int columns with the Frequence_ prefix. The model puts
                    // no range on them.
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

            // Deleting an activity removes it from every schedule, and deleting a schedule removes
            // its activity links.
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

            // Deleting an environment or a schedule removes the links between them.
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

            // The schedule sees its notifications through NotificationTargets, and deleting the
            // schedule deletes them.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleNotification", b =>
                {
                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany("NotificationTargets")
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a tag or a template removes the join rows between them.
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

            // The owned Parameters value is stored in Activities_Activities as five JSON columns
            // with the Grouping_Filter_ prefix. Its key FilterActivityId is the activity's own Id.
            modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.FilterActivity", b =>
                {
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

            // Together with the cascade from UserGroup on the base type, a permission row
            // disappears when either its group or its header is deleted.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting an environment removes the permission rows that refer to it.
            modelBuilder.Entity("AlraLio.Domain.Environments.Entities.EnvironmentUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Environments.Entities.EnvironmentSettings", "Environment")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a playback log removes the permission rows that refer to it.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLogUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog", "PlaybackLog")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("PlaybackLogId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a schedule removes the permission rows that refer to it.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a template removes the permission rows that refer to it.
            modelBuilder.Entity("AlraLio.Domain.Templates.Entities.TemplateUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Templates.Entities.Template", "Template")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("TemplateId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a user group also deletes the schedule notifications that target it.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserGroupNotification", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup")
                        .WithMany()
                        .HasForeignKey("UserGroupId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a user also deletes the schedule notifications addressed to that user.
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
