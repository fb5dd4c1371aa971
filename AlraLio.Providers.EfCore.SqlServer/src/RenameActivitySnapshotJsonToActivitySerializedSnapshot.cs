/*
 * Renames one column of Playback_Logs, ActivitySnapshotJson, to ActivitySerializedSnapshot in a
 * SQL Server database managed by EF Core, and records the full entity model as it stands after
 * that rename. Up and Down are exact inverses, and both keep the column's data because they rename
 * it rather than drop and re-add it. BuildTargetModel rebuilds every entity, inheritance chain,
 * owned type, seed row and relationship by string name, so it never refers to the domain classes
 * themselves. EF Core reads that model through the migration's TargetModel whenever it needs the
 * post-migration shape. Its PlaybackLog entry maps ActivitySerializedSnapshot to the renamed
 * column, so it has to agree with Up.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Infrastructure;
using AlraLio.Providers.EfCore.SqlServer.Context;

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    /// <summary>
    /// The DbContext attribute binds this migration to SqlServerAlraLioDbContext, so only that
    /// context's migrator lists and applies it. The Migration attribute's id decides the order
    /// among migrations and is the value written to the migrations history table once Up succeeds.
    /// Changing the id makes a database that already ran this migration see it as a new, pending
    /// one.
    /// </summary>
    [DbContext(typeof(SqlServerAlraLioDbContext))]
    [Migration("20260525151854_RenameActivitySnapshotJsonToActivitySerializedSnapshot")]
    public class RenameActivitySnapshotJsonToActivitySerializedSnapshot : Migration
    {
        /// <summary>
        /// Renames the column in place. On SQL Server, EF Core emits a rename through sp_rename, so
        /// the stored values, the column type and its nullability carry over unchanged. No other
        /// table is touched.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Arguments are the old name, the table, then the new name. If Playback_Logs has no
            // ActivitySnapshotJson column, the command fails and the migration is not recorded as
            // applied.
            migrationBuilder.RenameColumn("ActivitySnapshotJson", "Playback_Logs", "ActivitySerializedSnapshot");
        }

        /// <summary>
        /// Reverses Up exactly, so rolling back leaves the data intact under the name
        /// ActivitySnapshotJson. Code that reads the column by its new name stops finding it after
        /// Down runs.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Same argument order as in Up with the two names swapped. Running it on a database
            // where Up never ran fails, because ActivitySerializedSnapshot does not exist there.
            migrationBuilder.RenameColumn("ActivitySerializedSnapshot", "Playback_Logs", "ActivitySnapshotJson");
        }

        /// <summary>
        /// Builds an in-memory model only and runs no SQL. The blocks come in three passes: first
        /// each entity with its columns, keys and indexes, then derived types attached through
        /// HasBaseType, and finally one more block per entity that adds relationships and owned
        /// types. Because of this order, every type that a HasOne call names has already been
        /// declared.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // MaxIdentifierLength 128 is SQL Server's limit on identifier length, and EF Core
            // shortens generated key, index and constraint names to fit it. The IdentityColumn
            // strategy makes long keys that are configured for generated values into IDENTITY
            // columns by default.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.4-servicing-10062")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

            // Root of a table-per-hierarchy tree. Every activity kind declared further down with
            // HasBaseType on this type shares Activities_Activities, and the Discriminator column
            // tells the kinds apart. Columns used by only one kind live in the same table and stay
            // null for rows of the other kinds.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
                {
                    b.Property<long>("Id");

                    // States the column name explicitly, although the result is the same as the
                    // default. Many columns below do the same.
                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    // The property CustomParameters is stored in a column with a different name,
                    // CustomParametersJson, so raw SQL must use the column name. With no length
                    // set, the column is nvarchar(max).
                    b.Property<string>("CustomParameters")
                        .HasColumnName("CustomParametersJson");

                    // Nullable, so a row without a DeletedAt value stores NULL. The single-column
                    // index on it further down serves queries that filter on this column.
                    b.Property<DateTime?>("DeletedAt");

                    // IsRequired gives a NOT NULL column. A length of 4096 is above the 4000
                    // characters SQL Server allows for a sized nvarchar, so EF Core maps the
                    // column to nvarchar(max). The 4096 limit then lives only in the model.
                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnName("Description")
                        .HasMaxLength(4096);

                    // Holds each row's discriminator value, at most 48 characters. Every HasValue
                    // string in this hierarchy has to fit. For example,
                    // FixedActivity.DatabaseScriptUpdateApplier is 41 characters.
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(48);

                    // IsUnicode(false) makes this varchar(16) instead of nvarchar, with one byte
                    // per character. Characters outside the column's code page do not round-trip.
                    b.Property<string>("Version")
                        .IsRequired()
                        .HasColumnName("Version")
                        .HasMaxLength(16)
                        .IsUnicode(false);

                    b.HasKey("Id");

                    b.HasIndex("DeletedAt");

                    b.HasIndex("ActivityHeaderId", "Version", "DeletedAt")
                        .IsUnique()
                        .HasFilter("[DeletedAt] IS NOT NULL");

                    // Table for the whole activity hierarchy. The derived entities below don't
                    // call ToTable, so they land here as well.
                    b.ToTable("Activities_Activities");

                    // Plain Activity rows carry the value Activity. Each derived block below sets
                    // its own value, so a new kind needs a value not yet used in this table.
                    b.HasDiscriminator<string>("Discriminator").HasValue("Activity");
                });

            // Groups Activity rows. The relationships further down give it Versions, Ratings,
            // Resources, Tags, a TestCase and UserGroupPermissions. Activity's link to it is
            // Restrict, so a header cannot be deleted while any Activity row still points at it.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityHeader", b =>
                {
                    b.Property<long>("Id");

                    b.Property<DateTime?>("DeletedAt");

                    // Required nvarchar(512). No IsUnicode(false) is set here, unlike Version
                    // above.
                    b.Property<string>("DisplayName")
                        .IsRequired()
                        .HasColumnName("DisplayName")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.HasIndex("DeletedAt");

                    b.ToTable("Activities_Headers");
                });

            // Each history row points at a header, optionally at one Activity, and at an author
            // User. All three links cascade, so deleting any of those principals removes the
            // matching history rows.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityHistory", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    // Nullable, so a history row can refer to the header alone, with no specific
                    // Activity row.
                    b.Property<long?>("ActivityId")
                        .HasColumnName("ActivityId");

                    b.Property<long>("AuthorId")
                        .HasColumnName("AuthorId");

                    b.Property<string>("Detail")
                        .HasColumnName("Detail");

                    b.Property<DateTime>("Timestamp")
                        .HasColumnName("Timestamp");

                    // A byte property maps to tinyint, so Type values range from 0 to 255.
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

                    // A short maps to smallint, range -32768 to 32767. Nothing in the model
                    // narrows the range further.
                    b.Property<short>("RatingValue")
                        .HasColumnName("RatingValue");

                    b.HasKey("Id");

                    b.HasIndex("ActivityHeaderId");

                    b.ToTable("Activities_Ratings");
                });

            // A resource may belong to one header or to none. Its link to the header sets no
            // delete behavior; that link is explained further down.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResource", b =>
                {
                    b.Property<long>("Id");

                    // Nullable. A null header puts the resource outside the filtered unique index
                    // below.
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

                    // Property Members is stored in the column MembersJson, nvarchar(max).
                    b.Property<string>("Members")
                        .HasColumnName("MembersJson");

                    // Required varchar(128). It is non-Unicode, unlike the two nvarchar columns
                    // above it.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("Name")
                        .HasMaxLength(128)
                        .IsUnicode(false);

                    b.HasKey("Id");

                    b.HasIndex("ActivityHeaderId");

                    // Within one header, each Name appears once. Resources with no header are left
                    // out of the index by the filter, so several of them may share a Name. Without
                    // the filter, SQL Server would treat NULL as a value in the unique index and
                    // allow only one header-less row per Name.
                    b.HasIndex("Name", "ActivityHeaderId")
                        .IsUnique()
                        .HasFilter("[ActivityHeaderId] IS NOT NULL");

                    b.ToTable("Activities_Resources");
                });

            // Relationship rows between an Activity and an ActivityResource, stored in
            // Activities_CustomResources. Two kinds further down extend it: Dependency adds
            // Required, and Provider adds Alias.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityId");

                    b.Property<long>("ActivityResourceId");

                    // Discriminator for this second hierarchy, also capped at 48 characters. Rows
                    // use the values Dependency and Provider, or the base value below.
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(48);

                    // Property Meta maps to the column MetaJson, nvarchar(max) and nullable.
                    b.Property<string>("Meta")
                        .HasColumnName("MetaJson");

                    b.HasKey("Id");

                    b.HasIndex("ActivityId");

                    b.HasIndex("ActivityResourceId");

                    b.ToTable("Activities_CustomResources");

                    b.HasDiscriminator<string>("Discriminator").HasValue("ActivityResourceRelationship");
                });

            // Links a header to a Tag. Both links cascade, so removing either the header or the
            // tag removes the link row.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityTag", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    b.Property<long>("TagId")
                        .HasColumnName("TagId");

                    b.HasKey("Id");

                    b.HasIndex("TagId");

                    // A tag is attached to a given header at most once. Attaching it again fails
                    // with a unique-key violation instead of adding a duplicate row.
                    b.HasIndex("ActivityHeaderId", "TagId")
                        .IsUnique();

                    b.ToTable("Activities_Tags");
                });

            // Places one Activity at a position inside a CollectionActivity. Both foreign keys
            // point at rows of Activities_Activities: one as the member, the other as the owning
            // collection.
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

                    // Index positions are unique within one collection. Swapping the Index of two
                    // items as two separate updates puts both rows on the same value after the
                    // first update, and the index rejects it. A reorder therefore has to pass
                    // through a free value.
                    b.HasIndex("CollectionId", "Index")
                        .IsUnique();

                    b.ToTable("Activities_Grouping_CollectionItems");
                });

            // Each request message belongs to one HttpRequestsActivity, and deleting that activity
            // cascades to its messages. The message body is kept in this same table through the
            // owned HttpRequestBody added with the relationships below.
            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityId")
                        .HasColumnName("ActivityId");

                    // No HasColumnName, so the column is named Alias after the property. It is
                    // nvarchar(64) and nullable.
                    b.Property<string>("Alias")
                        .HasMaxLength(64);

                    // Authorization, Cookies, Headers and Query each map to a column with a Json
                    // suffix and no length limit, so all four are nullable nvarchar(max).
                    b.Property<string>("Authorization")
                        .HasColumnName("AuthorizationJson");

                    b.Property<string>("Cookies")
                        .HasColumnName("CookiesJson");

                    b.Property<string>("Description")
                        .HasColumnName("Description")
                        .HasMaxLength(1024);

                    // Nullable int. A null expected status code is stored as NULL, which is
                    // distinct from every code value.
                    b.Property<int?>("ExpectedResponseStatusCode")
                        .HasColumnName("ExpectedResponseStatusCode");

                    b.Property<string>("Headers")
                        .HasColumnName("HeadersJson");

                    // Stored as a plain int. The model lists no allowed values, so any int is
                    // accepted by the database.
                    b.Property<int>("Method")
                        .HasColumnName("Method");

                    b.Property<string>("Query")
                        .HasColumnName("QueryJson");

                    b.Property<int>("Timeout")
                        .HasColumnName("Timeout");

                    // The only required string column of this entity, capped at 1024 characters.
                    b.Property<string>("Url")
                        .IsRequired()
                        .HasColumnName("Url")
                        .HasMaxLength(1024);

                    b.HasKey("Id");

                    b.HasIndex("ActivityId");

                    b.ToTable("Activities_Http_HttpRequestMessages");
                });

            // Graph project entities use a Guid Uid as the primary key and keep a long Id as an
            // alternate key. Nodes, edges and resources refer to each other by Uid.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectEdge", b =>
                {
                    // ValueGeneratedOnAdd on a Guid key lets EF Core create the value on the
                    // client when the entity is added to the context. Nodes and edges can then
                    // refer to each other's Uid within the same save.
                    b.Property<Guid>("Uid")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Uid");

                    b.Property<int>("Condition")
                        .HasColumnName("Condition");

                    // Nullable int. A null Delay is stored as NULL, which is different from a
                    // stored 0.
                    b.Property<int?>("Delay")
                        .HasColumnName("Delay");

                    b.Property<long>("Id");

                    // Property InterruptionCode maps to the column InteruptionCodeJson. The two
                    // names differ, so raw SQL must use the column name as written here.
                    b.Property<string>("InterruptionCode")
                        .HasColumnName("InteruptionCodeJson");

                    b.Property<long>("ProjectId");

                    b.Property<Guid>("SourceNodeUid")
                        .HasColumnName("SourceNodeUid");

                    b.Property<Guid>("TargetNodeUid")
                        .HasColumnName("TargetNodeUid");

                    // The key that edges' SourceNodeUid and TargetNodeUid reference on
                    // GraphProjectNode.
                    b.HasKey("Uid");

                    // HasAlternateKey creates a unique constraint on Id, so no two edges share an
                    // Id, and Id can also be the target of a foreign key.
                    b.HasAlternateKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("SourceNodeUid");

                    b.HasIndex("TargetNodeUid");

                    b.ToTable("Activities_GraphProjects_Edges");
                });

            // Belongs to one project, which cascades to it. At most one GraphProjectResource can
            // point at it, through the one-to-one set up further down.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectGarbageCollectorResource", b =>
                {
                    b.Property<Guid>("Uid")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Uid");

                    // CanDispose and IgnoreResult are plain bit columns with no default value, so
                    // each insert writes whatever the properties hold.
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

            // A node references an Activity with Restrict, so an Activity used by any node cannot
            // be deleted. Deleting the owning project removes its nodes.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", b =>
                {
                    b.Property<Guid>("Uid")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Uid");

                    b.Property<long>("ActivityId")
                        .HasColumnName("ActivityId");

                    // ActivityParametersJson and UiParametersJson keep their property names as
                    // column names and are nullable nvarchar(max).
                    b.Property<string>("ActivityParametersJson")
                        .HasColumnName("ActivityParametersJson");

                    b.Property<long>("Id");

                    // HasDefaultValue(false) sets a database default. Because false is also the
                    // CLR default for bool, an insert that leaves IgnoreResult unset stores the
                    // same value as one that sets it to false.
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

            // Connects a provider node to a consumer node within one project. Both node links are
            // Restrict, so a node cannot be deleted while it provides or consumes a resource.
            // Deleting the project cascades to its resources.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectResource", b =>
                {
                    b.Property<Guid>("Uid")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Uid");

                    b.Property<Guid>("ConsumerNodeUid")
                        .HasColumnName("ConsumerNodeUid");

                    // Nullable Guid with no HasColumnName. A resource need not have a
                    // garbage-collector entry at all.
                    b.Property<Guid?>("GarbageCollectorResourceUid");

                    b.Property<long>("Id");

                    b.Property<long>("ProjectId");

                    b.Property<Guid>("ProviderNodeUid")
                        .HasColumnName("ProviderNodeUid");

                    b.HasKey("Uid");

                    b.HasAlternateKey("Id");

                    b.HasIndex("ConsumerNodeUid");

                    // Unique only among non-null values. Each garbage-collector resource is
                    // claimed by at most one resource, while any number of resources can have
                    // none.
                    b.HasIndex("GarbageCollectorResourceUid")
                        .IsUnique()
                        .HasFilter("[GarbageCollectorResourceUid] IS NOT NULL");

                    b.HasIndex("ProjectId");

                    b.HasIndex("ProviderNodeUid");

                    b.ToTable("Activities_GraphProjects_Resources");
                });

            // Base of a separate hierarchy stored in Activities_WinForms_Actions. Control, Form,
            // MessageBox and Timeout actions extend it, and LeftClicks and SetText extend the
            // control action in turn.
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

                    // Foreign key to the owning WinFormsScriptActivity, named by convention
                    // because no HasColumnName is given.
                    b.Property<long>("WinFormsScriptActivityId");

                    b.HasKey("Id");

                    // SortKey is unique within one script activity, which gives its actions a
                    // strict order. Saving two actions of the same script with the same SortKey
                    // fails. Swapping two keys as two plain updates collides the same way as
                    // CollectionItem indexes do.
                    b.HasIndex("WinFormsScriptActivityId", "SortKey")
                        .IsUnique();

                    b.ToTable("Activities_WinForms_Actions");

                    b.HasDiscriminator<string>("Discriminator").HasValue("WinFormsAction");
                });

            // A standalone table: nothing in this model references AgentInstance, and it
            // references nothing.
            modelBuilder.Entity("AlraLio.Domain.Agents.Entities.AgentInstance", b =>
                {
                    b.Property<long>("Id");

                    // AgentToHostToken and HostToAgentToken are NOT NULL nvarchar(2048) columns.
                    // An empty string passes the NOT NULL check; null does not.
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

                    // No HasColumnName, so the column is named after the property. At 64
                    // characters it is longer than the text form of any IPv4 or IPv6 address.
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

            // Permission has no relationships in this model.
            modelBuilder.Entity("AlraLio.Domain.Auth.Entities.Permission", b =>
                {
                    b.Property<long>("Id");

                    b.Property<string>("Label")
                        .HasColumnName("Label")
                        .HasMaxLength(128);

                    // Required varchar(64), so names are limited to single-byte code-page
                    // characters.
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

                    // Role keeps its permissions as text in the PermissionsJson column, not
                    // through a foreign key. Nothing in the database ties a Role row to Permission
                    // rows.
                    b.Property<string>("Permissions")
                        .HasColumnName("PermissionsJson");

                    b.HasKey("Id");

                    b.ToTable("Authorization_Roles");

                    // Seeds one Role with an explicit Id of 1. EF Core tracks seed rows by key:
                    // changing a value here makes the next generated migration update that row,
                    // and removing the seed makes it delete the row. Permissions holds the text of
                    // an empty JSON array, not null.
                    b.HasData(
                        new
                        {
                            Id = 1L,
                            DisplayName = "Acesso Root",
                            Permissions = "[]"
                        });
                });

            // Joins users to roles. Deleting either the user or the role removes the join row, as
            // the relationships further down set.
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

                    // Links seeded user 1 to seeded role 1 under its own explicit Id of 1002.
                    // RoleId and UserId must match seeded rows, or the insert violates the foreign
                    // keys declared later.
                    b.HasData(
                        new
                        {
                            Id = 1002L,
                            RoleId = 1L,
                            UserId = 1L
                        });
                });

            // Base of a hierarchy with Oracle and SqlServer kinds. Each row is tied to exactly one
            // DatabaseCredential.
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

                    // The unique index makes the link one-to-one: a DatabaseCredential has at most
                    // one provider row. Deleting the DatabaseCredential cascades to it.
                    b.HasIndex("DatabaseCredentialId")
                        .IsUnique();

                    b.ToTable("Credentials_DatabaseProviderCredentials");

                    b.HasDiscriminator<string>("Discriminator").HasValue("DatabaseProviderCredential");
                });

            // Base for the Database and GitRepository credential kinds, all stored in
            // Credentials_Credentials. Permissions for a credential live in the shared permissions
            // table.
            modelBuilder.Entity("AlraLio.Domain.Credentials.Entities.Credential", b =>
                {
                    b.Property<long>("Id");

                    b.Property<DateTime?>("DeletedAt");

                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(48);

                    // No HasColumnName here, so the column takes the property name. It is required
                    // nvarchar(64).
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

            // An environment may use a DatabaseCredential. That link is Restrict, so a credential
            // referenced by any environment cannot be deleted.
            modelBuilder.Entity("AlraLio.Domain.Environments.Entities.EnvironmentSettings", b =>
                {
                    b.Property<long>("Id");

                    b.Property<string>("Custom")
                        .HasColumnName("CustomJson");

                    // Nullable with a convention name, so an environment may have no database
                    // credential.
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

            // Base of an export hierarchy with Environment and Project kinds. Each kind adds a
            // foreign key to its own source.
            modelBuilder.Entity("AlraLio.Domain.Export.Entities.ExportHistory", b =>
                {
                    b.Property<long>("Id");

                    b.Property<bool>("AlreadyDownloaded")
                        .HasColumnName("AlreadyDownloaded");

                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(48);

                    // Property ExportVersion is stored in the column Version, nvarchar(16).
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

                    // Status is an int column here, while ScheduleRequest stores its Status as a
                    // string.
                    b.Property<int>("Status")
                        .HasColumnName("Status");

                    b.HasKey("Id");

                    b.ToTable("Exports_ExportHistories");

                    b.HasDiscriminator<string>("Discriminator").HasValue("ExportHistory");
                });

            // Base of the permission hierarchy. Each derived kind adds one foreign key column to
            // the entity it governs, and all kinds share Identity_UserGroupPermissions and this
            // base's link to UserGroup.
            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions", b =>
                {
                    b.Property<long>("Id");

                    // CanDelete, CanManagePermissions and CanModify are bit columns that every
                    // permission kind has.
                    b.Property<bool>("CanDelete")
                        .HasColumnName("CanDelete");

                    b.Property<bool>("CanManagePermissions")
                        .HasColumnName("CanManagePermissions");

                    b.Property<bool>("CanModify")
                        .HasColumnName("CanModify");

                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(48);

                    b.Property<long>("UserGroupId")
                        .HasColumnName("UserGroupId");

                    b.HasKey("Id");

                    b.HasIndex("UserGroupId");

                    b.ToTable("Identity_UserGroupPermissions");

                    // Base value. The derived kinds use Activity, Credential, Environment,
                    // PlaybackLog and the other values below, except ReportLog's kind, which uses
                    // its full type name.
                    b.HasDiscriminator<string>("Discriminator").HasValue("EntityUserGroupPermissions");
                });

            // Users are referenced by UserRole, UserGroupMember, ActivityHistory,
            // ExecutionRequest, ScheduleRequest and ScheduleUserNotification.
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

                    // HasAlternateKey on Email adds a unique constraint, so no two users can share
                    // an Email. Email can also be the target of a foreign key.
                    b.HasAlternateKey("Email");

                    b.ToTable("Identity_Users");

                    // Seeds the first user with Id 1. The seeded UserRole and UserGroupMember rows
                    // both point at this Id, so removing this seed while keeping those rows breaks
                    // their foreign keys.
                    b.HasData(
                        new
                        {
                            Id = 1L,
                            DisplayName = "Root (Administrador geral)",
                            Email = "admin@admin.com"
                        });
                });

            // Groups form a tree through three self-references: Parent, RootBranch and Root. All
            // three are Restrict; SQL Server refuses cascade paths that loop back into the same
            // table.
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

                    // Required binary data of at most 128 bytes, stored as varbinary(128).
                    b.Property<byte[]>("Hid")
                        .IsRequired()
                        .HasColumnName("Hid")
                        .HasMaxLength(128);

                    // Property MailsAddresses maps to the column MailAddressesJson, varchar(2048).
                    // The property and column names differ.
                    b.Property<string>("MailsAddresses")
                        .HasColumnName("MailAddressesJson")
                        .HasMaxLength(2048)
                        .IsUnicode(false);

                    // Nullable, so a group at the top of the tree can have no Parent.
                    b.Property<long?>("ParentId")
                        .HasColumnName("ParentId");

                    // Nullable, with a convention column name, unlike ParentId and RootId.
                    b.Property<long?>("RootBranchId");

                    // Not nullable, so every group must name a Root group. The seeded group meets
                    // this by naming itself.
                    b.Property<long>("RootId")
                        .HasColumnName("RootId");

                    b.HasKey("Id");

                    b.HasIndex("DeletedAt");

                    b.HasIndex("ParentId");

                    b.HasIndex("RootBranchId");

                    b.HasIndex("RootId");

                    b.ToTable("Identity_Groups");

                    // The seeded group 1 sets RootId to its own Id and leaves ParentId and
                    // RootBranchId null, so the required Root key is met from the very first row.
                    // Hid is given as an explicit byte array, and MailsAddresses as an empty JSON
                    // array.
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

            // Links a user to a group together with a Roles value. Deleting either the user or the
            // group cascades to the membership row.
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

                    // Each user appears at most once per group. The separate UserId index serves
                    // lookups by user, which the composite index cannot, because it leads with
                    // UserGroupId.
                    b.HasIndex("UserGroupId", "UserId")
                        .IsUnique();

                    b.ToTable("Identity_UserGroupMember");

                    // Puts seeded user 1 into seeded group 1 with Roles 1, under the explicit Id
                    // 1001.
                    b.HasData(
                        new
                        {
                            Id = 1001L,
                            Roles = 1,
                            UserGroupId = 1L,
                            UserId = 1L
                        });
                });

            // Records an external activity id next to the Activity it produced. ExternalActivityId
            // has no foreign key; GeneratedActivityId cascades, so deleting that Activity deletes
            // this row.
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

            // An execution request optionally belongs to a ScheduleRequest and optionally to a
            // User, and PlaybackLog rows can point at it through ExecutionRequestId.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ExecutionRequest", b =>
                {
                    b.Property<long>("Id");

                    // Required varchar with no length, so varchar(max).
                    b.Property<string>("ActivitySerial")
                        .IsRequired()
                        .HasColumnName("ActivitySerial")
                        .IsUnicode(false);

                    // No HasColumnName or length, so it is a nullable nvarchar(max) named after
                    // the property.
                    b.Property<string>("BackgroundJobId");

                    b.Property<string>("Environment")
                        .HasColumnName("EnvironmentJson");

                    b.Property<string>("Parameters")
                        .HasColumnName("ParametersJson");

                    // Nullable. Null means the request has no ScheduleRequest; when one is set,
                    // deleting that ScheduleRequest cascades to this row.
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

            // The entity this migration touches: its ActivitySerializedSnapshot property maps to
            // the column that Up renames. Logs form a tree through Parent and Root, keep their
            // owned Status and Tests in the same row, and belong to an Activity and optionally to
            // an ExecutionRequest.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLog", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityId")
                        .HasColumnName("ActivityId");

                    // Must agree with Up: after Up the column is named ActivitySerializedSnapshot,
                    // and this property reads it. It stays a nullable nvarchar(max), because
                    // sp_rename changes only the name.
                    b.Property<string>("ActivitySerializedSnapshot")
                        .HasColumnName("ActivitySerializedSnapshot");

                    b.Property<string>("Environment")
                        .HasColumnName("EnvironmentJson");

                    b.Property<long?>("ExecutionRequestId")
                        .HasColumnName("ExecutionRequestId");

                    // Required varbinary(128), the same shape as Hid on UserGroup.
                    b.Property<byte[]>("Hid")
                        .IsRequired()
                        .HasColumnName("Hid")
                        .HasMaxLength(128);

                    b.Property<string>("Parameters")
                        .HasColumnName("ParametersJson");

                    // Nullable, so a log can have no Parent, while RootId below is required.
                    b.Property<long?>("ParentId")
                        .HasColumnName("ParentId");

                    // Required nvarchar(max). Owned Tests has its own Result in the column
                    // Tests_Result, so the two never share storage.
                    b.Property<string>("Result")
                        .IsRequired()
                        .HasColumnName("Result");

                    // Required foreign key to another PlaybackLog row that serves as Root; the
                    // Restrict link further down blocks deleting that root while logs point at it.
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

                    // The owned Status and Tests blocks further down name this same table, which
                    // is how their columns end up in Playback_Logs next to these.
                    b.ToTable("Playback_Logs");
                });

            // One log per schedule request, as the unique index below enforces. The log also
            // points at its Schedule, which cascades.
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

                    // Enforces the one-to-one with ScheduleRequest defined further down: a
                    // schedule request gets at most one schedule playback log.
                    b.HasIndex("ScheduleRequestId")
                        .IsUnique();

                    b.ToTable("Playback_ScheduleLogs");
                });

            // A request to run a schedule. Deleting the Schedule or the User cascades to it, and
            // from it to its ExecutionRequests.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ScheduleRequest", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ScheduleId");

                    b.Property<long?>("SchedulePlaybackLogId");

                    // A string of at most 30 characters, unlike the int Status columns of
                    // ExecutionRequest and ReportLog.
                    b.Property<string>("Status")
                        .IsRequired()
                        .HasColumnName("Status")
                        .HasMaxLength(30);

                    // Nullable nvarchar(max) with no Json suffix in its name.
                    b.Property<string>("UnavailableServers")
                        .HasColumnName("UnavailableServers");

                    b.Property<long>("UserId");

                    b.HasKey("Id");

                    b.HasIndex("ScheduleId");

                    b.HasIndex("UserId");

                    b.ToTable("Playback_ScheduleRequests");
                });

            // The ReportLog side of a one-to-one with ReportRequest; the request holds the key. It
            // also owns permission rows of kind ReportLogUserGroupPermissions.
            modelBuilder.Entity("AlraLio.Domain.Reports.Entities.ReportLog", b =>
                {
                    b.Property<long>("Id");

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnName("CreatedAt");

                    b.Property<string>("ErrorMessage")
                        .HasColumnName("ErrorMessage");

                    // FinishedAt is non-nullable, so every log row has to be given a value here.
                    b.Property<DateTime>("FinishedAt");

                    b.Property<long>("ReportRequestId");

                    b.Property<int>("Status")
                        .HasColumnName("Status");

                    b.HasKey("Id");

                    b.ToTable("Reports_ReportsLogs");
                });

            // Base of a hierarchy stored in Reports_ReportsRequests.
            // ReportByVersionAndUserGroupsRequest extends it with two columns.
            modelBuilder.Entity("AlraLio.Domain.Reports.Entities.ReportRequest", b =>
                {
                    b.Property<long>("Id");

                    // Required nvarchar(max) with no length limit.
                    b.Property<string>("AuthToken")
                        .IsRequired();

                    b.Property<DateTime>("CreatedAt");

                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(48);

                    b.Property<DateTime>("FinishedAt");

                    // Plain nullable text. No foreign key ties it to UserGroup rows.
                    b.Property<string>("PermissionedUserGroupsIds");

                    b.Property<long?>("ReportLogId");

                    b.Property<string>("RequestedByUserDisplayName")
                        .IsRequired()
                        .HasMaxLength(256);

                    b.Property<string>("SendTo");

                    b.Property<int>("Status");

                    b.HasKey("Id");

                    // Each ReportLog is linked by at most one request, while requests without a
                    // log are all allowed by the filter.
                    b.HasIndex("ReportLogId")
                        .IsUnique()
                        .HasFilter("[ReportLogId] IS NOT NULL");

                    b.ToTable("Reports_ReportsRequests");

                    b.HasDiscriminator<string>("Discriminator").HasValue("ReportRequest");
                });

            // A Schedule is the principal for its activities, execution environments, notification
            // targets, triggers, permission rows, schedule requests and schedule playback logs,
            // all of which cascade when it is deleted.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.Schedule", b =>
                {
                    b.Property<long>("Id");

                    b.Property<DateTime?>("DeletedAt")
                        .HasColumnName("DeletedAt")
                        .IsUnicode(false);

                    // Description, DisplayName and Version are all varchar, so non-Unicode, with
                    // lengths 512, 128 and 16.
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

                    // ExecutionMode and NotificationCondition are plain ints, with no defaults and
                    // no listed values.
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

            // Orders a schedule's activities by SortKey. There is no unique index here, unlike
            // WinForms actions, so two entries of one schedule may share a SortKey, and their
            // relative order is then not fixed by the database.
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

            // Pairs a schedule with an environment and a server name. The environment link is
            // Restrict, so an environment used by any schedule cannot be deleted.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleExecutionEnvironment", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("EnvironmentId")
                        .HasColumnName("EnvironmentId");

                    b.Property<long>("ScheduleId")
                        .HasColumnName("ScheduleId");

                    // Required varchar(128), the same shape as ServerName on ExecutionRequest.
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

            // Base of the notification hierarchy. MailAddress, UserGroup and User kinds each add
            // one column to Schedules_Notifications.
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

            // Base of the trigger hierarchy: Once and Recurring extend it, ActivePeriod extends
            // Recurring, and Daily and Weekly extend ActivePeriod. All of them live in
            // Schedules_Triggers.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleTrigger", b =>
                {
                    b.Property<long>("Id");

                    // Nullable varchar(max).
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

            // Name is required nvarchar(64) with no unique index, so two servers can share a name.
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

            // Tag names are not unique either. ActivityTag and TemplateTag rows cascade away when
            // their tag is deleted.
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

                    // Required nvarchar(32).
                    b.Property<string>("TypeHash")
                        .IsRequired()
                        .HasColumnName("TypeHash")
                        .HasMaxLength(32);

                    b.HasKey("Id");

                    b.ToTable("Templates_Templates");
                });

            // Has no unique index on the pair, unlike ActivityTag, so the same tag can be attached
            // to one template more than once.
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

            // A test case may belong to one ActivityHeader. That link is Restrict, so a header
            // with a test case cannot be deleted until the test case goes.
            modelBuilder.Entity("AlraLio.Domain.TestCases.Entities.TestCase", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long?>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    // A string of up to 32 characters, not an int code.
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

                    // A header has at most one test case, while any number of test cases can have
                    // no header.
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

                    // Order is a plain int with no unique index per test case, so two steps may
                    // share a value.
                    b.Property<int>("Order")
                        .HasColumnName("Order");

                    b.Property<long>("TestCaseId")
                        .HasColumnName("TestCaseId");

                    b.HasKey("Id");

                    b.HasIndex("TestCaseId");

                    b.ToTable("TestCases_TestCaseSteps");
                });

            // First of the derived types. HasBaseType puts CodeActivity into Activities_Activities
            // under the value CodeActivity. CSharpCodeActivity further down derives from it, so
            // querying CodeActivity also returns C# rows.
            modelBuilder.Entity("AlraLio.Domain.Activities.Code.Entities.CodeActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.HasDiscriminator().HasValue("CodeActivity");
                });

            // Adds columns prefixed Cypress_ to the shared activity table. Its
            // GitRepositoryCredential link, set further down, is Restrict.
            modelBuilder.Entity("AlraLio.Domain.Activities.Cypress.Entities.CypressActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<string>("EnvironmentParams")
                        .HasColumnName("Cypress_EnvironmentParamsJson");

                    // Nullable foreign key with a convention name, indexed below.
                    b.Property<long?>("GitRepositoryCredentialId");

                    b.Property<string>("LocalPath")
                        .HasColumnName("Cypress_LocalPath")
                        .HasMaxLength(1024);

                    // EF Core still creates this column as nullable, because rows of other
                    // activity kinds have no value for it. The required rule therefore lives in
                    // the model, not in the database.
                    b.Property<string>("Parameters")
                        .IsRequired()
                        .HasColumnName("Cypress_ParametersJson");

                    b.Property<string>("RepositorySource")
                        .IsRequired()
                        .HasColumnName("Cypress_RepositorySource")
                        .HasMaxLength(64);

                    b.HasIndex("GitRepositoryCredentialId");

                    // The stored value differs from the type name: rows written with Web.Cypress
                    // are read back as CypressActivity.
                    b.HasDiscriminator().HasValue("Web.Cypress");
                });

            // The fixed activities add no columns. Only the discriminator value sets them apart.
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

            // The requests of this kind live in Activities_Http_HttpRequestMessages, linked
            // further down with cascade.
            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestsActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // With a default of 1 and ValueGeneratedOnAdd, EF Core leaves the column out
                    // of the INSERT when the property holds 0, the CLR default, and the database
                    // fills in 1. For example, saving a new activity with OnRequestFail 0 stores
                    // 1; 0 can be stored only by a later update.
                    b.Property<int>("OnRequestFail")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Http_HttpRequestsActivity_OnRequestFail")
                        .HasDefaultValue(1);

                    b.HasDiscriminator().HasValue("Http.Requests");
                });

            // Directory and file compare are sibling kinds that both store their two paths in
            // IO_Path1 and IO_Path2.
            modelBuilder.Entity("AlraLio.Domain.Activities.IO.Entities.DirectoryCompareActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // Nullable nvarchar(32) for the search pattern.
                    b.Property<string>("FileSearchPattern")
                        .HasColumnName("IO_DirectoryCompare_FileSearchPattern")
                        .HasMaxLength(32);

                    // IO_Path1 is shared with FileCompareActivity's LeftFilePath. The two kinds
                    // never occupy the same row, so the column holds whichever path belongs to the
                    // row's kind. Both map it with the same length, 260.
                    b.Property<string>("LeftDirectoryPath")
                        .IsRequired()
                        .HasColumnName("IO_Path1")
                        .HasMaxLength(260);

                    b.Property<string>("RightDirectoryPath")
                        .IsRequired()
                        .HasColumnName("IO_Path2")
                        .HasMaxLength(260);

                    // The default false matches the CLR default, so leaving the property unset and
                    // setting it to false store the same value.
                    b.Property<bool>("WithSubDirectories")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("IO_DirectoryCompare_WithSubDirectories")
                        .HasDefaultValue(false);

                    b.HasDiscriminator().HasValue("IO.DirectoryCompare");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.IO.Entities.FileCompareActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // Same column as LeftDirectoryPath above. RightFilePath likewise shares
                    // IO_Path2.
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

            // The project that nodes, edges, resources and garbage-collector resources belong to.
            // Deleting it cascades to all four.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<bool>("FinalizeResourcesOnFinish")
                        .HasColumnName("Project_Graph_FinalizeResourcesOnFinish");

                    b.Property<bool>("IgnoreResultOnResourcesFinish")
                        .HasColumnName("Project_Graph_IgnoreResultOnResourcesFinish");

                    b.Property<Guid>("RootNodeUid")
                        .HasColumnName("Project_Graph_RootNodeUid");

                    b.HasDiscriminator().HasValue("Project.Graph");
                });

            // Intermediate base for the Compare, Restore and Script kinds. Its DatabaseCredential
            // link is Restrict.
            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // varchar(2048), so single-byte code-page text only.
                    b.Property<string>("ConnectionString")
                        .HasColumnName("Rdb_ConnectionString")
                        .HasMaxLength(2048)
                        .IsUnicode(false);

                    b.Property<long?>("DatabaseCredentialId");

                    // Property Provider is stored in the column Rdb_DbType.
                    b.Property<int>("Provider")
                        .HasColumnName("Rdb_DbType");

                    b.HasIndex("DatabaseCredentialId");

                    b.HasDiscriminator().HasValue("RdbActivity");
                });

            // Same default-value rule as HttpRequestsActivity, but in its own column. For example,
            // a new row saved with 0 ends up with 1.
            modelBuilder.Entity("AlraLio.Domain.Activities.Soap.Entities.SoapRequestsActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<int>("OnRequestFail")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Soap_SoapRequestsActivity_OnRequestFail")
                        .HasDefaultValue(1);

                    // SOAP requests are kept as text in one column, whereas HTTP requests have
                    // their own table.
                    b.Property<string>("Requests")
                        .HasColumnName("Soap_Requests_RequestsJson");

                    b.HasDiscriminator().HasValue("Soap.Requests");
                });

            // Owns its Actions, which cascade on delete. Its four timer and modifier settings are
            // nullable text columns.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsScriptActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<string>("CpuUsageModifier")
                        .HasColumnName("WinForms_CpuUsageModifierJson");

                    // Property MemoryUsageModifier maps to the column
                    // WinForms_MemoryUsageMidifierJson. Raw SQL must use the column name as
                    // written here.
                    b.Property<string>("MemoryUsageModifier")
                        .HasColumnName("WinForms_MemoryUsageMidifierJson");

                    b.Property<string>("TimeBetweenActionsTimeoutTimer")
                        .HasColumnName("WinForms_ActionsTimeoutTimerJson");

                    b.Property<string>("TimeBetweenWindowsTimeoutTimer")
                        .HasColumnName("WinForms_WindowsTimeoutTimerJson");

                    b.HasDiscriminator().HasValue("Winforms.Script");
                });

            // Adds a Required bit column to Activities_CustomResources.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceDependency", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship");

                    b.Property<bool>("Required")
                        .HasColumnName("Required");

                    b.HasDiscriminator().HasValue("Dependency");
                });

            // Adds a nullable Alias column of 64 characters to Activities_CustomResources.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceProvider", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship");

                    b.Property<string>("Alias")
                        .HasColumnName("Alias")
                        .HasMaxLength(64);

                    b.HasDiscriminator().HasValue("Provider");
                });

            // Itself a base for LeftClicks and SetText, so a query for it returns rows of all
            // three values.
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

                    // The Behavior column is shared by the Form, MessageBox and LeftClicks kinds.
                    // As a byte it is tinyint, 0 to 255.
                    b.Property<byte>("Behavior")
                        .HasColumnName("Behavior");

                    // Required nvarchar(256). Like other derived-type columns it is nullable in
                    // the table.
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

            // The column named Timeout in this table. HttpRequestMessage has its own Timeout in a
            // different table.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsTimeoutAction", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction");

                    b.Property<int>("Timeout")
                        .HasColumnName("Timeout");

                    b.HasDiscriminator().HasValue("Timeout");
                });

            // Adds six columns prefixed Oracle_ to Credentials_DatabaseProviderCredentials.
            modelBuilder.Entity("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.OracleProviderCredential", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseProviderCredential");

                    b.Property<string>("PluggableName")
                        .HasColumnName("Oracle_PluggableName")
                        .HasMaxLength(32);

                    // Both password columns hold at most 30 characters, and the username columns
                    // at most 80.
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

            // Adds the SqlServer_ columns. DatabaseName is optional; Password and Username are
            // required in the model.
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

            // Property Provider is stored in the column Database_DbType. Its provider row is
            // linked through DatabaseProviderCredential's DatabaseCredentialId, not through
            // ProviderCredentialId.
            modelBuilder.Entity("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Credentials.Entities.Credential");

                    b.Property<int>("Provider")
                        .HasColumnName("Database_DbType");

                    b.Property<long>("ProviderCredentialId");

                    b.HasDiscriminator().HasValue("Database");
                });

            // Referenced by CypressActivity with Restrict, so a credential in use by any Cypress
            // activity cannot be deleted.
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

            // Export rows of this kind cascade away with their EnvironmentSettings.
            modelBuilder.Entity("AlraLio.Domain.Export.Environment.Entities.EnvironmentExportHistory", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Export.Entities.ExportHistory");

                    b.Property<long>("EnvironmentSettingsId");

                    b.Property<bool>("MockVariablesValues")
                        .HasColumnName("MockVariablesValues");

                    b.HasIndex("EnvironmentSettingsId");

                    b.HasDiscriminator().HasValue("Environment");
                });

            // Carries four bit flags and a GraphProjectId that cascades from the project.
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

            // Adds CanClone and CanDuplicate on top of the base flags, plus the ActivityHeaderId
            // key.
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

                    // Uses the value Activity, which is also the value of plain activity rows.
                    // That is harmless, because the two hierarchies live in different tables.
                    b.HasDiscriminator().HasValue("Activity");
                });

            // CredentialId is nullable in the shared table, because rows of other kinds leave it
            // empty.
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

            // Links permissions to a PlaybackLog; deleting the log cascades to them.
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

                    // Uses the full type name, unlike its sibling kinds, which use short values.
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

                    // Template permissions name the shared permissions table here. Changing this
                    // mapping moves where those rows are read from.
                    b.ToTable("Identity_UserGroupPermissions");

                    // Template permission rows carry the value Template.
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

            // Extends ReportRequest with UserGroupsIds and Version, both required in the model but
            // nullable in the table.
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

            // MailAddress is nullable nvarchar(max).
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

            // A one-off trigger, whose When is a DateTime.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleOnceTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleTrigger");

                    // Named explicitly, so this DateTime does not meet the TimeSpan properties
                    // named When in the daily and weekly triggers.
                    b.Property<DateTime>("When")
                        .HasColumnName("ScheduleOnceTrigger_When");

                    b.HasDiscriminator().HasValue("ScheduleOnceTrigger");
                });

            // Adds no columns. It only sits between ScheduleTrigger and
            // ScheduleActivePeriodTrigger.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleRecurringTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleTrigger");

                    b.HasDiscriminator().HasValue("ScheduleRecurringTrigger");
                });

            // Two levels below Activity: a C# row is also a CodeActivity and an Activity.
            modelBuilder.Entity("AlraLio.Domain.Activities.CSharpCode.Entities.CSharpCodeActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Code.Entities.CodeActivity");

                    b.Property<string>("Script")
                        .HasColumnName("CSharpCode_ScriptJson");

                    b.HasDiscriminator().HasValue("Code.C#");
                });

            // Adds the Rdb_Compare_ columns. UseContext is a bit column.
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

            // All three text columns are varchar, so single-byte code-page characters only.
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

            // Script is required in the model, but its column is nullable, like every derived-type
            // column.
            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbScriptActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity");

                    b.Property<string>("EnvironmentVariableName")
                        .HasColumnName("Rdb_Script_EnvironmentVariableName")
                        .HasMaxLength(64);

                    // A plain int column with no default.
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

            // Maps Behavior to the same column as the Form and MessageBox kinds.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsLeftClicksAction", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction");

                    b.Property<byte>("Behavior")
                        .HasColumnName("Behavior");

                    b.HasDiscriminator().HasValue("LeftClicks");
                });

            // Text is nullable nvarchar(2048).
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsSetTextAction", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction");

                    b.Property<string>("Text")
                        .HasColumnName("SetText_Text")
                        .HasMaxLength(2048);

                    b.HasDiscriminator().HasValue("SetText");
                });

            // Adds no columns of its own; its ActivePeriod is owned and stored in this table, set
            // further down.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleRecurringTrigger");

                    b.HasDiscriminator().HasValue("ScheduleActivePeriodTrigger");
                });

            // Daily trigger with an Interval and a time of day.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleDailyTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger");

                    b.Property<int>("Interval");

                    // No HasColumnName, so the column takes the property name When. The once and
                    // weekly triggers name theirs explicitly, so none of the three share a column.
                    b.Property<TimeSpan>("When");

                    b.HasDiscriminator().HasValue("ScheduleDailyTrigger");
                });

            // DaysOfWeek is required text in the model. Its When goes to
            // ScheduleWeeklyTrigger_When.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleWeeklyTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger");

                    b.Property<string>("DaysOfWeek")
                        .IsRequired();

                    b.Property<TimeSpan>("When")
                        .HasColumnName("ScheduleWeeklyTrigger_When");

                    b.HasDiscriminator().HasValue("ScheduleWeeklyTrigger");
                });

            // From here on, each block only adds relationships or owned types to entities declared
            // above.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
                {
                    // A required link with Restrict: a header cannot be deleted while any Activity
                    // row references it. Versions is the header's collection of these rows.
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Versions")
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // All three links cascade. Because Activity's own link to the header is Restrict,
            // deleting a header reaches history rows only through the direct header link, so there
            // is a single cascade path.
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

            // Deleting a header removes its ratings.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityRating", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Ratings")
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResource", b =>
                {
                    // No OnDelete is given for this optional link, so EF Core's default for
                    // optional relationships, ClientSetNull, applies. The database does no
                    // cascade, and only resources loaded into the context get their
                    // ActivityHeaderId set to null when the header is deleted; unloaded ones make
                    // the delete fail.
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Resources")
                        .HasForeignKey("ActivityHeaderId");
                });

            // Deleting an Activity removes its relationship rows, and so does deleting the
            // ActivityResource.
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

            // Header deletion and tag deletion both cascade to the link row.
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

            // The member Activity is Restrict, so an Activity used in any collection cannot be
            // deleted. Deleting the collection removes its items.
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

            // Deleting the HttpRequestsActivity removes its messages.
            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Http.Entities.HttpRequestsActivity", "Activity")
                        .WithMany("Requests")
                        .HasForeignKey("ActivityId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // The owned body shares the message's row, a form of table splitting. Its
                    // columns are Body_Content and Body_MediaType in
                    // Activities_Http_HttpRequestMessages.
                    b.OwnsOne("AlraLio.Domain.Activities.Http.ValueObjects.HttpRequestBody", "Body", b1 =>
                        {
                            // Key of the owned body, holding the same value as the owning
                            // message's Id.
                            b1.Property<long>("HttpRequestMessageId");

                            b1.Property<string>("Content")
                                .HasColumnName("Body_Content");

                            b1.Property<string>("MediaType")
                                .HasColumnName("Body_MediaType")
                                .HasMaxLength(64);

                            // The owned type's key is the owner's key, so each message has at most
                            // one body.
                            b1.HasKey("HttpRequestMessageId");

                            b1.ToTable("Activities_Http_HttpRequestMessages");

                            b1.HasOne("AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage")
                                .WithOne("Body")
                                .HasForeignKey("AlraLio.Domain.Activities.Http.ValueObjects.HttpRequestBody", "HttpRequestMessageId")
                                .OnDelete(DeleteBehavior.Cascade);
                        });
                });

            // Deleting the project cascades to its edges, while the node links are Restrict.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectEdge", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "Project")
                        .WithMany("Edges")
                        .HasForeignKey("ProjectId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // The navigation names cross over: an edge's SourceNode lists it under
                    // TargetEdges, and its TargetNode lists it under SourceEdges. Restrict blocks
                    // deleting a node that still has edges.
                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "SourceNode")
                        .WithMany("TargetEdges")
                        .HasForeignKey("SourceNodeUid")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "TargetNode")
                        .WithMany("SourceEdges")
                        .HasForeignKey("TargetNodeUid")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // Deleting the project removes its garbage-collector resources.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectGarbageCollectorResource", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "Project")
                        .WithMany("GarbageCollectorResources")
                        .HasForeignKey("ProjectId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Restrict on Activity, cascade on Project, as described with the node entity above.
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

            // Four links: consumer node, garbage-collector resource and provider node are
            // Restrict, and only the project cascades.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectResource", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "ConsumerNode")
                        .WithMany("ConsumeResources")
                        .HasForeignKey("ConsumerNodeUid")
                        .OnDelete(DeleteBehavior.Restrict);

                    // A one-to-one whose key sits on the resource side. It is Restrict, so a
                    // garbage-collector resource still claimed by a resource cannot be deleted.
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

            // Deleting a script activity removes its actions.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.WinForms.Entities.WinFormsScriptActivity", "WinFormsScriptActivity")
                        .WithMany("Actions")
                        .HasForeignKey("WinFormsScriptActivityId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a role or a user removes the matching UserRole rows.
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

            // The provider row holds the key, and deleting the DatabaseCredential cascades to it.
            modelBuilder.Entity("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseProviderCredential", b =>
                {
                    b.HasOne("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential", "DatabaseCredential")
                        .WithOne("ProviderCredential")
                        .HasForeignKey("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseProviderCredential", "DatabaseCredentialId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Restrict, so a DatabaseCredential used by any environment cannot be deleted.
            modelBuilder.Entity("AlraLio.Domain.Environments.Entities.EnvironmentSettings", b =>
                {
                    b.HasOne("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential", "DatabaseCredential")
                        .WithMany()
                        .HasForeignKey("DatabaseCredentialId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // Shared by every permission kind: deleting a UserGroup removes all its permission
            // rows, whatever their kind.
            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup")
                        .WithMany()
                        .HasForeignKey("UserGroupId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.UserGroup", b =>
                {
                    // A group's Children are the groups naming it as Parent. Deleting a group with
                    // children is blocked by Restrict.
                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "Parent")
                        .WithMany("Children")
                        .HasForeignKey("ParentId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "RootBranch")
                        .WithMany()
                        .HasForeignKey("RootBranchId")
                        .OnDelete(DeleteBehavior.Restrict);

                    // Restrict. Every group references a Root, so a group serving as Root cannot
                    // be deleted while others point at it.
                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "Root")
                        .WithMany()
                        .HasForeignKey("RootId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // Deleting a group or a user removes their membership rows.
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

            // Deleting the generated Activity removes the import record.
            modelBuilder.Entity("AlraLio.Domain.Import.Entities.ImportHistory", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "GeneratedActivity")
                        .WithMany()
                        .HasForeignKey("GeneratedActivityId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a ScheduleRequest cascades to its execution requests.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ExecutionRequest", b =>
                {
                    b.HasOne("AlraLio.Domain.Playback.Entities.ScheduleRequest", "ScheduleRequest")
                        .WithMany("ExecutionRequests")
                        .HasForeignKey("ScheduleRequestId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // Optional link with no OnDelete, so ClientSetNull applies, as for
                    // ActivityResource: the database does not cascade.
                    b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId");
                });

            // Deleting an Activity removes its playback logs. The Parent and Root links are
            // Restrict, so that cascade fails while any log of the Activity still has children or
            // is another log's root.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLog", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                        .WithMany()
                        .HasForeignKey("ActivityId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // Optional link with no OnDelete, so ClientSetNull: the database blocks
                    // deleting an ExecutionRequest while untracked logs point at it.
                    b.HasOne("AlraLio.Domain.Playback.Entities.ExecutionRequest", "ExecutionRequest")
                        .WithMany("PlaybackLogs")
                        .HasForeignKey("ExecutionRequestId");

                    // Restrict on both self-references. SQL Server refuses cascade paths that loop
                    // back into the same table.
                    b.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog", "Parent")
                        .WithMany("Children")
                        .HasForeignKey("ParentId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog", "Root")
                        .WithMany()
                        .HasForeignKey("RootId")
                        .OnDelete(DeleteBehavior.Restrict);

                    // Status shares the log's row, and its columns are prefixed Status_.
                    // CurrentStep and TotalSteps are ints, and Alerts and Stages are text.
                    b.OwnsOne("AlraLio.Domain.Playback.ValueObjects.PlaybackLogStatus", "Status", b1 =>
                        {
                            // Key of the owned Status, equal to the owning log's Id.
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

                            // Names Playback_Logs, so Status is stored in the owner's own row
                            // rather than in a separate table.
                            b1.ToTable("Playback_Logs");

                            b1.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog")
                                .WithOne("Status")
                                .HasForeignKey("AlraLio.Domain.Playback.ValueObjects.PlaybackLogStatus", "PlaybackLogId")
                                .OnDelete(DeleteBehavior.Cascade);
                        });

                    // Tests shares the log's row too, in the Tests_ItemsJson and Tests_Result
                    // columns.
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

            // Deleting a Schedule cascades to its schedule playback logs.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.SchedulePlaybackLog", b =>
                {
                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany()
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // Restrict keeps a single cascade path from Schedule to these logs, since
                    // ScheduleRequest also cascades from Schedule; SQL Server rejects a foreign
                    // key that would add a second path. A ScheduleRequest that has a log cannot be
                    // deleted until the log goes.
                    b.HasOne("AlraLio.Domain.Playback.Entities.ScheduleRequest", "ScheduleRequest")
                        .WithOne("SchedulePlaybackLog")
                        .HasForeignKey("AlraLio.Domain.Playback.Entities.SchedulePlaybackLog", "ScheduleRequestId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // Deleting the Schedule or the User removes the request, which in turn cascades to its
            // ExecutionRequests.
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

            // The request holds the key. Deleting the ReportLog cascades to its request.
            modelBuilder.Entity("AlraLio.Domain.Reports.Entities.ReportRequest", b =>
                {
                    b.HasOne("AlraLio.Domain.Reports.Entities.ReportLog", "ReportLog")
                        .WithOne("ReportRequest")
                        .HasForeignKey("AlraLio.Domain.Reports.Entities.ReportRequest", "ReportLogId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting either the Activity or the Schedule removes the ScheduleActivity row.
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

            // The environment link is Restrict and the schedule link cascades.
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

            // Deleting a schedule removes all its notification targets, of every kind.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleNotification", b =>
                {
                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany("NotificationTargets")
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a schedule removes all its triggers, of every kind, together with the owned
            // ActivePeriod values stored in their rows.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleTrigger", b =>
                {
                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany("Triggers")
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a tag or a template removes the link rows.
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

            // One-to-one with the key on the test case side, Restrict on delete.
            modelBuilder.Entity("AlraLio.Domain.TestCases.Entities.TestCase", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithOne("TestCase")
                        .HasForeignKey("AlraLio.Domain.TestCases.Entities.TestCase", "ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // Deleting a test case removes its steps.
            modelBuilder.Entity("AlraLio.Domain.TestCases.Entities.TestCaseStep", b =>
                {
                    b.HasOne("AlraLio.Domain.TestCases.Entities.TestCase", "TestCase")
                        .WithMany("Steps")
                        .HasForeignKey("TestCaseId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Restrict, so a Git credential used by a Cypress activity cannot be deleted.
            modelBuilder.Entity("AlraLio.Domain.Activities.Cypress.Entities.CypressActivity", b =>
                {
                    b.HasOne("AlraLio.Domain.Credentials.GitRepository.Entities.GitRepositoryCredential", "GitRepositoryCredential")
                        .WithMany()
                        .HasForeignKey("GitRepositoryCredentialId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // The owned filter parameters are stored in the activity row. All five are nullable
            // text columns prefixed Grouping_Filter_.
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

                            // Names the base table, because FilterActivity has no table of its own
                            // in this hierarchy.
                            b1.ToTable("Activities_Activities");

                            b1.HasOne("AlraLio.Domain.Activities.Grouping.Entities.FilterActivity")
                                .WithOne("Parameters")
                                .HasForeignKey("AlraLio.Domain.Activities.Grouping.ValueObjects.FilterParameters", "FilterActivityId")
                                .OnDelete(DeleteBehavior.Cascade);
                        });
                });

            // Restrict on DatabaseCredential, matching EnvironmentSettings.
            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity", b =>
                {
                    b.HasOne("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential", "DatabaseCredential")
                        .WithMany()
                        .HasForeignKey("DatabaseCredentialId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // Deleting the EnvironmentSettings removes its export history rows.
            modelBuilder.Entity("AlraLio.Domain.Export.Environment.Entities.EnvironmentExportHistory", b =>
                {
                    b.HasOne("AlraLio.Domain.Environments.Entities.EnvironmentSettings", "EnvironmentSettings")
                        .WithMany()
                        .HasForeignKey("EnvironmentSettingsId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting the graph project removes its export history rows.
            modelBuilder.Entity("AlraLio.Domain.Export.Project.Entities.ProjectExportHistory", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "GraphProject")
                        .WithMany()
                        .HasForeignKey("GraphProjectId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Every permission kind from here on cascades from its target entity, except the
            // SchedulePlaybackLog kind.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a credential removes its permission rows.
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

            // Restrict: a SchedulePlaybackLog that still has permission rows cannot be deleted
            // until they are removed. A cascade here would add a second path from
            // Schedules_Schedules into Identity_UserGroupPermissions, next to
            // ScheduleUserGroupPermissions, and SQL Server rejects that.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.SchedulePlaybackLogUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Playback.Entities.SchedulePlaybackLog", "SchedulePlaybackLog")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("SchedulePlaybackLogId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // Deleting a ReportLog removes its permission rows.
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

            // Deleting a template removes its permission rows, which live in the shared table
            // named earlier.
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

            // Deleting a user group removes notifications that target it.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserGroupNotification", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup")
                        .WithMany()
                        .HasForeignKey("UserGroupId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a user removes notifications that target that user.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserNotification", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // ActivePeriod is stored in the trigger's own row in Schedules_Triggers. With no
            // HasColumnName, its columns follow EF Core's owned-type naming, ActivePeriod_StartAt
            // and ActivePeriod_EndAt.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger", b =>
                {
                    b.OwnsOne("AlraLio.Domain.Schedules.ValueObjects.ScheduleActivePeriod", "ActivePeriod", b1 =>
                        {
                            b1.Property<long>("ScheduleActivePeriodTriggerId");

                            // EndAt is nullable, so a period can be left open-ended, while StartAt
                            // is always set.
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
}
