/*
 * Describes to the Entity Framework Core migrations tooling the SQL Server schema for
 * SqlServerAlraLioDbContext as of the last migration: tables, columns, keys, indexes, inheritance,
 * seed rows and relationships. BuildModel names every entity type by string and configures it in
 * three stretches. First come the scalar properties, keys, indexes and table names of each root
 * type. Then come the table-per-hierarchy subtypes, which add columns to their root's table. Last
 * is a second pass over the same types that wires foreign keys, delete behaviour and owned value
 * objects kept in the owner's table. When a migration is added, the tooling diffs the context's
 * current model against this one, so edits here change what later migrations emit.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using AlraLio.Domain.Activities.Code.Entities;
using AlraLio.Domain.Activities.Cypress.Entities;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.FixedActivities.Entities;
using AlraLio.Domain.Activities.Grouping.Entities;
using AlraLio.Domain.Activities.Http.Entities;
using AlraLio.Domain.Activities.IO.Entities;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Domain.Activities.Soap.Entities;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Domain.Agents.Entities;
using AlraLio.Domain.Auth.Entities;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using AlraLio.Domain.Credentials.Entities;
using AlraLio.Domain.Credentials.GitRepository.Entities;
using AlraLio.Domain.Environments.Entities;
using AlraLio.Domain.Export.Entities;
using AlraLio.Domain.Export.Environment.Entities;
using AlraLio.Domain.Export.Project.Entities;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Import.Entities;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Reports.Entities;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Domain.Servers.Entities;
using AlraLio.Domain.Tags.Entities;
using AlraLio.Domain.Templates.Entities;
using AlraLio.Domain.TestCases.Entities;
using AlraLio.Providers.EfCore.SqlServer.Context;

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    /// <summary>
    /// Ties this snapshot to SqlServerAlraLioDbContext. The migrations tooling uses this attribute
    /// to pick the snapshot that belongs to the context it is working on, so the type named here
    /// must be that context.
    /// </summary>
    [DbContext(typeof(SqlServerAlraLioDbContext))]
    internal class SqlServerAlraLioDbContextModelSnapshot : ModelSnapshot
    {
        /// <summary>
        /// Feeds the migrations tooling, which compares the model built here with the context's
        /// current model. Everything is addressed by string type names and generic
        /// Property&lt;T&gt; calls, so the body describes the stored layout rather than the members
        /// of the domain classes.
        /// </summary>
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Model-wide settings. Identifier names are capped at 128 characters, which is SQL
            // Server's limit for object names. Identity columns are the default strategy for
            // integer properties that are generated on add. The product version annotation only
            // records which tooling wrote the snapshot.
            modelBuilder.HasAnnotation("ProductVersion", "2.2.4-servicing-10062")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // Root of the activity hierarchy, one row per activity version. Every kind declared
            // further down with HasBaseType pointing at this type shares Activities_Activities.
            // Discriminator picks the CLR type of each row, and the columns of the other kinds
            // stay NULL in that row.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
                {
                    b.Property<long>("Id");

                    // Points at the ActivityHeader that groups the versions of one activity. The
                    // relationship pass links it with Restrict, so a header cannot be deleted
                    // while any version row still refers to it.
                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    // The property is called CustomParameters but the column is
                    // CustomParametersJson. With no length set, it maps to nvarchar(max), and the
                    // database places no structure on the JSON text.
                    b.Property<string>("CustomParameters")
                        .HasColumnName("CustomParametersJson");

                    // Nullable timestamp. The plain index below serves filters on this column
                    // alone, and the composite unique index further down uses it as its filtered
                    // third column.
                    b.Property<DateTime?>("DeletedAt");

                    // 4096 is above the 4000-character ceiling that SQL Server allows for
                    // nvarchar(n). The SQL Server provider therefore maps this column to
                    // nvarchar(max), and the column itself does not enforce the 4096 cap.
                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnName("Description")
                        .HasMaxLength(4096);

                    // Discriminator for the whole activity hierarchy, capped at 48 characters.
                    // Every HasDiscriminator value below must fit; for example,
                    // "FixedActivity.DatabaseScriptUpdateApplier" is 41. Rows are read back as the
                    // type whose value matches, so renaming a value leaves existing rows behind
                    // unless they are updated too.
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(48);

                    // Non-Unicode and capped at 16, so it maps to varchar(16). A longer version
                    // string fails at insert with a truncation error from the database.
                    b.Property<string>("Version")
                        .IsRequired()
                        .IsUnicode(false)
                        .HasColumnName("Version")
                        .HasMaxLength(16);

                    b.HasKey("Id");

                    // A separate index on DeletedAt alone. The composite index below leads with
                    // ActivityHeaderId, so it cannot serve a query that filters only on DeletedAt.
                    b.HasIndex("DeletedAt");

                    // Uniqueness over the three columns, but the filter admits only rows whose
                    // DeletedAt is set. Two rows for header 5 and version "1.0" with DeletedAt
                    // NULL are not checked by this index. Two rows with those values and the same
                    // non-null timestamp are rejected.
                    b.HasIndex("ActivityHeaderId", "Version", "DeletedAt")
                        .IsUnique()
                        .HasFilter("[DeletedAt] IS NOT NULL");

                    // All activity kinds share this one table. Their own columns mostly carry a
                    // prefix such as Cypress_, Rdb_ or IO_, and where two kinds reuse a column
                    // name they share that column.
                    b.ToTable("Activities_Activities");

                    // Rows whose Discriminator is "Activity" are read back as the base type
                    // itself.
                    b.HasDiscriminator<string>("Discriminator").HasValue("Activity");
                });

            // Parent of activity versions, ratings, tags, resources, permission rows and at most
            // one test case, as the relationship pass shows. It has its own DeletedAt with a plain
            // index. DisplayName carries no unique constraint.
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

            // History entries tied to a header, optionally to one version through the nullable
            // ActivityId, and to the authoring user. The relationship pass makes all three links
            // cascade, so deleting the header, the version or the user removes the matching rows.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityHistory", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    b.Property<long?>("ActivityId")
                        .HasColumnName("ActivityId");

                    b.Property<long>("AuthorId")
                        .HasColumnName("AuthorId");

                    // No length is set, so Detail maps to nvarchar(max) and can hold text of any
                    // size.
                    b.Property<string>("Detail")
                        .HasColumnName("Detail");

                    b.Property<DateTime>("Timestamp")
                        .HasColumnName("Timestamp");

                    // A byte maps to tinyint on SQL Server, so only values 0 to 255 can be stored.
                    b.Property<byte>("Type")
                        .HasColumnName("Type");

                    b.HasKey("Id");

                    b.HasIndex("ActivityHeaderId");

                    b.HasIndex("ActivityId");

                    b.HasIndex("AuthorId");

                    b.ToTable("Activities_History");
                });

            // One rating per row under a header. RatingValue is a short, so smallint, and the
            // schema adds no range check. The header link cascades, so ratings go with their
            // header.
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

            // A named resource that may belong to a header through the nullable ActivityHeaderId.
            // Its relationship sets no OnDelete. As an optional link it takes the default
            // behaviour: the database blocks deleting a referenced header, and EF sets the key to
            // NULL on tracked resources.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResource", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long?>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    // Unicode and capped at 2048, so nvarchar(2048). A NULL value is allowed
                    // because IsRequired is absent.
                    b.Property<string>("Description")
                        .HasColumnName("Description")
                        .HasMaxLength(2048)
                        .IsUnicode(true);

                    b.Property<string>("DisplayName")
                        .IsRequired()
                        .HasColumnName("DisplayName")
                        .HasMaxLength(128)
                        .IsUnicode(true);

                    // Free JSON text in MembersJson, nvarchar(max) because no length is given.
                    b.Property<string>("Members")
                        .HasColumnName("MembersJson");

                    // Non-Unicode varchar(128). The composite unique index below combines it with
                    // ActivityHeaderId.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("Name")
                        .HasMaxLength(128)
                        .IsUnicode(false);

                    b.HasKey("Id");

                    b.HasIndex("ActivityHeaderId");

                    // Resource names are unique per header. Without the filter, SQL Server would
                    // treat NULL as a single value and allow only one header-less row per name.
                    // With the filter, any number of rows with no header may repeat a name.
                    b.HasIndex("Name", "ActivityHeaderId")
                        .IsUnique()
                        .HasFilter("[ActivityHeaderId] IS NOT NULL");

                    b.ToTable("Activities_Resources");
                });

            // Link between an activity version and a resource, stored in
            // Activities_CustomResources as its own small hierarchy. The Dependency subtype adds
            // Required and the Provider subtype adds Alias. Both foreign keys cascade, so the link
            // disappears with either end.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityId");

                    b.Property<long>("ActivityResourceId");

                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(48);

                    // Meta goes to MetaJson as nvarchar(max) text. The database does not check it.
                    b.Property<string>("Meta")
                        .HasColumnName("MetaJson");

                    b.HasKey("Id");

                    b.HasIndex("ActivityId");

                    b.HasIndex("ActivityResourceId");

                    b.ToTable("Activities_CustomResources");

                    b.HasDiscriminator<string>("Discriminator").HasValue("ActivityResourceRelationship");
                });

            // Join row between a header and a tag. The unique pair forbids giving one header the
            // same tag twice. Its leading column, ActivityHeaderId, also covers lookups by header,
            // so only TagId gets an index of its own.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityTag", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    b.Property<long>("TagId")
                        .HasColumnName("TagId");

                    b.HasKey("Id");

                    b.HasIndex("TagId");

                    b.HasIndex("ActivityHeaderId", "TagId")
                        .IsUnique();

                    b.ToTable("Activities_Tags");
                });

            // Places an activity version at a numbered position inside a collection activity.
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

                    // No two items of one collection may share a position. Swapping items 0 and 1
                    // row by row passes through a state where both hold the same Index, and this
                    // index rejects that update.
                    b.HasIndex("CollectionId", "Index")
                        .IsUnique();

                    b.ToTable("Activities_Grouping_CollectionItems");
                });

            // One request inside an HTTP requests activity. Authorization, cookies, headers and
            // query are JSON text in nvarchar(max) columns. The request body is an owned value
            // kept in this same table, configured in the relationship pass.
            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityId")
                        .HasColumnName("ActivityId");

                    // No HasColumnName is given, so the column is named Alias, capped at 64
                    // characters and nullable.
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

                    // Required, so NOT NULL nvarchar(1024). A longer URL fails at insert.
                    b.Property<string>("Url")
                        .IsRequired()
                        .HasColumnName("Url")
                        .HasMaxLength(1024);

                    b.HasKey("Id");

                    b.HasIndex("ActivityId");

                    b.ToTable("Activities_Http_HttpRequestMessages");
                });

            // An edge of a project graph. Its primary key is the Guid Uid, and the long Id is only
            // an alternate key. Both node ends are referenced by Uid, not by Id.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectEdge", b =>
                {
                    // A Guid key generated on add: EF Core supplies a new Guid when the entity is
                    // added with an empty Uid, before anything reaches the database.
                    b.Property<Guid>("Uid")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Uid");

                    b.Property<int>("Condition")
                        .HasColumnName("Condition");

                    b.Property<int?>("Delay")
                        .HasColumnName("Delay");

                    b.Property<long>("Id");

                    // The column name is spelled differently from the property name. Raw SQL and
                    // reports must use the column name given here.
                    b.Property<string>("InterruptionCode")
                        .HasColumnName("InteruptionCodeJson");

                    b.Property<long>("ProjectId");

                    b.Property<Guid>("SourceNodeUid")
                        .HasColumnName("SourceNodeUid");

                    b.Property<Guid>("TargetNodeUid")
                        .HasColumnName("TargetNodeUid");

                    b.HasKey("Uid");

                    // Creates a unique constraint on Id alongside the Uid primary key, so two
                    // edges with the same Id fail at insert. Id must also be non-null.
                    b.HasAlternateKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("SourceNodeUid");

                    b.HasIndex("TargetNodeUid");

                    b.ToTable("Activities_GraphProjects_Edges");
                });

            // One entry per project that a graph resource can point at, one to one, through
            // GraphProjectResource.GarbageCollectorResourceUid. It cascades from the project. The
            // resource's link to it is Restrict, so this entry cannot be deleted on its own while
            // a resource still points at it.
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

                    // A plain Guid column. This snapshot declares no foreign key on it, so the
                    // database does not check that it names an existing row.
                    b.Property<Guid>("ProjectResourceUid")
                        .HasColumnName("ProjectResourceUid");

                    b.HasKey("Uid");

                    b.HasAlternateKey("Id");

                    b.HasIndex("ProjectId");

                    b.ToTable("Activities_GraphProjects_GarbageCollectorResources");
                });

            // A node of a project graph that runs one activity version. ActivityParametersJson and
            // UiParametersJson hold opaque JSON text. The Restrict link to Activity in the
            // relationship pass keeps a version that any node uses from being deleted.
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

                    // Gives the column a database default of false. Inserts that leave the column
                    // out get false.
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

            // Hands a resource from a provider node to a consumer node of the same project. Both
            // node links use Uid with Restrict. The optional GarbageCollectorResourceUid forms a
            // one-to-one link, guarded by the filtered unique index below.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectResource", b =>
                {
                    b.Property<Guid>("Uid")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Uid");

                    b.Property<Guid>("ConsumerNodeUid")
                        .HasColumnName("ConsumerNodeUid");

                    // No HasColumnName is given, so the column takes the property name. Its
                    // relationship is declared with a navigation named GarbageCollectorResource.
                    b.Property<Guid?>("GarbageCollectorResourceUid");

                    b.Property<long>("Id");

                    b.Property<long>("ProjectId");

                    b.Property<Guid>("ProviderNodeUid")
                        .HasColumnName("ProviderNodeUid");

                    b.HasKey("Uid");

                    b.HasAlternateKey("Id");

                    b.HasIndex("ConsumerNodeUid");

                    // Unique only among non-null values, which makes the link one to one. Two
                    // resources cannot point at the same collector entry, while any number of
                    // resources can point at none.
                    b.HasIndex("GarbageCollectorResourceUid")
                        .IsUnique()
                        .HasFilter("[GarbageCollectorResourceUid] IS NOT NULL");

                    b.HasIndex("ProjectId");

                    b.HasIndex("ProviderNodeUid");

                    b.ToTable("Activities_GraphProjects_Resources");
                });

            // Root of the WinForms action hierarchy in Activities_WinForms_Actions. Each action
            // belongs to one WinForms script activity and takes its place in it by SortKey. The
            // subtypes add columns to this table.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction", b =>
                {
                    b.Property<long>("Id");

                    // The action's code goes to CodeJson as nvarchar(max) text.
                    b.Property<string>("Code")
                        .HasColumnName("CodeJson");

                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(48);

                    b.Property<int>("SortKey")
                        .HasColumnName("SortKey");

                    b.Property<long>("WinFormsScriptActivityId");

                    b.HasKey("Id");

                    // Within one script each SortKey appears once, for example actions 0, 1 and 2.
                    // To insert a step between 1 and 2, later rows must be renumbered. A
                    // renumbering that moves rows one at a time must not pass through a duplicate,
                    // or this index rejects it.
                    b.HasIndex("WinFormsScriptActivityId", "SortKey")
                        .IsUnique();

                    b.ToTable("Activities_WinForms_Actions");

                    b.HasDiscriminator<string>("Discriminator").HasValue("WinFormsAction");
                });

            // An agent record with two required tokens of up to 2048 characters and its endpoints
            // as JSON text. No other entity in this snapshot has a foreign key to this table, and
            // it has no index besides its key.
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

                    // No HasColumnName is given, so the column is IpAddress, NOT NULL
                    // nvarchar(64).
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

            // A permission catalog row. Name is required non-Unicode varchar(64) but has no unique
            // index, so the database accepts duplicate names. Roles list their permissions in
            // PermissionsJson text, not through a foreign key to this table.
            modelBuilder.Entity("AlraLio.Domain.Auth.Entities.Permission", b =>
                {
                    b.Property<long>("Id");

                    b.Property<string>("Label")
                        .HasColumnName("Label")
                        .HasMaxLength(128);

                    b.Property<string>("Name")
                        .IsRequired()
                        .IsUnicode(false)
                        .HasColumnName("Name")
                        .HasMaxLength(64);

                    b.HasKey("Id");

                    b.ToTable("Authorization_Permissions");
                });

            // A role whose permissions are held as JSON text in PermissionsJson. UserRole rows
            // link it to users.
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

                    // Seed row for role 1 with an empty JSON array of permissions. Migrations
                    // insert, update or delete HasData rows when they change here. UserRole 1002
                    // below relies on this Id staying 1.
                    b.HasData(
                        new
                        {
                            Id = 1L,
                            DisplayName = "Acesso Root",
                            Permissions = "[]"
                        });
                });

            // Join between users and roles, cascading from both sides. There is no unique index on
            // the pair, unlike UserGroupMember, so the same role can be granted to one user twice.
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

                    // Seed grant of role 1 to user 1, both seeded in this model. If either seeded
                    // key changes without this row changing too, its foreign keys no longer match
                    // and the seeding migration fails.
                    b.HasData(
                        new
                        {
                            Id = 1002L,
                            RoleId = 1L,
                            UserId = 1L
                        });
                });

            // The provider-specific half of a database credential, stored as its own hierarchy
            // with Oracle and SqlServer subtypes. The unique index on DatabaseCredentialId allows
            // at most one provider row per credential. The relationship pass makes this a
            // one-to-one link that cascades from the credential.
            modelBuilder.Entity("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseProviderCredential", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("DatabaseCredentialId");

                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(48);

                    // Required server address text, NOT NULL nvarchar(255), shared by both
                    // provider kinds.
                    b.Property<string>("Server")
                        .IsRequired()
                        .HasColumnName("Server")
                        .HasMaxLength(255);

                    b.HasKey("Id");

                    b.HasIndex("DatabaseCredentialId")
                        .IsUnique();

                    b.ToTable("Credentials_DatabaseProviderCredentials");

                    b.HasDiscriminator<string>("Discriminator").HasValue("DatabaseProviderCredential");
                });

            // Root of the credential hierarchy in Credentials_Credentials. The Database and
            // GitRepository subtypes below add their columns to this table.
            modelBuilder.Entity("AlraLio.Domain.Credentials.Entities.Credential", b =>
                {
                    b.Property<long>("Id");

                    b.Property<DateTime?>("DeletedAt");

                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(48);

                    // No HasColumnName is given, so the column is DisplayName, NOT NULL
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

            // An execution environment with a work directory and custom JSON. Its optional
            // DatabaseCredentialId is Restrict in the relationship pass, so a database credential
            // that any environment uses cannot be deleted.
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

                    // Required, capped at 512, so NOT NULL nvarchar(512).
                    b.Property<string>("WorkDirectory")
                        .IsRequired()
                        .HasColumnName("WorkDirectory")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.HasIndex("DatabaseCredentialId");

                    b.ToTable("Environments_Environments");
                });

            // Root of the export record hierarchy. The Environment and Project subtypes add the id
            // of the exported object and their masking options. Status is an int, and Message and
            // FileName are nullable.
            modelBuilder.Entity("AlraLio.Domain.Export.Entities.ExportHistory", b =>
                {
                    b.Property<long>("Id");

                    b.Property<bool>("AlreadyDownloaded")
                        .HasColumnName("AlreadyDownloaded");

                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(48);

                    // The property is ExportVersion but the column is Version, capped at 16
                    // characters.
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

            // Root of the permission hierarchy. One table holds a user group's grant on many kinds
            // of object. Discriminator names the kind, and each subtype adds its own foreign key
            // column. For example, an "Activity" row fills ActivityHeaderId and leaves ScheduleId,
            // ServerId and the rest NULL. CanDelete, CanModify and CanManagePermissions are shared
            // by every kind.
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

                    // Every permission row names the user group it grants to. The relationship
                    // pass cascades it from UserGroup.
                    b.Property<long>("UserGroupId")
                        .HasColumnName("UserGroupId");

                    b.HasKey("Id");

                    b.HasIndex("UserGroupId");

                    b.ToTable("Identity_UserGroupPermissions");

                    b.HasDiscriminator<string>("Discriminator").HasValue("EntityUserGroupPermissions");
                });

            // A user keyed by Id, with Email declared as an alternate key below.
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

                    // Makes Email an alternate key. The database gets a unique constraint on it,
                    // so no two users can share an email, and the value must be non-null.
                    b.HasAlternateKey("Email");

                    b.ToTable("Identity_Users");

                    // Seed user 1. UserRole 1002 and UserGroupMember 1001 reference this key.
                    b.HasData(
                        new
                        {
                            Id = 1L,
                            DisplayName = "Root (Administrador geral)",
                            Email = "admin@admin.com"
                        });
                });

            // A tree of user groups with three self-references: ParentId to the parent group,
            // RootId to the top of the tree and RootBranchId to another group. All three are
            // Restrict in the relationship pass, so a group that others use as parent, root or
            // root branch cannot be deleted before them.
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

                    // Required binary capped at 128 bytes, so NOT NULL varbinary(128).
                    b.Property<byte[]>("Hid")
                        .IsRequired()
                        .HasColumnName("Hid")
                        .HasMaxLength(128);

                    // Non-Unicode varchar(2048). Addresses in the JSON that use characters outside
                    // the database code page may not be stored exactly as given.
                    b.Property<string>("MailsAddresses")
                        .HasColumnName("MailAddressesJson")
                        .HasMaxLength(2048)
                        .IsUnicode(false);

                    b.Property<long?>("ParentId")
                        .HasColumnName("ParentId");

                    b.Property<long?>("RootBranchId");

                    // Required, so even a top-level group needs a RootId value. The seeded group
                    // below points RootId at its own Id.
                    b.Property<long>("RootId")
                        .HasColumnName("RootId");

                    b.HasKey("Id");

                    b.HasIndex("DeletedAt");

                    b.HasIndex("ParentId");

                    b.HasIndex("RootBranchId");

                    b.HasIndex("RootId");

                    b.ToTable("Identity_Groups");

                    // Seed group 1, which has no parent and is its own root. Changing any seeded
                    // field here makes the next migration update this row.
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

            // Membership of a user in a group, with a Roles int. Only one row may exist per group
            // and user pair. Deleting either the group or the user cascades to the membership.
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

                    // The unique pair also covers lookups by UserGroupId, its leading column, so
                    // only UserId gets an index of its own.
                    b.HasIndex("UserGroupId", "UserId")
                        .IsUnique();

                    b.ToTable("Identity_UserGroupMember");

                    b.HasData(
                        new
                        {
                            Id = 1001L,
                            Roles = 1,
                            UserGroupId = 1L,
                            UserId = 1L
                        });
                });

            // Maps an external activity id to the activity version generated from it.
            // ExternalActivityId is a plain number with no foreign key or index.
            // GeneratedActivityId cascades from Activity, so deleting that version removes the
            // mapping.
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

            // A request to run an activity on a named server. It may come from a schedule request,
            // through a nullable key that cascades, and may name a user, through a nullable key
            // with default delete behaviour. Playback logs point back at it through
            // ExecutionRequestId.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ExecutionRequest", b =>
                {
                    b.Property<long>("Id");

                    // Required and non-Unicode with no length, so NOT NULL varchar(max).
                    b.Property<string>("ActivitySerial")
                        .IsRequired()
                        .IsUnicode(false)
                        .HasColumnName("ActivitySerial");

                    b.Property<string>("BackgroundJobId");

                    b.Property<string>("Environment")
                        .HasColumnName("EnvironmentJson");

                    b.Property<string>("Parameters")
                        .HasColumnName("ParametersJson");

                    b.Property<long?>("ScheduleRequestId");

                    // The server is named as varchar(128) text, not as a foreign key to
                    // Servers_Servers.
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

            // The log of one activity run, arranged as a tree: ParentId names the direct parent
            // log and RootId the top of the tree. RootId is required, so every log, including a
            // top-level one, must name an existing log row. Both self-links are Restrict in the
            // relationship pass, so children must be removed before their parent or root.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLog", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityId")
                        .HasColumnName("ActivityId");

                    b.Property<string>("ActivitySerializedSnapshot")
                        .HasColumnName("ActivitySerializedSnapshot");

                    b.Property<string>("Environment")
                        .HasColumnName("EnvironmentJson");

                    b.Property<long?>("ExecutionRequestId")
                        .HasColumnName("ExecutionRequestId");

                    // Required binary capped at 128 bytes, so NOT NULL varbinary(128).
                    b.Property<byte[]>("Hid")
                        .IsRequired()
                        .HasColumnName("Hid")
                        .HasMaxLength(128);

                    b.Property<string>("Parameters")
                        .HasColumnName("ParametersJson");

                    b.Property<long?>("ParentId")
                        .HasColumnName("ParentId");

                    // Required with no length, so NOT NULL nvarchar(max).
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

            // Summary of one schedule run with start and finish times and a Result of at most 30
            // characters. The unique index on ScheduleRequestId makes its link to the schedule
            // request one to one.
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

                    // Each schedule request can have at most one playback log row. A second row
                    // for the same request fails at insert.
                    b.HasIndex("ScheduleRequestId")
                        .IsUnique();

                    b.ToTable("Playback_ScheduleLogs");
                });

            // A request to run a schedule on behalf of a user. Its execution requests hang off it,
            // and its Status is text of at most 30 characters.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ScheduleRequest", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ScheduleId");

                    // A plain nullable column. The one-to-one link declared later uses
                    // SchedulePlaybackLog.ScheduleRequestId as its foreign key, not this column.
                    b.Property<long?>("SchedulePlaybackLogId");

                    b.Property<string>("Status")
                        .IsRequired()
                        .HasColumnName("Status")
                        .HasMaxLength(30);

                    // Free text with no length, nvarchar(max). The schema gives it no structure.
                    b.Property<string>("UnavailableServers")
                        .HasColumnName("UnavailableServers");

                    b.Property<long>("UserId");

                    b.HasKey("Id");

                    b.HasIndex("ScheduleId");

                    b.HasIndex("UserId");

                    b.ToTable("Playback_ScheduleRequests");
                });

            // The outcome of a report run. FinishedAt is a non-nullable DateTime, so every row
            // carries a value there.
            modelBuilder.Entity("AlraLio.Domain.Reports.Entities.ReportLog", b =>
                {
                    b.Property<long>("Id");

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnName("CreatedAt");

                    b.Property<string>("ErrorMessage")
                        .HasColumnName("ErrorMessage");

                    b.Property<DateTime>("FinishedAt");

                    // A plain column. The one-to-one link to the request runs through
                    // ReportRequest.ReportLogId instead, as declared in the relationship pass.
                    b.Property<long>("ReportRequestId");

                    b.Property<int>("Status")
                        .HasColumnName("Status");

                    b.HasKey("Id");

                    b.ToTable("Reports_ReportsLogs");
                });

            // Root of the report request hierarchy. AuthToken is required nvarchar(max). SendTo
            // and PermissionedUserGroupsIds are free text. The nullable ReportLogId points at the
            // outcome once one exists.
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

                    // Unique among non-null values only. Many requests may have no log yet, while
                    // each log belongs to at most one request.
                    b.HasIndex("ReportLogId")
                        .IsUnique()
                        .HasFilter("[ReportLogId] IS NOT NULL");

                    b.ToTable("Reports_ReportsRequests");

                    b.HasDiscriminator<string>("Discriminator").HasValue("ReportRequest");
                });

            // The schedule aggregate. Triggers, activities, execution environments, notification
            // targets and permission rows all cascade from it, as the relationship pass shows.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.Schedule", b =>
                {
                    b.Property<long>("Id");

                    b.Property<DateTime?>("DeletedAt")
                        .HasColumnName("DeletedAt")
                        .IsUnicode(false);

                    // Description and DisplayName are non-Unicode varchar, so text outside the
                    // database code page may not be stored exactly.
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

                    // Non-Unicode and capped at 16, so NOT NULL varchar(16), like the activity
                    // Version column.
                    b.Property<string>("Version")
                        .IsRequired()
                        .IsUnicode(false)
                        .HasColumnName("Version")
                        .HasMaxLength(16);

                    b.HasKey("Id");

                    b.HasIndex("DeletedAt");

                    b.ToTable("Schedules_Schedules");
                });

            // The ordered list of activity versions in a schedule. There is no unique index on
            // ScheduleId and SortKey, unlike WinForms actions, so equal keys are accepted and the
            // schema does not fix the order of such rows.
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
            // Restrict, so an environment that any schedule uses cannot be deleted, while the
            // schedule link cascades.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleExecutionEnvironment", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("EnvironmentId")
                        .HasColumnName("EnvironmentId");

                    b.Property<long>("ScheduleId")
                        .HasColumnName("ScheduleId");

                    // A non-Unicode server name of up to 128 characters, stored as text rather
                    // than as a key into Servers_Servers.
                    b.Property<string>("ServerName")
                        .IsRequired()
                        .IsUnicode(false)
                        .HasColumnName("ServerName")
                        .HasMaxLength(128);

                    b.HasKey("Id");

                    b.HasIndex("EnvironmentId");

                    b.HasIndex("ScheduleId");

                    b.ToTable("Schedules_Execution_Environments");
                });

            // Root of the notification target hierarchy. Its subtypes add a mail address, a user
            // group id or a user id. Each row belongs to one schedule.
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

            // Root of the trigger hierarchy. The Once and Recurring triggers derive from it, and
            // the Daily and Weekly triggers derive from Recurring through ActivePeriod.
            // BackgroundJobId is non-Unicode varchar(max) text.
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

            // The server catalog. Name is required but not unique here. ExecutionRequest and
            // ScheduleExecutionEnvironment name servers as text instead of referencing this table.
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

            // Tag names are required nvarchar(64) with no unique index, so the database accepts
            // duplicate names.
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

            // A template whose content is JSON text in DataJson. TypeHash is required and capped
            // at 32 characters.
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

            // Join between templates and tags that cascades from both sides. Unlike ActivityTag,
            // it has no unique pair index, so one tag can be attached to the same template twice.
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

            // A test case with an optional one-to-one link to an activity header, enforced by the
            // filtered unique index below. The link is Restrict, so a header that has a test case
            // cannot be deleted until the test case is unlinked or removed.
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

                    // At most one test case per header. The filter leaves unlinked test cases out,
                    // so any number of them may exist.
                    b.HasIndex("ActivityHeaderId")
                        .IsUnique()
                        .HasFilter("[ActivityHeaderId] IS NOT NULL");

                    b.ToTable("TestCases_TestCases");
                });

            // Steps of a test case, ordered by the Order column. Order is not unique, so two steps
            // of one case may share a number.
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

            // Adds no columns. It sits in the model as the base of CSharpCodeActivity, whose
            // Script column goes into the same table.
            modelBuilder.Entity("AlraLio.Domain.Activities.Code.Entities.CodeActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.HasDiscriminator().HasValue("CodeActivity");
                });

            // Cypress activity columns, prefixed Cypress_. Parameters and RepositorySource are
            // marked required, but as columns of a derived type in a shared table they are created
            // nullable, because every other activity kind leaves them empty.
            modelBuilder.Entity("AlraLio.Domain.Activities.Cypress.Entities.CypressActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<string>("EnvironmentParams")
                        .HasColumnName("Cypress_EnvironmentParamsJson");

                    // An optional link to a Git repository credential. No HasColumnName is given,
                    // so the column takes the property name. The link is Restrict, so a credential
                    // that a Cypress activity uses cannot be deleted.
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

                    b.HasIndex("GitRepositoryCredentialId");

                    // The stored value differs from the type name. Raw SQL that filters by kind
                    // must use this exact string.
                    b.HasDiscriminator().HasValue("Web.Cypress");
                });

            // The fixed activities add no columns. They differ from each other only by a
            // discriminator value made of "FixedActivity." and a name.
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

            // The collection's members are CollectionItem rows, linked back through CollectionId
            // in the relationship pass.
            modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.CollectionActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.HasDiscriminator().HasValue("Grouping.Collection");
                });

            // The filter's parameters are an owned value declared in the relationship pass and
            // stored as Grouping_Filter_ columns in this same table.
            modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.FilterActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.HasDiscriminator().HasValue("Grouping.Filter");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestsActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // A database default of 1 with value generation on add. When EF inserts a row
                    // whose OnRequestFail still holds the int default 0, it leaves the column out
                    // and the database writes 1. A 0 set in code therefore does not survive the
                    // insert.
                    b.Property<int>("OnRequestFail")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Http_HttpRequestsActivity_OnRequestFail")
                        .HasDefaultValue(1);

                    b.HasDiscriminator().HasValue("Http.Requests");
                });

            // The directory paths reuse IO_Path1 and IO_Path2, the same columns that
            // FileCompareActivity uses for its two files. This works because a row is only ever
            // one of the two kinds.
            modelBuilder.Entity("AlraLio.Domain.Activities.IO.Entities.DirectoryCompareActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // A nullable pattern capped at 32 characters, in a column used only by this
                    // kind.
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

                    // The database default matches the bool default, so an unset value and an
                    // explicit false both store false.
                    b.Property<bool>("WithSubDirectories")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("IO_DirectoryCompare_WithSubDirectories")
                        .HasDefaultValue(false);

                    b.HasDiscriminator().HasValue("IO.DirectoryCompare");
                });

            // Stores its two file paths in the shared IO_Path1 and IO_Path2 columns, each capped
            // at 260 characters.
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

            // Root of a project graph. RootNodeUid names the starting node by Uid without a
            // foreign key, so the database does not check it. Nodes, edges, resources and garbage
            // collector entries cascade from this activity in the relationship pass.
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

            // Base of the database activity kinds Compare, Restore and Script. Provider is an int
            // stored in Rdb_DbType. The connection can come from ConnectionString, which is
            // varchar(2048), or from the optional DatabaseCredentialId, whose link is Restrict.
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

                    b.HasIndex("DatabaseCredentialId");

                    b.HasDiscriminator().HasValue("RdbActivity");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Soap.Entities.SoapRequestsActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // The same database default of 1 as the HTTP kind, in its own column. A 0 left
                    // in code is written as 1 on insert.
                    b.Property<int>("OnRequestFail")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Soap_SoapRequestsActivity_OnRequestFail")
                        .HasDefaultValue(1);

                    // The SOAP requests are stored inline as JSON text, unlike HTTP requests,
                    // which have their own table.
                    b.Property<string>("Requests")
                        .HasColumnName("Soap_Requests_RequestsJson");

                    b.HasDiscriminator().HasValue("Soap.Requests");
                });

            // The four settings of a WinForms script are stored as JSON text. Its actions are rows
            // in Activities_WinForms_Actions that cascade from it.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsScriptActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<string>("CpuUsageModifier")
                        .HasColumnName("WinForms_CpuUsageModifierJson");

                    // The column name is spelled differently from the property name. Raw SQL must
                    // use the column name given here.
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

                    // Required is a bool column that only Dependency rows use. For Provider rows
                    // it stays NULL.
                    b.Property<bool>("Required")
                        .HasColumnName("Required");

                    b.HasDiscriminator().HasValue("Dependency");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceProvider", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship");

                    // Alias is a nullable column capped at 64 characters, in
                    // Activities_CustomResources, used only by Provider rows.
                    b.Property<string>("Alias")
                        .HasColumnName("Alias")
                        .HasMaxLength(64);

                    b.HasDiscriminator().HasValue("Provider");
                });

            // Adds the target control as JSON text. LeftClicks and SetText derive from it and use
            // the same column.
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

                    // A byte in a column named Behavior, shared with the MessageBox and LeftClicks
                    // actions. The same tinyint holds a different meaning depending on
                    // Discriminator.
                    b.Property<byte>("Behavior")
                        .HasColumnName("Behavior");

                    // Required on the type, but as a derived-type column in a shared table it is
                    // nullable in the database. It is capped at 256 characters.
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

                    // Maps to a column named Timeout, an int, which only Timeout rows fill.
                    b.Property<int>("Timeout")
                        .HasColumnName("Timeout");

                    b.HasDiscriminator().HasValue("Timeout");
                });

            // Oracle-specific columns, prefixed Oracle_, in the provider credential table.
            // Passwords are capped at 30 characters and usernames at 80, so a longer value fails
            // at insert with a truncation error.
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

            // SQL Server-specific columns, prefixed SqlServer_, each capped at 128 characters.
            // DatabaseName may be NULL.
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

            // ProviderCredentialId is a plain column. The one-to-one link to the provider row runs
            // through DatabaseProviderCredential.DatabaseCredentialId instead, as declared in the
            // relationship pass.
            modelBuilder.Entity("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Credentials.Entities.Credential");

                    // The provider kind is an int stored in Database_DbType.
                    b.Property<int>("Provider")
                        .HasColumnName("Database_DbType");

                    b.Property<long>("ProviderCredentialId");

                    b.HasDiscriminator().HasValue("Database");
                });

            // Git repository columns, prefixed GitRepository_. The URL is capped at 512 characters
            // and the token at 256. Branch is optional.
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

            // An export of an environment. Its EnvironmentSettingsId cascades, so deleting the
            // environment removes its export records.
            modelBuilder.Entity("AlraLio.Domain.Export.Environment.Entities.EnvironmentExportHistory", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Export.Entities.ExportHistory");

                    b.Property<long>("EnvironmentSettingsId");

                    b.Property<bool>("MockVariablesValues")
                        .HasColumnName("MockVariablesValues");

                    b.HasIndex("EnvironmentSettingsId");

                    b.HasDiscriminator().HasValue("Environment");
                });

            // An export of a graph project, with four masking and inclusion flags. Deleting the
            // project activity cascades to these records.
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

            // A permission row for an activity header. Its discriminator is "Activity", the same
            // string the activity hierarchy uses, but it lives in a different table, so the two
            // never meet. It adds CanClone and CanDuplicate to the shared flags.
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

            // Each permission subtype from here on adds one foreign key column and its index. The
            // relationship pass links each to its owner with Cascade, except the schedule playback
            // log link, which is Restrict.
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

                    // This discriminator is the full type name, unlike the short values of its
                    // siblings. At 29 characters it fits the 48 allowed.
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

                    // This subtype stays in Identity_UserGroupPermissions, like the other
                    // permission subtypes.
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

            // A report request narrowed by version and user groups. UserGroupsIds is required
            // nvarchar(max) text. Its discriminator is 35 characters, within the limit.
            modelBuilder.Entity("AlraLio.Domain.Reports.Entities.ReportByVersionAndUserGroupsRequest", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Reports.Entities.ReportRequest");

                    b.Property<string>("UserGroupsIds")
                        .IsRequired();

                    // No HasColumnName is given, so this maps to a column named Version, capped at
                    // 16 characters, in the report requests table.
                    b.Property<string>("Version")
                        .IsRequired()
                        .HasMaxLength(16);

                    b.HasDiscriminator().HasValue("ReportByVersionAndUserGroupsRequest");
                });

            // The mail address is nvarchar(max) text with no format check in the schema.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleMailAddressNotification", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleNotification");

                    b.Property<string>("MailAddress")
                        .HasColumnName("MailAddress");

                    b.HasDiscriminator().HasValue("MailAddress");
                });

            // The group target cascades from UserGroup, so deleting a group drops the schedule
            // notifications aimed at it.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserGroupNotification", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleNotification");

                    b.Property<long>("UserGroupId")
                        .HasColumnName("UserGroupId");

                    b.HasIndex("UserGroupId");

                    b.HasDiscriminator().HasValue("UserGroup");
                });

            // The user target cascades from User, so deleting a user drops the schedule
            // notifications aimed at them.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserNotification", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleNotification");

                    b.Property<long>("UserId")
                        .HasColumnName("UserId");

                    b.HasIndex("UserId");

                    b.HasDiscriminator().HasValue("User");
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleOnceTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleTrigger");

                    // A DateTime in ScheduleOnceTrigger_When, a column separate from the TimeSpan
                    // When values of the daily and weekly triggers.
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

            // Three levels deep: Activity, then CodeActivity, then this type. Its discriminator
            // "Code.C#" is what the row stores, and its script goes to CSharpCode_ScriptJson.
            modelBuilder.Entity("AlraLio.Domain.Activities.CSharpCode.Entities.CSharpCodeActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Code.Entities.CodeActivity");

                    b.Property<string>("Script")
                        .HasColumnName("CSharpCode_ScriptJson");

                    b.HasDiscriminator().HasValue("Code.C#");
                });

            // Compare columns, prefixed Rdb_Compare_. FieldsToIgnore is JSON text, and Query and
            // MockValue are nvarchar(max).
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

            // Restore columns are non-Unicode varchar, capped at 260, 64 and 30 characters, all
            // nullable.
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

            // Script columns, prefixed Rdb_Script_. The script itself is required nvarchar(max).
            // The two bools choose between the context connection and an environment variable.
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

            // Reuses the shared Behavior tinyint column, like the form and message box actions.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsLeftClicksAction", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction");

                    b.Property<byte>("Behavior")
                        .HasColumnName("Behavior");

                    b.HasDiscriminator().HasValue("LeftClicks");
                });

            // The text to set is capped at 2048 characters, so nvarchar(2048).
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsSetTextAction", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction");

                    b.Property<string>("Text")
                        .HasColumnName("SetText_Text")
                        .HasMaxLength(2048);

                    b.HasDiscriminator().HasValue("SetText");
                });

            // Adds no columns of its own. Its active period is an owned value that the
            // relationship pass stores in Schedules_Triggers.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleRecurringTrigger");

                    b.HasDiscriminator().HasValue("ScheduleActivePeriodTrigger");
                });

            // Interval and When have no HasColumnName, so they take their property names. The once
            // and weekly triggers map their When to prefixed columns, so the three When
            // properties, one DateTime and two TimeSpans, land in three separate columns.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleDailyTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger");

                    b.Property<int>("Interval");

                    // A TimeSpan maps to the SQL Server time type.
                    b.Property<TimeSpan>("When");

                    b.HasDiscriminator().HasValue("ScheduleDailyTrigger");
                });

            // DaysOfWeek is required text with no length, so nvarchar(max), made nullable by the
            // shared table.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleWeeklyTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger");

                    b.Property<string>("DaysOfWeek")
                        .IsRequired();

                    b.Property<TimeSpan>("When")
                        .HasColumnName("ScheduleWeeklyTrigger_When");

                    b.HasDiscriminator().HasValue("ScheduleWeeklyTrigger");
                });

            // Start of the relationship pass. Each block reopens an entity declared above and adds
            // its navigations, foreign keys and delete behaviour. Versions is the header's
            // collection of activity rows.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Versions")
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // History rows cascade from their header, their version and their author.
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

            // No OnDelete is given. For this optional link, the database refuses to delete a
            // header that resources still reference, and EF nulls the key on tracked resources.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResource", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Resources")
                        .HasForeignKey("ActivityHeaderId");
                });

            // Relationship rows appear in the activity's CustomResources collection and go away
            // with either the activity or the resource.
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

            // Tags appear in the header's Tags collection. Deleting a header or a Tag removes the
            // join rows.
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

            // An activity version that is an item of any collection cannot be deleted while that
            // item row exists. Deleting the collection removes its items.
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

            // Requests cascade from their HTTP requests activity and appear in its Requests
            // collection.
            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Http.Entities.HttpRequestsActivity", "Activity")
                        .WithMany("Requests")
                        .HasForeignKey("ActivityId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // The body shares Activities_Http_HttpRequestMessages with its owner. Its key,
                    // HttpRequestMessageId, is the owner's Id, and its two properties become the
                    // Body_Content and Body_MediaType columns in that table.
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

            // Edges cascade from the project but link to nodes with Restrict. Nodes also cascade
            // from the project, so a cascading node-to-edge link would give SQL Server two cascade
            // paths to one edge row, which it rejects when the constraint is created.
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

            // Garbage collector entries appear in the project's GarbageCollectorResources
            // collection and cascade from it.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectGarbageCollectorResource", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "Project")
                        .WithMany("GarbageCollectorResources")
                        .HasForeignKey("ProjectId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Nodes cascade from their project. Their activity version is Restrict, so a version
            // that any node uses cannot be deleted.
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

            // Resources cascade from the project. Their three other links, two to nodes and one to
            // the collector entry, are Restrict, which keeps a second cascade path away from each
            // resource row.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectResource", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "ConsumerNode")
                        .WithMany("ConsumeResources")
                        .HasForeignKey("ConsumerNodeUid")
                        .OnDelete(DeleteBehavior.Restrict);

                    // A one-to-one link with the foreign key on this side, so GraphProjectResource
                    // depends on the collector entry. The filtered unique index declared earlier
                    // backs this link.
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

            // Actions appear in the script's Actions collection and are deleted with it.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.WinForms.Entities.WinFormsScriptActivity", "WinFormsScriptActivity")
                        .WithMany("Actions")
                        .HasForeignKey("WinFormsScriptActivityId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Users list their grants through the Roles collection. Both links cascade, so a
            // deleted role or user takes its UserRole rows with it.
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

            // A one-to-one link from the provider row to its credential. Deleting the credential
            // deletes its provider row.
            modelBuilder.Entity("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseProviderCredential", b =>
                {
                    b.HasOne("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential", "DatabaseCredential")
                        .WithOne("ProviderCredential")
                        .HasForeignKey("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseProviderCredential", "DatabaseCredentialId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // An environment that references a database credential blocks deleting that
            // credential.
            modelBuilder.Entity("AlraLio.Domain.Environments.Entities.EnvironmentSettings", b =>
                {
                    b.HasOne("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential", "DatabaseCredential")
                        .WithMany()
                        .HasForeignKey("DatabaseCredentialId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // Deleting a user group removes every permission row, of every kind, that grants to
            // it.
            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup")
                        .WithMany()
                        .HasForeignKey("UserGroupId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // SQL Server rejects cascading self-references, because they form a cycle. All three
            // self-links are therefore Restrict, and a subtree must be deleted from the leaves up.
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

            // Groups list their memberships in Members, and users list theirs in
            // UserGroupMembership. Both sides cascade.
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

            // The generated activity version owns the mapping row, so deleting that version
            // deletes the import record.
            modelBuilder.Entity("AlraLio.Domain.Import.Entities.ImportHistory", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "GeneratedActivity")
                        .WithMany()
                        .HasForeignKey("GeneratedActivityId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Execution requests cascade from their schedule request. The user link has no
            // OnDelete, so a user whose execution requests still reference them cannot be deleted
            // by the database, and EF nulls the key on tracked rows.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ExecutionRequest", b =>
                {
                    b.HasOne("AlraLio.Domain.Playback.Entities.ScheduleRequest", "ScheduleRequest")
                        .WithMany("ExecutionRequests")
                        .HasForeignKey("ScheduleRequestId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId");
                });

            // Logs cascade from the activity version they ran. The execution request link is
            // optional with default behaviour. The Parent and Root self-links are Restrict,
            // because a cascading self-reference forms a cycle that SQL Server rejects.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLog", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                        .WithMany()
                        .HasForeignKey("ActivityId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Playback.Entities.ExecutionRequest", "ExecutionRequest")
                        .WithMany("PlaybackLogs")
                        .HasForeignKey("ExecutionRequestId");

                    b.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog", "Parent")
                        .WithMany("Children")
                        .HasForeignKey("ParentId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog", "Root")
                        .WithMany()
                        .HasForeignKey("RootId")
                        .OnDelete(DeleteBehavior.Restrict);

                    // The status is stored in Playback_Logs as Status_ columns, keyed by the log's
                    // own Id. Its alerts and stages are JSON text, and the step counters are ints.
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

                    // Test results are also stored in Playback_Logs as Tests_ columns, keyed by
                    // the log's Id.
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

            // The playback log cascades from its schedule. Its one-to-one link to the schedule
            // request is Restrict, so a request with a playback log cannot be deleted until that
            // log is gone.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.SchedulePlaybackLog", b =>
                {
                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany()
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Playback.Entities.ScheduleRequest", "ScheduleRequest")
                        .WithOne("SchedulePlaybackLog")
                        .HasForeignKey("AlraLio.Domain.Playback.Entities.SchedulePlaybackLog", "ScheduleRequestId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ScheduleRequest", b =>
                {
                    // ScheduleRequest is declared with WithMany against both Schedule and User.
                    // Deleting the schedule or the user cascades to these requests, and from there
                    // to their execution requests.
                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany()
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The log is the principal and the request holds the key. Deleting a report log
            // deletes the request that points at it.
            modelBuilder.Entity("AlraLio.Domain.Reports.Entities.ReportRequest", b =>
                {
                    b.HasOne("AlraLio.Domain.Reports.Entities.ReportLog", "ReportLog")
                        .WithOne("ReportRequest")
                        .HasForeignKey("AlraLio.Domain.Reports.Entities.ReportRequest", "ReportLogId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting an activity version removes it from every schedule's activity list.
            // Deleting a schedule removes its whole list.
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

            // Environments in use by any schedule cannot be deleted, while a deleted schedule
            // takes its environment rows with it.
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

            // Notification targets are listed in the schedule's NotificationTargets collection and
            // go away with the schedule.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleNotification", b =>
                {
                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany("NotificationTargets")
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Triggers are listed in the schedule's Triggers collection and cascade from it.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleTrigger", b =>
                {
                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany("Triggers")
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a tag or a template removes the join rows. Templates list theirs in Tags.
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

            // A one-to-one link with the key on the test case. It is Restrict, so the header
            // cannot be deleted while a test case points at it.
            modelBuilder.Entity("AlraLio.Domain.TestCases.Entities.TestCase", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithOne("TestCase")
                        .HasForeignKey("AlraLio.Domain.TestCases.Entities.TestCase", "ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // Steps are listed in the test case's Steps collection and cascade from it.
            modelBuilder.Entity("AlraLio.Domain.TestCases.Entities.TestCaseStep", b =>
                {
                    b.HasOne("AlraLio.Domain.TestCases.Entities.TestCase", "TestCase")
                        .WithMany("Steps")
                        .HasForeignKey("TestCaseId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Cypress activities that use a Git credential block deleting that credential.
            modelBuilder.Entity("AlraLio.Domain.Activities.Cypress.Entities.CypressActivity", b =>
                {
                    b.HasOne("AlraLio.Domain.Credentials.GitRepository.Entities.GitRepositoryCredential", "GitRepositoryCredential")
                        .WithMany()
                        .HasForeignKey("GitRepositoryCredentialId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // Filter parameters live in Activities_Activities itself, keyed by the activity's Id.
            // The five JSON lists become Grouping_Filter_ columns, nvarchar(max) each, which are
            // NULL for every other activity kind.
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

            // Database activities that use a credential block deleting that credential.
            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity", b =>
                {
                    b.HasOne("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential", "DatabaseCredential")
                        .WithMany()
                        .HasForeignKey("DatabaseCredentialId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // Deleting an environment removes its export records.
            modelBuilder.Entity("AlraLio.Domain.Export.Environment.Entities.EnvironmentExportHistory", b =>
                {
                    b.HasOne("AlraLio.Domain.Environments.Entities.EnvironmentSettings", "EnvironmentSettings")
                        .WithMany()
                        .HasForeignKey("EnvironmentSettingsId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a graph project activity removes its export records.
            modelBuilder.Entity("AlraLio.Domain.Export.Project.Entities.ProjectExportHistory", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "GraphProject")
                        .WithMany()
                        .HasForeignKey("GraphProjectId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Each permission subtype's owner lists its rows in a UserGroupPermissions collection.
            // Deleting the owner deletes its permission rows.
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

            // Restrict, unlike the sibling permission links. A schedule playback log cannot be
            // deleted while permission rows reference it, so those rows must be removed first.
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

            // Deleting a user group removes schedule notifications that target it.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserGroupNotification", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup")
                        .WithMany()
                        .HasForeignKey("UserGroupId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a user removes schedule notifications that target them.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserNotification", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The active period is stored in Schedules_Triggers, keyed by the trigger's Id.
            // StartAt is a non-nullable DateTime and EndAt a nullable one. Only ActivePeriod,
            // Daily and Weekly trigger rows fill these columns.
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
