/*
 * Extends the credential table with three nullable columns for Git repository credentials and
 * records the complete EF Core model as it stands after that change. Up adds the branch, personal
 * access token and repository URL columns to Credentials_Credentials, and Down drops the same
 * three columns, so rolling back discards whatever values they held. BuildTargetModel then
 * rebuilds every entity, table, index, seed row and relationship, naming each entity type only by
 * its string name. The EF Core migrations runner picks Up or Down by direction and obtains the
 * model description through the Migration base class, which calls BuildTargetModel.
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
    /// The DbContext attribute ties this migration to the SQL Server context, so only that
    /// context's migration commands see it. The Migration attribute supplies the identifier that EF
    /// Core sorts migrations by and writes into its history table once Up succeeds. Renaming the
    /// identifier would make an already-updated database treat this migration as not yet applied
    /// and run it again.
    /// </summary>
    [DbContext(typeof(SqlServerAlraLioDbContext))]
    [Migration("20260407210200_AddGitCredential")]
    public class AddGitCredential : Migration
    {
        /// <summary>
        /// Each new column is nullable because Credentials_Credentials holds every credential
        /// subtype in one table, and rows of the other subtypes leave these columns empty. Existing
        /// rows receive NULL, so no default value is needed and no existing data is rewritten. With
        /// no IsUnicode(false), the three columns become nvarchar with the given lengths on SQL
        /// Server.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The branch is optional in the model as well, so NULL here means no branch was
            // stored. Its 128-character limit matches HasMaxLength(128) on the Branch property in
            // the target model, so the model and the table agree.
            migrationBuilder.AddColumn<string>(
                name: "GitRepository_Branch",
                table: "Credentials_Credentials",
                maxLength: 128,
                nullable: true);

            // The token column is nullable even though the target model marks PersonalAccessToken
            // as required, because a required property of a derived type in a shared table cannot
            // be NOT NULL without rejecting every other credential row. Only the model carries the
            // requirement, not the database.
            migrationBuilder.AddColumn<string>(
                name: "GitRepository_PersonalAccessToken",
                table: "Credentials_Credentials",
                maxLength: 256,
                nullable: true);

            // The 512-character limit must match HasMaxLength(512) on RepositoryUrl in the target
            // model; if the two differed, the next model diff would produce another column change.
            // As with the token, the column stays nullable although the property is required.
            migrationBuilder.AddColumn<string>(
                name: "GitRepository_RepositoryUrl",
                table: "Credentials_Credentials",
                maxLength: 512,
                nullable: true);
        }

        /// <summary>
        /// Down only removes the three columns; it leaves in place any rows whose Discriminator is
        /// GitRepository. After a rollback those rows keep their shared data, such as the display
        /// name, but lose branch, token and URL values for good.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The three drops undo the three additions one for one, and their order does not
            // matter because none of the columns depends on another.
            migrationBuilder.DropColumn(
                name: "GitRepository_Branch",
                table: "Credentials_Credentials");

            migrationBuilder.DropColumn(
                name: "GitRepository_PersonalAccessToken",
                table: "Credentials_Credentials");

            migrationBuilder.DropColumn(
                name: "GitRepository_RepositoryUrl",
                table: "Credentials_Credentials");
        }

        /// <summary>
        /// This method describes the whole model once Up has run, not only the columns this
        /// migration touches. Every entity is set up in three passes: plain entities with their
        /// columns, keys, indexes and seed data; then the derived types with their own columns;
        /// then the relationships and owned types. A relationship always refers to entities that an
        /// earlier pass declared.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // The annotations apply to the whole model. MaxIdentifierLength 128 is the SQL Server
            // limit on names that EF Core keeps generated constraint and index names within. The
            // value generation annotation makes SQL Server IDENTITY the default strategy wherever
            // a numeric key is generated by the store.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.4-servicing-10062")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // Activity is the root of a table-per-hierarchy mapping in Activities_Activities.
            // Every activity subtype declared further down stores its own columns in this same
            // table and is told apart by the Discriminator value. A subtype column with a
            // non-nullable CLR type therefore still becomes a nullable column, because rows of the
            // other subtypes leave it empty.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
                {
                    b.Property<long>("Id");

                    // Each activity row is one version that belongs to an ActivityHeader. The
                    // relationship pass later restricts deletes on this key, so a header cannot be
                    // removed while any version row still points at it.
                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    // Properties whose column name ends in Json hold serialized text and are
                    // mapped as plain strings without a length. On SQL Server they therefore
                    // become nvarchar(max), and the database does not parse their contents.
                    b.Property<string>("CustomParameters")
                        .HasColumnName("CustomParametersJson");

                    b.Property<DateTime?>("DeletedAt");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnName("Description")
                        .HasMaxLength(4096);

                    // The Discriminator column holds the type name that EF Core uses to pick the
                    // CLR type when it reads a row. Its 48-character limit bounds every HasValue
                    // string in this hierarchy; the longest one used here, the database script
                    // update applier, fits within it.
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(48);

                    // IsUnicode(false) makes this varchar(16) rather than nvarchar on SQL Server,
                    // so the version text is limited to 16 single-byte characters.
                    b.Property<string>("Version")
                        .IsRequired()
                        .HasColumnName("Version")
                        .HasMaxLength(16)
                        .IsUnicode(false);

                    b.HasKey("Id");

                    // DeletedAt holds a soft-delete timestamp, and it gets a plain index of its
                    // own. The same pattern is repeated on headers, credentials, user groups and
                    // schedules.
                    b.HasIndex("DeletedAt");

                    b.HasIndex("ActivityHeaderId", "Version", "DeletedAt")
                        .IsUnique()
                        .HasFilter("[DeletedAt] IS NOT NULL");

                    b.ToTable("Activities_Activities");

                    // Rows of the base Activity type itself are stored with the discriminator
                    // value Activity. Each subtype set up later replaces it with its own value,
                    // such as Http.Requests, on the rows it writes.
                    b.HasDiscriminator<string>("Discriminator").HasValue("Activity");
                });

            // ActivityHeader is the parent record shared by all versions of an activity. The
            // relationship pass hangs the Versions, Ratings, Resources, Tags, TestCase and
            // UserGroupPermissions navigations off it, and it carries its own soft-delete
            // timestamp and a display name of up to 512 characters.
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

            // ActivityHistory records events against a header and, optionally, a specific version,
            // since ActivityId is nullable. Type is a byte and maps to tinyint, so it holds values
            // 0 to 255. All three foreign keys are indexed, and the relationship pass gives each
            // of them cascading delete.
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

            // RatingValue is a short, which maps to smallint on SQL Server. Each rating belongs to
            // one header through the indexed ActivityHeaderId, and it is removed together with
            // that header by the cascade set up later.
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

            // ActivityResource has a nullable ActivityHeaderId, so a resource can either belong to
            // one header or stand alone with no header. Name is varchar(128) while DisplayName and
            // Description keep Unicode.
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

                    b.Property<string>("Members")
                        .HasColumnName("MembersJson");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("Name")
                        .HasMaxLength(128)
                        .IsUnicode(false);

                    b.HasKey("Id");

                    b.HasIndex("ActivityHeaderId");

                    // The filtered unique index makes a name unique only within one header. For
                    // example, two resources named db under header 5 are rejected, while db under
                    // header 5 and db under header 6 are both allowed. Resources with a NULL
                    // header fall outside the filter and are never checked against each other.
                    b.HasIndex("Name", "ActivityHeaderId")
                        .IsUnique()
                        .HasFilter("[ActivityHeaderId] IS NOT NULL");

                    b.ToTable("Activities_Resources");
                });

            // ActivityResourceRelationship is a second hierarchy stored in
            // Activities_CustomResources. Its subtypes Dependency and Provider are declared later,
            // and each adds its own columns, Required and Alias. Every row links one activity
            // version to one resource, and both links are indexed.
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

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityTag", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    b.Property<long>("TagId")
                        .HasColumnName("TagId");

                    b.HasKey("Id");

                    b.HasIndex("TagId");

                    // The composite unique index stops the same tag being attached twice to one
                    // header. For example, a second row with header 3 and tag 7 fails on insert.
                    // TagId gets its own index as well, because it is not the leading column of
                    // the composite one.
                    b.HasIndex("ActivityHeaderId", "TagId")
                        .IsUnique();

                    b.ToTable("Activities_Tags");
                });

            // CollectionItem places an activity at a numbered position inside a collection
            // activity. The items belong to the collection, while the referenced activity is kept
            // safe from deletion by the restrict rule on ActivityId in the relationship pass.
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

                    // The unique index lets each position be used once per collection. For
                    // example, collection 10 can hold indices 0, 1 and 2, but a second item at
                    // index 1 is rejected. Reordering items in place may therefore clash briefly
                    // unless the positions are changed in an order that never duplicates one.
                    b.HasIndex("CollectionId", "Index")
                        .IsUnique();

                    b.ToTable("Activities_Grouping_CollectionItems");
                });

            // HttpRequestMessage stores one request of an HTTP requests activity. Headers, query,
            // cookies and authorization are JSON text columns, and the body is an owned value
            // object that the relationship pass maps into two extra columns of this same table. A
            // NULL ExpectedResponseStatusCode means no expected status code is stored.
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

                    b.Property<string>("Url")
                        .IsRequired()
                        .HasColumnName("Url")
                        .HasMaxLength(1024);

                    b.HasKey("Id");

                    b.HasIndex("ActivityId");

                    b.ToTable("Activities_Http_HttpRequestMessages");
                });

            // Graph project entities use a Guid Uid as their primary key. ValueGeneratedOnAdd lets
            // EF Core assign a Guid when an entity is added with an empty one. Edges point at
            // nodes by Uid through SourceNodeUid and TargetNodeUid, and a nullable int Delay can
            // be left unset.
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

                    b.Property<string>("InterruptionCode")
                        .HasColumnName("InteruptionCodeJson");

                    b.Property<long>("ProjectId");

                    b.Property<Guid>("SourceNodeUid")
                        .HasColumnName("SourceNodeUid");

                    b.Property<Guid>("TargetNodeUid")
                        .HasColumnName("TargetNodeUid");

                    b.HasKey("Uid");

                    // The alternate key turns the long Id into a second unique, non-null key next
                    // to Uid. Any row inserted with an Id already in use fails, and other entities
                    // could name this key as the target of a relationship.
                    b.HasAlternateKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("SourceNodeUid");

                    b.HasIndex("TargetNodeUid");

                    b.ToTable("Activities_GraphProjects_Edges");
                });

            // A garbage collector resource belongs to one graph project and to at most one project
            // resource. That second link is the one-to-one relationship declared from the
            // GraphProjectResource side, and CanDispose and IgnoreResult are stored as bit
            // columns.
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

                    // HasDefaultValue(false) adds a database default to the column. A row inserted
                    // without a value for this column is stored as false.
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

            // GraphProjectResource links a provider node to a consumer node inside one project,
            // and both links are indexed Guid foreign keys. GarbageCollectorResourceUid is a
            // nullable Guid, so a resource may have no garbage collector entry at all.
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

                    // Together with the WithOne relationship declared later, the filtered unique
                    // index makes the garbage collector link one-to-one. Two resources cannot
                    // share a garbage collector resource, while any number of resources may leave
                    // it NULL, because NULL rows are excluded from the filter.
                    b.HasIndex("GarbageCollectorResourceUid")
                        .IsUnique()
                        .HasFilter("[GarbageCollectorResourceUid] IS NOT NULL");

                    b.HasIndex("ProjectId");

                    b.HasIndex("ProviderNodeUid");

                    b.ToTable("Activities_GraphProjects_Resources");
                });

            // WinFormsAction is the root of a hierarchy stored in Activities_WinForms_Actions; the
            // subtypes Form, MessageBox, Timeout, LeftClicks and SetText are declared later.
            // WinFormsScriptActivityId is the foreign key to the owning script activity, and Code
            // is JSON text.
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

                    // The unique index orders actions within one script: each SortKey value may
                    // appear only once per script. For example, script 4 can hold keys 1, 2 and 3,
                    // but not two actions with key 2.
                    b.HasIndex("WinFormsScriptActivityId", "SortKey")
                        .IsUnique();

                    b.ToTable("Activities_WinForms_Actions");

                    b.HasDiscriminator<string>("Discriminator").HasValue("WinFormsAction");
                });

            // AgentInstance keeps a host-to-agent and an agent-to-host token of up to 2048
            // characters each, both required. IpAddress and ServerName are limited to 64
            // characters, and Version to 16.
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

                    // Name is varchar(64), so it cannot hold non-ASCII text the way the nvarchar
                    // Label column can. Only Name is required; Label may be NULL.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("Name")
                        .HasMaxLength(64)
                        .IsUnicode(false);

                    b.HasKey("Id");

                    b.ToTable("Authorization_Permissions");
                });

            // A role stores its permissions as JSON text in PermissionsJson rather than through a
            // join to Authorization_Permissions.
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

                    // Role 1 is seeded with an empty JSON array of permissions. Because this row
                    // is seed data, a later model change that alters or removes it would produce
                    // insert, update or delete operations in the next migration.
                    b.HasData(
                        new { Id = 1L, DisplayName = "Acesso Root", Permissions = "[]" });
                });

            // UserRole joins users to roles, with both foreign keys indexed. No unique index
            // covers the pair, so the schema itself does not stop a user from holding the same
            // role twice.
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

                    // The seed row with Id 1002 gives the seeded user 1 the seeded role 1. That is
                    // why both seed rows must stay in the model: removing either would break this
                    // foreign key at seed time.
                    b.HasData(
                        new { Id = 1002L, RoleId = 1L, UserId = 1L });
                });

            // DatabaseProviderCredential is its own hierarchy in
            // Credentials_DatabaseProviderCredentials, split into Oracle and SqlServer subtypes by
            // Discriminator. Server is required and shared by both subtypes.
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

                    // The unique index on DatabaseCredentialId makes this side of the relationship
                    // one-to-one. Each database credential can have at most one provider
                    // credential row, and a second row for the same credential fails on insert.
                    b.HasIndex("DatabaseCredentialId")
                        .IsUnique();

                    b.ToTable("Credentials_DatabaseProviderCredentials");

                    b.HasDiscriminator<string>("Discriminator").HasValue("DatabaseProviderCredential");
                });

            // Credential is the root of the hierarchy stored in Credentials_Credentials, the table
            // that Up changes. The Database and GitRepository subtypes add prefixed columns to
            // this one table, which is why the three new Git columns had to be nullable.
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

                    // Plain Credential rows use the discriminator value Credential. Database
                    // credentials are stored as Database and Git repository credentials as
                    // GitRepository, so a row's type can be read from this column alone.
                    b.HasDiscriminator<string>("Discriminator").HasValue("Credential");
                });

            // EnvironmentSettings holds a working directory of up to 512 characters, custom JSON
            // settings and an optional database credential. The credential key is indexed, and the
            // relationship pass restricts deletes through it.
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

            modelBuilder.Entity("AlraLio.Domain.Export.Entities.ExportHistory", b =>
                {
                    b.Property<long>("Id");

                    b.Property<bool>("AlreadyDownloaded")
                        .HasColumnName("AlreadyDownloaded");

                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(48);

                    // The ExportVersion property is stored in a column named Version, so queries
                    // written in raw SQL must use the column name, not the property name.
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

            // EntityUserGroupPermissions is the root of the permission hierarchy in
            // Identity_UserGroupPermissions. The base row carries the group and the delete, modify
            // and manage-permissions flags; each subtype adds one foreign key column to the entity
            // it protects.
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

                    // The alternate key on Email puts a unique constraint on it, so two users can
                    // never share an email address and the value must always be present. EF Core
                    // also treats alternate key values as fixed once an entity is saved.
                    b.HasAlternateKey("Email");

                    b.ToTable("Identity_Users");

                    // The seeded user 1 is the account that the seeded role link and the seeded
                    // group membership refer to.
                    b.HasData(
                        new { Id = 1L, DisplayName = "Root (Administrador geral)", Email = "admin@admin.com" });
                });

            // UserGroup forms a tree through three self-references: ParentId for the direct
            // parent, RootBranchId and RootId. Hid is a byte array of up to 128 bytes, so it maps
            // to varbinary(128). Mail addresses are stored as varchar JSON of up to 2048
            // characters.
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

                    b.Property<byte[]>("Hid")
                        .IsRequired()
                        .HasColumnName("Hid")
                        .HasMaxLength(128);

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

                    // The seeded group 1 has RootId set to its own Id and leaves ParentId and
                    // RootBranchId empty, so it is the root of its own tree. Its mail address list
                    // is an empty JSON array.
                    b.HasData(
                        new { Id = 1L, Description = "Grupo geral do sistema, tudo vinculado a este grupo é público", DisplayName = "Todos (público)", Hid = new byte[] { (byte)1, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0 }, MailsAddresses = "[]", RootId = 1L });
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

                    // The unique pair stops a user from being added to the same group twice.
                    // UserId has its own index as well, for lookups by user alone.
                    b.HasIndex("UserGroupId", "UserId")
                        .IsUnique();

                    b.ToTable("Identity_UserGroupMember");

                    // The seed row with Id 1001 makes the seeded user 1 a member of the seeded
                    // group 1, with Roles stored as the integer 1.
                    b.HasData(
                        new { Id = 1001L, Roles = 1, UserGroupId = 1L, UserId = 1L });
                });

            // ImportHistory maps an external activity identifier to the activity that the import
            // produced. Only GeneratedActivityId is a foreign key; ExternalActivityId is a plain
            // number.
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

            // ExecutionRequest stores the activity serial as required varchar(max), JSON for the
            // environment and the parameters, the target server name as varchar(128), and nullable
            // links to a schedule request and a user.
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

            // PlaybackLog forms a tree through ParentId and RootId, and it has an optional link to
            // the execution request that started it. Hid is a required byte array of up to 128
            // bytes. Status and Tests are owned value objects mapped into extra columns of this
            // table in the relationship pass.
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

                    // The unique index allows at most one schedule playback log per schedule
                    // request, which backs the one-to-one relationship declared later.
                    b.HasIndex("ScheduleRequestId")
                        .IsUnique();

                    b.ToTable("Playback_ScheduleLogs");
                });

            // ScheduleRequest keeps its status as a string of up to 30 characters, not as a
            // number. UnavailableServers is free text without a length limit.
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

                    b.Property<long>("UserId");

                    b.HasKey("Id");

                    b.HasIndex("ScheduleId");

                    b.HasIndex("UserId");

                    b.ToTable("Playback_ScheduleRequests");
                });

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

            // ReportRequest is a hierarchy root whose ReportByVersionAndUserGroupsRequest subtype
            // adds a version and group list. AuthToken and RequestedByUserDisplayName are
            // required, and ReportLogId stays NULL until a log is linked.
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

                    // Because of the filter, many requests may still have no log, while each log
                    // can be linked to only one request, which fits the one-to-one relationship
                    // with ReportLog.
                    b.HasIndex("ReportLogId")
                        .IsUnique()
                        .HasFilter("[ReportLogId] IS NOT NULL");

                    b.ToTable("Reports_ReportsRequests");

                    b.HasDiscriminator<string>("Discriminator").HasValue("ReportRequest");
                });

            // Schedule has a soft-delete timestamp and stores its description, display name and
            // version as varchar. ExecutionMode and NotificationCondition are stored as integers.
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

            // Each execution environment row pairs a schedule with an environment and a server
            // name of up to 128 characters. The relationship pass restricts deletes through
            // EnvironmentId, so an environment in use by a schedule cannot be deleted.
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

            // ScheduleNotification is a hierarchy root with MailAddress, UserGroup and User
            // subtypes, and each subtype holds a different kind of recipient for the same
            // schedule.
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

            // ScheduleTrigger is a hierarchy root: Once, Recurring, ActivePeriod, Daily and Weekly
            // triggers all share Schedules_Triggers. BackgroundJobId is varchar text.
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

                    // TypeHash is required and limited to 32 characters, so any value longer than
                    // that is rejected by the column.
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

                    // The filtered unique index lets each activity header have at most one test
                    // case, while test cases with no header are unrestricted.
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

                    // Order is stored in a column named Order. Since that is a SQL keyword, raw
                    // SQL against this table has to bracket the name.
                    b.Property<int>("Order")
                        .HasColumnName("Order");

                    b.Property<long>("TestCaseId")
                        .HasColumnName("TestCaseId");

                    b.HasKey("Id");

                    b.HasIndex("TestCaseId");

                    b.ToTable("TestCases_TestCaseSteps");
                });

            // CodeActivity adds no columns of its own; it exists in the model as the base type of
            // the C# code activity declared further down, which is stored with the discriminator
            // value Code.C#.
            modelBuilder.Entity("AlraLio.Domain.Activities.Code.Entities.CodeActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.HasDiscriminator().HasValue("CodeActivity");
                });

            // Cypress columns carry a Cypress_ prefix to keep them apart from other subtypes in
            // the shared activity table. Parameters and RepositorySource are required in the
            // model, yet as subtype columns they remain nullable in the database.
            modelBuilder.Entity("AlraLio.Domain.Activities.Cypress.Entities.CypressActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<string>("EnvironmentParams")
                        .HasColumnName("Cypress_EnvironmentParamsJson");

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

                    b.HasDiscriminator().HasValue("Web.Cypress");
                });

            // The fixed activities add no columns; they differ from each other and from plain
            // activities only by their discriminator values.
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

            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestsActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // With ValueGeneratedOnAdd and a default of 1, EF Core omits this column on
                    // insert whenever the property still holds the CLR default 0, so the database
                    // default applies. For example, an activity saved with OnRequestFail set to 0
                    // is read back as 1.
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

                    // Directory compare and file compare map their left and right paths onto the
                    // same IO_Path1 and IO_Path2 columns, each limited to 260 characters. A row's
                    // discriminator decides which property the value belongs to.
                    b.Property<string>("LeftDirectoryPath")
                        .IsRequired()
                        .HasColumnName("IO_Path1")
                        .HasMaxLength(260);

                    b.Property<string>("RightDirectoryPath")
                        .IsRequired()
                        .HasColumnName("IO_Path2")
                        .HasMaxLength(260);

                    // The default of false here equals the CLR default for bool, so omitting the
                    // value on insert still gives false.
                    b.Property<bool>("WithSubDirectories")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("IO_DirectoryCompare_WithSubDirectories")
                        .HasDefaultValue(false);

                    b.HasDiscriminator().HasValue("IO.DirectoryCompare");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.IO.Entities.FileCompareActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // These two properties share the IO_Path1 and IO_Path2 columns with
                    // DirectoryCompareActivity, so their length limit of 260 has to match the one
                    // set there.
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

            // RootNodeUid is a non-nullable Guid on the type, yet its column is nullable because
            // rows of other activity types leave it empty. The node it names is not tied to it by
            // a foreign key in this model.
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

            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // The connection string is varchar(2048). It sits next to an optional
                    // DatabaseCredentialId, and the database credential relationship restricts
                    // deletes through that key.
                    b.Property<string>("ConnectionString")
                        .HasColumnName("Rdb_ConnectionString")
                        .HasMaxLength(2048)
                        .IsUnicode(false);

                    b.Property<long?>("DatabaseCredentialId");

                    // The Provider property is stored in the Rdb_DbType column as an integer.
                    b.Property<int>("Provider")
                        .HasColumnName("Rdb_DbType");

                    b.HasIndex("DatabaseCredentialId");

                    b.HasDiscriminator().HasValue("RdbActivity");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Soap.Entities.SoapRequestsActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // This column behaves like the HTTP one: a 0 value is omitted on insert, and
                    // the database default of 1 is stored in its place.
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

                    // These four WinForms settings are stored as JSON text. MemoryUsageModifier is
                    // mapped to the column name exactly as written here, so raw SQL has to use
                    // that spelling.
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

            // Dependency and Provider rows share Activities_CustomResources. Required applies only
            // to Dependency rows and Alias only to Provider rows, and both columns stay NULL for
            // the other type.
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

                    // Form, MessageBox and LeftClicks actions all map their byte Behavior property
                    // to the single Behavior column, so it is one tinyint column read according to
                    // the row's discriminator.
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

                    // Timeout actions use the plain Timeout column in the actions table, which is
                    // a separate table from the one holding the HTTP request Timeout.
                    b.Property<int>("Timeout")
                        .HasColumnName("Timeout");

                    b.HasDiscriminator().HasValue("Timeout");
                });

            // Oracle credentials add prefixed columns to Credentials_DatabaseProviderCredentials.
            // Both passwords are limited to 30 characters and both usernames to 80; only
            // PluggableName is optional.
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

            // SQL Server credentials keep username and password at 128 characters each, while the
            // database name is optional.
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

            // DatabaseCredential is the Credential subtype stored with the discriminator value
            // Database. Its Provider is an integer in Database_DbType. The link to its provider
            // credential row is declared from the provider side, using DatabaseCredentialId there.
            modelBuilder.Entity("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Credentials.Entities.Credential");

                    b.Property<int>("Provider")
                        .HasColumnName("Database_DbType");

                    b.Property<long>("ProviderCredentialId");

                    b.HasDiscriminator().HasValue("Database");
                });

            // GitRepositoryCredential is the entity whose columns Up adds. Its property names
            // differ from the column names, so the GitRepository_ prefix appears only in the
            // database.
            modelBuilder.Entity("AlraLio.Domain.Credentials.GitRepository.Entities.GitRepositoryCredential", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Credentials.Entities.Credential");

                    b.Property<string>("Branch")
                        .HasColumnName("GitRepository_Branch")
                        .HasMaxLength(128);

                    // IsRequired here does not make the column NOT NULL, because the shared
                    // credential table must admit rows of other types. The database accepts a NULL
                    // token; only the model marks it as required.
                    b.Property<string>("PersonalAccessToken")
                        .IsRequired()
                        .HasColumnName("GitRepository_PersonalAccessToken")
                        .HasMaxLength(256);

                    b.Property<string>("RepositoryUrl")
                        .IsRequired()
                        .HasColumnName("GitRepository_RepositoryUrl")
                        .HasMaxLength(512);

                    // Rows stored with the discriminator value GitRepository are read as this
                    // type. Changing the value would make existing rows load as a different type
                    // or fail to load.
                    b.HasDiscriminator().HasValue("GitRepository");
                });

            // Environment export history adds an indexed EnvironmentSettingsId and a mock flag to
            // Exports_ExportHistories, and it is stored with the discriminator value Environment.
            modelBuilder.Entity("AlraLio.Domain.Export.Environment.Entities.EnvironmentExportHistory", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Export.Entities.ExportHistory");

                    b.Property<long>("EnvironmentSettingsId");

                    b.Property<bool>("MockVariablesValues")
                        .HasColumnName("MockVariablesValues");

                    b.HasIndex("EnvironmentSettingsId");

                    b.HasDiscriminator().HasValue("Environment");
                });

            // Project export history adds an indexed GraphProjectId and four bit flags, and it is
            // stored with the discriminator value Project.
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

            // Activity permissions extend the base flags with clone and duplicate rights, and they
            // point at the header, not at a single version, so one permission row covers all
            // versions.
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

            // Each permission subtype adds one indexed foreign key to the row it protects; rows of
            // the other subtypes leave that column NULL.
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

                    // This subtype uses its full type name as the discriminator value, unlike the
                    // shorter values of the other permission subtypes, so queries on the raw
                    // column must match that exact string.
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

            // UserGroupsIds is required text and Version is limited to 16 characters; both are
            // stored in Reports_ReportsRequests under their property names.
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

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleMailAddressNotification", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleNotification");

                    // MailAddress is an nvarchar(max) column with no length limit and no required
                    // flag.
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

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleOnceTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleTrigger");

                    // The once trigger stores its DateTime in ScheduleOnceTrigger_When, apart from
                    // the When columns of the daily and weekly triggers.
                    b.Property<DateTime>("When")
                        .HasColumnName("ScheduleOnceTrigger_When");

                    b.HasDiscriminator().HasValue("ScheduleOnceTrigger");
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleRecurringTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleTrigger");

                    b.HasDiscriminator().HasValue("ScheduleRecurringTrigger");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.CSharpCode.Entities.CSharpCodeActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Code.Entities.CodeActivity");

                    b.Property<string>("Script")
                        .HasColumnName("CSharpCode_ScriptJson");

                    b.HasDiscriminator().HasValue("Code.C#");
                });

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

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleRecurringTrigger");

                    b.HasDiscriminator().HasValue("ScheduleActivePeriodTrigger");
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleDailyTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger");

                    // Interval and When carry no column names, so they map to columns named
                    // Interval and When. When is a TimeSpan, which maps to the time type on SQL
                    // Server.
                    b.Property<int>("Interval");

                    b.Property<TimeSpan>("When");

                    b.HasDiscriminator().HasValue("ScheduleDailyTrigger");
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleWeeklyTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger");

                    b.Property<string>("DaysOfWeek")
                        .IsRequired();

                    // The weekly trigger keeps its TimeSpan in ScheduleWeeklyTrigger_When, a
                    // column separate from the daily trigger's When. DaysOfWeek is required text.
                    b.Property<TimeSpan>("When")
                        .HasColumnName("ScheduleWeeklyTrigger_When");

                    b.HasDiscriminator().HasValue("ScheduleWeeklyTrigger");
                });

            // From here on, relationships are added to entities declared above. With Restrict the
            // database uses no action, so deleting a header fails while any version row still
            // references it.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Versions")
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // All three links cascade, so deleting a header, a version or the author user removes
            // the matching history rows with it.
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
                    // No delete behavior is given, so the EF Core default for an optional foreign
                    // key applies to resources attached to a header.
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Resources")
                        .HasForeignKey("ActivityHeaderId");
                });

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
                    // Restrict keeps an activity from being deleted while a collection still lists
                    // it. Cascade on the collection link removes all of a collection's items when
                    // the collection activity itself is deleted.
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

                    // The request body is an owned value object stored in the request's own row:
                    // Body_Content and Body_MediaType are columns of
                    // Activities_Http_HttpRequestMessages, and its key is the owning message's Id.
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

            // Deleting a project cascades to its edges. Both node links restrict, so a node cannot
            // be deleted on its own while any edge still uses it as source or target.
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

            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectGarbageCollectorResource", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "Project")
                        .WithMany("GarbageCollectorResources")
                        .HasForeignKey("ProjectId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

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

            // A resource is removed together with its project, but neither node it links can be
            // deleted while the resource exists. Its garbage collector link is one-to-one with
            // restricted delete.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectResource", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "ConsumerNode")
                        .WithMany("ConsumeResources")
                        .HasForeignKey("ConsumerNodeUid")
                        .OnDelete(DeleteBehavior.Restrict);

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

            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.WinForms.Entities.WinFormsScriptActivity", "WinFormsScriptActivity")
                        .WithMany("Actions")
                        .HasForeignKey("WinFormsScriptActivityId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting a role or a user removes the user-role rows that link them.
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

            modelBuilder.Entity("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseProviderCredential", b =>
                {
                    // The provider credential row cascades with its database credential, so
                    // deleting a Database credential also deletes its Oracle or SQL Server
                    // details.
                    b.HasOne("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential", "DatabaseCredential")
                        .WithOne("ProviderCredential")
                        .HasForeignKey("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseProviderCredential", "DatabaseCredentialId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Environments.Entities.EnvironmentSettings", b =>
                {
                    // A database credential cannot be deleted while any environment references it;
                    // the same rule holds for relational activities further down.
                    b.HasOne("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential", "DatabaseCredential")
                        .WithMany()
                        .HasForeignKey("DatabaseCredentialId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup")
                        .WithMany()
                        .HasForeignKey("UserGroupId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // All three self-references restrict deletes: a group cannot be removed while another
            // group names it as parent, root branch or root. The seeded group refers to itself as
            // root, so it is blocked while that link is in place.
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

            // Membership rows are removed along with either their group or their user.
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

            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ExecutionRequest", b =>
                {
                    b.HasOne("AlraLio.Domain.Playback.Entities.ScheduleRequest", "ScheduleRequest")
                        .WithMany("ExecutionRequests")
                        .HasForeignKey("ScheduleRequestId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // No delete behavior is given for the user link, so the EF Core default for an
                    // optional foreign key applies to execution requests whose user is deleted.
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

                    b.HasOne("AlraLio.Domain.Playback.Entities.ExecutionRequest", "ExecutionRequest")
                        .WithMany("PlaybackLogs")
                        .HasForeignKey("ExecutionRequestId");

                    // Parent and root links restrict deletes, so the logs of a tree have to be
                    // removed from the leaves up, or have their links cleared first.
                    b.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog", "Parent")
                        .WithMany("Children")
                        .HasForeignKey("ParentId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog", "Root")
                        .WithMany()
                        .HasForeignKey("RootId")
                        .OnDelete(DeleteBehavior.Restrict);

                    // Status is an owned value object stored in Playback_Logs with
                    // Status_-prefixed columns; alerts and stages are JSON, and the step counters
                    // are integers.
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

                    // Tests are a second owned value object in the same row, with a JSON item list
                    // and a result string.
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
                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany()
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // A schedule request with a playback log cannot be deleted while the log
                    // remains; the log itself is removed when its schedule is deleted.
                    b.HasOne("AlraLio.Domain.Playback.Entities.ScheduleRequest", "ScheduleRequest")
                        .WithOne("SchedulePlaybackLog")
                        .HasForeignKey("AlraLio.Domain.Playback.Entities.SchedulePlaybackLog", "ScheduleRequestId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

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

            modelBuilder.Entity("AlraLio.Domain.Reports.Entities.ReportRequest", b =>
                {
                    // The log is the principal here: deleting a report log also deletes the
                    // request linked to it.
                    b.HasOne("AlraLio.Domain.Reports.Entities.ReportLog", "ReportLog")
                        .WithOne("ReportRequest")
                        .HasForeignKey("AlraLio.Domain.Reports.Entities.ReportRequest", "ReportLogId")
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
                    b.HasOne("AlraLio.Domain.Environments.Entities.EnvironmentSettings", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany("ExecutionEnvironments")
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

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

            modelBuilder.Entity("AlraLio.Domain.TestCases.Entities.TestCase", b =>
                {
                    // A header linked to a test case cannot be deleted while the test case still
                    // references it, and the filtered unique index keeps the link one-to-one.
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithOne("TestCase")
                        .HasForeignKey("AlraLio.Domain.TestCases.Entities.TestCase", "ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            modelBuilder.Entity("AlraLio.Domain.TestCases.Entities.TestCaseStep", b =>
                {
                    // Test case steps belong to their test case and are deleted with it.
                    b.HasOne("AlraLio.Domain.TestCases.Entities.TestCase", "TestCase")
                        .WithMany("Steps")
                        .HasForeignKey("TestCaseId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.FilterActivity", b =>
                {
                    // Filter parameters are owned by filter activities and stored in
                    // Activities_Activities, the table shared by all activities, as five JSON
                    // columns prefixed Grouping_Filter_.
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

            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity", b =>
                {
                    b.HasOne("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential", "DatabaseCredential")
                        .WithMany()
                        .HasForeignKey("DatabaseCredentialId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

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

            // Permission rows cascade with the entity they protect, so deleting a header,
            // credential, environment or other protected row also removes its group permissions.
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

            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.SchedulePlaybackLogUserGroupPermissions", b =>
                {
                    // Schedule playback log permissions use Restrict, so such a log cannot be
                    // deleted while permission rows still reference it.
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

            // Notification rows for a group or a user are deleted along with that group or user.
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

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger", b =>
                {
                    // The active period is owned by active-period triggers, so daily and weekly
                    // triggers inherit it; StartAt is required and a NULL EndAt leaves the period
                    // open-ended.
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
