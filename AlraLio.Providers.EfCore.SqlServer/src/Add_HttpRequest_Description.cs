/*
 * Adds a nullable, length-limited Description column to the Activities_Http_HttpRequestMessages
 * table, and drops it again on rollback. Entity Framework Core's migrator calls Up when applying
 * the migration and Down when reverting it, and finds this class through the Migration and
 * DbContext attributes. BuildTargetModel describes the model the database should match once Up has
 * run. That covers entities, column mappings, keys, indexes, seed rows, inheritance hierarchies,
 * owned values and relationships. The Description entry for HttpRequestMessage in that model must
 * keep the same name and 1024 limit that Up uses.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using System.Diagnostics.CodeAnalysis;

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    /// <summary>
    /// ExcludeFromCodeCoverage keeps coverage tools from counting this class. The DbContext
    /// attribute binds the migration to SqlServerAlraLioDbContext, so only that context applies it.
    /// The Migration attribute supplies the id that migrations are sorted by, and that id is
    /// recorded in the migrations history table once Up has run.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [DbContext(typeof(Context.SqlServerAlraLioDbContext))]
    [Migration("20200803172304_Add_HttpRequest_Description")]
    public class Add_HttpRequest_Description : Migration
    {
        /// <summary>
        /// Runs when the database moves forward past this migration; it changes one column of one
        /// table and nothing else.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable with no default value, so the statement succeeds on a table that already
            // holds rows, and each existing row gets NULL. For example, a table with 40 requests
            // keeps 40 rows, all with Description NULL. With a max length and no Unicode flag, SQL
            // Server receives an nvarchar(1024) column.
            migrationBuilder.AddColumn<string>("Description", "Activities_Http_HttpRequestMessages", maxLength: 1024, nullable: true);
        }

        /// <summary>
        /// Runs when the database is rolled back past this migration and undoes exactly what Up
        /// adds.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every stored description. Running Up again recreates
            // the column with NULL in every row, so text written before the rollback does not come
            // back.
            migrationBuilder.DropColumn("Description", "Activities_Http_HttpRequestMessages");
        }

        /// <summary>
        /// Entities are named by strings rather than CLR types, so this model stays fixed when the
        /// domain classes change. Each entity is first declared with its properties, keys, indexes,
        /// table and seed rows, and derived types follow, naming their base type. Relationships and
        /// owned values are added in later Entity calls for the same names, which Entity Framework
        /// merges into one configuration per entity.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.4-servicing-10062")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // Root of a table-per-hierarchy mapping: Activity and every type whose HasBaseType
            // chain leads here share the Activities_Activities table. Columns added by derived
            // types are nullable in the database even when the property is required, because rows
            // of the other types leave them empty.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
                {
                    b.Property<long>("Id");

                    // Links each activity row to its header; the relationship further down
                    // restricts deleting a header that still has versions.
                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    // The CustomParameters property maps to the differently named column
                    // CustomParametersJson, and with no max length it becomes nvarchar(max) NULL.
                    // LINQ queries use the property name, raw SQL the column name.
                    b.Property<string>("CustomParameters")
                        .HasColumnName("CustomParametersJson");

                    // Nullable, so a row without a value holds NULL. The column has its own index
                    // below and is also part of the filtered unique index.
                    b.Property<DateTime?>("DeletedAt");

                    // Required with a 2048 limit, so the column is nvarchar(2048) NOT NULL and
                    // saving an Activity whose Description is null fails at the database.
                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnName("Description")
                        .HasMaxLength(2048);

                    // Holds the value that tells Entity Framework which CLR type a row is. Each
                    // value used in this table, such as Grouping.Collection with 19 characters,
                    // must fit in 24, so a new subtype needs a value no longer than that.
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(24);

                    // IsUnicode(false) with length 16 gives a varchar(16) NOT NULL column; a
                    // version string longer than 16 characters fails on save.
                    b.Property<string>("Version")
                        .IsRequired()
                        .HasColumnName("Version")
                        .HasMaxLength(16)
                        .IsUnicode(false);

                    b.HasKey("Id");

                    // Lets queries that filter on DeletedAt, including those looking for NULL,
                    // seek an index instead of scanning the table.
                    b.HasIndex("DeletedAt");

                    // Uniqueness applies only to rows that pass the filter, that is, rows with a
                    // non-null DeletedAt. For example, two rows with ActivityHeaderId 5, Version
                    // 1.0 and DeletedAt NULL are both accepted. Two rows with header 5, version
                    // 1.0 and the same non-null DeletedAt are rejected with a duplicate key error.
                    b.HasIndex("ActivityHeaderId", "Version", "DeletedAt")
                        .IsUnique()
                        .HasFilter("[DeletedAt] IS NOT NULL");

                    b.ToTable("Activities_Activities");

                    // Rows of the plain Activity type carry the value Activity; each derived type
                    // sets its own value further down through HasDiscriminator().HasValue.
                    b.HasDiscriminator<string>("Discriminator").HasValue("Activity");
                });

            // Header shared by the versions of an activity. Its Versions, Ratings, Resources, Tags
            // and UserGroupPermissions collections are attached by the relationship calls near the
            // end of this method.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityHeader", b =>
                {
                    b.Property<long>("Id");

                    b.Property<DateTime?>("DeletedAt");

                    b.Property<string>("DisplayName")
                        .IsRequired()
                        .HasColumnName("DisplayName")
                        .HasMaxLength(128);

                    b.HasKey("Id");

                    // Indexes the nullable DeletedAt column, the same pattern Activity and
                    // UserGroup use.
                    b.HasIndex("DeletedAt");

                    b.ToTable("Activities_Headers");
                });

            // History rows point at a header, optionally at one activity version, and at the
            // author user. All three relationships cascade, so deleting a user, a header or an
            // activity version removes the matching history rows.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityHistory", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    // Nullable, so an entry can refer to the header alone with ActivityId NULL.
                    b.Property<long?>("ActivityId")
                        .HasColumnName("ActivityId");

                    b.Property<long>("AuthorId")
                        .HasColumnName("AuthorId");

                    b.Property<string>("Detail")
                        .HasColumnName("Detail");

                    // A non-nullable DateTime maps to datetime2 NOT NULL.
                    b.Property<DateTime>("Timestamp")
                        .HasColumnName("Timestamp");

                    // Stored as tinyint, so only values from 0 to 255 can be saved in this column.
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

                    // A short maps to smallint, which holds values from -32768 to 32767.
                    b.Property<short>("RatingValue")
                        .HasColumnName("RatingValue");

                    b.HasKey("Id");

                    b.HasIndex("ActivityHeaderId");

                    b.ToTable("Activities_Ratings");
                });

            // Resources may belong to a header or stand alone with ActivityHeaderId NULL.
            // Relationship rows in Activities_CustomResources refer to them by Id.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResource", b =>
                {
                    b.Property<long>("Id");

                    // Optional foreign key. Its relationship below sets no delete behavior, which
                    // for an optional relationship means the database constraint has no cascade.
                    // Entity Framework then sets the key to null on tracked resources when their
                    // header is deleted.
                    b.Property<long?>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    // Optional Unicode text with a 2048 limit, giving nvarchar(2048) NULL. The
                    // Name below is varchar(128) NOT NULL by contrast.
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

                    // Names are unique within one header. The filter skips rows whose
                    // ActivityHeaderId is NULL, so standalone resources are not checked against
                    // each other. For example, two resources named db under header 3 collide,
                    // while two named db with no header are both stored.
                    b.HasIndex("Name", "ActivityHeaderId")
                        .IsUnique()
                        .HasFilter("[ActivityHeaderId] IS NOT NULL");

                    b.ToTable("Activities_Resources");
                });

            // Base of a hierarchy stored in Activities_CustomResources, split into dependency and
            // provider rows by the Discriminator column. Each row ties one activity to one
            // resource, and the MetaJson column holds extra text for that link.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship", b =>
                {
                    b.Property<long>("Id");

                    // ActivityId and ActivityResourceId have no explicit column names, so their
                    // columns carry the property names.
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

            // Join between activity headers and tags; both relationships cascade, as set near the
            // end of this method.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityTag", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    b.Property<long>("TagId")
                        .HasColumnName("TagId");

                    b.HasKey("Id");

                    b.HasIndex("TagId");

                    // A header can carry each tag only once, so a second row with the same
                    // ActivityHeaderId and TagId fails. There is no separate index on
                    // ActivityHeaderId; lookups by header can use the leading column of this
                    // composite index.
                    b.HasIndex("ActivityHeaderId", "TagId")
                        .IsUnique();

                    b.ToTable("Activities_Tags");
                });

            // Places an activity inside a collection activity. Index is the item's slot in that
            // collection, and the referenced activity is protected from deletion by the
            // relationship below.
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

                    // Each slot in a collection holds at most one item, so inserting a second item
                    // with CollectionId 7 and Index 0 fails. SQL Server checks the constraint per
                    // statement. Swapping two items by updating their Index values one row at a
                    // time therefore fails unless one item is first moved to a free slot.
                    b.HasIndex("CollectionId", "Index")
                        .IsUnique();

                    b.ToTable("Activities_Grouping_CollectionItems");
                });

            // One HTTP request belonging to an HttpRequestsActivity. Its body is an owned value
            // stored in this same table through the OwnsOne call further down.
            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityId")
                        .HasColumnName("ActivityId");

                    // Alias has no explicit column name and a 64 limit, giving a nullable
                    // nvarchar(64) column named Alias.
                    b.Property<string>("Alias")
                        .HasMaxLength(64);

                    // Authorization, Cookies, Headers and Query each map to a column with a Json
                    // suffix and no length, so each is nvarchar(max) NULL.
                    b.Property<string>("Authorization")
                        .HasColumnName("AuthorizationJson");

                    b.Property<string>("Cookies")
                        .HasColumnName("CookiesJson");

                    // The column Up adds, given the same name and 1024 limit and no IsRequired, so
                    // the model and the database both treat it as nullable nvarchar(1024).
                    b.Property<string>("Description")
                        .HasColumnName("Description")
                        .HasMaxLength(1024);

                    // Nullable int, so a request can be saved without an expected status code.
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

                    // The only required string of a request: nvarchar(1024) NOT NULL, so a missing
                    // or longer URL fails on save.
                    b.Property<string>("Url")
                        .IsRequired()
                        .HasColumnName("Url")
                        .HasMaxLength(1024);

                    b.HasKey("Id");

                    b.HasIndex("ActivityId");

                    b.ToTable("Activities_Http_HttpRequestMessages");
                });

            // Edge of a project graph, keyed by a Guid and also carrying a unique long Id; its
            // project and node links are set near the end of this method.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectEdge", b =>
                {
                    // Guid primary key marked ValueGeneratedOnAdd, so Entity Framework supplies a
                    // value when an edge is added with an empty Guid.
                    b.Property<Guid>("Uid")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Uid");

                    b.Property<int>("Condition")
                        .HasColumnName("Condition");

                    b.Property<int?>("Delay")
                        .HasColumnName("Delay");

                    b.Property<long>("Id");

                    // InterruptionCode maps to the column InteruptionCodeJson exactly as written.
                    // Raw SQL and any later column change must use that name.
                    b.Property<string>("InterruptionCode")
                        .HasColumnName("InteruptionCodeJson");

                    b.Property<long>("ProjectId");

                    b.Property<Guid>("SourceNodeUid")
                        .HasColumnName("SourceNodeUid");

                    b.Property<Guid>("TargetNodeUid")
                        .HasColumnName("TargetNodeUid");

                    b.HasKey("Uid");

                    // Alternate key on Id. The database gets a unique constraint on it, and Entity
                    // Framework refuses to change the value after the row is saved. Nodes and
                    // graph resources declare the same pairing.
                    b.HasAlternateKey("Id");

                    // ProjectId, SourceNodeUid and TargetNodeUid are each indexed, one per
                    // relationship declared for edges further down.
                    b.HasIndex("ProjectId");

                    b.HasIndex("SourceNodeUid");

                    b.HasIndex("TargetNodeUid");

                    b.ToTable("Activities_GraphProjects_Edges");
                });

            // Node of a project graph pointing at one activity, with parameter text in
            // ActivityParametersJson and UiParametersJson; it uses the same Guid key and unique
            // long Id as edges.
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

                    // Database default false combined with ValueGeneratedOnAdd. When a new node
                    // has IgnoreResult false, Entity Framework leaves the column out of the INSERT
                    // and the default fills it. When the value is true, it is sent explicitly.
                    // Either way the stored value matches the property.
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

            // Links a node that provides a resource to a node that consumes it inside one project.
            // Both node links restrict deletion and the project link cascades, as set further
            // down.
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

            // Base of the action hierarchy stored in Activities_WinForms_Actions. Control, form,
            // message box, timeout, left-click and set-text actions share the table and are told
            // apart by Discriminator.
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

                    // Actions of one script are ordered by SortKey, and each SortKey is used once
                    // per script. Reordering two actions by updating both SortKey values one at a
                    // time collides unless one is first moved to a free value.
                    b.HasIndex("WinFormsScriptActivityId", "SortKey")
                        .IsUnique();

                    b.ToTable("Activities_WinForms_Actions");

                    b.HasDiscriminator<string>("Discriminator").HasValue("WinFormsAction");
                });

            // Registration of an agent. Both token columns are required nvarchar(2048), and the
            // endpoint list sits in EndpointsJson with the same limit. Nothing but the key is
            // indexed, so lookups by server name or address scan the table.
            modelBuilder.Entity("AlraLio.Domain.Agents.Entities.AgentInstance", b =>
                {
                    b.Property<long>("Id");

                    b.Property<string>("AgentToHostToken")
                        .IsRequired()
                        .HasColumnName("AgentToHostToken")
                        .HasMaxLength(2048);

                    b.Property<string>("Endpoints")
                        .HasColumnName("EndpointsJson")
                        .HasMaxLength(2048);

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

            // Permission names are varchar(64) NOT NULL. No unique index is declared, so the
            // database accepts two rows with the same Name.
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

                    // Seed data: one role with the fixed Id 1 and an empty JSON array as its
                    // permission list. Entity Framework inserts HasData rows through migrations.
                    // Keeping the row here with the same values stops the next migration from
                    // updating or deleting it. Seeded rows must set their key explicitly, which is
                    // why the Id is fixed.
                    b.HasData(
                        new
                        {
                            Id = 1L,
                            DisplayName = "Acesso Root",
                            Permissions = "[]"
                        });
                });

            // Join between users and roles; both foreign keys are indexed and both relationships
            // cascade.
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

                    // Seed row linking user 1 to role 1 under the fixed Id 1002. It needs the
                    // seeded User and Role rows with Id 1 to exist when the data is inserted.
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

                    // The ServerName property is stored in the column MachineName; code uses the
                    // property name, raw SQL the column name.
                    b.Property<string>("ServerName")
                        .IsRequired()
                        .HasColumnName("MachineName")
                        .HasMaxLength(64);

                    b.Property<string>("WorkDirectory")
                        .IsRequired()
                        .HasColumnName("WorkDirectory")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("Environments_Environments");
                });

            // Base of a hierarchy in Identity_UserGroupPermissions that gives a user group
            // CanDelete, CanModify and CanManagePermissions flags on one target. The activity
            // header, environment, playback log, schedule and template subtypes each add their own
            // foreign key column. That column stays NULL on rows of the other subtypes.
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

                    // Email is an alternate key: it is unique in the database, and Entity
                    // Framework refuses to save a change to the Email of a user that is already
                    // stored.
                    b.HasAlternateKey("Email");

                    b.ToTable("Identity_Users");

                    // Seeds user 1, the user that the seeded role link and group membership refer
                    // to. Its fixed Id and values must stay as written, or the next migration
                    // rewrites the row.
                    b.HasData(
                        new
                        {
                            Id = 1L,
                            DisplayName = "Root (Administrador geral)",
                            Email = "admin@mail.example"
                        });
                });

            // Groups form a tree through three self-references: ParentId, RootBranchId and RootId.
            // All three restrict deletion, as set further down, so a group cannot be removed while
            // another group points at it through any of these keys.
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

                    // Required varbinary(128) column; PlaybackLog declares a Hid column with the
                    // same settings.
                    b.Property<byte[]>("Hid")
                        .IsRequired()
                        .HasColumnName("Hid")
                        .HasMaxLength(128);

                    // The MailsAddresses property maps to MailAddressesJson, a non-Unicode
                    // varchar(2048) column.
                    b.Property<string>("MailsAddresses")
                        .HasColumnName("MailAddressesJson")
                        .HasMaxLength(2048)
                        .IsUnicode(false);

                    b.Property<long?>("ParentId")
                        .HasColumnName("ParentId");

                    b.Property<long?>("RootBranchId");

                    // Required, so every group must name a root. The seed row below meets this by
                    // pointing RootId at its own Id 1.
                    b.Property<long>("RootId")
                        .HasColumnName("RootId");

                    b.HasKey("Id");

                    b.HasIndex("DeletedAt");

                    b.HasIndex("ParentId");

                    b.HasIndex("RootBranchId");

                    b.HasIndex("RootId");

                    b.ToTable("Identity_Groups");

                    // Seeds group 1 with RootId equal to its own Id, no ParentId and an empty JSON
                    // array of addresses. The Hid bytes are stored as given. The seeded membership
                    // and any row naming UserGroupId 1 depend on this row.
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

                    // A user belongs to a group at most once, so adding the same UserId to the
                    // same UserGroupId again fails. Lookups by group use the leading column of
                    // this index, while UserId has its own index.
                    b.HasIndex("UserGroupId", "UserId")
                        .IsUnique();

                    b.ToTable("Identity_UserGroupMember");

                    // Seeds user 1 as a member of group 1 under the fixed Id 1001 with Roles set
                    // to 1. The row needs both the seeded user and the seeded group.
                    b.HasData(
                        new
                        {
                            Id = 1001L,
                            Roles = 1,
                            UserGroupId = 1L,
                            UserId = 1L
                        });
                });

            // Request to run an activity; the user is optional, and playback logs may point back
            // to the request through ExecutionRequestId.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ExecutionRequest", b =>
                {
                    b.Property<long>("Id");

                    // Required, non-Unicode and without a length, so the column is varchar(max)
                    // NOT NULL.
                    b.Property<string>("ActivitySerial")
                        .IsRequired()
                        .HasColumnName("ActivitySerial")
                        .IsUnicode(false);

                    // No column name or length, so this is a nullable nvarchar(max) column named
                    // after the property.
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

                    // Optional user. The relationship near the end sets no delete behavior, so the
                    // database constraint has no cascade.
                    b.Property<long?>("UserId")
                        .HasColumnName("UserId");

                    b.HasKey("Id");

                    b.HasIndex("UserId");

                    b.ToTable("Playback_ExecutionRequests");
                });

            // Log entries form a tree, as user groups do: ParentId and RootId point to other logs,
            // and both restrict deletion. Status and test results are owned values kept in extra
            // columns of Playback_Logs.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLog", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityId")
                        .HasColumnName("ActivityId");

                    b.Property<string>("Environment")
                        .HasColumnName("EnvironmentJson");

                    // Optional link to the execution request behind the log, NULL when there is
                    // none; no delete behavior is set for it.
                    b.Property<long?>("ExecutionRequestId")
                        .HasColumnName("ExecutionRequestId");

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

            // Schedule whose active period and frequency are owned values, stored as columns of
            // Schedules_Schedules prefixed ActivePeriod_ and Frequence_.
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

                    // Alternate key over ScheduleId, ActivityId and SortKey, so the combination is
                    // unique and fixed once saved. The same activity can appear twice in one
                    // schedule at different SortKeys, but not twice at the same one. Lookups by
                    // schedule use this key's leading column.
                    b.HasAlternateKey("ScheduleId", "ActivityId", "SortKey");

                    b.HasIndex("ActivityId");

                    b.ToTable("Schedules_Activities");
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleEnvironment", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("EnvironmentId")
                        .HasColumnName("EnvironmentId");

                    b.Property<long>("ScheduleId")
                        .HasColumnName("ScheduleId");

                    b.HasKey("Id");

                    // Each environment is attached to a schedule at most once. Because this is an
                    // alternate key, changing the EnvironmentId of a saved row is refused; it
                    // takes a delete followed by an insert.
                    b.HasAlternateKey("ScheduleId", "EnvironmentId");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("Schedules_Environments");
                });

            // Base of the notification target hierarchy in Schedules_Notifications; mail address,
            // user group and user targets are told apart by Discriminator.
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

            // Tag names are nvarchar(64) NOT NULL with no unique index, so duplicates are accepted
            // by the database.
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

            // TypeHash is required and limited to 32 characters; the Data property maps to the
            // column DataJson.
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

            // Unlike ActivityTag, this join has no unique index over TemplateId and TagId, so the
            // database accepts the same tag twice on one template.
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

            // Derived types start here. Each names its base through HasBaseType and sets the value
            // stored in the base table's Discriminator column. CodeActivity adds no columns and is
            // itself the base of CSharpCodeActivity.
            modelBuilder.Entity("AlraLio.Domain.Activities.Code.Entities.CodeActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.HasDiscriminator().HasValue("CodeActivity");
                });

            // Collections add no columns; their items attach through the CollectionItem
            // relationship declared further down.
            modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.CollectionActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.HasDiscriminator().HasValue("Grouping.Collection");
                });

            // Filters add no columns of their own here; their parameters are added further down as
            // an owned value in Activities_Activities.
            modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.FilterActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.HasDiscriminator().HasValue("Grouping.Filter");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestsActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // Database default 1 combined with ValueGeneratedOnAdd. On insert, Entity
                    // Framework leaves the column out when the property holds the CLR default 0,
                    // so the row gets 1. For example, a new activity with OnRequestFail 0 is
                    // stored as 1, while a value of 2 is stored as 2. Storing 0 takes a later
                    // update.
                    b.Property<int>("OnRequestFail")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValue(1)
                        .HasColumnName("Http_HttpRequestsActivity_OnRequestFail");

                    b.HasDiscriminator().HasValue("Http.Requests");
                });

            // Directory and file comparisons keep their two paths in the same IO_Path1 and
            // IO_Path2 columns. A row is only ever one of the two types, so both mappings can
            // share those columns, and they keep the same required flag and 260 limit.
            modelBuilder.Entity("AlraLio.Domain.Activities.IO.Entities.DirectoryCompareActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // Optional pattern limited to 32 characters.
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

                    // Default false with ValueGeneratedOnAdd, handled like IgnoreResult on graph
                    // nodes: false is left to the database default, and true is sent.
                    b.Property<bool>("WithSubDirectories")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValue(false)
                        .HasColumnName("IO_DirectoryCompare_WithSubDirectories");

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

            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<bool>("FinalizeResourcesOnFinish")
                        .HasColumnName("Project_Graph_FinalizeResourcesOnFinish");

                    // A Guid property with no relationship declared, so the database does not
                    // check that it names an existing node. Its column is nullable because other
                    // activity types leave it empty.
                    b.Property<Guid>("RootNodeUid")
                        .HasColumnName("Project_Graph_RootNodeUid");

                    b.HasDiscriminator().HasValue("Project.Graph");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // Non-Unicode connection text, giving varchar(2048).
                    b.Property<string>("ConnectionString")
                        .HasColumnName("Rdb_ConnectionString")
                        .HasMaxLength(2048)
                        .IsUnicode(false);

                    // The Provider property is stored in the column Rdb_DbType.
                    b.Property<int>("Provider")
                        .HasColumnName("Rdb_DbType");

                    // RdbActivity is itself a base for RdbRestoreActivity and RdbScriptActivity,
                    // giving a three-level hierarchy inside Activities_Activities.
                    b.HasDiscriminator().HasValue("RdbActivity");
                });

            // Derives directly from Activity rather than from RdbActivity, so it has no connection
            // string or provider columns.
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

            modelBuilder.Entity("AlraLio.Domain.Activities.Soap.Entities.SoapRequestsActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // Same default handling as the HTTP activity: an OnRequestFail of 0 on insert
                    // is replaced by the database default 1.
                    b.Property<int>("OnRequestFail")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValue(1)
                        .HasColumnName("Soap_SoapRequestsActivity_OnRequestFail");

                    b.Property<string>("Requests")
                        .HasColumnName("Soap_Requests_RequestsJson");

                    b.HasDiscriminator().HasValue("Soap.Requests");
                });

            // The script's actions live in Activities_WinForms_Actions and attach through the
            // Actions relationship further down. The four settings here are unbounded text columns
            // with a WinForms_ prefix.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsScriptActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<string>("CpuUsageModifier")
                        .HasColumnName("WinForms_CpuUsageModifierJson");

                    // MemoryUsageModifier maps to WinForms_MemoryUsageMidifierJson exactly as
                    // written.
                    b.Property<string>("MemoryUsageModifier")
                        .HasColumnName("WinForms_MemoryUsageMidifierJson");

                    b.Property<string>("TimeBetweenActionsTimeoutTimer")
                        .HasColumnName("WinForms_ActionsTimeoutTimerJson");

                    b.Property<string>("TimeBetweenWindowsTimeoutTimer")
                        .HasColumnName("WinForms_WindowsTimeoutTimerJson");

                    b.HasDiscriminator().HasValue("Winforms.Script");
                });

            // Dependency rows add a Required flag, while provider rows add an Alias of up to 64
            // characters; both live in Activities_CustomResources.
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

            // Control actions keep their control text in Control_ControlJson and are the base of
            // the left-click and set-text actions.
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

                    // Behavior is a byte stored in one shared tinyint column named Behavior, which
                    // message box and left-click actions use as well. Each row's value belongs to
                    // the type its discriminator names.
                    b.Property<byte>("Behavior")
                        .HasColumnName("Behavior");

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

                    // This Timeout column belongs to Activities_WinForms_Actions and is separate
                    // from the Timeout column of HTTP requests.
                    b.Property<int>("Timeout")
                        .HasColumnName("Timeout");

                    b.HasDiscriminator().HasValue("Timeout");
                });

            // Permission rows for activity headers add ActivityHeaderId and a CanClone flag. Their
            // discriminator value Activity is the same string the base Activity type uses, which
            // causes no clash because the two live in different tables.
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

            // Names the base table again; every type in a table-per-hierarchy mapping must use the
            // table of its root type.
            modelBuilder.Entity("AlraLio.Domain.Templates.Entities.TemplateUserGroupPermissions", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b.Property<long>("TemplateId")
                        .HasColumnName("TemplateId");

                    b.HasIndex("TemplateId");

                    b.ToTable("Identity_UserGroupPermissions");

                    b.HasDiscriminator().HasValue("Template");
                });

            // Notification targets are a mail address stored as unbounded text, a user group or a
            // single user, each in its own column of Schedules_Notifications.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleMailAddressNotification", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleNotification");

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

            // C# code activities sit two levels below Activity, through CodeActivity, and store
            // their script text in CSharpCode_ScriptJson.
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

                    // Restore settings are non-Unicode: a varchar(260) backup path, required in
                    // the model, and an optional varchar(64) database name.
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

                    // An int setting; it sits alongside a required, unbounded Script and a
                    // UseContextConnection flag.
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

            // Set-text actions store up to 2048 characters in SetText_Text.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsSetTextAction", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction");

                    b.Property<string>("Text")
                        .HasColumnName("SetText_Text")
                        .HasMaxLength(2048);

                    b.HasDiscriminator().HasValue("SetText");
                });

            // Relationships follow, each added by a second Entity call for a name declared above.
            // Restrict means a header cannot be deleted while any activity version still points at
            // it, so the versions must be removed first.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Versions")
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityHistory", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany()
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // ActivityId is nullable but cascades. Deleting an activity version removes
                    // the history rows naming it, while rows with NULL stay.
                    b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                        .WithMany()
                        .HasForeignKey("ActivityId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Identity.Entities.User", "Author")
                        .WithMany()
                        .HasForeignKey("AuthorId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a header also deletes its ratings.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityRating", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Ratings")
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // No OnDelete is set, so this optional relationship keeps Entity Framework's default
            // for optional keys, as noted at the ActivityHeaderId property.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResource", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Resources")
                        .HasForeignKey("ActivityHeaderId");
                });

            // Both links cascade, so removing either the activity or the resource removes the
            // relationship row between them.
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

            // Deleting either a header or a tag removes the tag links between them; the row on the
            // other side is left in place.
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

            // Restrict on Activity but Cascade on Collection. Deleting a collection deletes its
            // items, while an activity that is still an item of any collection cannot be deleted.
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

            // Requests belong to HttpRequestsActivity, not to the base Activity, and are deleted
            // along with it.
            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Http.Entities.HttpRequestsActivity", "Activity")
                        .WithMany("Requests")
                        .HasForeignKey("ActivityId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // The body is an owned value split into the same table. Its key
                    // HttpRequestMessageId is the owner's Id, and Content and MediaType become the
                    // Body_Content and Body_MediaType columns, so no separate table or join
                    // exists.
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
                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "Project")
                        .WithMany("Edges")
                        .HasForeignKey("ProjectId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // An edge appears in the TargetEdges collection of the node named by its
                    // SourceNodeUid, and in the SourceEdges collection of the node named by its
                    // TargetNodeUid. Restrict means a node cannot be deleted while edges still
                    // point at it.
                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "SourceNode")
                        .WithMany("TargetEdges")
                        .HasForeignKey("SourceNodeUid")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "TargetNode")
                        .WithMany("SourceEdges")
                        .HasForeignKey("TargetNodeUid")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // The activity a node uses cannot be deleted while the node exists; deleting the
            // project cascades to its nodes.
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

            // Provider and consumer node links restrict deletion and the project link cascades,
            // the same pattern edges follow.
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

            // Deleting a script activity removes all of its actions.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.WinForms.Entities.WinFormsScriptActivity", "WinFormsScriptActivity")
                        .WithMany("Actions")
                        .HasForeignKey("WinFormsScriptActivityId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a role or a user removes the links between them.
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

            // Every permission subtype shares this cascade: deleting a user group removes all its
            // permission rows, whatever their target type.
            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup")
                        .WithMany()
                        .HasForeignKey("UserGroupId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // All three self-references restrict. Groups that point at a group through ParentId,
            // RootBranchId or RootId must be moved or removed before that group can be deleted.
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

            // Deleting a group or a user removes their memberships.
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

            // Optional, with no delete behavior set, as noted at the UserId property.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ExecutionRequest", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId");
                });

            // Deleting an activity cascades to its logs. A log that another log names as Parent or
            // Root cannot be deleted until that other log is gone.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLog", b =>
                {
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

                    // Status is an owned value split into Playback_Logs columns prefixed Status_,
                    // and its key PlaybackLogId is the log's Id. CurrentStep and TotalSteps are
                    // separate ints with no constraint between them.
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

                    // Tests is a second owned value in the same table, holding only the
                    // Tests_ItemsJson column.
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
                    // The active period has a required StartTime and an optional start date, end
                    // date and end time. These are stored as time and datetime2 columns of the
                    // schedule's own row.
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

                    // Frequence holds five required int columns with a Frequence_ prefix, also
                    // kept in the schedule's own row and keyed by ScheduleId.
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

            // Deleting a schedule or an activity removes the schedule-activity links.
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

            // Deleting an environment or a schedule removes the link rows between them.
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

            // Notification targets of every subtype are deleted with their schedule.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleNotification", b =>
                {
                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany("NotificationTargets")
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Both sides cascade, so deleting a tag or a template removes their links.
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

            modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.FilterActivity", b =>
                {
                    // Filter parameters are an owned value stored in Activities_Activities columns
                    // prefixed Grouping_Filter_. Their key FilterActivityId is the activity's Id,
                    // and other activity types leave these columns NULL.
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

            // Each permission subtype cascades from its target: deleting a header, environment,
            // playback log, schedule or template removes its permission rows, on top of the
            // cascade from the user group.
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

            modelBuilder.Entity("AlraLio.Domain.Templates.Entities.TemplateUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Templates.Entities.Template", "Template")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("TemplateId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a user group removes the schedule notifications aimed at it.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserGroupNotification", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup")
                        .WithMany()
                        .HasForeignKey("UserGroupId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a user removes the schedule notifications aimed at that user.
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
