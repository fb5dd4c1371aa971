/*
 * Adds a nullable ActivitySnapshotJson text column to the Playback_Logs table and describes the
 * complete entity model that holds once that column exists. Up creates the column and Down drops
 * it again. BuildTargetModel rebuilds, entity by entity and by string name, how each domain type
 * maps to SQL Server tables, columns, keys, indexes, seed rows and relationships. That model is
 * laid out in two passes: first the properties, keys, indexes, seed rows and inheritance of the
 * entity types, then a second round of Entity calls that adds foreign keys and owned value types,
 * so each type a relationship names has already been declared. Subtypes share their base type's
 * table and are told apart by a Discriminator column.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using AlraLio.Providers.EfCore.SqlServer.Context;

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    /// <summary>
    /// These attributes tie the migration to SqlServerAlraLioDbContext and give it its id.
    /// Migrations run in the order of their timestamp prefix. The id is also the row written to the
    /// migrations history table, so renaming it makes the migration look new and it will run again.
    /// </summary>
    [DbContext(typeof(SqlServerAlraLioDbContext))]
    [Migration("20260522140620_AddActivitySnapshotJsonToPlaybackLog")]
    public class AddActivitySnapshotJsonToPlaybackLog : Migration
    {
        /// <summary>
        /// Applies the change. The column is nullable with no default value, so rows already in
        /// Playback_Logs stay valid and read back NULL for it, and no snapshot is filled in for
        /// logs written before this migration. Given only a string CLR type and no maximum length,
        /// the SQL Server provider creates it as nvarchar(max).
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The table and column names have to match the PlaybackLog mapping further down, where
            // the property ActivitySnapshotJson maps to the column of the same name on
            // Playback_Logs. If they drift apart, queries generated from the model would name a
            // column the database does not have.
            migrationBuilder.AddColumn<string>(
                name: "ActivitySnapshotJson",
                table: "Playback_Logs",
                nullable: true);
        }

        /// <summary>
        /// Undoes Up by dropping the column. Any snapshot JSON stored in it is lost with the
        /// column, and running Up again afterwards brings back only an empty nullable column, not
        /// the old data.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Drops only what Up added; the rest of Playback_Logs is left untouched, including the
            // owned Status and Tests columns mapped below.
            migrationBuilder.DropColumn(
                name: "ActivitySnapshotJson",
                table: "Playback_Logs");
        }

        /// <summary>
        /// Describes the whole model as it stands after this migration, not just the added column;
        /// EF Core exposes it as the migration's TargetModel. Entity types are named by string
        /// rather than by CLR type, so this code does not depend on the current shape of the domain
        /// classes. Editing anything here changes only what EF Core believes the schema to be; the
        /// database itself changes only through Up and Down.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Model-wide settings: SQL Server identifiers of up to 128 characters, and identity
            // columns as the value generation strategy. Because of this, the long Id keys declared
            // below carry no generation setting of their own, yet SQL Server fills them in on
            // insert.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.4-servicing-10062")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

            // Root of the activity hierarchy, stored in Activities_Activities. Each entity further
            // down whose HasBaseType names this type, directly or through CodeActivity or
            // RdbActivity, adds its properties to this same table as extra columns that stay NULL
            // for rows of other types. The Discriminator value decides which CLR type a row is
            // loaded as.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
            {
                // Primary key. Under the model-wide IdentityColumn strategy SQL Server assigns it
                // when the row is inserted, and until SaveChanges runs EF Core holds only a
                // temporary value for a new activity.
                b.Property<long>("Id");

                b.Property<long>("ActivityHeaderId")
                    .HasColumnName("ActivityHeaderId");

                // The property name is what code and LINQ queries use, and the column name given
                // by HasColumnName is what the table has. Columns ending in Json, like this one,
                // are mapped here as plain strings with no length limit, so the model itself
                // places no rule on their content.
                b.Property<string>("CustomParameters")
                    .HasColumnName("CustomParametersJson");

                // Nullable date with its own index. It also takes part in the filtered unique
                // index declared below, which leaves out rows where it is NULL.
                b.Property<DateTime?>("DeletedAt");

                b.Property<string>("Description")
                    .IsRequired()
                    .HasColumnName("Description")
                    .HasMaxLength(4096);

                // Required string of at most 48 characters holding the value given by one of the
                // HasValue calls, such as Activity here or Web.Cypress and Http.Requests further
                // down. A new subtype needs a value that fits in 48 characters and differs from
                // the others used in this table, or its rows would be loaded as the wrong type.
                b.Property<string>("Discriminator")
                    .IsRequired()
                    .HasMaxLength(48);

                // IsUnicode(false) with a length of 16 gives a varchar(16) column, so the version
                // text is limited to 16 single-byte characters.
                b.Property<string>("Version")
                    .IsRequired()
                    .HasColumnName("Version")
                    .HasMaxLength(16)
                    .IsUnicode(false);

                b.HasKey("Id");

                b.HasIndex("DeletedAt");

                // Unique index over header, version and DeletedAt together. Its filter limits it
                // to rows whose DeletedAt has a value, so rows with a NULL DeletedAt are not part
                // of this index.
                b.HasIndex("ActivityHeaderId", "Version", "DeletedAt")
                    .IsUnique()
                    .HasFilter("[DeletedAt] IS NOT NULL");

                b.ToTable("Activities_Activities");

                // Rows created as plain Activity objects store the value Activity in the
                // Discriminator column; each subtype overrides it with its own HasValue call.
                b.HasDiscriminator<string>("Discriminator").HasValue("Activity");
            });

            // Header shared by the versions of an activity. Activity rows point here through
            // ActivityHeaderId, and so do ratings, tags, resources, history entries, user group
            // permissions and at most one test case, as the relationship pass below declares.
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

            // Entry in an activity's history. It points to a header, optionally to one version
            // through the nullable ActivityId, and to the User who is its author. The relationship
            // pass makes all three links cascade, so deleting the header, the version or the user
            // also deletes these entries.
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

                // A byte property maps to a SQL Server tinyint column, so Type holds values from 0
                // to 255.
                b.Property<byte>("Type")
                    .HasColumnName("Type");

                b.HasKey("Id");

                b.HasIndex("ActivityHeaderId");

                b.HasIndex("ActivityId");

                b.HasIndex("AuthorId");

                b.ToTable("Activities_History");
            });

            // RatingValue is a short, stored as smallint with a range of -32768 to 32767; nothing
            // in this model narrows it further.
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

            // Resource that may belong to an activity header. ActivityHeaderId is nullable, so a
            // resource can also exist without a header.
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

                // Members is kept as JSON text in MembersJson, an unbounded string column.
                b.Property<string>("Members")
                    .HasColumnName("MembersJson");

                // Name is varchar(128) through IsUnicode(false), while DisplayName above is
                // nvarchar(128). Only DisplayName can therefore hold characters outside the
                // database's code page.
                b.Property<string>("Name")
                    .IsRequired()
                    .HasColumnName("Name")
                    .HasMaxLength(128)
                    .IsUnicode(false);

                b.HasKey("Id");

                b.HasIndex("ActivityHeaderId");

                // Name is unique within one header. The filter leaves rows without a header out of
                // the index, so names are not compared among them. For example, two resources
                // named db under header 7 are rejected, while two named db with no header are both
                // accepted.
                b.HasIndex("Name", "ActivityHeaderId")
                    .IsUnique()
                    .HasFilter("[ActivityHeaderId] IS NOT NULL");

                b.ToTable("Activities_Resources");
            });

            // Base of the relationship types between activities and resources, stored in
            // Activities_CustomResources. ActivityResourceDependency and ActivityResourceProvider
            // further down add their columns to this table and set the Discriminator to Dependency
            // or Provider. Rows of the base type itself use ActivityResourceRelationship.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship", b =>
            {
                b.Property<long>("Id");

                b.Property<long>("ActivityId");

                b.Property<long>("ActivityResourceId");

                b.Property<string>("Discriminator")
                    .IsRequired()
                    .HasMaxLength(48);

                b.Property<string>("Meta")
                    .HasColumnName("MetaJson");

                b.HasKey("Id");

                b.HasIndex("ActivityId");

                b.HasIndex("ActivityResourceId");

                b.ToTable("Activities_CustomResources");

                b.HasDiscriminator<string>("Discriminator").HasValue("ActivityResourceRelationship");
            });

            // Join row between an activity header and a Tag.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityTag", b =>
            {
                b.Property<long>("Id");

                b.Property<long>("ActivityHeaderId")
                    .HasColumnName("ActivityHeaderId");

                b.Property<long>("TagId")
                    .HasColumnName("TagId");

                b.HasKey("Id");

                b.HasIndex("TagId");

                // The unique pair lets a tag be attached to a header at most once, so inserting
                // the same pair twice fails. TagId also has its own index above for lookups by tag
                // alone, because this pair index starts with ActivityHeaderId.
                b.HasIndex("ActivityHeaderId", "TagId")
                    .IsUnique();

                b.ToTable("Activities_Tags");
            });

            // Places an activity at a numbered position inside a CollectionActivity.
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

                // Within one collection no two items may share an Index. SQL Server checks the
                // index after each statement, so swapping two items' positions with two separate
                // updates fails at the first update unless one item first moves to an unused
                // Index.
                b.HasIndex("CollectionId", "Index")
                    .IsUnique();

                b.ToTable("Activities_Grouping_CollectionItems");
            });

            // One HTTP request belonging to an HttpRequestsActivity. Its body is not a column here
            // but an owned value mapped in the relationship pass, and its two columns are added to
            // this same table.
            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage", b =>
            {
                b.Property<long>("Id");

                b.Property<long>("ActivityId")
                    .HasColumnName("ActivityId");

                b.Property<string>("Alias")
                    .HasMaxLength(64);

                // Authorization, Cookies, Headers and Query are each kept as JSON text in their
                // own column with no length limit.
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

                // Method and Timeout are stored as plain int columns; this model fixes neither
                // their meaning nor their unit.
                b.Property<int>("Method")
                    .HasColumnName("Method");

                b.Property<string>("Query")
                    .HasColumnName("QueryJson");

                b.Property<int>("Timeout")
                    .HasColumnName("Timeout");

                // Url is required and at most 1024 characters, giving an nvarchar(1024) NOT NULL
                // column, so saving a request without a Url fails in the database.
                b.Property<string>("Url")
                    .IsRequired()
                    .HasColumnName("Url")
                    .HasMaxLength(1024);

                b.HasKey("Id");

                b.HasIndex("ActivityId");

                b.ToTable("Activities_Http_HttpRequestMessages");
            });

            // Edge of a graph project. The primary key is the Guid Uid, and the long Id is kept
            // unique through the alternate key below. The source and target nodes are referenced
            // by their Uid.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectEdge", b =>
            {
                // ValueGeneratedOnAdd on a Guid key lets EF Core supply the value when an edge is
                // added without one. This means nodes, edges and resources can point at each other
                // by Uid before anything is saved.
                b.Property<Guid>("Uid")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("Uid");

                b.Property<int>("Condition")
                    .HasColumnName("Condition");

                b.Property<int?>("Delay")
                    .HasColumnName("Delay");

                b.Property<long>("Id");

                // InterruptionCode is stored as JSON text in the column InteruptionCodeJson, which
                // raw SQL must use by that exact name.
                b.Property<string>("InterruptionCode")
                    .HasColumnName("InteruptionCodeJson");

                b.Property<long>("ProjectId");

                b.Property<Guid>("SourceNodeUid")
                    .HasColumnName("SourceNodeUid");

                b.Property<Guid>("TargetNodeUid")
                    .HasColumnName("TargetNodeUid");

                b.HasKey("Uid");

                // The alternate key gives Id a unique constraint and lets it serve as the target
                // of a relationship, even though Uid is the primary key.
                b.HasAlternateKey("Id");

                b.HasIndex("ProjectId");

                b.HasIndex("SourceNodeUid");

                b.HasIndex("TargetNodeUid");

                b.ToTable("Activities_GraphProjects_Edges");
            });

            // Garbage collector resource of a graph project, keyed by Guid like the other graph
            // entities. Its link to a GraphProjectResource is declared on the other side, through
            // GraphProjectResource.GarbageCollectorResourceUid. ProjectResourceUid here is a plain
            // Guid column with no foreign key or index in this model, so the database does not
            // check it.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectGarbageCollectorResource", b =>
            {
                b.Property<Guid>("Uid")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("Uid");

                b.Property<bool>("CanDispose")
                    .HasColumnName("CanDispose");

                b.Property<long>("Id");

                b.Property<bool>("IgnoreResult")
                    .HasColumnName("IgnoreResult");

                b.Property<long>("ProjectId")
                    .HasColumnName("ProjectId");

                b.Property<Guid>("ProjectResourceUid")
                    .HasColumnName("ProjectResourceUid");

                b.HasKey("Uid");

                b.HasAlternateKey("Id");

                b.HasIndex("ProjectId");

                b.ToTable("Activities_GraphProjects_GarbageCollectorResources");
            });

            // Node of a graph project. It points to an Activity through ActivityId and to its
            // project, and carries two JSON parameter columns. Edges and resources refer to nodes
            // by Uid, not by Id.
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

                // The column gets a database default of false, so a node inserted without this
                // value set stores false.
                b.Property<bool>("IgnoreResult")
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

            // Resource passed between two nodes of a graph project: ProviderNodeUid names the
            // providing node and ConsumerNodeUid the consuming node. One garbage collector
            // resource may also claim it through the nullable GarbageCollectorResourceUid.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectResource", b =>
            {
                b.Property<Guid>("Uid")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("Uid");

                b.Property<Guid>("ConsumerNodeUid")
                    .HasColumnName("ConsumerNodeUid");

                // There is no HasColumnName here, so the column carries the property name
                // GarbageCollectorResourceUid.
                b.Property<Guid?>("GarbageCollectorResourceUid");

                b.Property<long>("Id");

                b.Property<long>("ProjectId");

                b.Property<Guid>("ProviderNodeUid")
                    .HasColumnName("ProviderNodeUid");

                b.HasKey("Uid");

                b.HasAlternateKey("Id");

                b.HasIndex("ConsumerNodeUid");

                // Filtered unique index that makes the optional link one-to-one. A garbage
                // collector resource can be referenced by at most one project resource, while any
                // number of project resources may have none, since NULLs fall outside the filter.
                b.HasIndex("GarbageCollectorResourceUid")
                    .IsUnique()
                    .HasFilter("[GarbageCollectorResourceUid] IS NOT NULL");

                b.HasIndex("ProjectId");

                b.HasIndex("ProviderNodeUid");

                b.ToTable("Activities_GraphProjects_Resources");
            });

            // Base of the WinForms action types, stored in Activities_WinForms_Actions and tied to
            // a WinFormsScriptActivity. Its subtypes Control, Form, MessageBox and Timeout, plus
            // LeftClicks and SetText beneath Control, add their columns to this table, so one
            // script's action list can mix types.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction", b =>
            {
                b.Property<long>("Id");

                b.Property<string>("Code")
                    .HasColumnName("CodeJson");

                b.Property<string>("Discriminator")
                    .IsRequired()
                    .HasMaxLength(48);

                b.Property<int>("SortKey")
                    .HasColumnName("SortKey");

                // There is no HasColumnName, so the foreign key column is named
                // WinFormsScriptActivityId after the property.
                b.Property<long>("WinFormsScriptActivityId");

                b.HasKey("Id");

                // SortKey is unique within one script, so two actions of a script never share a
                // position. As with collection items, reordering through separate updates must
                // avoid a moment where two actions hold the same key.
                b.HasIndex("WinFormsScriptActivityId", "SortKey")
                    .IsUnique();

                b.ToTable("Activities_WinForms_Actions");

                b.HasDiscriminator<string>("Discriminator").HasValue("WinFormsAction");
            });

            // Agent instance in Agents_Instances. It stores two required token strings of up to
            // 2048 characters, the address and server name it reports, a version string, a publish
            // date and its endpoints as JSON.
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

                // Properties without HasColumnName, like IpAddress and Version here, map to a
                // column named after the property.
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

            // Permission with a required varchar(64) Name and an optional Label. Roles do not
            // reference permissions through a foreign key; they keep their permission list as JSON
            // text in PermissionsJson.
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

            // Role in Authorization_Roles with a display name and its permission list as JSON.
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

                // Seed row: role 1 starts with an empty JSON array as its permission list. HasData
                // rows are part of the model, so changing these values makes the next generated
                // migration update the row. The seeded Id has to stay fixed because other seed
                // rows point to it.
                b.HasData(
                    new
                    {
                        Id = 1L,
                        DisplayName = "Acesso Root",
                        Permissions = "[]"
                    });
            });

            // Join row between a User and a Role. Both links cascade, so deleting either one
            // removes the assignment.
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

                // Seed row linking user 1 to role 1. Seeded keys are inserted with the exact
                // values given, so the rows with those Ids have to be seeded too, and they are:
                // role 1 above and user 1 below.
                b.HasData(
                    new
                    {
                        Id = 1002L,
                        RoleId = 1L,
                        UserId = 1L
                    });
            });

            // Base of the database provider credentials, Oracle and SqlServer below, stored in
            // Credentials_DatabaseProviderCredentials. Server is required on the base and shared
            // by both.
            modelBuilder.Entity("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseProviderCredential", b =>
            {
                b.Property<long>("Id");

                b.Property<long>("DatabaseCredentialId");

                b.Property<string>("Discriminator")
                    .IsRequired()
                    .HasMaxLength(48);

                b.Property<string>("Server")
                    .IsRequired()
                    .HasColumnName("Server")
                    .HasMaxLength(255);

                b.HasKey("Id");

                // Unique index on DatabaseCredentialId: a DatabaseCredential has at most one
                // provider credential row, which makes the relationship declared later one-to-one.
                b.HasIndex("DatabaseCredentialId")
                    .IsUnique();

                b.ToTable("Credentials_DatabaseProviderCredentials");

                b.HasDiscriminator<string>("Discriminator").HasValue("DatabaseProviderCredential");
            });

            // Base of the credential types, stored in Credentials_Credentials. DatabaseCredential
            // and GitRepositoryCredential further down add their own prefixed columns. Permission
            // rows for credentials point here through CredentialUserGroupPermissions.
            modelBuilder.Entity("AlraLio.Domain.Credentials.Entities.Credential", b =>
            {
                b.Property<long>("Id");

                b.Property<DateTime?>("DeletedAt");

                b.Property<string>("Discriminator")
                    .IsRequired()
                    .HasMaxLength(48);

                b.Property<string>("DisplayName")
                    .IsRequired()
                    .HasMaxLength(64);

                b.HasKey("Id");

                b.HasIndex("DeletedAt");

                b.HasIndex("Id", "DeletedAt")
                    .IsUnique()
                    .HasFilter("[DeletedAt] IS NOT NULL");

                b.ToTable("Credentials_Credentials");

                b.HasDiscriminator<string>("Discriminator").HasValue("Credential");
            });

            // Environment settings: a display name, a required work directory of up to 512
            // characters, custom values as JSON, and an optional DatabaseCredential.
            modelBuilder.Entity("AlraLio.Domain.Environments.Entities.EnvironmentSettings", b =>
            {
                b.Property<long>("Id");

                b.Property<string>("Custom")
                    .HasColumnName("CustomJson");

                // Nullable foreign key with Restrict in the relationship pass. A database
                // credential used by an environment cannot be deleted until the environment stops
                // referring to it.
                b.Property<long?>("DatabaseCredentialId");

                b.Property<string>("DisplayName")
                    .IsRequired()
                    .HasColumnName("DisplayName")
                    .HasMaxLength(64);

                b.Property<string>("WorkDirectory")
                    .IsRequired()
                    .HasColumnName("WorkDirectory")
                    .HasMaxLength(512);

                b.HasKey("Id");

                b.HasIndex("DatabaseCredentialId");

                b.ToTable("Environments_Environments");
            });

            // Base of the export history types, Environment and Project further down, stored in
            // Exports_ExportHistories. Status is a plain int, and ExportedAt is nullable.
            modelBuilder.Entity("AlraLio.Domain.Export.Entities.ExportHistory", b =>
            {
                b.Property<long>("Id");

                b.Property<bool>("AlreadyDownloaded")
                    .HasColumnName("AlreadyDownloaded");

                b.Property<string>("Discriminator")
                    .IsRequired()
                    .HasMaxLength(48);

                // The property ExportVersion is stored in a column called Version, so raw SQL and
                // LINQ use different names for it.
                b.Property<string>("ExportVersion")
                    .HasColumnName("Version")
                    .HasMaxLength(16);

                b.Property<DateTime?>("ExportedAt")
                    .HasColumnName("ExportedAt");

                b.Property<string>("FileName")
                    .HasColumnName("FileName")
                    .HasMaxLength(256);

                b.Property<string>("Message")
                    .HasColumnName("Message");

                b.Property<int>("Status")
                    .HasColumnName("Status");

                b.HasKey("Id");

                b.ToTable("Exports_ExportHistories");

                b.HasDiscriminator<string>("Discriminator").HasValue("ExportHistory");
            });

            // Base of the per-entity permission rows given to a user group, all stored in
            // Identity_UserGroupPermissions. Ten subtypes further down each add one foreign key
            // column naming what the permission covers and set their own Discriminator value. The
            // base carries the group and the flags CanDelete, CanModify and CanManagePermissions.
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
                    .HasMaxLength(48);

                // UserGroupId is required and cascades from UserGroup. Deleting a group removes
                // its permission rows of every subtype at once, since they share this table.
                b.Property<long>("UserGroupId")
                    .HasColumnName("UserGroupId");

                b.HasKey("Id");

                b.HasIndex("UserGroupId");

                b.ToTable("Identity_UserGroupPermissions");

                b.HasDiscriminator<string>("Discriminator").HasValue("EntityUserGroupPermissions");
            });

            // User in Identity_Users with a required display name and email.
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

                // The alternate key gives Email a unique constraint, so two users cannot share an
                // address. It also makes Email a key value, which EF Core refuses to modify on a
                // tracked User.
                b.HasAlternateKey("Email");

                b.ToTable("Identity_Users");

                // Seed user 1, referenced by the seeded role assignment and group membership. Its
                // Email must stay unique because of the alternate key above.
                b.HasData(
                    new
                    {
                        Id = 1L,
                        DisplayName = "Root (Administrador geral)",
                        Email = "admin@admin.com"
                    });
            });

            // User group tree in Identity_Groups. Each group points to its parent (null for a top
            // group), to a root through the required RootId, and optionally to a root branch. All
            // three are self-references declared in the relationship pass.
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

                // Hid is required binary data of up to 128 bytes, stored as varbinary(128); the
                // model puts no rule on its content beyond length.
                b.Property<byte[]>("Hid")
                    .IsRequired()
                    .HasColumnName("Hid")
                    .HasMaxLength(128);

                // The mail list is JSON text stored as varchar(2048), so its serialized form must
                // fit in 2048 single-byte characters.
                b.Property<string>("MailsAddresses")
                    .HasColumnName("MailAddressesJson")
                    .HasMaxLength(2048)
                    .IsUnicode(false);

                b.Property<long?>("ParentId")
                    .HasColumnName("ParentId");

                b.Property<long?>("RootBranchId");

                // RootId is a required long, so every group row must name some group as its root.
                b.Property<long>("RootId")
                    .HasColumnName("RootId");

                b.HasKey("Id");

                b.HasIndex("DeletedAt");

                b.HasIndex("ParentId");

                b.HasIndex("RootBranchId");

                b.HasIndex("RootId");

                b.ToTable("Identity_Groups");

                // Seed group 1 is its own root (RootId 1) with no parent, which satisfies the
                // required self-reference on RootId without another row. Hid is set to a fixed
                // byte value, and the mail list starts as an empty JSON array.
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

            // Membership of a user in a group, with an int Roles value.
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

                // The unique pair lets a user belong to a group at most once. UserId is also
                // indexed separately for lookups by user.
                b.HasIndex("UserGroupId", "UserId")
                    .IsUnique();

                b.ToTable("Identity_UserGroupMember");

                // Seed membership 1001 places user 1 in group 1 with Roles set to 1; both
                // referenced rows are seeded above.
                b.HasData(
                    new
                    {
                        Id = 1001L,
                        Roles = 1,
                        UserGroupId = 1L,
                        UserId = 1L
                    });
            });

            // Record of an import. ExternalActivityId is a plain number with no foreign key.
            // GeneratedActivityId points to an Activity and cascades, so deleting that activity
            // deletes the import record.
            modelBuilder.Entity("AlraLio.Domain.Import.Entities.ImportHistory", b =>
            {
                b.Property<long>("Id");

                b.Property<long>("ExternalActivityId")
                    .HasColumnName("ExternalActivityId");

                b.Property<long>("GeneratedActivityId");

                b.HasKey("Id");

                b.HasIndex("GeneratedActivityId");

                b.ToTable("Import_ImportHistories");
            });

            // Execution request in Playback_ExecutionRequests. It holds the activity serial,
            // environment and parameters as text, the server name, a Status int, and optional
            // links to a schedule request and a user.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ExecutionRequest", b =>
            {
                b.Property<long>("Id");

                // ActivitySerial is required varchar with no length limit, which SQL Server stores
                // as varchar(max).
                b.Property<string>("ActivitySerial")
                    .IsRequired()
                    .HasColumnName("ActivitySerial")
                    .IsUnicode(false);

                // BackgroundJobId has no column name and no length, so it is an nvarchar(max)
                // column named after the property.
                b.Property<string>("BackgroundJobId");

                b.Property<string>("Environment")
                    .HasColumnName("EnvironmentJson");

                b.Property<string>("Parameters")
                    .HasColumnName("ParametersJson");

                // ScheduleRequestId is optional. When it is NULL the row belongs to no schedule
                // request; when it is set, deleting that schedule request cascades to this row.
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

            // Playback log in Playback_Logs, linked to an Activity and optionally to an
            // ExecutionRequest. Logs form a tree through ParentId and RootId, and the owned Status
            // and Tests values add their columns to this same table.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLog", b =>
            {
                b.Property<long>("Id");

                b.Property<long>("ActivityId")
                    .HasColumnName("ActivityId");

                // Property for the column added by Up. No IsRequired is set, so the model treats
                // it as nullable, matching the nullable column Up creates; older logs hold NULL
                // here.
                b.Property<string>("ActivitySnapshotJson")
                    .HasColumnName("ActivitySnapshotJson");

                b.Property<string>("Environment")
                    .HasColumnName("EnvironmentJson");

                b.Property<long?>("ExecutionRequestId")
                    .HasColumnName("ExecutionRequestId");

                // Required Hid of up to 128 bytes, mapped the same way as UserGroup.Hid.
                b.Property<byte[]>("Hid")
                    .IsRequired()
                    .HasColumnName("Hid")
                    .HasMaxLength(128);

                b.Property<string>("Parameters")
                    .HasColumnName("ParametersJson");

                // ParentId is nullable while RootId below is required, so a log with no parent
                // still has to name a root log.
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

            // Schedule playback log in Playback_ScheduleLogs. It stores start and finish times, a
            // result string of at most 30 characters, the schedule and the schedule request it
            // belongs to.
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

                // Unique on ScheduleRequestId: a schedule request has at most one schedule
                // playback log, the one-to-one link declared in the relationship pass.
                b.HasIndex("ScheduleRequestId")
                    .IsUnique();

                b.ToTable("Playback_ScheduleLogs");
            });

            // Schedule request in Playback_ScheduleRequests. It has a Status string of up to 30
            // characters, a list of unavailable servers as text, and the requesting user.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ScheduleRequest", b =>
            {
                b.Property<long>("Id");

                b.Property<long>("ScheduleId");

                // SchedulePlaybackLogId is a plain nullable column. The one-to-one link to
                // SchedulePlaybackLog is held on the other side through its ScheduleRequestId, so
                // no foreign key checks this value.
                b.Property<long?>("SchedulePlaybackLogId");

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

            // Report log in Reports_ReportsLogs. ReportRequestId is a plain long with no foreign
            // key; the link to its ReportRequest is held by ReportRequest.ReportLogId.
            modelBuilder.Entity("AlraLio.Domain.Reports.Entities.ReportLog", b =>
            {
                b.Property<long>("Id");

                b.Property<DateTime>("CreatedAt")
                    .HasColumnName("CreatedAt");

                b.Property<string>("ErrorMessage")
                    .HasColumnName("ErrorMessage");

                b.Property<DateTime>("FinishedAt");

                b.Property<long>("ReportRequestId");

                b.Property<int>("Status")
                    .HasColumnName("Status");

                b.HasKey("Id");

                b.ToTable("Reports_ReportsLogs");
            });

            // Base of the report request types in Reports_ReportsRequests. It carries a required
            // AuthToken, the requester's display name, the SendTo recipients and the permitted
            // user group ids as text, and an optional one-to-one link to a ReportLog.
            modelBuilder.Entity("AlraLio.Domain.Reports.Entities.ReportRequest", b =>
            {
                b.Property<long>("Id");

                b.Property<string>("AuthToken")
                    .IsRequired();

                b.Property<DateTime>("CreatedAt");

                b.Property<string>("Discriminator")
                    .IsRequired()
                    .HasMaxLength(48);

                b.Property<DateTime>("FinishedAt");

                b.Property<string>("PermissionedUserGroupsIds");

                b.Property<long?>("ReportLogId");

                b.Property<string>("RequestedByUserDisplayName")
                    .IsRequired()
                    .HasMaxLength(256);

                b.Property<string>("SendTo");

                b.Property<int>("Status");

                b.HasKey("Id");

                // Filtered unique index: a report log belongs to at most one request. Requests
                // without a log, which have NULL in ReportLogId, are not restricted.
                b.HasIndex("ReportLogId")
                    .IsUnique()
                    .HasFilter("[ReportLogId] IS NOT NULL");

                b.ToTable("Reports_ReportsRequests");

                b.HasDiscriminator<string>("Discriminator").HasValue("ReportRequest");
            });

            // Schedule in Schedules_Schedules, with a varchar display name, description and
            // version, an IsEnabled flag, and two int settings for execution mode and notification
            // condition. Its activities, environments, triggers, notification targets and
            // permissions point to it and cascade from it.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.Schedule", b =>
            {
                b.Property<long>("Id");

                b.Property<DateTime?>("DeletedAt")
                    .HasColumnName("DeletedAt")
                    .IsUnicode(false);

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

            // Activity placed in a schedule.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleActivity", b =>
            {
                b.Property<long>("Id");

                b.Property<long>("ActivityId")
                    .HasColumnName("ActivityId");

                b.Property<long>("ScheduleId")
                    .HasColumnName("ScheduleId");

                // SortKey orders a schedule's activities. Unlike the WinForms action key it has no
                // unique index, so two entries of one schedule may share a value.
                b.Property<int>("SortKey")
                    .HasColumnName("SortKey");

                b.HasKey("Id");

                b.HasIndex("ActivityId");

                b.HasIndex("ScheduleId");

                b.ToTable("Schedules_Activities");
            });

            // Links a schedule to an EnvironmentSettings row and a server name. The environment
            // link is Restrict, so an environment used by a schedule cannot be deleted while this
            // row exists.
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

                b.HasIndex("EnvironmentId");

                b.HasIndex("ScheduleId");

                b.ToTable("Schedules_Execution_Environments");
            });

            // Base of the schedule notification targets, stored in Schedules_Notifications. The
            // MailAddress, UserGroup and User subtypes further down each add one column naming
            // whom to notify.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleNotification", b =>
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

            // Base of the schedule trigger types in Schedules_Triggers. ScheduleOnceTrigger and
            // ScheduleRecurringTrigger derive from it, ScheduleActivePeriodTrigger derives from
            // the recurring type, and the daily and weekly triggers derive from that. The
            // Discriminator column tells them apart.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleTrigger", b =>
            {
                b.Property<long>("Id");

                // BackgroundJobId is varchar with no length limit.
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

            // Server in Servers_Servers with a required name of up to 64 characters and an
            // optional description.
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

            // Tag in Tags_Tags. Activity headers and templates attach tags through ActivityTag and
            // TemplateTag.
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

            // Template with its data as JSON and a required TypeHash of up to 32 characters.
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

            // Join row between a Template and a Tag. Unlike ActivityTag it has no unique index on
            // the pair, so the database accepts the same tag on one template more than once.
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

            // Test case with a required name, description, preconditions, result and criticality,
            // optionally tied to one activity header.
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

                // Filtered unique index on ActivityHeaderId: a header has at most one test case,
                // matching the one-to-one link in the relationship pass. Test cases without a
                // header are not restricted.
                b.HasIndex("ActivityHeaderId")
                    .IsUnique()
                    .HasFilter("[ActivityHeaderId] IS NOT NULL");

                b.ToTable("TestCases_TestCases");
            });

            // Step of a test case with a required description. Order is a plain int with no unique
            // index, so the database does not stop two steps from sharing it.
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

            // Intermediate subtype: CodeActivity adds no columns and only sets its own
            // Discriminator value. CSharpCodeActivity further down derives from it.
            modelBuilder.Entity("AlraLio.Domain.Activities.Code.Entities.CodeActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                b.HasDiscriminator().HasValue("CodeActivity");
            });

            // Cypress activity stored in Activities_Activities with Cypress_-prefixed columns.
            // Parameters and RepositorySource are required by the model, but as subtype columns in
            // a shared table they are created nullable, since rows of other activity types leave
            // them empty.
            modelBuilder.Entity("AlraLio.Domain.Activities.Cypress.Entities.CypressActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                b.Property<string>("EnvironmentParams")
                    .HasColumnName("Cypress_EnvironmentParamsJson");

                b.Property<long?>("GitRepositoryCredentialId");

                b.Property<string>("LocalPath")
                    .HasColumnName("Cypress_LocalPath")
                    .HasMaxLength(1024);

                b.Property<string>("Parameters")
                    .IsRequired()
                    .HasColumnName("Cypress_ParametersJson");

                b.Property<string>("RepositorySource")
                    .IsRequired()
                    .HasColumnName("Cypress_RepositorySource")
                    .HasMaxLength(64);

                // Index for the optional GitRepositoryCredentialId, whose link is Restrict: a git
                // credential in use by a Cypress activity cannot be deleted.
                b.HasIndex("GitRepositoryCredentialId");

                b.HasDiscriminator().HasValue("Web.Cypress");
            });

            // This fixed activity and the three after it add no columns; they differ from each
            // other only by their Discriminator value.
            modelBuilder.Entity("AlraLio.Domain.Activities.FixedActivities.Entities.CreateRmAliasFixedActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                b.HasDiscriminator().HasValue("FixedActivity.CreateRmAlias");
            });

            modelBuilder.Entity("AlraLio.Domain.Activities.FixedActivities.Entities.DatabaseScriptUpdateApplierFixedActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                b.HasDiscriminator().HasValue("FixedActivity.DatabaseScriptUpdateApplier");
            });

            modelBuilder.Entity("AlraLio.Domain.Activities.FixedActivities.Entities.StartRmExeFixedActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                b.HasDiscriminator().HasValue("FixedActivity.StartRmExe");
            });

            modelBuilder.Entity("AlraLio.Domain.Activities.FixedActivities.Entities.StartRmHostFixedActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                b.HasDiscriminator().HasValue("FixedActivity.StartRmHost");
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

            // HTTP requests activity. Its requests are separate HttpRequestMessage rows, linked in
            // the relationship pass.
            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestsActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                // OnRequestFail has a database default of 1 and ValueGeneratedOnAdd. If an entity
                // is inserted with this property at the int default 0, EF Core leaves it out of
                // the INSERT and the column default applies, so the row stores 1. Any other value,
                // such as 2, is sent and stored as given.
                b.Property<int>("OnRequestFail")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("Http_HttpRequestsActivity_OnRequestFail")
                    .HasDefaultValue(1);

                b.HasDiscriminator().HasValue("Http.Requests");
            });

            // Directory comparison activity with two required paths, an optional search pattern of
            // up to 32 characters and a WithSubDirectories flag.
            modelBuilder.Entity("AlraLio.Domain.Activities.IO.Entities.DirectoryCompareActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                b.Property<string>("FileSearchPattern")
                    .HasColumnName("IO_DirectoryCompare_FileSearchPattern")
                    .HasMaxLength(32);

                // LeftDirectoryPath maps to IO_Path1 and RightDirectoryPath to IO_Path2, the same
                // columns FileCompareActivity uses for its two file paths. Both types have to keep
                // the same length and type for these properties, or their mappings of the shared
                // columns would disagree.
                b.Property<string>("LeftDirectoryPath")
                    .IsRequired()
                    .HasColumnName("IO_Path1")
                    .HasMaxLength(260);

                b.Property<string>("RightDirectoryPath")
                    .IsRequired()
                    .HasColumnName("IO_Path2")
                    .HasMaxLength(260);

                // Same default pattern as OnRequestFail but with false, so a row inserted with
                // false stores false either way.
                b.Property<bool>("WithSubDirectories")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("IO_DirectoryCompare_WithSubDirectories")
                    .HasDefaultValue(false);

                b.HasDiscriminator().HasValue("IO.DirectoryCompare");
            });

            // File comparison activity; its two file paths share the IO_Path1 and IO_Path2 columns
            // with DirectoryCompareActivity.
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

            // Graph project activity with two flags and the Uid of its root node. Its nodes,
            // edges, resources and garbage collector resources point to it through ProjectId and
            // are deleted with it.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                b.Property<bool>("FinalizeResourcesOnFinish")
                    .HasColumnName("Project_Graph_FinalizeResourcesOnFinish");

                b.Property<bool>("IgnoreResultOnResourcesFinish")
                    .HasColumnName("Project_Graph_IgnoreResultOnResourcesFinish");

                // RootNodeUid is a plain Guid column. No relationship in this model ties it to a
                // node, so the database does not check that such a node exists.
                b.Property<Guid>("RootNodeUid")
                    .HasColumnName("Project_Graph_RootNodeUid");

                b.HasDiscriminator().HasValue("Project.Graph");
            });

            // Base of the relational database activities, the compare, restore and script subtypes
            // further down. It holds an optional connection string, an optional DatabaseCredential
            // link and the provider as an int in Rdb_DbType.
            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                // IsUnicode(false) makes this a varchar(2048) column.
                b.Property<string>("ConnectionString")
                    .HasColumnName("Rdb_ConnectionString")
                    .HasMaxLength(2048)
                    .IsUnicode(false);

                b.Property<long?>("DatabaseCredentialId");

                b.Property<int>("Provider")
                    .HasColumnName("Rdb_DbType");

                b.HasIndex("DatabaseCredentialId");

                b.HasDiscriminator().HasValue("RdbActivity");
            });

            // SOAP requests activity. It has the same OnRequestFail default of 1 as the HTTP
            // activity, in its own column, and keeps its requests as JSON text rather than as
            // separate rows.
            modelBuilder.Entity("AlraLio.Domain.Activities.Soap.Entities.SoapRequestsActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                b.Property<int>("OnRequestFail")
                    .ValueGeneratedOnAdd()
                    .HasColumnName("Soap_SoapRequestsActivity_OnRequestFail")
                    .HasDefaultValue(1);

                b.Property<string>("Requests")
                    .HasColumnName("Soap_Requests_RequestsJson");

                b.HasDiscriminator().HasValue("Soap.Requests");
            });

            // WinForms script activity with four settings stored as JSON. Its actions are separate
            // WinFormsAction rows ordered by SortKey.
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

            // Relationship subtypes: Dependency adds a Required flag, and Provider below adds an
            // optional Alias of up to 64 characters. Both are rows of Activities_CustomResources.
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

            // Control action that keeps its control as JSON; LeftClicks and SetText actions derive
            // from it.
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

                // The Behavior column is shared by the Form, MessageBox and LeftClicks actions.
                // Each declares it as a byte, so one tinyint column serves all three, and changing
                // the type on one of them would clash with the others.
                b.Property<byte>("Behavior")
                    .HasColumnName("Behavior");

                b.Property<string>("TargetName")
                    .IsRequired()
                    .HasColumnName("Form_TargetName")
                    .HasMaxLength(256);

                b.HasDiscriminator().HasValue("Form");
            });

            // MessageBox action with the shared Behavior byte and its message box settings as
            // JSON.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsMessageBoxAction", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction");

                b.Property<byte>("Behavior")
                    .HasColumnName("Behavior");

                b.Property<string>("MessageBox")
                    .HasColumnName("MessageBox_MessageBoxJson");

                b.HasDiscriminator().HasValue("MessageBox");
            });

            // Timeout action with an int Timeout column in Activities_WinForms_Actions.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsTimeoutAction", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction");

                b.Property<int>("Timeout")
                    .HasColumnName("Timeout");

                b.HasDiscriminator().HasValue("Timeout");
            });

            // Oracle provider credential. Its Oracle_-prefixed columns sit next to the SqlServer_
            // columns in Credentials_DatabaseProviderCredentials, and a row of one provider leaves
            // the other provider's columns NULL. The columns marked IsRequired are created
            // nullable in the shared table, so the database does not enforce them.
            modelBuilder.Entity("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.OracleProviderCredential", b =>
            {
                b.HasBaseType("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseProviderCredential");

                b.Property<string>("PluggableName")
                    .HasColumnName("Oracle_PluggableName")
                    .HasMaxLength(32);

                b.Property<string>("PluggableUserPassword")
                    .IsRequired()
                    .HasColumnName("Oracle_PluggableUserPassword")
                    .HasMaxLength(30);

                b.Property<string>("PluggableUsername")
                    .IsRequired()
                    .HasColumnName("Oracle_PluggableUsername")
                    .HasMaxLength(80);

                b.Property<string>("ServiceName")
                    .IsRequired()
                    .HasColumnName("Oracle_ServiceName")
                    .HasMaxLength(64);

                b.Property<string>("SysdbaPassword")
                    .IsRequired()
                    .HasColumnName("Oracle_SysdbaPassword")
                    .HasMaxLength(30);

                b.Property<string>("SysdbaUsername")
                    .IsRequired()
                    .HasColumnName("Oracle_SysdbaUsername")
                    .HasMaxLength(80);

                b.HasDiscriminator().HasValue("Oracle");
            });

            // SQL Server provider credential with an optional database name and a required
            // username and password, each up to 128 characters.
            modelBuilder.Entity("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.SqlServerProviderCredential", b =>
            {
                b.HasBaseType("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseProviderCredential");

                b.Property<string>("DatabaseName")
                    .HasColumnName("SqlServer_DatabaseName")
                    .HasMaxLength(128);

                b.Property<string>("Password")
                    .IsRequired()
                    .HasColumnName("SqlServer_Password")
                    .HasMaxLength(128);

                b.Property<string>("Username")
                    .IsRequired()
                    .HasColumnName("SqlServer_Username")
                    .HasMaxLength(128);

                b.HasDiscriminator().HasValue("SqlServer");
            });

            // Database credential that stores its provider as an int in Database_DbType and has
            // one provider credential row linked to it.
            modelBuilder.Entity("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential", b =>
            {
                b.HasBaseType("AlraLio.Domain.Credentials.Entities.Credential");

                b.Property<int>("Provider")
                    .HasColumnName("Database_DbType");

                // ProviderCredentialId is a plain long column. The one-to-one link is held by
                // DatabaseProviderCredential.DatabaseCredentialId, so no foreign key checks this
                // value.
                b.Property<long>("ProviderCredentialId");

                b.HasDiscriminator().HasValue("Database");
            });

            // Git repository credential with a required repository URL and personal access token
            // and an optional branch, all in GitRepository_-prefixed columns.
            modelBuilder.Entity("AlraLio.Domain.Credentials.GitRepository.Entities.GitRepositoryCredential", b =>
            {
                b.HasBaseType("AlraLio.Domain.Credentials.Entities.Credential");

                b.Property<string>("Branch")
                    .HasColumnName("GitRepository_Branch")
                    .HasMaxLength(128);

                b.Property<string>("PersonalAccessToken")
                    .IsRequired()
                    .HasColumnName("GitRepository_PersonalAccessToken")
                    .HasMaxLength(256);

                b.Property<string>("RepositoryUrl")
                    .IsRequired()
                    .HasColumnName("GitRepository_RepositoryUrl")
                    .HasMaxLength(512);

                b.HasDiscriminator().HasValue("GitRepository");
            });

            // Export history for an environment; deleting the EnvironmentSettings cascades to
            // these rows.
            modelBuilder.Entity("AlraLio.Domain.Export.Environment.Entities.EnvironmentExportHistory", b =>
            {
                b.HasBaseType("AlraLio.Domain.Export.Entities.ExportHistory");

                b.Property<long>("EnvironmentSettingsId");

                b.Property<bool>("MockVariablesValues")
                    .HasColumnName("MockVariablesValues");

                b.HasIndex("EnvironmentSettingsId");

                b.HasDiscriminator().HasValue("Environment");
            });

            // Export history for a graph project with four masking and inclusion flags; deleting
            // the project cascades to these rows.
            modelBuilder.Entity("AlraLio.Domain.Export.Project.Entities.ProjectExportHistory", b =>
            {
                b.HasBaseType("AlraLio.Domain.Export.Entities.ExportHistory");

                b.Property<long>("GraphProjectId");

                b.Property<bool>("MaskMock")
                    .HasColumnName("MaskMock");

                b.Property<bool>("MaskRequest")
                    .HasColumnName("MaskRequest");

                b.Property<bool>("MaskUserAndPassword")
                    .HasColumnName("MaskUserAndPassword");

                b.Property<bool>("WithTestCase")
                    .HasColumnName("WithTestCase");

                b.HasIndex("GraphProjectId");

                b.HasDiscriminator().HasValue("Project");
            });

            // Permissions on an activity header. Besides the base flags it adds CanClone and
            // CanDuplicate, which no other permission subtype has.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityUserGroupPermissions", b =>
            {
                b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                b.Property<long>("ActivityHeaderId")
                    .HasColumnName("ActivityHeaderId");

                b.Property<bool>("CanClone")
                    .HasColumnName("CanClone");

                b.Property<bool>("CanDuplicate")
                    .HasColumnName("CanDuplicate");

                b.HasIndex("ActivityHeaderId");

                b.HasDiscriminator().HasValue("Activity");
            });

            // Like the subtypes after it, this one adds a single foreign key column with its own
            // index and sets its Discriminator value in the shared table.
            modelBuilder.Entity("AlraLio.Domain.Credentials.Entities.CredentialUserGroupPermissions", b =>
            {
                b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                b.Property<long>("CredentialId")
                    .HasColumnName("CredentialId");

                b.HasIndex("CredentialId");

                b.HasDiscriminator().HasValue("Credential");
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

            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.SchedulePlaybackLogUserGroupPermissions", b =>
            {
                b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                b.Property<long>("SchedulePlaybackLogId")
                    .HasColumnName("SchedulePlaybackLogId");

                b.HasIndex("SchedulePlaybackLogId");

                b.HasDiscriminator().HasValue("SchedulePlaybackLog");
            });

            modelBuilder.Entity("AlraLio.Domain.Reports.Entities.ReportLogUserGroupPermissions", b =>
            {
                b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                b.Property<long>("ReportLogId")
                    .HasColumnName("ReportLogId");

                b.HasIndex("ReportLogId");

                b.HasDiscriminator().HasValue("ReportLogUserGroupPermissions");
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

            // Report request by version and user groups. Version has no column name, so it is
            // stored in a column named Version, and UserGroupsIds is required text.
            modelBuilder.Entity("AlraLio.Domain.Reports.Entities.ReportByVersionAndUserGroupsRequest", b =>
            {
                b.HasBaseType("AlraLio.Domain.Reports.Entities.ReportRequest");

                b.Property<string>("UserGroupsIds")
                    .IsRequired();

                b.Property<string>("Version")
                    .IsRequired()
                    .HasMaxLength(16);

                b.HasDiscriminator().HasValue("ReportByVersionAndUserGroupsRequest");
            });

            // Notification to a mail address, stored as unbounded text.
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

            // One-time trigger that holds a single DateTime in ScheduleOnceTrigger_When.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleOnceTrigger", b =>
            {
                b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleTrigger");

                b.Property<DateTime>("When")
                    .HasColumnName("ScheduleOnceTrigger_When");

                b.HasDiscriminator().HasValue("ScheduleOnceTrigger");
            });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleRecurringTrigger", b =>
            {
                b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleTrigger");

                b.HasDiscriminator().HasValue("ScheduleRecurringTrigger");
            });

            // Third level of the activity hierarchy: Activity, then CodeActivity, then this type.
            // Its script is JSON in CSharpCode_ScriptJson, and its Discriminator value is Code.C#.
            modelBuilder.Entity("AlraLio.Domain.Activities.CSharpCode.Entities.CSharpCodeActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Code.Entities.CodeActivity");

                b.Property<string>("Script")
                    .HasColumnName("CSharpCode_ScriptJson");

                b.HasDiscriminator().HasValue("Code.C#");
            });

            // Compare activity with fields to ignore as JSON, a mock value, a query and a
            // UseContext flag, all in Rdb_Compare_ columns.
            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbCompareActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity");

                b.Property<string>("FieldsToIgnore")
                    .HasColumnName("Rdb_Compare_FieldsToIgnoreJson");

                b.Property<string>("MockValue")
                    .HasColumnName("Rdb_Compare_MockValue");

                b.Property<string>("Query")
                    .HasColumnName("Rdb_Compare_Query");

                b.Property<bool>("UseContext")
                    .HasColumnName("Rdb_Compare_UseContext");

                b.HasDiscriminator().HasValue("Rdb.Compare");
            });

            // Restore activity with varchar columns for the backup file path, database name and
            // source pdb name, plus a UseFixedDatabaseName flag.
            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbRestoreActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity");

                b.Property<string>("BackupFilePath")
                    .HasColumnName("Rdb_Restore_BackupFilePath")
                    .HasMaxLength(260)
                    .IsUnicode(false);

                b.Property<string>("DatabaseName")
                    .HasColumnName("Rdb_Restore_DatabaseName")
                    .HasMaxLength(64)
                    .IsUnicode(false);

                b.Property<string>("SourcePdbName")
                    .HasColumnName("Rdb_Restore_SourcePdbName")
                    .HasMaxLength(30)
                    .IsUnicode(false);

                b.Property<bool>("UseFixedDatabaseName")
                    .HasColumnName("Rdb_Restore_UseFixedDatabaseName");

                b.HasDiscriminator().HasValue("Rdb.Restore");
            });

            // Script activity with a required script, an optional environment variable name, and
            // flags for using the context connection or the environment variable.
            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbScriptActivity", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity");

                b.Property<string>("EnvironmentVariableName")
                    .HasColumnName("Rdb_Script_EnvironmentVariableName")
                    .HasMaxLength(64);

                // Stored as an int; the model does not say what each value means.
                b.Property<int>("OnZeroOrLessAffectedRowsBehavior")
                    .HasColumnName("Rdb_Script_OnZeroOrLessAffectedRowsBehavior");

                b.Property<string>("Script")
                    .IsRequired()
                    .HasColumnName("Rdb_Script_Script");

                b.Property<bool>("UseContextConnection")
                    .HasColumnName("Rdb_Script_UseContextConnection");

                b.Property<bool>("UseEnvironmentVariable")
                    .HasColumnName("Rdb_Script_UseEnvironmentVariable");

                b.HasDiscriminator().HasValue("Rdb.Script");
            });

            // Left clicks action, a control action with the shared Behavior byte.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsLeftClicksAction", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction");

                b.Property<byte>("Behavior")
                    .HasColumnName("Behavior");

                b.HasDiscriminator().HasValue("LeftClicks");
            });

            // Set text action, a control action whose text is at most 2048 characters.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsSetTextAction", b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction");

                b.Property<string>("Text")
                    .HasColumnName("SetText_Text")
                    .HasMaxLength(2048);

                b.HasDiscriminator().HasValue("SetText");
            });

            // Trigger with an active period. The owned ActivePeriod, mapped in the relationship
            // pass, adds its start and end columns to Schedules_Triggers, and the daily and weekly
            // triggers inherit it.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger", b =>
            {
                b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleRecurringTrigger");

                b.HasDiscriminator().HasValue("ScheduleActivePeriodTrigger");
            });

            // Daily trigger with an int Interval and a TimeSpan When, which SQL Server stores as a
            // time column.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleDailyTrigger", b =>
            {
                b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger");

                b.Property<int>("Interval");

                b.Property<TimeSpan>("When");

                b.HasDiscriminator().HasValue("ScheduleDailyTrigger");
            });

            // Weekly trigger with the days of the week as required text and a TimeSpan in
            // ScheduleWeeklyTrigger_When. That column is kept apart from ScheduleOnceTrigger_When,
            // which holds a DateTime.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleWeeklyTrigger", b =>
            {
                b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger");

                b.Property<string>("DaysOfWeek")
                    .IsRequired();

                b.Property<TimeSpan>("When")
                    .HasColumnName("ScheduleWeeklyTrigger_When");

                b.HasDiscriminator().HasValue("ScheduleWeeklyTrigger");
            });

            // Second pass. Activity to ActivityHeader is Restrict, so a header cannot be deleted
            // while any version row still points at it, and its versions have to be removed first.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
            {
                b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                    .WithMany("Versions")
                    .HasForeignKey("ActivityHeaderId")
                    .OnDelete(DeleteBehavior.Restrict);
            });

            // All three links cascade, so deleting a header, a version or a User also deletes the
            // history entries pointing at it.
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

            // Ratings cascade from their header.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityRating", b =>
            {
                b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                    .WithMany("Ratings")
                    .HasForeignKey("ActivityHeaderId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // This optional link has no OnDelete, so EF Core's default for optional relationships
            // applies. When a header is deleted through the context, tracked resources get
            // ActivityHeaderId set to NULL. The database constraint itself takes no action, so it
            // blocks deleting a header that untracked resources still point to.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResource", b =>
            {
                b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                    .WithMany("Resources")
                    .HasForeignKey("ActivityHeaderId");
            });

            // Both links cascade, so a relationship row goes away with either its activity or its
            // resource.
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

            // A header's tags go with it, and deleting a Tag detaches it from every header.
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

            // The link to the item's activity is Restrict, so an activity placed in any collection
            // cannot be deleted until the item is removed. Deleting the collection itself cascades
            // to its items.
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

            // Requests cascade from their HTTP activity.
            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage", b =>
            {
                b.HasOne("AlraLio.Domain.Activities.Http.Entities.HttpRequestsActivity", "Activity")
                    .WithMany("Requests")
                    .HasForeignKey("ActivityId")
                    .OnDelete(DeleteBehavior.Cascade);

                // Body is an owned value stored in the message's own row. Its key
                // HttpRequestMessageId is the message Id, its Body_Content and Body_MediaType
                // columns live in Activities_Http_HttpRequestMessages, and it is loaded, saved and
                // deleted together with the message.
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

            // Edges cascade from their project.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectEdge", b =>
            {
                b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "Project")
                    .WithMany("Edges")
                    .HasForeignKey("ProjectId")
                    .OnDelete(DeleteBehavior.Cascade);

                // Both node links are Restrict, so a node cannot be deleted while an edge still
                // starts or ends at it. The inverse collections are crossed: an edge's SourceNode
                // lists it in TargetEdges, and its TargetNode lists it in SourceEdges.
                b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "SourceNode")
                    .WithMany("TargetEdges")
                    .HasForeignKey("SourceNodeUid")
                    .OnDelete(DeleteBehavior.Restrict);

                b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "TargetNode")
                    .WithMany("SourceEdges")
                    .HasForeignKey("TargetNodeUid")
                    .OnDelete(DeleteBehavior.Restrict);
            });

            // Garbage collector resources cascade from their project.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectGarbageCollectorResource", b =>
            {
                b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "Project")
                    .WithMany("GarbageCollectorResources")
                    .HasForeignKey("ProjectId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // The link to the activity is Restrict, so an activity used by a graph node cannot be
            // deleted while the node exists. The node itself cascades from its project.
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

            // The consumer, provider and garbage collector links are Restrict, while the project
            // link cascades. Removing a single node or garbage collector resource therefore
            // requires the resources that use it to be changed or removed first.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectResource", b =>
            {
                b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "ConsumerNode")
                    .WithMany("ConsumeResources")
                    .HasForeignKey("ConsumerNodeUid")
                    .OnDelete(DeleteBehavior.Restrict);

                // One-to-one whose foreign key sits on GraphProjectResource and is kept unique by
                // the filtered index declared earlier.
                b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectGarbageCollectorResource", "GarbageCollectorResource")
                    .WithOne("ProjectResource")
                    .HasForeignKey("AlraLio.Domain.Activities.Project.Entities.GraphProjectResource", "GarbageCollectorResourceUid")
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

            // Actions cascade from their WinForms script.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction", b =>
            {
                b.HasOne("AlraLio.Domain.Activities.WinForms.Entities.WinFormsScriptActivity", "WinFormsScriptActivity")
                    .WithMany("Actions")
                    .HasForeignKey("WinFormsScriptActivityId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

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

            // One-to-one with the foreign key on the provider credential, so deleting the
            // DatabaseCredential deletes its provider row.
            modelBuilder.Entity("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseProviderCredential", b =>
            {
                b.HasOne("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential", "DatabaseCredential")
                    .WithOne("ProviderCredential")
                    .HasForeignKey("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseProviderCredential", "DatabaseCredentialId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity("AlraLio.Domain.Environments.Entities.EnvironmentSettings", b =>
            {
                b.HasOne("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential", "DatabaseCredential")
                    .WithMany()
                    .HasForeignKey("DatabaseCredentialId")
                    .OnDelete(DeleteBehavior.Restrict);
            });

            // This cascade is declared once on the base type, so it covers every permission
            // subtype.
            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions", b =>
            {
                b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup")
                    .WithMany()
                    .HasForeignKey("UserGroupId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // All three self-references are Restrict, so a group cannot be deleted while another
            // group names it as parent, root or root branch. The Children collection gathers
            // groups through ParentId only.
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

            // Membership rows cascade from both the group and the user.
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

            modelBuilder.Entity("AlraLio.Domain.Import.Entities.ImportHistory", b =>
            {
                b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "GeneratedActivity")
                    .WithMany()
                    .HasForeignKey("GeneratedActivityId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Execution requests cascade from their schedule request.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ExecutionRequest", b =>
            {
                b.HasOne("AlraLio.Domain.Playback.Entities.ScheduleRequest", "ScheduleRequest")
                    .WithMany("ExecutionRequests")
                    .HasForeignKey("ScheduleRequestId")
                    .OnDelete(DeleteBehavior.Cascade);

                // This optional link has no OnDelete, so it uses the same EF Core default as the
                // ActivityResource link: tracked rows get NULL, and the database takes no action.
                b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                    .WithMany()
                    .HasForeignKey("UserId");
            });

            // Logs cascade from their Activity. The ExecutionRequest link below is optional and
            // uses the default for optional relationships.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLog", b =>
            {
                b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                    .WithMany()
                    .HasForeignKey("ActivityId")
                    .OnDelete(DeleteBehavior.Cascade);

                b.HasOne("AlraLio.Domain.Playback.Entities.ExecutionRequest", "ExecutionRequest")
                    .WithMany("PlaybackLogs")
                    .HasForeignKey("ExecutionRequestId");

                // Parent and Root are Restrict self-references, so a log cannot be deleted while
                // another log names it as parent or root. Children gathers logs by ParentId.
                b.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog", "Parent")
                    .WithMany("Children")
                    .HasForeignKey("ParentId")
                    .OnDelete(DeleteBehavior.Restrict);

                b.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog", "Root")
                    .WithMany()
                    .HasForeignKey("RootId")
                    .OnDelete(DeleteBehavior.Restrict);

                // Status is owned and split into the Playback_Logs row: five Status_ columns keyed
                // by the log's Id, loaded and deleted with the log.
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

                // Tests is a second owned value in the same row, with the columns Tests_ItemsJson
                // and Tests_Result.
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

            // Schedule playback logs cascade from their Schedule.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.SchedulePlaybackLog", b =>
            {
                b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                    .WithMany()
                    .HasForeignKey("ScheduleId")
                    .OnDelete(DeleteBehavior.Cascade);

                // One-to-one with the request, Restrict: a schedule request cannot be deleted
                // while its schedule playback log exists.
                b.HasOne("AlraLio.Domain.Playback.Entities.ScheduleRequest", "ScheduleRequest")
                    .WithOne("SchedulePlaybackLog")
                    .HasForeignKey("AlraLio.Domain.Playback.Entities.SchedulePlaybackLog", "ScheduleRequestId")
                    .OnDelete(DeleteBehavior.Restrict);
            });

            // Both links use WithOne with no inverse navigation, and both cascade. Deleting a
            // Schedule or the requesting User deletes the schedule request, and through the
            // cascade declared on ExecutionRequest, its execution requests.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ScheduleRequest", b =>
            {
                b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                    .WithOne()
                    .HasForeignKey("AlraLio.Domain.Playback.Entities.ScheduleRequest", "ScheduleId")
                    .OnDelete(DeleteBehavior.Cascade);

                b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                    .WithOne()
                    .HasForeignKey("AlraLio.Domain.Playback.Entities.ScheduleRequest", "UserId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // One-to-one with the foreign key on the request, so deleting the ReportLog deletes
            // its request.
            modelBuilder.Entity("AlraLio.Domain.Reports.Entities.ReportRequest", b =>
            {
                b.HasOne("AlraLio.Domain.Reports.Entities.ReportLog", "ReportLog")
                    .WithOne("ReportRequest")
                    .HasForeignKey("AlraLio.Domain.Reports.Entities.ReportRequest", "ReportLogId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Schedule activities cascade from both the activity and the schedule.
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

            // The link to the environment is Restrict, and the link to the schedule cascades.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleExecutionEnvironment", b =>
            {
                b.HasOne("AlraLio.Domain.Environments.Entities.EnvironmentSettings", "Environment")
                    .WithMany()
                    .HasForeignKey("EnvironmentId")
                    .OnDelete(DeleteBehavior.Restrict);

                b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                    .WithMany("ExecutionEnvironments")
                    .HasForeignKey("ScheduleId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Notification targets and triggers cascade from their schedule.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleNotification", b =>
            {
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

            // Template tags cascade from both the tag and the template.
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

            // One-to-one from test case to header, Restrict: a header cannot be deleted while a
            // test case points to it.
            modelBuilder.Entity("AlraLio.Domain.TestCases.Entities.TestCase", b =>
            {
                b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                    .WithOne("TestCase")
                    .HasForeignKey("AlraLio.Domain.TestCases.Entities.TestCase", "ActivityHeaderId")
                    .OnDelete(DeleteBehavior.Restrict);
            });

            modelBuilder.Entity("AlraLio.Domain.TestCases.Entities.TestCaseStep", b =>
            {
                b.HasOne("AlraLio.Domain.TestCases.Entities.TestCase", "TestCase")
                    .WithMany("Steps")
                    .HasForeignKey("TestCaseId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Restrict link to a git credential, matching the index declared earlier.
            modelBuilder.Entity("AlraLio.Domain.Activities.Cypress.Entities.CypressActivity", b =>
            {
                b.HasOne("AlraLio.Domain.Credentials.GitRepository.Entities.GitRepositoryCredential", "GitRepositoryCredential")
                    .WithMany()
                    .HasForeignKey("GitRepositoryCredentialId")
                    .OnDelete(DeleteBehavior.Restrict);
            });

            // Parameters is owned and stored in Activities_Activities beside the other activity
            // columns, as five Grouping_Filter_ JSON columns keyed by the filter activity's Id.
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

            // Declared on RdbActivity, so this Restrict link holds for the compare, restore and
            // script subtypes alike.
            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity", b =>
            {
                b.HasOne("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential", "DatabaseCredential")
                    .WithMany()
                    .HasForeignKey("DatabaseCredentialId")
                    .OnDelete(DeleteBehavior.Restrict);
            });

            // Export histories cascade from what they export.
            modelBuilder.Entity("AlraLio.Domain.Export.Environment.Entities.EnvironmentExportHistory", b =>
            {
                b.HasOne("AlraLio.Domain.Environments.Entities.EnvironmentSettings", "EnvironmentSettings")
                    .WithMany()
                    .HasForeignKey("EnvironmentSettingsId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity("AlraLio.Domain.Export.Project.Entities.ProjectExportHistory", b =>
            {
                b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "GraphProject")
                    .WithMany()
                    .HasForeignKey("GraphProjectId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Permission subtypes cascade from the entity they cover, with one exception below.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityUserGroupPermissions", b =>
            {
                b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                    .WithMany("UserGroupPermissions")
                    .HasForeignKey("ActivityHeaderId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity("AlraLio.Domain.Credentials.Entities.CredentialUserGroupPermissions", b =>
            {
                b.HasOne("AlraLio.Domain.Credentials.Entities.Credential", "Credential")
                    .WithMany("UserGroupPermissions")
                    .HasForeignKey("CredentialId")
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

            // This subtype alone is Restrict, so a schedule playback log cannot be deleted while
            // permission rows still point to it.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.SchedulePlaybackLogUserGroupPermissions", b =>
            {
                b.HasOne("AlraLio.Domain.Playback.Entities.SchedulePlaybackLog", "SchedulePlaybackLog")
                    .WithMany("UserGroupPermissions")
                    .HasForeignKey("SchedulePlaybackLogId")
                    .OnDelete(DeleteBehavior.Restrict);
            });

            modelBuilder.Entity("AlraLio.Domain.Reports.Entities.ReportLogUserGroupPermissions", b =>
            {
                b.HasOne("AlraLio.Domain.Reports.Entities.ReportLog", "ReportLog")
                    .WithMany("UserGroupPermissions")
                    .HasForeignKey("ReportLogId")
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

            // User group and user notifications cascade from the group or user they target.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserGroupNotification", b =>
            {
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

            // ActivePeriod is owned and split into Schedules_Triggers. Without HasColumnName, its
            // columns follow EF Core's owned naming of navigation then property:
            // ActivePeriod_StartAt and ActivePeriod_EndAt.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger", b =>
            {
                b.OwnsOne("AlraLio.Domain.Schedules.ValueObjects.ScheduleActivePeriod", "ActivePeriod", b1 =>
                {
                    b1.Property<long>("ScheduleActivePeriodTriggerId");

                    // EndAt is nullable while StartAt is required, so an active period always has
                    // a start and may lack an end.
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
        }
    }
}
