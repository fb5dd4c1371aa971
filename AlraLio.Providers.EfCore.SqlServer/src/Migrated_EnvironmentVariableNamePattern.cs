/*
 * Strips curly braces from stored text in two tables and then records the entity model as it
 * stands after that change. Up runs two raw SQL UPDATE statements: one over the whole CustomJson
 * column of Environments_Environments, one over the Rdb_Script_EnvironmentVariableName column of
 * script activity rows whose flag column is set. BuildTargetModel emits no SQL. It rebuilds every
 * entity, table, column, index, seed row and relationship by string name, so the migration tooling
 * can compare this state with the next model change. Up changes only data and adds no schema
 * operations, so the table layout it runs against matches the one BuildTargetModel describes.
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
    /// DbContext binds this migration to SqlServerAlraLioDbContext, so only that context's
    /// migration set applies it. The Migration attribute's identifier decides where it falls when
    /// pending migrations are sorted. Once it has run, the identifier is written to the migrations
    /// history table and the migration is not run again against that database.
    /// </summary>
    [DbContext(typeof(SqlServerAlraLioDbContext))]
    [Migration("20250611195447_Migrated_EnvironmentVariableNamePattern")]
    public class Migrated_EnvironmentVariableNamePattern : Migration
    {
        /// <summary>
        /// Issues two independent UPDATE statements in the order written, and EF sends them to the
        /// server during the update. Neither statement reads what the other writes, so swapping
        /// them gives the same result. No schema change happens here, so every column touched must
        /// already exist when this migration runs.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Works on raw text, not parsed JSON, and has no WHERE clause, so every row is
            // rewritten. The inner REPLACE turns each quote followed by an opening brace into a
            // bare quote, and the outer one does the same for a closing brace followed by a quote.
            // Example: {"Db":"{Host}"} becomes {"Db":"Host}"} and then {"Db":"Host"}. The object's
            // own braces survive because they sit as {" and "}, which neither pattern matches. A
            // row whose CustomJson is NULL stays NULL, because REPLACE on NULL returns NULL.
            migrationBuilder.Sql("UPDATE Environments_Environments SET CustomJson = REPLACE(REPLACE(Environments_Environments.CustomJson, '\"{', '\"'),'}\"', '\"')");

            // Removes every brace anywhere in the value, not only at the ends. Example: {DbHost}
            // loses the opening brace to give DbHost}, then the closing one to give DbHost, and
            // a{b}c becomes abc. The WHERE clause limits the change to rows whose Discriminator is
            // 'Rdb.Script' and whose Rdb_Script_UseEnvironmentVariable bit is 1. Rows with the bit
            // at 0, and rows of any other activity type, keep their braces. The result is never
            // longer than the input, so it still fits the 64-character limit on the column.
            migrationBuilder.Sql("UPDATE Activities_Activities SET Rdb_Script_EnvironmentVariableName = REPLACE(REPLACE(Activities_Activities.Rdb_Script_EnvironmentVariableName, '{', ''),'}', '') WHERE Discriminator = 'Rdb.Script' AND Rdb_Script_UseEnvironmentVariable = 1");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }

        /// <summary>
        /// Builds the full metadata model, keyed by entity type name strings, as it is once this
        /// migration has been applied. Entity types are first declared with their columns, keys and
        /// indexes, then derived types are added, and relationships come last. Calling Entity with
        /// a name that was already declared adds to that same entity rather than creating a second
        /// one.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // The 128 limit matches SQL Server's maximum identifier length and is used to shorten
            // generated key and index names. IdentityColumn makes integer keys that have no other
            // value-generation setting into IDENTITY columns, so the database assigns Id on
            // insert.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.4-servicing-10062")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

            // The root of a table-per-hierarchy tree. Every activity subtype declared further down
            // stores its rows in Activities_Activities and adds its own nullable columns to that
            // table. Discriminator (up to 48 characters) holds the value that tells EF which
            // subtype to build when a row is read. A row of the base type itself carries the value
            // "Activity".
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    // The property is named CustomParameters but maps to the CustomParametersJson
                    // column. No length is set, so the column is nvarchar(max).
                    b.Property<string>("CustomParameters")
                        .HasColumnName("CustomParametersJson");

                    b.Property<DateTime?>("DeletedAt");

                    // Required with a 4096-character limit, so it maps to a non-nullable
                    // nvarchar(4096). Saving a longer text fails at the database.
                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnName("Description")
                        .HasMaxLength(4096);

                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(48);

                    // IsUnicode(false) together with the 16-character limit gives varchar(16).
                    // Characters outside the column's code page are not kept exactly when stored.
                    b.Property<string>("Version")
                        .IsRequired()
                        .HasColumnName("Version")
                        .HasMaxLength(16)
                        .IsUnicode(false);

                    b.HasKey("Id");

                    // The nullable DeletedAt column gets its own index, so queries that filter on
                    // whether it is set can seek instead of scanning the table.
                    b.HasIndex("DeletedAt");

                    b.HasIndex("ActivityHeaderId", "Version", "DeletedAt")
                        .IsUnique()
                        .HasFilter("[DeletedAt] IS NOT NULL");

                    b.ToTable("Activities_Activities");

                    b.HasDiscriminator<string>("Discriminator").HasValue("Activity");
                });

            // Groups the versioned Activity rows. The relationships at the end of the method hang
            // Versions, Ratings, Resources, Tags, TestCase and UserGroupPermissions off it through
            // ActivityHeaderId columns in other tables.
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

            // Records events for a header and, optionally, for one specific activity row:
            // ActivityId is nullable, ActivityHeaderId is not. Type is stored as a single byte, so
            // only values 0 to 255 fit. Each foreign key column gets its own index.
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

            // RatingValue maps to smallint, which holds values from -32768 to 32767. The
            // ActivityHeaderId index serves lookups of all ratings for one header.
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

            // A resource may belong to a header or stand alone, because ActivityHeaderId is
            // nullable. Name is varchar(128), while DisplayName and Description are Unicode.
            // Members is stored as JSON text in MembersJson.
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

                    // Names must be unique within a header. The filter leaves rows with a NULL
                    // header out of the index, so two standalone resources may share a name.
                    // Example: ("Db", 5) twice is rejected, while ("Db", NULL) twice is allowed.
                    b.HasIndex("Name", "ActivityHeaderId")
                        .IsUnique()
                        .HasFilter("[ActivityHeaderId] IS NOT NULL");

                    b.ToTable("Activities_Resources");
                });

            // A second table-per-hierarchy tree, stored in Activities_CustomResources. Its rows
            // link one Activity to one ActivityResource, and the Dependency and Provider subtypes
            // further down add Required and Alias columns. Meta holds JSON in MetaJson.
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

            // A join row between a header and a tag. TagId gets its own index, while lookups by
            // header use the leading column of the composite unique index below.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityTag", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    b.Property<long>("TagId")
                        .HasColumnName("TagId");

                    b.HasKey("Id");

                    b.HasIndex("TagId");

                    // The unique pair makes each tag attachable to a header only once. Adding tag
                    // 7 to header 3 a second time fails with a duplicate key error.
                    b.HasIndex("ActivityHeaderId", "TagId")
                        .IsUnique();

                    b.ToTable("Activities_Tags");
                });

            // Places an activity at a numbered position inside a collection activity. Index is a
            // plain int column named Index, so raw SQL must bracket it as [Index] because INDEX is
            // a reserved word.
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

                    // Each position within a collection may be used once. Moving items therefore
                    // has to avoid two rows briefly holding the same Index within a single
                    // statement, or the unique index rejects the update.
                    b.HasIndex("CollectionId", "Index")
                        .IsUnique();

                    b.ToTable("Activities_Grouping_CollectionItems");
                });

            // One HTTP request belonging to an HttpRequestsActivity. Authorization, Cookies,
            // Headers and Query are stored as JSON text in columns with a Json suffix. The request
            // body is added later as an owned type that shares this table.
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

                    // Method and Timeout are plain ints, and the model sets no range on either.
                    // ExpectedResponseStatusCode is nullable, so a request can be saved without an
                    // expected code.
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

            // Graph rows are keyed by the Guid Uid, which EF fills on insert when it is not set.
            // The long Id is an alternate key, so it must also be unique and can serve as the
            // target of a foreign key. Edges link two nodes through SourceNodeUid and
            // TargetNodeUid.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectEdge", b =>
                {
                    b.Property<Guid>("Uid")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Uid");

                    // Condition is a plain int and Delay a nullable int. InterruptionCode is
                    // stored as text in the column named by HasColumnName.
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

                    b.HasAlternateKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("SourceNodeUid");

                    b.HasIndex("TargetNodeUid");

                    b.ToTable("Activities_GraphProjects_Edges");
                });

            // Same Uid primary key and alternate Id layout as the other graph tables.
            // ProjectResourceUid is a plain Guid column here; the one-to-one link to a resource is
            // configured from the resource side through GarbageCollectorResourceUid.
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

            // A graph node points at the Activity it runs through ActivityId and at its project
            // through ProjectId. The ActivityParametersJson and UiParametersJson columns hold JSON
            // text.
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

                    // HasDefaultValue(false) puts a database default of 0 on the column. Because
                    // false is also the bool default, a node saved without touching IgnoreResult
                    // stores 0 either way.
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

            // Connects a provider node to a consumer node within a project. It may optionally be
            // tied to one garbage-collector resource through the nullable
            // GarbageCollectorResourceUid.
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

                    // The filtered unique index lets many resources have no garbage-collector link
                    // (NULL). It stops two resources from pointing at the same one, which enforces
                    // the one-to-one relationship configured below.
                    b.HasIndex("GarbageCollectorResourceUid")
                        .IsUnique()
                        .HasFilter("[GarbageCollectorResourceUid] IS NOT NULL");

                    b.HasIndex("ProjectId");

                    b.HasIndex("ProviderNodeUid");

                    b.ToTable("Activities_GraphProjects_Resources");
                });

            // The root of the WinForms action hierarchy, stored in Activities_WinForms_Actions.
            // Control, form, message box and timeout actions, and the further control subtypes,
            // all share this table and add their own columns.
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

                    // SortKey orders the actions within one script, and the unique pair stops two
                    // actions of the same script from sharing a slot. Example: two actions with
                    // SortKey 4 under script 10 are rejected.
                    b.HasIndex("WinFormsScriptActivityId", "SortKey")
                        .IsUnique();

                    b.ToTable("Activities_WinForms_Actions");

                    b.HasDiscriminator<string>("Discriminator").HasValue("WinFormsAction");
                });

            // Holds two tokens of up to 2048 characters, one for each direction of traffic named
            // in the columns, together with the address, server name and version. Endpoints is
            // stored as JSON in EndpointsJson. No index besides the primary key is defined.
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

            // Name maps to varchar(64) and is required, while Label is nullable nvarchar(128).
            // There is no unique index on Name.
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

            // A role keeps its permission list as JSON text in PermissionsJson rather than as rows
            // that reference the Permission table.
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

                    // The seed role has Id 1 and an empty JSON array of permissions. Seed rows are
                    // part of the model, so changing or removing them in a later model makes the
                    // tooling produce matching insert, update or delete statements.
                    b.HasData(
                        new
                        {
                            Id = 1L,
                            DisplayName = "Acesso Root",
                            Permissions = "[]"
                        });
                });

            // Links users to roles. Both foreign keys cascade (see the relationships at the end of
            // the method), so deleting a role or a user removes its links.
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

                    // The seed link joins user 1 to role 1 and uses the explicit Id 1002. Seed
                    // rows need explicit key values even though Id is an identity column.
                    b.HasData(
                        new
                        {
                            Id = 1002L,
                            RoleId = 1L,
                            UserId = 1L
                        });
                });

            // A separate table-per-hierarchy tree in Credentials_DatabaseProviderCredentials, with
            // Oracle and SqlServer subtypes. Server is required and up to 255 characters long.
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

                    // A unique index on DatabaseCredentialId allows at most one provider
                    // credential per database credential. This backs the one-to-one
                    // ProviderCredential relationship configured later.
                    b.HasIndex("DatabaseCredentialId")
                        .IsUnique();

                    b.ToTable("Credentials_DatabaseProviderCredentials");

                    b.HasDiscriminator<string>("Discriminator").HasValue("DatabaseProviderCredential");
                });

            // The root of the credential hierarchy in Credentials_Credentials, with
            // DatabaseCredential as its only subtype in this model. DeletedAt is indexed on its
            // own.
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

            // Environment settings. Custom maps to the CustomJson column, which the first UPDATE
            // in Up rewrites. DatabaseCredentialId is an optional link to a database credential,
            // with Restrict delete behavior (see below).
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

            // A hierarchy of permission rows in Identity_UserGroupPermissions. Each row grants one
            // user group the CanDelete, CanModify and CanManagePermissions flags, and each subtype
            // adds the id of the entity those flags apply to. The subtypes' discriminator values
            // only need to be distinct within this table.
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

            // Users keyed by Id. The alternate key below also makes Email unique.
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

                    // An alternate key becomes a unique constraint on Email. EF does not allow the
                    // value of an alternate key to be changed on a tracked entity, so changing a
                    // user's email means something other than a plain property update.
                    b.HasAlternateKey("Email");

                    b.ToTable("Identity_Users");

                    // The seed user has Id 1, the same value that the seed UserRole and
                    // UserGroupMember rows use as their UserId.
                    b.HasData(
                        new
                        {
                            Id = 1L,
                            DisplayName = "Root (Administrador geral)",
                            Email = "admin@admin.com"
                        });
                });

            // A tree of groups. ParentId is the direct parent and RootId the top of the tree, and
            // RootBranchId has no explicit column name, so its column is named RootBranchId. All
            // three self-references are Restrict, so a group that others point to cannot be
            // deleted while they still do.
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

                    // Hid is a required varbinary(128). The model sets no meaning for its bytes;
                    // whatever code reads it decides how they are compared.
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

                    // The seed group has Id 1, sets RootId to 1 and leaves ParentId NULL, so it is
                    // the root of its own tree. MailsAddresses starts as an empty JSON array in
                    // MailAddressesJson, which is varchar(2048).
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

            // Membership of a user in a group. Roles is an int whose values are not defined in
            // this model.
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

                    // The unique pair allows one membership row per user per group. UserId also
                    // has its own index, for lookups by user.
                    b.HasIndex("UserGroupId", "UserId")
                        .IsUnique();

                    b.ToTable("Identity_UserGroupMember");

                    // The seed membership (Id 1001) puts user 1 in group 1 with Roles set to 1.
                    b.HasData(
                        new
                        {
                            Id = 1001L,
                            Roles = 1,
                            UserGroupId = 1L,
                            UserId = 1L
                        });
                });

            // A request to run an activity. ActivitySerial is varchar(max) and required,
            // Environment and Parameters are JSON text, and ScheduleRequestId and UserId are both
            // optional links.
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

            // A log entry for one activity run. Logs form a tree through ParentId and RootId, both
            // Restrict, and the Status and Tests owned types add their columns to this same table.
            // Result and ServerName are required nvarchar(max).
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

            // One log per schedule request, enforced by the unique ScheduleRequestId index.
            // StartedAt and FinishedAt are both non-nullable, and Result is limited to 30
            // characters.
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

                    b.HasIndex("ScheduleRequestId")
                        .IsUnique();

                    b.ToTable("Playback_ScheduleLogs");
                });

            // Status is text of up to 30 characters. UnavailableServers is free text with no
            // length limit. SchedulePlaybackLogId is an optional column, while the real one-to-one
            // link is configured from the log side.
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

            // Records the outcome of a report run. ReportRequestId is a plain column, and the
            // one-to-one relationship is keyed from ReportRequest.ReportLogId.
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

            // The root of the report request hierarchy in Reports_ReportsRequests. AuthToken is
            // required, and PermissionedUserGroupsIds and SendTo are unbounded text.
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

                    // The filtered unique index lets many requests have no log yet (NULL) while
                    // stopping two requests from sharing one log.
                    b.HasIndex("ReportLogId")
                        .IsUnique()
                        .HasFilter("[ReportLogId] IS NOT NULL");

                    b.ToTable("Reports_ReportsRequests");

                    b.HasDiscriminator<string>("Discriminator").HasValue("ReportRequest");
                });

            // Schedules use non-Unicode columns for their texts. Description, DisplayName and
            // Version become varchar(512), varchar(128) and varchar(16).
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

            // Links a schedule to the activities it runs, in SortKey order. No unique index covers
            // SortKey here, so two rows of the same schedule may share a value.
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

            // Pairs a schedule with an environment and the name of the server, stored as
            // varchar(128), that runs it there.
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

            // The root of the notification hierarchy in Schedules_Notifications. The mail address,
            // user group and user subtypes each add one target column.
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

            // The root of the trigger hierarchy in Schedules_Triggers. BackgroundJobId is
            // varchar(max) and optional.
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

                    // TypeHash is required and limited to 32 characters. Data holds the template
                    // content as JSON in DataJson.
                    b.Property<string>("TypeHash")
                        .IsRequired()
                        .HasColumnName("TypeHash")
                        .HasMaxLength(32);

                    b.HasKey("Id");

                    b.ToTable("Templates_Templates");
                });

            // A join between templates and tags. Unlike ActivityTag, no unique index covers the
            // pair here, so the same tag can be attached to a template twice.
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

            // A test case may be tied to one activity header. Criticality, Description, Name,
            // PreConditions and Result are all required, with the length limits shown.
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

                    // The filtered unique index lets test cases without a header repeat NULL and
                    // backs the one-to-one TestCase navigation on the header.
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

                    // Steps are ordered by the int Order column. Order is a reserved word in SQL,
                    // so raw queries must bracket it.
                    b.Property<int>("Order")
                        .HasColumnName("Order");

                    b.Property<long>("TestCaseId")
                        .HasColumnName("TestCaseId");

                    b.HasKey("Id");

                    b.HasIndex("TestCaseId");

                    b.ToTable("TestCases_TestCaseSteps");
                });

            // From here on, derived types add only their discriminator values and extra columns.
            // The table and key come from the base type named in HasBaseType. CodeActivity adds no
            // columns but is itself a base, for CSharpCodeActivity.
            modelBuilder.Entity("AlraLio.Domain.Activities.Code.Entities.CodeActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");


                    b.HasDiscriminator().HasValue("CodeActivity");
                });

            // The four fixed activities add no columns. Only their discriminator strings tell
            // their rows apart inside Activities_Activities.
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

            // Collection and filter activities add no scalar columns here. Collections own their
            // items through CollectionItem, and filters keep their criteria in the owned
            // FilterParameters columns set up near the end of the method.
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

                    // With a database default of 1 and ValueGeneratedOnAdd, EF leaves the column
                    // out of an INSERT while the property still holds the CLR default 0. Example:
                    // saving a new activity with OnRequestFail = 0 stores 1, while saving it with
                    // 2 stores 2.
                    b.Property<int>("OnRequestFail")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Http_HttpRequestsActivity_OnRequestFail")
                        .HasDefaultValue(1);

                    b.HasDiscriminator().HasValue("Http.Requests");
                });

            // LeftDirectoryPath and RightDirectoryPath map to IO_Path1 and IO_Path2, the same
            // columns that FileCompareActivity uses. One pair of table columns therefore serves
            // both subtypes, with the discriminator deciding how the values are read.
            modelBuilder.Entity("AlraLio.Domain.Activities.IO.Entities.DirectoryCompareActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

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

                    // A default of false with ValueGeneratedOnAdd means a value left at false is
                    // omitted on insert, and the database default also writes 0. The stored result
                    // is the same either way.
                    b.Property<bool>("WithSubDirectories")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("IO_DirectoryCompare_WithSubDirectories")
                        .HasDefaultValue(false);

                    b.HasDiscriminator().HasValue("IO.DirectoryCompare");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.IO.Entities.FileCompareActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // Shares IO_Path1 and IO_Path2 with DirectoryCompareActivity. The limit of 260
                    // characters on each path applies to both subtypes because it is the same
                    // column.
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

            // A graph project holds its nodes, edges, resources and garbage-collector resources in
            // their own tables, each linked back by ProjectId. RootNodeUid names the start node,
            // but no foreign key enforces that it exists.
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

            // The shared base of the compare, restore and script activities. Its optional
            // DatabaseCredentialId is indexed, and Provider is an int in Rdb_DbType. Rows of this
            // exact type carry the discriminator RdbActivity.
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

            // Same default-of-1 behavior as the HTTP activity's OnRequestFail, in its own column.
            // Unlike HTTP, the SOAP requests are kept as JSON in one column, not as child rows.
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

            // Four timing and usage settings are each stored as JSON text in their own column. The
            // actions themselves are child rows in Activities_WinForms_Actions.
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

            // A relationship row with the discriminator "Dependency", which adds a Required bit
            // column to Activities_CustomResources.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceDependency", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship");

                    b.Property<bool>("Required")
                        .HasColumnName("Required");

                    b.HasDiscriminator().HasValue("Dependency");
                });

            // A relationship row with the discriminator "Provider", which adds an optional Alias
            // of up to 64 characters.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceProvider", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship");

                    b.Property<string>("Alias")
                        .HasColumnName("Alias")
                        .HasMaxLength(64);

                    b.HasDiscriminator().HasValue("Provider");
                });

            // Control actions keep their target control as JSON, and the left-click and set-text
            // subtypes build on this type further down.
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

                    // Form, message box and left-click actions all map Behavior to the same byte
                    // column named Behavior. Each subtype reads that one shared value according to
                    // its discriminator.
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

                    // Stored in the Timeout column of Activities_WinForms_Actions. This is a
                    // different table from the HTTP request Timeout column of the same name.
                    b.Property<int>("Timeout")
                        .HasColumnName("Timeout");

                    b.HasDiscriminator().HasValue("Timeout");
                });

            // The Oracle provider credential adds six columns prefixed Oracle_. All of them except
            // PluggableName are required, so saving an Oracle row with any of those left null
            // fails.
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

            // The SQL Server provider credential adds columns prefixed SqlServer_. DatabaseName is
            // optional, while Username and Password are required and limited to 128 characters.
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

            // A database credential is stored in Credentials_Credentials with the discriminator
            // "Database". ProviderCredentialId is a plain column here, while the one-to-one link
            // runs from the provider credential's DatabaseCredentialId.
            modelBuilder.Entity("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Credentials.Entities.Credential");

                    b.Property<int>("Provider")
                        .HasColumnName("Database_DbType");

                    b.Property<long>("ProviderCredentialId");

                    b.HasDiscriminator().HasValue("Database");
                });

            // Activity permissions point at a header, not at a single activity version, and add
            // the CanClone and CanDuplicate flags that the other permission subtypes lack.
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

            // Credential, environment, playback log, schedule playback log, report log, schedule,
            // server, template and test case permissions follow the same pattern. Each adds one
            // indexed id column and its own discriminator value to Identity_UserGroupPermissions.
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

                    // This subtype's discriminator is its full type name, unlike the shorter
                    // values the other permission subtypes use. Rows already stored must carry
                    // exactly this string to load as this type.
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

            // Adds two required columns, Version and UserGroupsIds, to Reports_ReportsRequests.
            // This Version column is separate from the Version columns of activities and schedules
            // because it lives in a different table.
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

            // Mail notifications store a free-text MailAddress with no length limit. The user
            // group and user notifications below store ids with cascading foreign keys.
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

            // The one-time trigger keeps a DateTime in ScheduleOnceTrigger_When. The daily and
            // weekly triggers use TimeSpan values in other columns, so the three When properties
            // never share a column.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleOnceTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleTrigger");

                    b.Property<DateTime>("When")
                        .HasColumnName("ScheduleOnceTrigger_When");

                    b.HasDiscriminator().HasValue("ScheduleOnceTrigger");
                });

            // The recurring trigger adds no columns. It sits between ScheduleTrigger and
            // ScheduleActivePeriodTrigger, so its subtypes inherit the ActivePeriod owned columns.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleRecurringTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleTrigger");


                    b.HasDiscriminator().HasValue("ScheduleRecurringTrigger");
                });

            // The third level of the activity hierarchy (Activity, then CodeActivity, then this
            // type), still in the one Activities_Activities table. The script is stored as JSON in
            // CSharpCode_ScriptJson.
            modelBuilder.Entity("AlraLio.Domain.Activities.CSharpCode.Entities.CSharpCodeActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Code.Entities.CodeActivity");

                    b.Property<string>("Script")
                        .HasColumnName("CSharpCode_ScriptJson");

                    b.HasDiscriminator().HasValue("Code.C#");
                });

            // Compare activities keep their query, mock value and fields to ignore in columns
            // prefixed Rdb_Compare_. UseContext is a non-nullable bit.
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

            // Restore settings use varchar columns sized 260, 64 and 30. UseFixedDatabaseName is a
            // bit column that is separate from the DatabaseName value.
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

            // The discriminator "Rdb.Script" is the value the second UPDATE in Up filters on. The
            // EnvironmentVariableName and UseEnvironmentVariable properties map to the two columns
            // that statement reads and writes.
            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbScriptActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity");

                    // Limited to 64 characters. Because brace removal in Up only shortens values,
                    // every row that fit before the UPDATE still fits after it.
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

                    // Mapped to a bit column, so the Up statement's comparison with 1 selects rows
                    // where this property is true.
                    b.Property<bool>("UseEnvironmentVariable")
                        .HasColumnName("Rdb_Script_UseEnvironmentVariable");

                    b.HasDiscriminator().HasValue("Rdb.Script");
                });

            // Left-click actions extend control actions and reuse the shared Behavior byte column.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsLeftClicksAction", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction");

                    b.Property<byte>("Behavior")
                        .HasColumnName("Behavior");

                    b.HasDiscriminator().HasValue("LeftClicks");
                });

            // SetText_Text holds up to 2048 characters of text for the control action to apply.
            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsSetTextAction", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction");

                    b.Property<string>("Text")
                        .HasColumnName("SetText_Text")
                        .HasMaxLength(2048);

                    b.HasDiscriminator().HasValue("SetText");
                });

            // Adds no columns of its own. It serves as the base of the daily and weekly triggers,
            // and the owned StartAt and EndAt columns attached to it at the end of the method are
            // inherited by both.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleRecurringTrigger");


                    b.HasDiscriminator().HasValue("ScheduleActivePeriodTrigger");
                });

            // Neither property has a column name set, so the columns are named Interval and When.
            // When is a time-of-day TimeSpan, separate from the DateTime in
            // ScheduleOnceTrigger_When.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleDailyTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger");

                    b.Property<int>("Interval");

                    b.Property<TimeSpan>("When");


                    b.HasDiscriminator().HasValue("ScheduleDailyTrigger");
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleWeeklyTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger");

                    // DaysOfWeek is required, unbounded text. When is stored in its own
                    // ScheduleWeeklyTrigger_When column.
                    b.Property<string>("DaysOfWeek")
                        .IsRequired();

                    b.Property<TimeSpan>("When")
                        .HasColumnName("ScheduleWeeklyTrigger_When");


                    b.HasDiscriminator().HasValue("ScheduleWeeklyTrigger");
                });

            // Relationships are declared after all entity types exist, so every navigation target
            // is already defined. Restrict here means a header cannot be deleted while any
            // Activity version still points to it.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Versions")
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // All three foreign keys cascade. Deleting a header, an activity or the authoring user
            // removes the matching history rows with it.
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

            // No delete behavior is set and ActivityHeaderId is nullable, so EF's default for an
            // optional relationship applies here rather than a cascade.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResource", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Resources")
                        .HasForeignKey("ActivityHeaderId");
                });

            // Both links cascade, so deleting either the activity or the resource removes the
            // relationship row.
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

            // Deleting an activity that some collection still contains is blocked by Restrict.
            // Deleting the collection itself cascades to its items.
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

            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Http.Entities.HttpRequestsActivity", "Activity")
                        .WithMany("Requests")
                        .HasForeignKey("ActivityId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // The body is an owned value stored in two extra columns of
                    // Activities_Http_HttpRequestMessages. It has no table of its own; its key is
                    // the owning message's Id, shown under the name HttpRequestMessageId.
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

            // Edges cascade from their project. The node foreign keys are Restrict, so a node that
            // an edge still references cannot be deleted, and deleting the project does not reach
            // edges through a second cascade path via nodes, which SQL Server would reject.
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

            // A node's Activity is Restrict, so an activity used in any graph cannot be deleted.
            // Deleting the project cascades to its nodes.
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

            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectResource", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "ConsumerNode")
                        .WithMany("ConsumeResources")
                        .HasForeignKey("ConsumerNodeUid")
                        .OnDelete(DeleteBehavior.Restrict);

                    // A one-to-one link, with the foreign key held on the resource side and backed
                    // by the filtered unique index declared earlier. It is Restrict, so a
                    // garbage-collector resource cannot be deleted while a resource refers to it.
                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectGarbageCollectorResource", "GarbageCollectorResource")
                        .WithOne("ProjectResource")
                        .HasForeignKey("AlraLio.Domain.Activities.Project.Entities.GraphProjectResource", "GarbageCollectorResourceUid")
                        .OnDelete(DeleteBehavior.Restrict);

                    // Project deletion cascades here too. Provider and consumer node links are
                    // Restrict, so nodes in use by resources cannot be deleted on their own.
                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "Project")
                        .WithMany("Resources")
                        .HasForeignKey("ProjectId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "ProviderNode")
                        .WithMany("ProvideResources")
                        .HasForeignKey("ProviderNodeUid")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // Deleting a WinForms script activity cascades to all of its actions, whichever
            // subtype they are.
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

            // The one-to-one link from provider credential to database credential cascades, so
            // removing the database credential removes its provider row.
            modelBuilder.Entity("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseProviderCredential", b =>
                {
                    b.HasOne("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential", "DatabaseCredential")
                        .WithOne("ProviderCredential")
                        .HasForeignKey("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseProviderCredential", "DatabaseCredentialId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Restrict blocks deleting a database credential that any environment still
            // references.
            modelBuilder.Entity("AlraLio.Domain.Environments.Entities.EnvironmentSettings", b =>
                {
                    b.HasOne("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential", "DatabaseCredential")
                        .WithMany()
                        .HasForeignKey("DatabaseCredentialId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // Every permission row belongs to one user group, and deleting the group removes all
            // its permission rows of every subtype.
            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup")
                        .WithMany()
                        .HasForeignKey("UserGroupId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // All three self-references are Restrict. Groups must be deleted from the leaves
            // upward, and a root or root-branch group cannot be removed while any group still
            // names it.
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

            // Deleting either the group or the user removes the membership row.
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

            // Deleting a schedule request cascades to its execution requests. The optional User
            // link has no delete behavior set.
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

            // Deleting an activity cascades to its playback logs. The Parent and Root self-links
            // are Restrict, so a log that other logs point to cannot be deleted on its own.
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

                    // Status is an owned value that adds five Status_ columns to Playback_Logs,
                    // keyed by the owning log's Id. The alerts and stages are stored as JSON.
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

                    // Tests is a second owned value in the same table, adding the Tests_ItemsJson
                    // and Tests_Result columns.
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

            // Deleting a schedule cascades to its playback logs. The one-to-one link to the
            // schedule request is Restrict, so a request that has a log cannot be deleted first.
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

            // Both foreign keys cascade, so deleting the schedule or the user removes the schedule
            // request rows that point to them.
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

            // The foreign key sits on the request side. Deleting a report log cascades and removes
            // the request tied to it.
            modelBuilder.Entity("AlraLio.Domain.Reports.Entities.ReportRequest", b =>
                {
                    b.HasOne("AlraLio.Domain.Reports.Entities.ReportLog", "ReportLog")
                        .WithOne("ReportRequest")
                        .HasForeignKey("AlraLio.Domain.Reports.Entities.ReportRequest", "ReportLogId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Deleting either the activity or the schedule removes the link row.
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

            // An environment that any schedule still uses cannot be deleted (Restrict). Deleting
            // the schedule cascades to these rows.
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

            // Deleting a schedule removes its notification targets, and the trigger relationship
            // below does the same for its triggers.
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

            // Deleting a tag or a template removes the link row between them.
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

            // Restrict stops a header from being deleted while a test case refers to it. Deleting
            // a test case cascades to its steps, as configured below.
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

            modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.FilterActivity", b =>
                {
                    // The filter criteria form an owned value stored as five JSON columns in
                    // Activities_Activities itself, keyed by the filter activity's Id. Other
                    // activity types leave these columns null.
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

            // Restrict blocks deleting a database credential while any RDB activity still
            // references it.
            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity", b =>
                {
                    b.HasOne("AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential", "DatabaseCredential")
                        .WithMany()
                        .HasForeignKey("DatabaseCredentialId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // Deleting a header removes its activity permission rows. The relationships that
            // follow cascade the same way for the other permission subtypes, except the one noted
            // next.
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

            // Restrict here, unlike the other permission subtypes. A schedule playback log with
            // permission rows cannot be deleted until those rows are removed.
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

            // Deleting a user group or a user removes the schedule notifications that target them.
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
                    // The active period is owned by the active-period trigger and stored as
                    // StartAt and nullable EndAt columns in Schedules_Triggers. The daily and
                    // weekly triggers inherit these columns, and other trigger rows leave them
                    // null.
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
