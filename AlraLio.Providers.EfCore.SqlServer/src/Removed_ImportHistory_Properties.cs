/*
 * Drops four timing, message and status columns from the import history table. It also records,
 * for SQL Server, the full Entity Framework Core model that results. Up removes ImportFinishedAt,
 * ImportStartedAt, Message and Status from Import_ImportHistories. Down adds them back with fixed
 * defaults, but the values Up discarded are lost. BuildTargetModel rebuilds the model by type-name
 * strings in two passes: first each entity's properties, keys, indexes, tables and discriminators,
 * then relationships and owned types for the same names, which EF merges into one entity each. The
 * migrations runner calls Up or Down as one step in its ordered sequence.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using AlraLio.Providers.EfCore.SqlServer.Context;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    /// <summary>
    /// The DbContext attribute binds this migration to SqlServerAlraLioDbContext, so the migrations
    /// tooling only applies it for that context. The Migration attribute's id sets its place in the
    /// sequence, because migrations are applied in ascending order of that id. The same id is what
    /// the migrations history table records once the step has run. Renaming it would move the step
    /// relative to its neighbours and make an already migrated database treat it as new.
    /// </summary>
    [DbContext(typeof(SqlServerAlraLioDbContext))]
    [Migration("20250926192849_Removed_ImportHistory_Properties")]
    public class Removed_ImportHistory_Properties : Migration
    {
        /// <summary>
        /// Each DropColumn call becomes its own ALTER TABLE statement against
        /// Import_ImportHistories. None of the four depends on another, so their order is free.
        /// After Up, a row keeps only Id, ExternalActivityId and GeneratedActivityId, as the
        /// ImportHistory entry in the target model shows. The dropped values are not copied
        /// anywhere first, so running Up destroys that data on every existing row.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Removes the finish timestamp. Down brings it back as a non-nullable DateTime, so the
            // column never returns as NULL.
            migrationBuilder.DropColumn(
                name: "ImportFinishedAt",
                table: "Import_ImportHistories");

            // Removes the start timestamp, the counterpart of ImportFinishedAt. Down restores it
            // with the same year-one default.
            migrationBuilder.DropColumn(
                name: "ImportStartedAt",
                table: "Import_ImportHistories");

            // Removes the free-text message. Down recreates it as varchar(500), so the restored
            // column cannot hold Unicode-only characters, even if the dropped one could.
            migrationBuilder.DropColumn(
                name: "Message",
                table: "Import_ImportHistories");

            // Removes the integer status. Down restores it with default 0, and there is no way to
            // recover what each row held.
            migrationBuilder.DropColumn(
                name: "Status",
                table: "Import_ImportHistories");
        }

        /// <summary>
        /// Restores the four columns in the shape they had before Up, so the schema matches the
        /// previous migration's model after a rollback. Only the structure comes back: every
        /// existing row receives the default given here, because the old values were dropped with
        /// the columns. Columns are added in the same order Up dropped them. Their position in the
        /// table does not matter to EF, which addresses columns by name.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so SQL Server needs a value for rows that already exist.
            // The default DateTime(1, 1, 1, 0, 0, 0, 0, Unspecified) equals DateTime.MinValue.
            // After a rollback, every old row shows year 1 as its finish time instead of a real
            // moment.
            migrationBuilder.AddColumn<DateTime>(
                name: "ImportFinishedAt",
                table: "Import_ImportHistories",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            // Same treatment as ImportFinishedAt. Every existing row comes back with
            // DateTime.MinValue as its start time, and the Unspecified kind carries no time-zone
            // meaning.
            migrationBuilder.AddColumn<DateTime>(
                name: "ImportStartedAt",
                table: "Import_ImportHistories",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            // unicode: false with maxLength 500 yields varchar(500) on SQL Server. Since it is
            // nullable, existing rows simply get NULL and no default value is needed.
            migrationBuilder.AddColumn<string>(
                name: "Message",
                table: "Import_ImportHistories",
                unicode: false,
                maxLength: 500,
                nullable: true);

            // Status returns as a non-null int with default 0. Each restored row therefore reads 0
            // after rollback, whatever status it had before Up ran.
            migrationBuilder.AddColumn<int>(
                name: "Status",
                table: "Import_ImportHistories",
                nullable: false,
                defaultValue: 0);
        }

        /// <summary>
        /// Describes the model as it stands once Up has run. EF Core uses this as the migration's
        /// target model when it needs model details for the operations, such as column types or
        /// seed rows. Entities are named by full type-name strings rather than CLR types, so this
        /// description stays valid even if domain classes are later moved or renamed. Calls that
        /// repeat a name, such as Activity near the top and again in the relationship section,
        /// configure the same entity.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // These are model-wide settings. Relational:MaxIdentifierLength 128 caps generated
            // names, such as index and foreign-key names, at SQL Server's 128-character limit by
            // shortening longer ones. The IdentityColumn strategy makes integer keys that have no
            // other configuration into IDENTITY columns. So a new Activity with Id 0 gets its Id
            // from the database on insert.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.4-servicing-10062")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // Base of a table-per-hierarchy mapping in Activities_Activities. Every entity
            // declared later with HasBaseType pointing at Activity, directly or through
            // RdbActivity or CodeActivity, stores its own columns in this table. The Discriminator
            // column names the concrete type of each row. Subtype-only columns become nullable in
            // the database, because rows of other types leave them empty.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
                {
                    b.Property<long>("Id");

                    // A version row must belong to a header. The relationship section ties this
                    // key to ActivityHeader.Versions with Restrict, so a header cannot be deleted
                    // while versions point to it.
                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    // CustomParameters is stored in a column named CustomParametersJson. With no
                    // length given it maps to nvarchar(max). The database treats the content as
                    // plain text.
                    b.Property<string>("CustomParameters")
                        .HasColumnName("CustomParametersJson");

                    b.Property<DateTime?>("DeletedAt");

                    // Required and capped at 4096 characters, so the column is nvarchar(4096). An
                    // empty string still satisfies IsRequired, because only NULL is rejected.
                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnName("Description")
                        .HasMaxLength(4096);

                    // Required and at most 48 characters, so every discriminator value of the
                    // activity hierarchy must fit. The longest one used below,
                    // FixedActivity.DatabaseScriptUpdateApplier, is 13 + 1 + 27 = 41 characters. A
                    // new subtype whose value exceeds 48 characters would be cut off or rejected
                    // on insert.
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(48);

                    // IsUnicode(false) makes this varchar(16). Together with ActivityHeaderId and
                    // DeletedAt it forms the composite unique index below.
                    b.Property<string>("Version")
                        .IsRequired()
                        .HasColumnName("Version")
                        .HasMaxLength(16)
                        .IsUnicode(false);

                    b.HasKey("Id");

                    // A standalone index on DeletedAt. It helps any query that filters activities
                    // of all types on this column alone.
                    b.HasIndex("DeletedAt");

                    // The index is unique over the triple. Its filter [DeletedAt] IS NOT NULL
                    // limits it to rows whose DeletedAt has a value. Example: two rows for header
                    // 5, version 1.0 and the same non-null DeletedAt are rejected. Two rows for
                    // header 5, version 1.0 with DeletedAt NULL fall outside the index, so this
                    // index does not refuse them.
                    b.HasIndex("ActivityHeaderId", "Version", "DeletedAt")
                        .IsUnique()
                        .HasFilter("[DeletedAt] IS NOT NULL");

                    b.ToTable("Activities_Activities");

                    // Rows of the base type carry the value Activity. When loading, EF reads the
                    // column to decide which CLR type to build. A query for a subtype is filtered
                    // to that subtype's value plus the values of its own subtypes.
                    b.HasDiscriminator<string>("Discriminator").HasValue("Activity");
                });

            // The header that groups activity versions. Activity rows point to it through
            // ActivityHeaderId. The relationship section also hangs ratings, tags, resources,
            // history, user-group permissions and at most one TestCase off it.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityHeader", b =>
                {
                    b.Property<long>("Id");

                    b.Property<DateTime?>("DeletedAt");

                    // Required nvarchar(512). The header has no uniqueness rule on its display
                    // name, so two headers may share one.
                    b.Property<string>("DisplayName")
                        .IsRequired()
                        .HasColumnName("DisplayName")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    // The header uses the same nullable DeletedAt pattern as Activity, indexed on
                    // its own, but with no composite unique index.
                    b.HasIndex("DeletedAt");

                    b.ToTable("Activities_Headers");
                });

            // A change log per header. It is optionally tied to one concrete Activity version,
            // since ActivityId is nullable, and always tied to an author User. Type is a single
            // byte, so at most 256 distinct values fit. Detail is unbounded nvarchar(max). Each of
            // the three foreign keys gets its own index.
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

                    b.Property<byte>("Type")
                        .HasColumnName("Type");

                    b.HasKey("Id");

                    b.HasIndex("ActivityHeaderId");

                    b.HasIndex("ActivityId");

                    b.HasIndex("AuthorId");

                    b.ToTable("Activities_History");
                });

            // RatingValue is a short, stored as smallint. The model sets no range on it, so the
            // database accepts any value from -32768 to 32767.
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

            // ActivityHeaderId is nullable, so a resource can exist without belonging to a header.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResource", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long?>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    // Explicitly Unicode, so the column is nvarchar(2048). By contrast, Name below
                    // is varchar because of IsUnicode(false).
                    b.Property<string>("Description")
                        .HasColumnName("Description")
                        .HasMaxLength(2048)
                        .IsUnicode(true);

                    b.Property<string>("DisplayName")
                        .IsRequired()
                        .HasColumnName("DisplayName")
                        .HasMaxLength(128)
                        .IsUnicode(true);

                    // Members is stored in MembersJson as unbounded text.
                    b.Property<string>("Members")
                        .HasColumnName("MembersJson");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("Name")
                        .HasMaxLength(128)
                        .IsUnicode(false);

                    b.HasKey("Id");

                    b.HasIndex("ActivityHeaderId");

                    // Names must be unique within one header. For example, a second resource named
                    // db under header 7 is rejected. The filter keeps rows with a NULL
                    // ActivityHeaderId out of the index, so resources without a header may share
                    // any name.
                    b.HasIndex("Name", "ActivityHeaderId")
                        .IsUnique()
                        .HasFilter("[ActivityHeaderId] IS NOT NULL");

                    b.ToTable("Activities_Resources");
                });

            // A table-per-hierarchy join in Activities_CustomResources between an Activity and an
            // ActivityResource. Its subtypes, Dependency and Provider, add a Required flag and an
            // Alias. Meta holds free text in MetaJson.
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

            // A join between ActivityHeader and Tag. Both foreign keys cascade, so deleting either
            // side removes the link.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityTag", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    b.Property<long>("TagId")
                        .HasColumnName("TagId");

                    b.HasKey("Id");

                    b.HasIndex("TagId");

                    // The unique pair stops a tag from being attached to the same header twice. EF
                    // creates no separate index on ActivityHeaderId because this index already
                    // starts with that column, while TagId needs its own index above.
                    b.HasIndex("ActivityHeaderId", "TagId")
                        .IsUnique();

                    b.ToTable("Activities_Tags");
                });

            // The ordered membership of an Activity inside a CollectionActivity. Index is the
            // item's position in the collection.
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

                    // Each position in a collection holds one item. For example, adding a second
                    // item at Index 2 of collection 10 fails. Any reordering must avoid two rows
                    // of the same collection having the same Index when either row is written.
                    b.HasIndex("CollectionId", "Index")
                        .IsUnique();

                    b.ToTable("Activities_Grouping_CollectionItems");
                });

            // One request belonging to an HttpRequestsActivity. Authorization, Cookies, Headers
            // and Query are each stored as unbounded text in a column with a Json suffix. The
            // request body is an owned type configured in the relationship section, and it shares
            // this table.
            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityId")
                        .HasColumnName("ActivityId");

                    // Alias has no HasColumnName, so its column is simply Alias: a nullable
                    // nvarchar(64).
                    b.Property<string>("Alias")
                        .HasMaxLength(64);

                    b.Property<string>("Authorization")
                        .HasColumnName("AuthorizationJson");

                    b.Property<string>("Cookies")
                        .HasColumnName("CookiesJson");

                    b.Property<string>("Description")
                        .HasColumnName("Description")
                        .HasMaxLength(1024);

                    // A nullable int. NULL means no expected status code is stored, which is
                    // different from storing a code.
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

                    // Url is required and capped at 1024 characters, so a longer URL cannot be
                    // saved.
                    b.Property<string>("Url")
                        .IsRequired()
                        .HasColumnName("Url")
                        .HasMaxLength(1024);

                    b.HasKey("Id");

                    b.HasIndex("ActivityId");

                    b.ToTable("Activities_Http_HttpRequestMessages");
                });

            // Edges of a graph project. The primary key is the Guid Uid, while Id is declared as
            // an alternate key, so Id must also be unique and non-null. ValueGeneratedOnAdd on the
            // Guid key makes EF Core create a new Guid on the client when an edge is added with an
            // empty Uid.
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

                    // The property InterruptionCode maps to the column InteruptionCodeJson,
                    // spelled as written here. Raw SQL must use that exact column name.
                    b.Property<string>("InterruptionCode")
                        .HasColumnName("InteruptionCodeJson");

                    b.Property<long>("ProjectId");

                    // SourceNodeUid and TargetNodeUid reference GraphProjectNode.Uid, the Guid
                    // primary key, not the long Id.
                    b.Property<Guid>("SourceNodeUid")
                        .HasColumnName("SourceNodeUid");

                    b.Property<Guid>("TargetNodeUid")
                        .HasColumnName("TargetNodeUid");

                    b.HasKey("Uid");

                    // An alternate key gets its own unique constraint, so no two edges may share
                    // an Id even though Uid is the primary key.
                    b.HasAlternateKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("SourceNodeUid");

                    b.HasIndex("TargetNodeUid");

                    b.ToTable("Activities_GraphProjects_Edges");
                });

            // A per-project record pairing a resource with the CanDispose and IgnoreResult flags.
            // The one-to-one link to a GraphProjectResource is held on the resource side, in
            // GarbageCollectorResourceUid. ProjectResourceUid is not bound to any relationship in
            // this model.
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

            // A node in a graph project. It references the Activity it runs, with Restrict, and
            // belongs to a GraphProjectActivity through ProjectId. ActivityParametersJson and
            // UiParametersJson are stored as unbounded text.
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

                    // Gives the column a database default of false. An insert that leaves the
                    // column out gets false from SQL Server.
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

            // A resource passed between two nodes of a project: ProviderNodeUid supplies it and
            // ConsumerNodeUid uses it. GarbageCollectorResourceUid is an optional Guid link to a
            // garbage-collector record.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectResource", b =>
                {
                    b.Property<Guid>("Uid")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Uid");

                    b.Property<Guid>("ConsumerNodeUid")
                        .HasColumnName("ConsumerNodeUid");

                    b.Property<Guid?>("GarbageCollectorResourceUid");

                    b.Property<long>("Id");

                    b.Property<long>("ProjectId");

                    b.Property<Guid>("ProviderNodeUid")
                        .HasColumnName("ProviderNodeUid");

                    b.HasKey("Uid");

                    b.HasAlternateKey("Id");

                    b.HasIndex("ConsumerNodeUid");

                    // The unique filtered index makes the resource-to-GC-record link one-to-one. A
                    // GC record can be referenced by at most one resource, while any number of
                    // resources may have no GC record (NULL).
                    b.HasIndex("GarbageCollectorResourceUid")
                        .IsUnique()
                        .HasFilter("[GarbageCollectorResourceUid] IS NOT NULL");

                    b.HasIndex("ProjectId");

                    b.HasIndex("ProviderNodeUid");

                    b.ToTable("Activities_GraphProjects_Resources");
                });

            // Base of a table-per-hierarchy mapping in Activities_WinForms_Actions. The subtypes
            // Control, Form, MessageBox and Timeout derive from it, and LeftClicks and SetText
            // derive from Control. Each action belongs to one WinFormsScriptActivity and carries a
            // SortKey.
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

                    b.Property<long>("WinFormsScriptActivityId");

                    b.HasKey("Id");

                    // SortKey is unique within a script. For example, script 4 cannot have two
                    // actions with SortKey 3, so inserting or reordering actions must keep keys
                    // distinct at every write.
                    b.HasIndex("WinFormsScriptActivityId", "SortKey")
                        .IsUnique();

                    b.ToTable("Activities_WinForms_Actions");

                    b.HasDiscriminator<string>("Discriminator").HasValue("WinFormsAction");
                });

            // An agent instance record with two required tokens of up to 2048 characters each, a
            // required IpAddress of up to 64 characters, and ServerName and Version. The key is
            // the only index on this table.
            modelBuilder.Entity("AlraLio.Domain.Agents.Entities.AgentInstance", b =>
                {
                    b.Property<long>("Id");

                    b.Property<string>("AgentToHostToken")
                        .IsRequired()
                        .HasColumnName("AgentToHostToken")
                        .HasMaxLength(2048);

                    // EndpointsJson is nullable text. The required strings around it reject NULL
                    // but accept an empty string.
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

            // A named permission. Name is required varchar(64). Label is optional nvarchar(128).
            // No index or uniqueness rule is placed on Name.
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

                    // Permissions is stored in PermissionsJson as text. The seed row below puts a
                    // JSON empty array there.
                    b.Property<string>("Permissions")
                        .HasColumnName("PermissionsJson");

                    b.HasKey("Id");

                    b.ToTable("Authorization_Roles");

                    // Seeds role Id 1 with a display name and an empty JSON array of permissions.
                    // HasData needs the key value written out even for identity keys. Migrations
                    // later insert, update or delete this row whenever these seeded values change
                    // between models.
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

                    // RoleId and UserId each get their own index below. No unique index on the
                    // pair exists, so the database does not stop the same user being given the
                    // same role twice.
                    b.Property<long>("RoleId")
                        .HasColumnName("RoleId");

                    b.Property<long>("UserId")
                        .HasColumnName("UserId");

                    b.HasKey("Id");

                    b.HasIndex("RoleId");

                    b.HasIndex("UserId");

                    b.ToTable("Authorization_UserRoles");

                    // Seed row 1002 links User 1 to Role 1. Both rows are seeded elsewhere in this
                    // model, so EF orders its inserts so that the principal rows exist first.
                    b.HasData(
                        new
                        {
                            Id = 1002L,
                            RoleId = 1L,
                            UserId = 1L
                        });
                });

            // Base of a table-per-hierarchy mapping in Credentials_DatabaseProviderCredentials,
            // with the Oracle and SqlServer subtypes further down. Server is a required string of
            // up to 255 characters, shared by both subtypes.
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

                    // The unique index on DatabaseCredentialId enforces the one-to-one link in the
                    // relationship section. Each DatabaseCredential can have at most one provider
                    // row.
                    b.HasIndex("DatabaseCredentialId")
                        .IsUnique();

                    b.ToTable("Credentials_DatabaseProviderCredentials");

                    b.HasDiscriminator<string>("Discriminator").HasValue("DatabaseProviderCredential");
                });

            // Base of a table-per-hierarchy mapping in Credentials_Credentials.
            // DatabaseCredential, with discriminator value Database, is the subtype declared here.
            // DisplayName is required, up to 64 characters.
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

                    // Unique over Id and DeletedAt, checked only for rows whose DeletedAt is set,
                    // because of the filter.
                    b.HasIndex("Id", "DeletedAt")
                        .IsUnique()
                        .HasFilter("[DeletedAt] IS NOT NULL");

                    b.ToTable("Credentials_Credentials");

                    b.HasDiscriminator<string>("Discriminator").HasValue("Credential");
                });

            // An execution environment with a required working directory of up to 512 characters
            // and a CustomJson text column. DatabaseCredentialId is optional. The relationship
            // section sets it to Restrict, so a referenced credential cannot be deleted.
            modelBuilder.Entity("AlraLio.Domain.Environments.Entities.EnvironmentSettings", b =>
                {
                    b.Property<long>("Id");

                    b.Property<string>("Custom")
                        .HasColumnName("CustomJson");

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

            // Base of a table-per-hierarchy mapping in Exports_ExportHistories, with Environment
            // and Project subtypes. The property ExportVersion is stored in a column named
            // Version. ExportedAt is nullable, and Status is a plain int.
            modelBuilder.Entity("AlraLio.Domain.Export.Entities.ExportHistory", b =>
                {
                    b.Property<long>("Id");

                    b.Property<bool>("AlreadyDownloaded")
                        .HasColumnName("AlreadyDownloaded");

                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(48);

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

            // Base of every per-object permission row in Identity_UserGroupPermissions. It holds
            // the CanDelete, CanModify and CanManagePermissions flags for one UserGroup. Each
            // subtype below adds one column pointing at the object it guards, and the
            // Discriminator says which kind of object that is.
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

                    // Cascade-linked to UserGroup in the relationship section: deleting a group
                    // deletes all of its permission rows, whatever their subtype.
                    b.Property<long>("UserGroupId")
                        .HasColumnName("UserGroupId");

                    b.HasKey("Id");

                    b.HasIndex("UserGroupId");

                    b.ToTable("Identity_UserGroupPermissions");

                    b.HasDiscriminator<string>("Discriminator").HasValue("EntityUserGroupPermissions");
                });

            // Users, with Id as the primary key and Email as an alternate key. The display name is
            // required, up to 64 characters.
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

                    // Email is an alternate key, so it must be unique and non-null, and other
                    // tables could use it as a foreign-key target. EF Core refuses to change a key
                    // value on a tracked entity. Changing a user's Email through the context
                    // throws instead of updating the row.
                    b.HasAlternateKey("Email");

                    b.ToTable("Identity_Users");

                    // Seeds user Id 1. The seeded role link (UserRole 1002) and group membership
                    // (UserGroupMember 1001) refer to this row.
                    b.HasData(
                        new
                        {
                            Id = 1L,
                            DisplayName = "Root (Administrador geral)",
                            Email = "admin@admin.com"
                        });
                });

            // User groups form a tree through three self-references: ParentId, RootBranchId and
            // RootId. All three use Restrict, so a group cannot be deleted while another group
            // points to it in any of these roles.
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

                    // Hid is required and mapped to varbinary(128).
                    b.Property<byte[]>("Hid")
                        .IsRequired()
                        .HasColumnName("Hid")
                        .HasMaxLength(128);

                    // The property MailsAddresses maps to the column MailAddressesJson, a
                    // varchar(2048). Non-ASCII characters in addresses are stored under the
                    // column's code page rather than as Unicode.
                    b.Property<string>("MailsAddresses")
                        .HasColumnName("MailAddressesJson")
                        .HasMaxLength(2048)
                        .IsUnicode(false);

                    b.Property<long?>("ParentId")
                        .HasColumnName("ParentId");

                    // RootBranchId has no HasColumnName, so the column takes the property name.
                    // Unlike RootId, it is optional.
                    b.Property<long?>("RootBranchId");

                    // RootId is a non-nullable long, so every group must name a root group, and
                    // the seed row names itself.
                    b.Property<long>("RootId")
                        .HasColumnName("RootId");

                    b.HasKey("Id");

                    b.HasIndex("DeletedAt");

                    b.HasIndex("ParentId");

                    b.HasIndex("RootBranchId");

                    b.HasIndex("RootId");

                    b.ToTable("Identity_Groups");

                    // Seeds group Id 1 with RootId 1, so the seed group is its own root. It has no
                    // ParentId or RootBranchId, an eight-byte Hid and an empty JSON address list.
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

                    // Roles is a plain int. The seed row below stores 1 in it.
                    b.Property<int>("Roles")
                        .HasColumnName("Roles");

                    b.Property<long>("UserGroupId")
                        .HasColumnName("UserGroupId");

                    b.Property<long>("UserId")
                        .HasColumnName("UserId");

                    b.HasKey("Id");

                    b.HasIndex("UserId");

                    // A user can be a member of a given group only once. The pair index also
                    // serves lookups by group, and UserId has its own index.
                    b.HasIndex("UserGroupId", "UserId")
                        .IsUnique();

                    b.ToTable("Identity_UserGroupMember");

                    // Seed row 1001 puts User 1 into group 1 with Roles set to 1. Like the
                    // UserRole seed, it depends on the seeded User and UserGroup rows.
                    b.HasData(
                        new
                        {
                            Id = 1001L,
                            Roles = 1,
                            UserGroupId = 1L,
                            UserId = 1L
                        });
                });

            // After Up, ImportHistory keeps only two ids. No relationship in this model ties
            // ExternalActivityId or GeneratedActivityId to another table, so the database does not
            // check that they point at existing rows.
            modelBuilder.Entity("AlraLio.Domain.Import.Entities.ImportHistory", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ExternalActivityId")
                        .HasColumnName("ExternalActivityId");

                    b.Property<long>("GeneratedActivityId")
                        .HasColumnName("GeneratedActivityId");

                    b.HasKey("Id");

                    b.ToTable("Import_ImportHistories");
                });

            // A request to run an activity. It holds a required varchar(max) ActivitySerial,
            // environment and parameter text, a required varchar(128) ServerName and an int
            // Status. ScheduleRequestId and UserId are both optional. Their relationships are
            // configured in the second pass.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ExecutionRequest", b =>
                {
                    b.Property<long>("Id");

                    b.Property<string>("ActivitySerial")
                        .IsRequired()
                        .HasColumnName("ActivitySerial")
                        .IsUnicode(false);

                    // BackgroundJobId has neither a length nor a column name set, so it is a
                    // nullable nvarchar(max) named after the property.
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

            // Playback logs form a tree: ParentId points to the direct parent and RootId to the
            // top log, both using Restrict. The owned Status and Tests types share this table.
            // Result and ServerName are required strings with no length limit.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLog", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityId")
                        .HasColumnName("ActivityId");

                    b.Property<string>("Environment")
                        .HasColumnName("EnvironmentJson");

                    b.Property<long?>("ExecutionRequestId")
                        .HasColumnName("ExecutionRequestId");

                    // Hid is required varbinary(128), the same shape as UserGroup.Hid.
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

                    // RootId is non-nullable, so every log, including a top-level one, must name a
                    // root log.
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

            // The outcome of one scheduled run. StartedAt and FinishedAt are both non-null, and
            // Result is a required string of up to 30 characters.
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

                    // The unique index on ScheduleRequestId allows at most one schedule playback
                    // log per schedule request. This matches the one-to-one mapping in the
                    // relationship section.
                    b.HasIndex("ScheduleRequestId")
                        .IsUnique();

                    b.ToTable("Playback_ScheduleLogs");
                });

            // A request to run a schedule for a user. Status is stored as a required string of up
            // to 30 characters rather than an int. UnavailableServers is unbounded text.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ScheduleRequest", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ScheduleId");

                    // SchedulePlaybackLogId is a nullable long. The one-to-one link to
                    // SchedulePlaybackLog is configured from the log's side through
                    // ScheduleRequestId.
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

            // A report run record in Reports_ReportsLogs. CreatedAt and FinishedAt are non-null,
            // Status is an int and ErrorMessage is unbounded text.
            modelBuilder.Entity("AlraLio.Domain.Reports.Entities.ReportLog", b =>
                {
                    b.Property<long>("Id");

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnName("CreatedAt");

                    b.Property<string>("ErrorMessage")
                        .HasColumnName("ErrorMessage");

                    // FinishedAt is non-nullable, so a record saved before the run ends still
                    // needs some value here.
                    b.Property<DateTime>("FinishedAt");

                    b.Property<long>("ReportRequestId");

                    b.Property<int>("Status")
                        .HasColumnName("Status");

                    b.HasKey("Id");

                    b.ToTable("Reports_ReportsLogs");
                });

            // Base of a table-per-hierarchy mapping in Reports_ReportsRequests. Its subtype
            // ReportByVersionAndUserGroupsRequest adds Version and UserGroupsIds. AuthToken and
            // RequestedByUserDisplayName are required, while PermissionedUserGroupsIds and SendTo
            // are optional text.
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

                    // At most one request can point to a given ReportLog. Requests with a NULL
                    // ReportLogId are outside the index, so any number of them may exist.
                    b.HasIndex("ReportLogId")
                        .IsUnique()
                        .HasFilter("[ReportLogId] IS NOT NULL");

                    b.ToTable("Reports_ReportsRequests");

                    b.HasDiscriminator<string>("Discriminator").HasValue("ReportRequest");
                });

            // A schedule. Its text columns are non-Unicode varchar: DisplayName up to 128
            // characters, Description up to 512 and Version up to 16. ExecutionMode and
            // NotificationCondition are ints, and IsEnabled is a bit.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.Schedule", b =>
                {
                    b.Property<long>("Id");

                    b.Property<DateTime?>("DeletedAt")
                        .IsUnicode(false)
                        .HasColumnName("DeletedAt");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasMaxLength(512)
                        .HasColumnName("Description")
                        .IsUnicode(false);

                    b.Property<string>("DisplayName")
                        .IsRequired()
                        .HasMaxLength(128)
                        .HasColumnName("DisplayName")
                        .IsUnicode(false);

                    b.Property<int>("ExecutionMode")
                        .HasColumnName("ExecutionMode");

                    b.Property<bool>("IsEnabled")
                        .HasColumnName("IsEnabled");

                    b.Property<int>("NotificationCondition")
                        .HasColumnName("NotificationCondition");

                    b.Property<string>("Version")
                        .IsRequired()
                        .HasMaxLength(16)
                        .HasColumnName("Version")
                        .IsUnicode(false);

                    b.HasKey("Id");

                    // DeletedAt is indexed on its own, as in Activity and ActivityHeader, but has
                    // no composite unique index here.
                    b.HasIndex("DeletedAt");

                    b.ToTable("Schedules_Schedules");
                });

            // An ordered list of activities in a schedule. SortKey has no unique index, so two
            // entries of the same schedule can share a value.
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

            // Says which EnvironmentSettings a schedule runs with on which server. ServerName is
            // required varchar(128). The environment link uses Restrict, so an environment in use
            // cannot be deleted.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleExecutionEnvironment", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("EnvironmentId")
                        .HasColumnName("EnvironmentId");

                    b.Property<long>("ScheduleId")
                        .HasColumnName("ScheduleId");

                    b.Property<string>("ServerName")
                        .IsRequired()
                        .HasMaxLength(128)
                        .HasColumnName("ServerName")
                        .IsUnicode(false);

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.HasIndex("ScheduleId");

                    b.ToTable("Schedules_Execution_Environments");
                });

            // Base of a table-per-hierarchy mapping in Schedules_Notifications for the recipients
            // of a schedule. The subtypes MailAddress, UserGroup and User each add one target
            // column.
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

            // Base of a table-per-hierarchy mapping in Schedules_Triggers. The subtypes are Once,
            // Recurring, ActivePeriod, Daily and Weekly. BackgroundJobId is an optional varchar of
            // unbounded length.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleTrigger", b =>
                {
                    b.Property<long>("Id");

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

            // A server with a required Name of up to 64 characters. The database has no uniqueness
            // rule on Name.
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

            // Tags carry only a required Name of up to 64 characters. No unique index exists, so
            // the database accepts two tags with the same name.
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

            // A template with a required TypeHash of up to 32 characters and its payload in
            // DataJson. No index exists on TypeHash.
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

            // A join between Template and Tag. Unlike ActivityTag, it has no unique index on the
            // pair, so the same tag can be linked to a template more than once.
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

            // A test case with required strings: Criticality (up to 32 characters), Description
            // (512), Name (256), and PreConditions and Result (1024 each). ActivityHeaderId is
            // optional.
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

                    // A header can have at most one test case. Test cases with a NULL
                    // ActivityHeaderId are outside the index, so any number may exist unattached.
                    b.HasIndex("ActivityHeaderId")
                        .IsUnique()
                        .HasFilter("[ActivityHeaderId] IS NOT NULL");

                    b.ToTable("TestCases_TestCases");
                });

            // Steps of a test case, ordered by Order. Order has no unique index, so the database
            // does not prevent two steps with the same value.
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

            // Subtype of Activity with no columns of its own. Its rows are marked CodeActivity.
            // CSharpCodeActivity further down derives from it with the value Code.C#, so a query
            // for CodeActivity matches both values.
            modelBuilder.Entity("AlraLio.Domain.Activities.Code.Entities.CodeActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.HasDiscriminator().HasValue("CodeActivity");
                });

            // The four fixed activities add no columns and differ from each other only by
            // discriminator value. For example, CreateRmAlias rows carry
            // FixedActivity.CreateRmAlias, which is 27 characters, within the 48-character limit.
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

            // Has no columns of its own. Its items live in Activities_Grouping_CollectionItems and
            // point back through CollectionId.
            modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.CollectionActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.HasDiscriminator().HasValue("Grouping.Collection");
                });

            // Its filter criteria are an owned FilterParameters value, mapped in the relationship
            // section to Grouping_Filter_ columns of Activities_Activities.
            modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.FilterActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.HasDiscriminator().HasValue("Grouping.Filter");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestsActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // Has a database default of 1, and ValueGeneratedOnAdd means EF omits the
                    // column on insert when the property holds the CLR default. Example: saving a
                    // new activity with OnRequestFail = 0 sends no value, so SQL Server stores 1.
                    // Any other value, such as 2, is written as given.
                    b.Property<int>("OnRequestFail")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Http_HttpRequestsActivity_OnRequestFail")
                        .HasDefaultValue(1);

                    b.HasDiscriminator().HasValue("Http.Requests");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.IO.Entities.DirectoryCompareActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // Optional pattern of up to 32 characters. In the database, NULL and an empty
                    // string are different values.
                    b.Property<string>("FileSearchPattern")
                        .HasColumnName("IO_DirectoryCompare_FileSearchPattern")
                        .HasMaxLength(32);

                    // LeftDirectoryPath and RightDirectoryPath share the columns IO_Path1 and
                    // IO_Path2 with FileCompareActivity's paths, up to 260 characters each. A row
                    // uses them according to its discriminator. Because other activity types leave
                    // them empty, the columns are nullable in the database despite IsRequired.
                    b.Property<string>("LeftDirectoryPath")
                        .IsRequired()
                        .HasColumnName("IO_Path1")
                        .HasMaxLength(260);

                    b.Property<string>("RightDirectoryPath")
                        .IsRequired()
                        .HasColumnName("IO_Path2")
                        .HasMaxLength(260);

                    // The database default false equals the CLR default, so omitting the value on
                    // insert and writing false give the same stored result.
                    b.Property<bool>("WithSubDirectories")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("IO_DirectoryCompare_WithSubDirectories")
                        .HasDefaultValue(false);

                    b.HasDiscriminator().HasValue("IO.DirectoryCompare");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.IO.Entities.FileCompareActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // LeftFilePath and RightFilePath reuse the IO_Path1 and IO_Path2 columns
                    // declared for DirectoryCompareActivity. Both declarations must agree on type
                    // and length, here string and 260.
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

            // The graph project activity owns nodes, edges, resources and garbage-collector
            // records through ProjectId cascades. RootNodeUid is a Guid column with no foreign key
            // in this model, so the database does not check that it names one of the project's
            // nodes.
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

            // Shared base of the Rdb activities. It adds a ConnectionString of up to 2048 varchar
            // characters, an int Provider stored in Rdb_DbType, and an optional
            // DatabaseCredentialId. The Compare, Restore and Script subtypes inherit these
            // columns.
            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<string>("ConnectionString")
                        .HasColumnName("Rdb_ConnectionString")
                        .HasMaxLength(2048)
                        .IsUnicode(false);

                    b.Property<long?>("DatabaseCredentialId");

                    b.Property<int>("Provider")
                        .HasColumnName("Rdb_DbType");

                    // The index supports the Restrict link to DatabaseCredential. A credential
                    // used by any Rdb activity cannot be deleted.
                    b.HasIndex("DatabaseCredentialId");

                    b.HasDiscriminator().HasValue("RdbActivity");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Soap.Entities.SoapRequestsActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // A column separate from the HTTP activity's, with the same default rule: a
                    // value of 0 on insert is omitted and stored as 1.
                    b.Property<int>("OnRequestFail")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Soap_SoapRequestsActivity_OnRequestFail")
                        .HasDefaultValue(1);

                    b.Property<string>("Requests")
                        .HasColumnName("Soap_Requests_RequestsJson");

                    b.HasDiscriminator().HasValue("Soap.Requests");
                });

            // Four timer and usage settings, each stored as unbounded JSON text. The memory
            // setting's column is named WinForms_MemoryUsageMidifierJson exactly as written here.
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

                    // The Required flag lives in the Required column of Activities_CustomResources
                    // and is used only by rows whose discriminator is Dependency.
                    b.Property<bool>("Required")
                        .HasColumnName("Required");

                    b.HasDiscriminator().HasValue("Dependency");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceProvider", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship");

                    // Alias is nvarchar(64) and is used only by rows whose discriminator is
                    // Provider.
                    b.Property<string>("Alias")
                        .HasColumnName("Alias")
                        .HasMaxLength(64);

                    b.HasDiscriminator().HasValue("Provider");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction");

                    // Control is stored in Control_ControlJson. The LeftClicks and SetText actions
                    // inherit it.
                    b.Property<string>("Control")
                        .HasColumnName("Control_ControlJson");

                    b.HasDiscriminator().HasValue("WinFormsControlAction");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsFormAction", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction");

                    // The byte column Behavior is shared by the Form, MessageBox and LeftClicks
                    // actions. Each declaration maps to the same tinyint column, so each must keep
                    // the byte type.
                    b.Property<byte>("Behavior")
                        .HasColumnName("Behavior");

                    // TargetName is required and up to 256 characters, stored in Form_TargetName.
                    // Non-form actions leave the column NULL.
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

                    // Timeout is an int column that only the Timeout action uses.
                    b.Property<int>("Timeout")
                        .HasColumnName("Timeout");

                    b.HasDiscriminator().HasValue("Timeout");
                });

            modelBuilder.Entity("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.OracleProviderCredential", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseProviderCredential");

                    // Oracle credentials store the service name, the pluggable user and the sysdba
                    // user. Passwords are capped at 30 characters and usernames at 80.
                    // PluggableName is the only optional field of the five.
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

            modelBuilder.Entity("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.SqlServerProviderCredential", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseProviderCredential");

                    // SQL Server credentials use three columns of up to 128 characters, with
                    // Username and Password required and DatabaseName optional.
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

            // Subtype of Credential stored in Credentials_Credentials. The int Provider is stored
            // in Database_DbType. ProviderCredentialId is a plain long column, because the
            // one-to-one foreign key is held by DatabaseProviderCredential.DatabaseCredentialId.
            modelBuilder.Entity("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Credentials.Entities.Credential");

                    b.Property<int>("Provider")
                        .HasColumnName("Database_DbType");

                    b.Property<long>("ProviderCredentialId");

                    b.HasDiscriminator().HasValue("Database");
                });

            // Records an export of one EnvironmentSettings. MockVariablesValues stores the chosen
            // option, and the cascade below removes the history when the environment is deleted.
            modelBuilder.Entity("AlraLio.Domain.Export.Environment.Entities.EnvironmentExportHistory", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Export.Entities.ExportHistory");

                    b.Property<long>("EnvironmentSettingsId");

                    b.Property<bool>("MockVariablesValues")
                        .HasColumnName("MockVariablesValues");

                    b.HasIndex("EnvironmentSettingsId");

                    b.HasDiscriminator().HasValue("Environment");
                });

            // Records an export of one graph project, with four masking and test-case flags.
            // GraphProjectId refers to a row in Activities_Activities.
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

            // The discriminator Activity is also the value of the base Activity type, but the two
            // belong to different hierarchies in different tables, so they never collide.
            // ActivityHeaderId here points at the header, not at a single version.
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

            // Its rows carry the value Credential. CredentialId points at the Credential base, so
            // any credential subtype can be guarded.
            modelBuilder.Entity("AlraLio.Domain.Credentials.Entities.CredentialUserGroupPermissions", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b.Property<long>("CredentialId")
                        .HasColumnName("CredentialId");

                    b.HasIndex("CredentialId");

                    b.HasDiscriminator().HasValue("Credential");
                });

            // Stores the column EnvironmentId, which is linked in the relationship section to
            // EnvironmentSettings through the navigation named Environment.
            modelBuilder.Entity("AlraLio.Domain.Environments.Entities.EnvironmentUserGroupPermissions", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b.Property<long>("EnvironmentId")
                        .HasColumnName("EnvironmentId");

                    b.HasIndex("EnvironmentId");

                    b.HasDiscriminator().HasValue("Environment");
                });

            // Permission rows attached to a playback log. They cascade away with the log.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLogUserGroupPermissions", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b.Property<long>("PlaybackLogId")
                        .HasColumnName("PlaybackLogId");

                    b.HasIndex("PlaybackLogId");

                    b.HasDiscriminator().HasValue("PlaybackLog");
                });

            // Permission rows attached to a schedule playback log. Their link is Restrict, unlike
            // most of their siblings.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.SchedulePlaybackLogUserGroupPermissions", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b.Property<long>("SchedulePlaybackLogId")
                        .HasColumnName("SchedulePlaybackLogId");

                    b.HasIndex("SchedulePlaybackLogId");

                    b.HasDiscriminator().HasValue("SchedulePlaybackLog");
                });

            // The discriminator value is the full class name, unlike siblings that use a short
            // form such as Schedule. Rows already stored with this value depend on it staying the
            // same.
            modelBuilder.Entity("AlraLio.Domain.Reports.Entities.ReportLogUserGroupPermissions", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b.Property<long>("ReportLogId")
                        .HasColumnName("ReportLogId");

                    b.HasIndex("ReportLogId");

                    b.HasDiscriminator().HasValue("ReportLogUserGroupPermissions");
                });

            // ScheduleId is stored in the shared permissions table, and rows cascade away when the
            // schedule is deleted.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserGroupPermissions", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b.Property<long>("ScheduleId")
                        .HasColumnName("ScheduleId");

                    b.HasIndex("ScheduleId");

                    b.HasDiscriminator().HasValue("Schedule");
                });

            // ServerId links to Servers_Servers, and rows cascade away when the server is deleted.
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

                    // TemplateId points at the guarded template, and rows cascade away with it.
                    b.Property<long>("TemplateId")
                        .HasColumnName("TemplateId");

                    b.HasIndex("TemplateId");

                    // Like the other permission subtypes, this one is stored in Identity_UserGroupPermissions.
                    b.ToTable("Identity_UserGroupPermissions");

                    b.HasDiscriminator().HasValue("Template");
                });

            // TestCaseId points at the guarded test case, and rows cascade away with it.
            modelBuilder.Entity("AlraLio.Domain.TestCases.Entities.TestCaseUserGroupPermissions", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b.Property<long>("TestCaseId")
                        .HasColumnName("TestCaseId");

                    b.HasIndex("TestCaseId");

                    b.HasDiscriminator().HasValue("TestCase");
                });

            // Adds the required Version and UserGroupsIds. Version has no HasColumnName, so it is
            // stored in a column named Version in Reports_ReportsRequests. Rows of the base type
            // leave it NULL despite IsRequired.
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

            // MailAddress is unbounded text with no format check at the database level.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleMailAddressNotification", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleNotification");

                    b.Property<string>("MailAddress")
                        .HasColumnName("MailAddress");

                    b.HasDiscriminator().HasValue("MailAddress");
                });

            // UserGroupId is indexed, and the cascade below deletes these rows when the group is
            // deleted.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserGroupNotification", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleNotification");

                    b.Property<long>("UserGroupId")
                        .HasColumnName("UserGroupId");

                    b.HasIndex("UserGroupId");

                    b.HasDiscriminator().HasValue("UserGroup");
                });

            // UserId is indexed, and the cascade below deletes these rows when the user is
            // deleted.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserNotification", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleNotification");

                    b.Property<long>("UserId")
                        .HasColumnName("UserId");

                    b.HasIndex("UserId");

                    b.HasDiscriminator().HasValue("User");
                });

            // A one-time trigger with a full DateTime stored in ScheduleOnceTrigger_When, which
            // keeps it apart from the TimeSpan When columns of the daily and weekly triggers.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleOnceTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleTrigger");

                    b.Property<DateTime>("When")
                        .HasColumnName("ScheduleOnceTrigger_When");

                    b.HasDiscriminator().HasValue("ScheduleOnceTrigger");
                });

            // Adds no columns. It exists as a common base for ScheduleActivePeriodTrigger and,
            // through it, the daily and weekly triggers.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleRecurringTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleTrigger");

                    b.HasDiscriminator().HasValue("ScheduleRecurringTrigger");
                });

            // C# code activities keep their script in CSharpCode_ScriptJson. Their discriminator
            // value Code.C# is 7 characters, well within the limit.
            modelBuilder.Entity("AlraLio.Domain.Activities.CSharpCode.Entities.CSharpCodeActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Code.Entities.CodeActivity");

                    b.Property<string>("Script")
                        .HasColumnName("CSharpCode_ScriptJson");

                    b.HasDiscriminator().HasValue("Code.C#");
                });

            // Compare settings use columns prefixed Rdb_Compare_. FieldsToIgnore is JSON text, and
            // Query and MockValue are unbounded.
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

            // Restore settings are non-Unicode varchar: the backup path up to 260 characters, the
            // database name up to 64 and the source PDB name up to 30. UseFixedDatabaseName is a
            // bit column.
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

            // The Script text itself is required, unbounded nvarchar.
            // OnZeroOrLessAffectedRowsBehavior is an int, and the two Use flags are bits.
            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbScriptActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity");

                    b.Property<string>("EnvironmentVariableName")
                        .HasColumnName("Rdb_Script_EnvironmentVariableName")
                        .HasMaxLength(64);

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

            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsLeftClicksAction", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction");

                    // LeftClicks declares the shared Behavior column again at this deeper level.
                    // It still maps to the same tinyint column as the Form and MessageBox actions.
                    b.Property<byte>("Behavior")
                        .HasColumnName("Behavior");

                    b.HasDiscriminator().HasValue("LeftClicks");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsSetTextAction", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction");

                    // The text to set is stored in SetText_Text, up to 2048 characters.
                    b.Property<string>("Text")
                        .HasColumnName("SetText_Text")
                        .HasMaxLength(2048);

                    b.HasDiscriminator().HasValue("SetText");
                });

            // Adds no columns itself. Its owned ActivePeriod is configured in the relationship
            // section and stored in Schedules_Triggers.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleRecurringTrigger");

                    b.HasDiscriminator().HasValue("ScheduleActivePeriodTrigger");
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleDailyTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger");

                    // Interval and When have no column names set, so they are stored as Interval
                    // (int) and When (time). Only daily triggers fill these columns.
                    b.Property<int>("Interval");

                    b.Property<TimeSpan>("When");

                    b.HasDiscriminator().HasValue("ScheduleDailyTrigger");
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleWeeklyTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger");

                    // DaysOfWeek is a required string, stored as nvarchar(max) since no length is
                    // given.
                    b.Property<string>("DaysOfWeek")
                        .IsRequired();

                    // The weekly time of day goes to ScheduleWeeklyTrigger_When, a column separate
                    // from the daily trigger's When, although both are TimeSpan.
                    b.Property<TimeSpan>("When")
                        .HasColumnName("ScheduleWeeklyTrigger_When");

                    b.HasDiscriminator().HasValue("ScheduleWeeklyTrigger");
                });

            // Second pass: relationships. Activity versions reference their header with Restrict,
            // so the database refuses to delete an ActivityHeader while any Activity row still
            // points to it.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Versions")
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // All three links cascade. Deleting a header, one activity version or a user removes
            // every history row tied to it.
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

            // Ratings cascade from their header and are reachable through its Ratings collection.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityRating", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Ratings")
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // No OnDelete is given for this optional link, so EF Core's default applies. The
            // database does nothing on delete, and EF only sets ActivityHeaderId to NULL on
            // resources it is tracking. A header whose resources are not loaded cannot be deleted
            // while they reference it.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResource", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Resources")
                        .HasForeignKey("ActivityHeaderId");
                });

            // A relationship row is removed when either its Activity or its ActivityResource is
            // deleted. The Activity sees these rows through its CustomResources collection.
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

            // Links to both the header and the tag cascade, so deleting a tag detaches it from
            // every header.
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

            // An activity that appears in a collection cannot be deleted, because of Restrict.
            // Deleting the collection itself removes all of its items.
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

            // Requests belong to an HttpRequestsActivity through its Requests collection and are
            // deleted with it.
            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Http.Entities.HttpRequestsActivity", "Activity")
                        .WithMany("Requests")
                        .HasForeignKey("ActivityId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // The body is owned and shares the Activities_Http_HttpRequestMessages table.
                    // Body_Content and Body_MediaType live in the message's own row, and
                    // HttpRequestMessageId is the same column as the message's Id. Loading a
                    // message brings its body with it, without a join.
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

            // Edges cascade from their project, but both node links use Restrict, so a single node
            // cannot be deleted while an edge touches it. A node's TargetEdges collection holds
            // the edges whose SourceNodeUid is that node. Its SourceEdges collection holds the
            // edges whose TargetNodeUid is that node.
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

            // Garbage-collector records are deleted with their project, as are nodes, edges and
            // resources.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectGarbageCollectorResource", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "Project")
                        .WithMany("GarbageCollectorResources")
                        .HasForeignKey("ProjectId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // A node's Activity cannot be deleted while the node exists. Deleting the project
            // deletes the node.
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

            // Provider and consumer node links are Restrict, so a node that provides or consumes a
            // resource stays until the resource is gone. The project link cascades.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectResource", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "ConsumerNode")
                        .WithMany("ConsumeResources")
                        .HasForeignKey("ConsumerNodeUid")
                        .OnDelete(DeleteBehavior.Restrict);

                    // One-to-one from the resource side, held in GarbageCollectorResourceUid.
                    // Restrict means a GC record referenced by a resource cannot be deleted on its
                    // own.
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

            // Actions belong to a WinFormsScriptActivity through its Actions collection and are
            // deleted with it.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.WinForms.Entities.WinFormsScriptActivity", "WinFormsScriptActivity")
                        .WithMany("Actions")
                        .HasForeignKey("WinFormsScriptActivityId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Both links cascade, so deleting a role or a user removes the matching UserRole rows.
            // The user side exposes them as Roles.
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

            // A one-to-one link held by the provider row. Deleting a DatabaseCredential deletes
            // its provider credential, whether Oracle or SqlServer.
            modelBuilder.Entity("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseProviderCredential", b =>
                {
                    b.HasOne("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential", "DatabaseCredential")
                        .WithOne("ProviderCredential")
                        .HasForeignKey("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseProviderCredential", "DatabaseCredentialId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // This link is optional and uses Restrict: a credential in use by any environment
            // cannot be deleted. Environments without a credential have NULL here.
            modelBuilder.Entity("AlraLio.Domain.Environments.Entities.EnvironmentSettings", b =>
                {
                    b.HasOne("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential", "DatabaseCredential")
                        .WithMany()
                        .HasForeignKey("DatabaseCredentialId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // The group link is declared once on the base type, so every permission subtype
            // inherits the cascade from UserGroup.
            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup")
                        .WithMany()
                        .HasForeignKey("UserGroupId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Three self-references, all Restrict. Removing a group requires first clearing or
            // deleting every group that names it as Parent, RootBranch or Root. Parent is the only
            // one exposed back as a collection, Children.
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

            // Membership rows cascade from both sides and appear as Members on the group and
            // UserGroupMembership on the user.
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

            // Deleting a ScheduleRequest deletes its ExecutionRequests, even though the link is
            // optional.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ExecutionRequest", b =>
                {
                    b.HasOne("AlraLio.Domain.Playback.Entities.ScheduleRequest", "ScheduleRequest")
                        .WithMany("ExecutionRequests")
                        .HasForeignKey("ScheduleRequestId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // No OnDelete, so EF Core's default for an optional link applies. The database
                    // refuses to delete a user who still has execution requests, unless EF has
                    // loaded them and set UserId to NULL first.
                    b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId");
                });

            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLog", b =>
                {
                    // Deleting an activity version deletes all of its playback logs. The
                    // PlaybackLogUserGroupPermissions rows of those logs cascade away in turn.
                    b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                        .WithMany()
                        .HasForeignKey("ActivityId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // An optional link with the default delete behaviour. The ExecutionRequest
                    // side sees these logs as PlaybackLogs.
                    b.HasOne("AlraLio.Domain.Playback.Entities.ExecutionRequest", "ExecutionRequest")
                        .WithMany("PlaybackLogs")
                        .HasForeignKey("ExecutionRequestId");

                    // Parent and Root are self-references with Restrict. A log that is the parent
                    // or the root of another log cannot be deleted before its descendants.
                    b.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog", "Parent")
                        .WithMany("Children")
                        .HasForeignKey("ParentId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog", "Root")
                        .WithMany()
                        .HasForeignKey("RootId")
                        .OnDelete(DeleteBehavior.Restrict);

                    // Status is owned and stored in Playback_Logs under Status_-prefixed columns.
                    // CurrentStatus, CurrentStep and TotalSteps are non-null ints, while Alerts
                    // and Stages are JSON text. Its key PlaybackLogId is the log's own Id column.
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

                    // Tests is owned in the same way, as Tests_ItemsJson and Tests_Result in the
                    // log's row. A log therefore carries its test results without a separate
                    // table.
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

            // Deleting a Schedule deletes its playback logs. The link to ScheduleRequest is
            // one-to-one with Restrict, so a request that already has a log cannot be deleted on
            // its own.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.SchedulePlaybackLog", b =>
                {
                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany()
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // Combined with the unique index on ScheduleRequestId, the one-to-one mapping
                    // means at most one log per request, and the request reaches it through
                    // SchedulePlaybackLog.
                    b.HasOne("AlraLio.Domain.Playback.Entities.ScheduleRequest", "ScheduleRequest")
                        .WithOne("SchedulePlaybackLog")
                        .HasForeignKey("AlraLio.Domain.Playback.Entities.SchedulePlaybackLog", "ScheduleRequestId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // Schedule and User are both mapped one-to-one from this side, with cascade. Deleting
            // a schedule or a user deletes the matching requests, and through the ExecutionRequest
            // cascade, their execution requests.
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

            // Deleting a ReportLog deletes the ReportRequest that points at it. The log reaches
            // that request through its ReportRequest navigation.
            modelBuilder.Entity("AlraLio.Domain.Reports.Entities.ReportRequest", b =>
                {
                    b.HasOne("AlraLio.Domain.Reports.Entities.ReportLog", "ReportLog")
                        .WithOne("ReportRequest")
                        .HasForeignKey("AlraLio.Domain.Reports.Entities.ReportRequest", "ReportLogId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Both links cascade: deleting the activity version or the schedule removes the
            // schedule entry.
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

            // An environment referenced by any schedule cannot be deleted, because of Restrict.
            // Deleting the schedule removes its entries.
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

            // Notification targets of every subtype cascade from their schedule through
            // NotificationTargets.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleNotification", b =>
                {
                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany("NotificationTargets")
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Triggers of every subtype cascade from their schedule through Triggers.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleTrigger", b =>
                {
                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany("Triggers")
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Tag and Template links both cascade, so removing either side drops the link rows.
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

            // An optional one-to-one link with Restrict: a header with a test case cannot be
            // deleted until the test case is removed or unlinked.
            modelBuilder.Entity("AlraLio.Domain.TestCases.Entities.TestCase", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithOne("TestCase")
                        .HasForeignKey("AlraLio.Domain.TestCases.Entities.TestCase", "ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // Steps are deleted together with their test case.
            modelBuilder.Entity("AlraLio.Domain.TestCases.Entities.TestCaseStep", b =>
                {
                    b.HasOne("AlraLio.Domain.TestCases.Entities.TestCase", "TestCase")
                        .WithMany("Steps")
                        .HasForeignKey("TestCaseId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // FilterParameters is owned by FilterActivity and stored in five Grouping_Filter_ JSON
            // columns of Activities_Activities. Its key FilterActivityId is the activity's Id, so
            // only filter activity rows fill these columns.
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

            // The link is declared on RdbActivity, so the Compare, Restore and Script subtypes all
            // block deletion of a credential they use.
            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity", b =>
                {
                    b.HasOne("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential", "DatabaseCredential")
                        .WithMany()
                        .HasForeignKey("DatabaseCredentialId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // Export history is deleted together with the environment it exported.
            modelBuilder.Entity("AlraLio.Domain.Export.Environment.Entities.EnvironmentExportHistory", b =>
                {
                    b.HasOne("AlraLio.Domain.Environments.Entities.EnvironmentSettings", "EnvironmentSettings")
                        .WithMany()
                        .HasForeignKey("EnvironmentSettingsId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a graph project activity deletes its export history rows.
            modelBuilder.Entity("AlraLio.Domain.Export.Project.Entities.ProjectExportHistory", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "GraphProject")
                        .WithMany()
                        .HasForeignKey("GraphProjectId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Activity permissions hang off the header, not one version, and cascade with it
            // through UserGroupPermissions.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Credential permissions cascade from the Credential base, so they also go when a
            // DatabaseCredential is deleted.
            modelBuilder.Entity("AlraLio.Domain.Credentials.Entities.CredentialUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Credentials.Entities.Credential", "Credential")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("CredentialId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Environment permissions cascade from EnvironmentSettings.
            modelBuilder.Entity("AlraLio.Domain.Environments.Entities.EnvironmentUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Environments.Entities.EnvironmentSettings", "Environment")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Playback log permissions cascade with their log, including when the log goes as part
            // of an activity version's cascade.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLogUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog", "PlaybackLog")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("PlaybackLogId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Restrict here means a SchedulePlaybackLog with permission rows cannot be deleted,
            // directly or through the cascade from its Schedule, until those rows are removed
            // first.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.SchedulePlaybackLogUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Playback.Entities.SchedulePlaybackLog", "SchedulePlaybackLog")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("SchedulePlaybackLogId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // Report log permissions cascade with their log.
            modelBuilder.Entity("AlraLio.Domain.Reports.Entities.ReportLogUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Reports.Entities.ReportLog", "ReportLog")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("ReportLogId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Schedule permissions cascade with the schedule.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Server permissions cascade with the server.
            modelBuilder.Entity("AlraLio.Domain.Servers.Entities.ServerUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Servers.Entities.Server", "Server")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("ServerId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Template permissions cascade with the template.
            modelBuilder.Entity("AlraLio.Domain.Templates.Entities.TemplateUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Templates.Entities.Template", "Template")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("TemplateId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Test case permissions cascade with the test case.
            modelBuilder.Entity("AlraLio.Domain.TestCases.Entities.TestCaseUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.TestCases.Entities.TestCase", "TestCase")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("TestCaseId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Notifications aimed at a user group disappear when the group is deleted.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserGroupNotification", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup")
                        .WithMany()
                        .HasForeignKey("UserGroupId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Notifications aimed at a user disappear when the user is deleted.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserNotification", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // ActivePeriod is owned by ScheduleActivePeriodTrigger and stored in
            // Schedules_Triggers. With no column names set, EF's convention names its columns
            // after the navigation and property, such as ActivePeriod_StartAt. StartAt is required
            // while EndAt may be NULL, and the daily and weekly triggers inherit the period.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger", b =>
                {
                    b.OwnsOne("AlraLio.Domain.Schedules.ValueObjects.ScheduleActivePeriod", "ActivePeriod", b1 =>
                        {
                            b1.Property<long>("ScheduleActivePeriodTriggerId");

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
