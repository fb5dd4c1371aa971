/*
 * Adds a nullable UnavailableServers text column to the Playback_ScheduleRequests table, and Down
 * removes it again. EF Core runs Up when the database moves forward past this step and Down when
 * it moves back, so the two must stay exact inverses. BuildTargetModel describes the whole entity
 * model as it stands once this step is applied: columns, keys, indexes, inheritance
 * discriminators, owned types, relationships and seed rows. It names entity types by string rather
 * than by CLR type, so it does not depend on how the domain classes look today. The two attributes
 * tie the class to SqlServerAlraLioDbContext and give it the identifier by which it is ordered and
 * recorded.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using System;
using AlraLio.Providers.EfCore.SqlServer.Context;

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    /// <summary>
    /// The DbContext attribute lets the EF tools find this migration when they work with
    /// SqlServerAlraLioDbContext. The Migration attribute's identifier is what EF writes to the
    /// migrations history table once the step is applied, and migrations are sorted by it. Renaming
    /// the identifier after a database has applied the step makes EF treat it as unapplied and try
    /// to add the column a second time.
    /// </summary>
    [DbContext(typeof(SqlServerAlraLioDbContext))]
    [Migration("20230405165153_Add_Schedule_Request_Unavailable_Servers")]
    public class Add_Schedule_Request_Unavailable_Servers : global::Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <summary>
        /// Moves the schema forward by one column; nothing else in the tables changes, and the
        /// model that BuildTargetModel describes must agree with the column created here.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // nullable: true lets SQL Server add the column to a table that already holds rows:
            // each existing ScheduleRequest gets NULL, and no default value has to be supplied.
            // With no type or length given, a string column becomes nvarchar(max), which matches
            // the unbounded string property declared for UnavailableServers further down in
            // BuildTargetModel.
            migrationBuilder.AddColumn<string>(
                name: "UnavailableServers",
                table: "Playback_ScheduleRequests",
                nullable: true);
        }

        /// <summary>
        /// Reverses Up. It only touches the column that Up added, so rolling back past this step
        /// leaves every other table as it was.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards whatever values it holds. Applying Up again afterwards
            // brings the column back with NULL in every row, not with the old contents.
            migrationBuilder.DropColumn(
                name: "UnavailableServers",
                table: "Playback_ScheduleRequests");
        }

        /// <summary>
        /// EF reads this model to know the target schema of this step, for example when it compares
        /// against later model changes. The configuration comes in passes: first each entity's
        /// properties, keys, indexes and table; then derived types with their own columns; then
        /// relationships and owned types. The same entity name can therefore appear more than once,
        /// as Activity does at the top and again in the relationship pass, and each later call adds
        /// to the same entity's configuration.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // MaxIdentifierLength 128 is SQL Server's limit on table, column and index names, so
            // EF shortens any generated name that would be longer. The IdentityColumn strategy
            // makes numeric keys with no other setting into IDENTITY columns, which means the
            // database assigns each long Id on insert and the application does not.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.4-servicing-10062")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // Root of a table-per-hierarchy mapping. Every activity type further down that names
            // this entity as its base type stores its rows in Activities_Activities as well,
            // adding its own columns there, and the Discriminator column says which type each row
            // is.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
                {
                    b.Property<long>("Id");

                    // Points each activity version at its ActivityHeader. The relationship pass
                    // makes this a required foreign key with Restrict, so a header cannot be
                    // deleted while any of its versions remain.
                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    // The property is a single string, but its column is named
                    // CustomParametersJson. Hand-written SQL has to use the column name, not the
                    // property name. No length is set, so the column is nvarchar(max).
                    b.Property<string>("CustomParameters")
                        .HasColumnName("CustomParametersJson");

                    // DeletedAt is nullable and has an index of its own, so queries that filter
                    // rows on this column do not have to scan the whole table.
                    b.Property<DateTime?>("DeletedAt");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnName("Description")
                        .HasMaxLength(4096);

                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(24);

                    // IsUnicode(false) with a length of 16 makes this a varchar(16) column.
                    // Characters outside the database's code page cannot be stored in it exactly.
                    b.Property<string>("Version")
                        .IsRequired()
                        .HasColumnName("Version")
                        .HasMaxLength(16)
                        .IsUnicode(false);

                    b.HasKey(new[] { "Id" });

                    b.HasIndex(new[] { "DeletedAt" });

                    b.HasIndex(new[] { "ActivityHeaderId", "Version", "DeletedAt" })
                        .IsUnique()
                        .HasFilter("[DeletedAt] IS NOT NULL");

                    b.ToTable("Activities_Activities");

                    // Rows of the base Activity type store the value Activity. Each derived type
                    // further down sets its own value, for example Http.Requests or Rdb.Script. EF
                    // uses the stored value to pick the CLR type it creates when it reads a row,
                    // so changing a value means updating the existing rows in the same migration.
                    b.HasDiscriminator<string>("Discriminator").HasValue("Activity");
                });

            // Groups activity versions together. The relationship pass links it to activities
            // through Versions, to ratings, resources and tags, to at most one TestCase, and to
            // its user-group permissions.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityHeader", b =>
                {
                    b.Property<long>("Id");

                    b.Property<DateTime?>("DeletedAt");

                    b.Property<string>("DisplayName")
                        .IsRequired()
                        .HasColumnName("DisplayName")
                        .HasMaxLength(512);

                    b.HasKey(new[] { "Id" });

                    b.HasIndex(new[] { "DeletedAt" });

                    b.ToTable("Activities_Headers");
                });

            // Each history row must name a header (ActivityHeaderId) and an author (AuthorId);
            // ActivityId is nullable, so a row can name a header without naming a version. The
            // relationship pass makes all three foreign keys cascade, so deleting a header, a
            // version or a user also deletes the history rows that point at it.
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

                    // A byte property becomes a tinyint column, which holds 0 to 255. Any value
                    // type stored in Type has to fit that range.
                    b.Property<byte>("Type")
                        .HasColumnName("Type");

                    b.HasKey(new[] { "Id" });

                    b.HasIndex(new[] { "ActivityHeaderId" });

                    b.HasIndex(new[] { "ActivityId" });

                    b.HasIndex(new[] { "AuthorId" });

                    b.ToTable("Activities_History");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityRating", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    // A short property becomes smallint, which holds -32768 to 32767. The database
                    // puts no narrower range on the rating value.
                    b.Property<short>("RatingValue")
                        .HasColumnName("RatingValue");

                    b.HasKey(new[] { "Id" });

                    b.HasIndex(new[] { "ActivityHeaderId" });

                    b.ToTable("Activities_Ratings");
                });

            // ActivityHeaderId is nullable, so a resource may belong to one header or to none. The
            // relationship to the header has no OnDelete, so EF's default for optional
            // relationships applies: the database takes no action on delete, and EF sets the
            // foreign key to null only on resources it is tracking when the header is deleted.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResource", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long?>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    // IsUnicode(true) with length 2048 gives nvarchar(2048). Name, further down,
                    // is declared non-Unicode and becomes varchar(128).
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

                    b.HasKey(new[] { "Id" });

                    b.HasIndex(new[] { "ActivityHeaderId" });

                    // The filter keeps rows with a null ActivityHeaderId out of the index, so only
                    // resources that belong to a header must have distinct names. Two resources
                    // named db on header 5 are rejected; two resources named db with no header are
                    // both accepted.
                    b.HasIndex(new[] { "Name", "ActivityHeaderId" })
                        .IsUnique()
                        .HasFilter("[ActivityHeaderId] IS NOT NULL");

                    b.ToTable("Activities_Resources");
                });

            // Links an Activity to an ActivityResource and is the table-per-hierarchy base for the
            // Dependency and Provider subtypes. Their extra columns, Required and Alias, live in
            // the same table. The table is named Activities_CustomResources, not after the entity,
            // and both foreign keys cascade, so deleting either end removes the link row.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityId");

                    b.Property<long>("ActivityResourceId");

                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(24);

                    b.Property<string>("Meta")
                        .HasColumnName("MetaJson");

                    b.HasKey(new[] { "Id" });

                    b.HasIndex(new[] { "ActivityId" });

                    b.HasIndex(new[] { "ActivityResourceId" });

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

                    b.HasKey(new[] { "Id" });

                    b.HasIndex(new[] { "TagId" });

                    // The unique pair stops the same tag from being attached twice to one header.
                    // The separate TagId index serves lookups that start from the tag, which the
                    // composite index, led by ActivityHeaderId, cannot serve on its own.
                    b.HasIndex(new[] { "ActivityHeaderId", "TagId" })
                        .IsUnique();

                    b.ToTable("Activities_Tags");
                });

            // Places an activity at a numbered position in a CollectionActivity. Deleting the
            // collection cascades to its items, while an activity that is still an item of some
            // collection cannot be deleted.
            modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.CollectionItem", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityId")
                        .HasColumnName("ActivityId");

                    b.Property<long>("CollectionId")
                        .HasColumnName("CollectionId");

                    b.Property<int>("Index")
                        .HasColumnName("Index");

                    b.HasKey(new[] { "Id" });

                    b.HasIndex(new[] { "ActivityId" });

                    // Each Index value can occur once per collection. Each row update is checked
                    // against this index as it runs, so swapping the items at positions 0 and 1 in
                    // one SaveChanges can fail on the first update. Moving one item to a free
                    // position first avoids that.
                    b.HasIndex(new[] { "CollectionId", "Index" })
                        .IsUnique();

                    b.ToTable("Activities_Grouping_CollectionItems");
                });

            // One request of an HttpRequestsActivity; the activity's Requests collection holds
            // these rows, and deleting the activity cascades to them. The owned Body value,
            // configured in the relationship pass, is stored in this same table as Body_Content
            // and Body_MediaType.
            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityId")
                        .HasColumnName("ActivityId");

                    // With no HasColumnName, the column takes the property name, Alias. It is
                    // optional and limited to 64 characters.
                    b.Property<string>("Alias")
                        .HasMaxLength(64);

                    b.Property<string>("Authorization")
                        .HasColumnName("AuthorizationJson");

                    b.Property<string>("Cookies")
                        .HasColumnName("CookiesJson");

                    b.Property<string>("Description")
                        .HasColumnName("Description")
                        .HasMaxLength(1024);

                    // Nullable int, so a request can leave ExpectedResponseStatusCode unset.
                    // Method and Timeout are plain non-nullable ints.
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

                    b.HasKey(new[] { "Id" });

                    b.HasIndex(new[] { "ActivityId" });

                    b.ToTable("Activities_Http_HttpRequestMessages");
                });

            // Edges are keyed by the Guid Uid, and the long Id is also unique as an alternate key.
            // Every edge belongs to one GraphProjectActivity and joins a source node to a target
            // node by their Uids.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectEdge", b =>
                {
                    // ValueGeneratedOnAdd on a Guid key makes EF create a new Guid on insert when
                    // the property still holds Guid.Empty. A Uid set by the caller is kept as it
                    // is.
                    b.Property<Guid>("Uid")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Uid");

                    b.Property<int>("Condition")
                        .HasColumnName("Condition");

                    b.Property<int?>("Delay")
                        .HasColumnName("Delay");

                    b.Property<long>("Id");

                    // The column is named InteruptionCodeJson, spelled that way. SQL or other
                    // mappings that read this column must use that exact name.
                    b.Property<string>("InterruptionCode")
                        .HasColumnName("InteruptionCodeJson");

                    b.Property<long>("ProjectId");

                    b.Property<Guid>("SourceNodeUid")
                        .HasColumnName("SourceNodeUid");

                    b.Property<Guid>("TargetNodeUid")
                        .HasColumnName("TargetNodeUid");

                    b.HasKey("Uid");

                    // An alternate key puts a unique constraint on Id. EF also treats Id as a key
                    // value, so it must be set and cannot be changed once the edge is saved.
                    b.HasAlternateKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("SourceNodeUid");

                    b.HasIndex("TargetNodeUid");

                    b.ToTable("Activities_GraphProjects_Edges");
                });

            // Nodes have the same key layout as edges: Uid is the primary key and Id is an
            // alternate key. Each node runs one Activity (Restrict: the activity cannot be deleted
            // while a node uses it) and belongs to one project, which cascades to its nodes.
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

                    // The database default false equals the CLR default of bool. EF leaves a false
                    // value out of the insert and sends true as it is, so the stored value always
                    // matches the property either way.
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

            // Records that one node provides a resource and another consumes it inside one
            // project. Both node links are Restrict and the project link cascades, so resources
            // leave with their project; a single node cannot be deleted while a resource still
            // refers to it.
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

            // Base of the table-per-hierarchy mapping for script actions. Form, MessageBox,
            // Timeout and Control actions, and the LeftClicks and SetText actions derived from
            // Control, all store their rows in Activities_WinForms_Actions, and every row belongs
            // to one WinFormsScriptActivity.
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

                    b.HasKey(new[] { "Id" });

                    // SortKey is unique within one script, so two actions of the same script
                    // cannot share a position. Reordering has the same swap concern as collection
                    // item positions: each row update is checked as it runs.
                    b.HasIndex(new[] { "WinFormsScriptActivityId", "SortKey" })
                        .IsUnique();

                    b.ToTable("Activities_WinForms_Actions");

                    b.HasDiscriminator<string>("Discriminator").HasValue("WinFormsAction");
                });

            // One agent instance per row, with both tokens required and capped at 2048 characters.
            // Only the primary key is indexed, so lookups by ServerName or IpAddress scan the
            // table.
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

                    b.HasKey(new[] { "Id" });

                    b.ToTable("Agents_Instances");
                });

            modelBuilder.Entity("AlraLio.Domain.Auth.Entities.Permission", b =>
                {
                    b.Property<long>("Id");

                    b.Property<string>("Label")
                        .HasColumnName("Label")
                        .HasMaxLength(128);

                    // Name is a required varchar(64). Label is optional nvarchar(128).
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("Name")
                        .HasMaxLength(64)
                        .IsUnicode(false);

                    b.HasKey(new[] { "Id" });

                    b.ToTable("Authorization_Permissions");
                });

            modelBuilder.Entity("AlraLio.Domain.Auth.Entities.Role", b =>
                {
                    b.Property<long>("Id");

                    b.Property<string>("DisplayName")
                        .IsRequired()
                        .HasColumnName("DisplayName")
                        .HasMaxLength(128);

                    // The role's permissions are kept as one string in PermissionsJson rather than
                    // as rows joined to Authorization_Permissions.
                    b.Property<string>("Permissions")
                        .HasColumnName("PermissionsJson");

                    b.HasKey(new[] { "Id" });

                    b.ToTable("Authorization_Roles");

                    // HasData fixes seed rows by key. Migrations insert, update or delete them by
                    // comparing Id values, so Id 1 belongs to this row and a later change to its
                    // values shows up as an update in the next migration. The seeded Permissions
                    // value is the text [], an empty JSON array.
                    b.HasData(new { Id = 1L, DisplayName = "Acesso Root", Permissions = "[]" });
                });

            modelBuilder.Entity("AlraLio.Domain.Auth.Entities.UserRole", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("RoleId")
                        .HasColumnName("RoleId");

                    b.Property<long>("UserId")
                        .HasColumnName("UserId");

                    b.HasKey(new[] { "Id" });

                    b.HasIndex("RoleId");

                    b.HasIndex("UserId");

                    b.ToTable("Authorization_UserRoles");

                    // This seed row joins Role 1 to User 1, and both are seeded in this model, so
                    // its two required foreign keys are satisfied when the seed rows are inserted.
                    b.HasData(new { Id = 1002L, RoleId = 1L, UserId = 1L });
                });

            modelBuilder.Entity("AlraLio.Domain.Environments.Entities.EnvironmentSettings", b =>
                {
                    b.Property<long>("Id");

                    // CustomJson holds the environment's custom settings as one string.
                    // DisplayName and WorkDirectory are required, limited to 64 and 512
                    // characters.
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

                    b.HasKey(new[] { "Id" });

                    b.ToTable("Environments_Environments");
                });

            // Base of the table-per-hierarchy mapping for per-entity permissions. Every row grants
            // one user group the CanDelete, CanModify and CanManagePermissions flags. Each subtype
            // further down adds one foreign key column to the entity it guards, such as
            // ActivityHeaderId or ServerId, and deleting the user group cascades to all of its
            // grants.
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

                    b.HasKey(new[] { "Id" });

                    b.HasIndex(new[] { "UserGroupId" });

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

                    b.HasKey(new[] { "Id" });

                    // The alternate key puts a unique constraint on Email, so two users cannot
                    // share an address. EF treats Email as a key value, so it refuses to change
                    // the Email of a user it has already saved.
                    b.HasAlternateKey(new[] { "Email" });

                    b.ToTable("Identity_Users");

                    // Seed user with Id 1. UserRole 1002 and UserGroupMember 1001 point at this
                    // Id, so changing or removing this row has to be matched in those seed rows.
                    b.HasData(new { Id = 1L, DisplayName = "Root (Administrador geral)", Email = "root@alralio.example" });
                });

            // User groups form a tree: ParentId links a group to its parent, and RootId, which is
            // required, links every group to the top of its tree. All three self-references are
            // Restrict, so a group that is still referenced as a parent, root or root branch
            // cannot be deleted.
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

                    // A required byte array with length 128 becomes varbinary(128).
                    b.Property<byte[]>("Hid")
                        .IsRequired()
                        .HasColumnName("Hid")
                        .HasMaxLength(128);

                    // The property is named MailsAddresses, but its column is MailAddressesJson:
                    // varchar(2048), optional, holding one string.
                    b.Property<string>("MailsAddresses")
                        .HasColumnName("MailAddressesJson")
                        .HasMaxLength(2048)
                        .IsUnicode(false);

                    b.Property<long?>("ParentId")
                        .HasColumnName("ParentId");

                    // No HasColumnName, so the column is named RootBranchId after the property. It
                    // is nullable, unlike RootId.
                    b.Property<long?>("RootBranchId");

                    b.Property<long>("RootId")
                        .HasColumnName("RootId");

                    b.HasKey(new[] { "Id" });

                    b.HasIndex(new[] { "DeletedAt" });

                    b.HasIndex(new[] { "ParentId" });

                    b.HasIndex(new[] { "RootBranchId" });

                    b.HasIndex(new[] { "RootId" });

                    b.ToTable("Identity_Groups");

                    // Seed group 1 has no parent and RootId 1, so it is its own root. The
                    // single-row insert satisfies that self-referencing foreign key, because the
                    // row it points to is the row being inserted. Hid, MailsAddresses and RootId
                    // are all set here because the first two are required and RootId is
                    // non-nullable.
                    b.HasData(new { Id = 1L, Description = "Grupo geral do sistema, tudo vinculado a este grupo é público", DisplayName = "Todos (público)", Hid = new byte[] { 1, 0, 0, 0, 0, 0, 0, 0 }, MailsAddresses = "[]", RootId = 1L });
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

                    b.HasKey(new[] { "Id" });

                    b.HasIndex(new[] { "UserId" });

                    // One membership row per pair of group and user; adding the same user to a
                    // group twice is rejected. The separate UserId index serves lookups of a
                    // user's groups.
                    b.HasIndex(new[] { "UserGroupId", "UserId" })
                        .IsUnique();

                    b.ToTable("Identity_UserGroupMember");

                    // Seed membership puts User 1 in Group 1 with Roles set to 1. Both foreign
                    // keys point at seed rows, so the insert is consistent.
                    b.HasData(new { Id = 1001L, Roles = 1, UserGroupId = 1L, UserId = 1L });
                });

            // A request to run an activity. It may come from a ScheduleRequest, and deleting that
            // request cascades to it. It may also name a User; that link is optional with no
            // OnDelete, so EF's default for optional relationships applies. PlaybackLog rows point
            // back here through ExecutionRequestId.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ExecutionRequest", b =>
                {
                    b.Property<long>("Id");

                    // Required and non-Unicode with no length, so the column is varchar(max).
                    b.Property<string>("ActivitySerial")
                        .IsRequired()
                        .HasColumnName("ActivitySerial")
                        .IsUnicode(false);

                    // No HasColumnName and no length: a nullable nvarchar(max) column named
                    // BackgroundJobId.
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

                    b.HasKey(new[] { "Id" });

                    b.HasIndex(new[] { "ScheduleRequestId" });

                    b.HasIndex(new[] { "UserId" });

                    b.ToTable("Playback_ExecutionRequests");
                });

            // Playback logs form a tree: ParentId points at a parent log and the required RootId
            // at the tree's root, and both are Restrict, so logs have to be deleted from the
            // leaves up. Each log belongs to one Activity; deleting the activity cascades to its
            // logs. The owned Status and Tests values add their columns to this same table.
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

                    // Result is required, but no length is set, so the column is nvarchar(max).
                    // ServerName, below, is mapped the same way.
                    b.Property<string>("Result")
                        .IsRequired()
                        .HasColumnName("Result");

                    b.Property<long>("RootId")
                        .HasColumnName("RootId");

                    b.Property<string>("ServerName")
                        .IsRequired()
                        .HasColumnName("ServerName");

                    b.HasKey(new[] { "Id" });

                    b.HasIndex(new[] { "ActivityId" });

                    b.HasIndex(new[] { "ExecutionRequestId" });

                    b.HasIndex(new[] { "ParentId" });

                    b.HasIndex(new[] { "RootId" });

                    b.ToTable("Playback_Logs");
                });

            // One log per schedule run. The unique index on ScheduleRequestId backs the one-to-one
            // link to ScheduleRequest defined in the relationship pass, so a second log for the
            // same request is rejected.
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

                    b.HasKey(new[] { "Id" });

                    b.HasIndex(new[] { "ScheduleId" });

                    b.HasIndex(new[] { "ScheduleRequestId" })
                        .IsUnique();

                    b.ToTable("Playback_ScheduleLogs");
                });

            // The pending request for a schedule run. ExecutionRequests point back to it, and at
            // most one SchedulePlaybackLog records its outcome. UnavailableServers is the column
            // that this migration's Up adds.
            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ScheduleRequest", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ScheduleId");

                    b.Property<long?>("SchedulePlaybackLogId");

                    b.Property<string>("Status")
                        .IsRequired()
                        .HasColumnName("Status")
                        .HasMaxLength(30);

                    // This definition must agree with Up: a string with no length and no
                    // IsRequired, so it is stored as nullable nvarchar(max). Changing it here
                    // without a matching migration would leave the model and the database out of
                    // step.
                    b.Property<string>("UnavailableServers")
                        .HasColumnName("UnavailableServers");

                    b.Property<long>("UserId");

                    b.HasKey(new[] { "Id" });

                    // These unique indexes back the one-to-one relationships to Schedule and User
                    // defined in the relationship pass. A second ScheduleRequest with the same
                    // ScheduleId is rejected, and UserId is held to the same rule.
                    b.HasIndex(new[] { "ScheduleId" })
                        .IsUnique();

                    b.HasIndex(new[] { "UserId" })
                        .IsUnique();

                    b.ToTable("Playback_ScheduleRequests");
                });

            // Schedules own activities, execution environments, notification targets, triggers and
            // user-group permissions through the relationship pass, and each of those cascades
            // when the schedule is deleted. Description and DisplayName are non-Unicode varchar
            // columns.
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

                    b.HasKey(new[] { "Id" });

                    b.HasIndex(new[] { "DeletedAt" });

                    b.ToTable("Schedules_Schedules");
                });

            // Orders activities within a schedule by SortKey. There is no unique index on
            // ScheduleId and SortKey, so two entries of one schedule may share a SortKey, and the
            // database puts no order between them.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleActivity", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityId")
                        .HasColumnName("ActivityId");

                    b.Property<long>("ScheduleId")
                        .HasColumnName("ScheduleId");

                    b.Property<int>("SortKey")
                        .HasColumnName("SortKey");

                    b.HasKey(new[] { "Id" });

                    b.HasIndex(new[] { "ActivityId" });

                    b.HasIndex(new[] { "ScheduleId" });

                    b.ToTable("Schedules_Activities");
                });

            // Pairs a schedule with an EnvironmentSettings row and a ServerName, stored as
            // varchar(128). The environment link is Restrict, so an environment that any schedule
            // still uses cannot be deleted; deleting the schedule cascades here.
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

                    b.HasKey(new[] { "Id" });

                    b.HasIndex(new[] { "EnvironmentId" });

                    b.HasIndex(new[] { "ScheduleId" });

                    b.ToTable("Schedules_Execution_Environments");
                });

            // Base of the notification-target hierarchy: the MailAddress, UserGroup and User
            // subtypes store their rows in Schedules_Notifications, and the Discriminator column
            // tells them apart.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleNotification", b =>
                {
                    b.Property<long>("Id");

                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(24);

                    b.Property<long>("ScheduleId")
                        .HasColumnName("ScheduleId");

                    b.HasKey(new[] { "Id" });

                    b.HasIndex(new[] { "ScheduleId" });

                    b.ToTable("Schedules_Notifications");

                    b.HasDiscriminator<string>("Discriminator").HasValue("ScheduleNotification");
                });

            // Base of the trigger hierarchy. The Once subtype and the ActivePeriod subtype, with
            // its Daily and Weekly children, all store their rows in Schedules_Triggers.
            // BackgroundJobId is non-Unicode with no length, so it becomes varchar(max).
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

                    b.HasKey(new[] { "Id" });

                    b.HasIndex(new[] { "ScheduleId" });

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

                    b.HasKey(new[] { "Id" });

                    b.ToTable("Servers_Servers");
                });

            modelBuilder.Entity("AlraLio.Domain.Tags.Entities.Tag", b =>
                {
                    b.Property<long>("Id");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("Name")
                        .HasMaxLength(64);

                    b.HasKey(new[] { "Id" });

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
                    // body as one string in DataJson.
                    b.Property<string>("TypeHash")
                        .IsRequired()
                        .HasColumnName("TypeHash")
                        .HasMaxLength(32);

                    b.HasKey(new[] { "Id" });

                    b.ToTable("Templates_Templates");
                });

            // Unlike ActivityTag, this table has no unique index on the pair of template and tag,
            // so the database accepts the same tag on a template more than once.
            modelBuilder.Entity("AlraLio.Domain.Templates.Entities.TemplateTag", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("TagId")
                        .HasColumnName("TagId");

                    b.Property<long>("TemplateId")
                        .HasColumnName("TemplateId");

                    b.HasKey(new[] { "Id" });

                    b.HasIndex(new[] { "TagId" });

                    b.HasIndex(new[] { "TemplateId" });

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

                    b.HasKey(new[] { "Id" });

                    // Filtered on non-null values, so each header can have at most one test case,
                    // while any number of test cases can have no header. This backs the one-to-one
                    // link to ActivityHeader.
                    b.HasIndex(new[] { "ActivityHeaderId" })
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

                    // Order is a plain int with no uniqueness, so steps of one test case may share
                    // an Order value.
                    b.Property<int>("Order")
                        .HasColumnName("Order");

                    b.Property<long>("TestCaseId")
                        .HasColumnName("TestCaseId");

                    b.HasKey(new[] { "Id" });

                    b.HasIndex(new[] { "TestCaseId" });

                    b.ToTable("TestCases_TestCaseSteps");
                });

            // An intermediate type with no columns of its own. CSharpCodeActivity derives from it,
            // so a CodeActivity-typed query also returns rows stored as Code.C#.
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

            // FilterActivity adds no scalar columns here. Its Parameters value is configured as an
            // owned type further down, and its five Grouping_Filter_ columns are stored in
            // Activities_Activities.
            modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.FilterActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");


                    b.HasDiscriminator().HasValue("Grouping.Filter");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestsActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // The database default is 1. EF leaves the CLR default 0 out of the insert, so
                    // a new activity with OnRequestFail set to 0 is stored as 1; any other value
                    // is written as given. Only the Http_ prefixed column serves this type; the
                    // SOAP type has its own column.
                    b.Property<int>("OnRequestFail")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Http_HttpRequestsActivity_OnRequestFail")
                        .HasDefaultValue(1);


                    b.HasDiscriminator().HasValue("Http.Requests");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.IO.Entities.DirectoryCompareActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // Columns of a derived type are created as nullable in the shared table,
                    // because rows of other activity types have no value for them. IsRequired on
                    // the path properties below is therefore checked by EF, not by the database.
                    b.Property<string>("FileSearchPattern")
                        .HasColumnName("IO_DirectoryCompare_FileSearchPattern")
                        .HasMaxLength(32);

                    // LeftDirectoryPath and FileCompareActivity's LeftFilePath both map to
                    // IO_Path1, and the right-hand paths share IO_Path2. A single column serves
                    // both types because any one row is only ever one of them, so the two mappings
                    // must keep the same type, length and Unicode setting.
                    b.Property<string>("LeftDirectoryPath")
                        .IsRequired()
                        .HasColumnName("IO_Path1")
                        .HasMaxLength(260);

                    b.Property<string>("RightDirectoryPath")
                        .IsRequired()
                        .HasColumnName("IO_Path2")
                        .HasMaxLength(260);

                    // Same default-value behaviour as IgnoreResult on graph nodes: the default
                    // false equals the CLR default, so whatever the property holds is what ends up
                    // stored.
                    b.Property<bool>("WithSubDirectories")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("IO_DirectoryCompare_WithSubDirectories")
                        .HasDefaultValue(false);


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

            // RootNodeUid is a plain Guid column. No relationship is configured on it, so the
            // database does not check that it names an existing node. The graph's nodes, edges and
            // resources link back to this activity through ProjectId.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<bool>("FinalizeResourcesOnFinish")
                        .HasColumnName("Project_Graph_FinalizeResourcesOnFinish");

                    b.Property<Guid>("RootNodeUid")
                        .HasColumnName("Project_Graph_RootNodeUid");


                    b.HasDiscriminator().HasValue("Project.Graph");
                });

            // Base for the Restore and Script activities, which inherit ConnectionString and
            // Provider. The Provider property is stored in a column named Rdb_DbType.
            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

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

                    // No HasColumnName, so the column takes the property name
                    // FillLeftUsingContext.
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

                    // Same default-value behaviour as the HTTP activity's OnRequestFail, but a
                    // separate column, so the two activity types never share a stored value.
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

                    // The column is named WinForms_MemoryUsageMidifierJson, spelled that way; SQL
                    // that reads it must use that exact name.
                    b.Property<string>("MemoryUsageModifier")
                        .HasColumnName("WinForms_MemoryUsageMidifierJson");

                    b.Property<string>("TimeBetweenActionsTimeoutTimer")
                        .HasColumnName("WinForms_ActionsTimeoutTimerJson");

                    b.Property<string>("TimeBetweenWindowsTimeoutTimer")
                        .HasColumnName("WinForms_WindowsTimeoutTimerJson");


                    b.HasDiscriminator().HasValue("Winforms.Script");
                });

            // Adds a Required flag to relationship rows whose Discriminator is Dependency.
            // Provider rows, below, add an Alias instead, and both columns live in
            // Activities_CustomResources.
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

            // Intermediate action type for actions aimed at one control: it adds
            // Control_ControlJson, which the LeftClicks and SetText actions inherit.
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

                    // Form, MessageBox and LeftClicks actions each map a byte property to the same
                    // Behavior column, a tinyint. The column holds whichever type's value the row
                    // belongs to, so the three mappings have to keep the same type.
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

                    // Timeout here is an int column in Activities_WinForms_Actions; the HTTP
                    // request's Timeout is a different column in a different table.
                    b.Property<int>("Timeout")
                        .HasColumnName("Timeout");


                    b.HasDiscriminator().HasValue("Timeout");
                });

            // The discriminator value Activity matches the base Activity's value, but
            // discriminators are only compared within one hierarchy and table, so the two never
            // clash. Each permission subtype from here on adds one indexed foreign key column.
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

            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.SchedulePlaybackLogUserGroupPermissions", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b.Property<long>("SchedulePlaybackLogId")
                        .HasColumnName("SchedulePlaybackLogId");

                    b.HasIndex("SchedulePlaybackLogId");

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

                    // MailAddress has no length and no IsRequired, so the column is a nullable
                    // nvarchar(max).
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

            // No columns of its own. Its ActivePeriod owned value, configured further down, adds
            // start and end columns to Schedules_Triggers, and the Daily and Weekly triggers
            // inherit them.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleTrigger");


                    b.HasDiscriminator().HasValue("ScheduleActivePeriodTrigger");
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleOnceTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleTrigger");

                    // A DateTime property maps to datetime2 in SQL Server. The column is named
                    // ScheduleOnceTrigger_When to keep it apart from the other trigger types' When
                    // properties.
                    b.Property<DateTime>("When")
                        .HasColumnName("ScheduleOnceTrigger_When");


                    b.HasDiscriminator().HasValue("ScheduleOnceTrigger");
                });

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

                    // BackupFilePath is required, non-Unicode and limited to 260 characters, so it
                    // is stored as varchar(260).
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

                    // An int column for the OnZeroOrLessAffectedRowsBehavior property. Script is
                    // required with no length, so it is stored as nvarchar(max).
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

            // Interval and When have no HasColumnName, so they are stored in columns named
            // Interval and When. The three trigger types keep separate columns: a daily trigger's
            // time goes to When, a weekly trigger's to ScheduleWeeklyTrigger_When, and a one-time
            // trigger's date to ScheduleOnceTrigger_When. A TimeSpan becomes a SQL Server time
            // column.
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

                    // Required string, column DaysOfWeek, nvarchar(max). As with other
                    // derived-type columns, the database column is nullable and EF checks the
                    // requirement.
                    b.Property<string>("DaysOfWeek")
                        .IsRequired();

                    b.Property<TimeSpan>("When")
                        .HasColumnName("ScheduleWeeklyTrigger_When");


                    b.HasDiscriminator().HasValue("ScheduleWeeklyTrigger");
                });

            // The relationship pass begins here; it adds foreign keys and delete rules to entities
            // already configured above. Restrict makes the database reject deleting an
            // ActivityHeader while any activity still points at it, so versions have to be removed
            // first.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Versions")
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // All three links cascade: deleting a header, an activity version or a User also
            // deletes the history rows that point at it.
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

            // No OnDelete, and the foreign key is nullable, so EF's default for optional
            // relationships applies. The database takes no action, and EF sets ActivityHeaderId to
            // null only on resources it is tracking when the header is deleted.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResource", b =>
                {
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

            // Restrict on Activity keeps an activity from being deleted while any collection still
            // lists it. Cascade on Collection removes a collection's items along with the
            // collection.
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

                    // The owned Body has no table of its own: its columns sit in
                    // Activities_Http_HttpRequestMessages, and its key HttpRequestMessageId is the
                    // same value as the owning message's Id. Loading a message brings its Body
                    // with it, and deleting the message removes it.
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

            // Deleting a project cascades to its edges. The two node links are Restrict, so a node
            // cannot be deleted while an edge still points at it. Note the names: an edge's
            // SourceNode lists the edge under TargetEdges, and its TargetNode lists it under
            // SourceEdges.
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

            // A resource points at a consumer node and a provider node, both Restrict, and at its
            // project, which cascades. Deleting a project therefore removes its resources even
            // though single nodes stay protected.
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

            // Deleting a WinFormsScriptActivity deletes all of its actions, whatever their
            // subtype, since all subtypes share one table.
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

            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup")
                        .WithMany()
                        .HasForeignKey("UserGroupId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Three Restrict self-references. Deleting a group fails while any other group names
            // it as Parent, RootBranch or Root, so a tree has to be deleted from the leaves up.
            // The seed group 1 names itself as Root, so it cannot be deleted while that value
            // remains.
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

            // Deleting either the group or the user removes the membership row, so no membership
            // is left pointing at a missing group or user.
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

            // Deleting a ScheduleRequest deletes its ExecutionRequests. The User link has no
            // OnDelete and a nullable key, so EF's default for optional relationships applies to
            // it.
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

            // Deleting an Activity cascades to its playback logs. The Parent and Root self-links
            // are Restrict, so logs that other logs still point at cannot be deleted. The
            // ExecutionRequest link is optional and uses EF's default delete behaviour.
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

                    // Status is stored in Playback_Logs under the Status_ prefixed columns, keyed
                    // by the log's own Id. The counters and the current status are non-nullable
                    // ints, while Alerts and Stages are strings.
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

                    // Tests also lives in Playback_Logs, in Tests_ItemsJson and Tests_Result. Like
                    // Status, it is loaded with the log and removed with it.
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

            // Deleting a Schedule cascades to its logs. The foreign key for the one-to-one link to
            // ScheduleRequest sits on this log (ScheduleRequestId), and Restrict makes the
            // database reject deleting a request while its log exists.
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

            // Both links are one-to-one, with the foreign keys on ScheduleRequest and the unique
            // indexes on ScheduleId and UserId shown earlier. Deleting either the Schedule or the
            // User deletes the request.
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

            // Restrict keeps an EnvironmentSettings row from being deleted while any schedule
            // still runs in it. Deleting the schedule cascades to these rows.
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

            // A one-to-one link whose foreign key sits on TestCase. Restrict stops a header from
            // being deleted while a test case points at it; the filtered unique index shown
            // earlier allows only one test case per header.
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

            // Table splitting again: the filter parameters are stored in Activities_Activities
            // under the Grouping_Filter_ columns and keyed by the FilterActivity's Id. Each list
            // is kept as one string column.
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

            // Each permission subtype links to the entity it guards, and these links cascade, so
            // deleting an ActivityHeader, EnvironmentSettings, PlaybackLog, Schedule, Server,
            // Template or TestCase also deletes its grants.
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

            // The one exception among the permission links: Restrict, so a SchedulePlaybackLog
            // cannot be deleted while grants still point at it, and they have to be deleted first.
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

            // Deleting a user group or a user removes the schedule notifications aimed at it,
            // while the schedule itself stays.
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
                    // ActivePeriod is stored in Schedules_Triggers, keyed by the trigger's Id.
                    // StartAt is required while EndAt may be null, so a period can have a start
                    // and no end. Daily and weekly triggers inherit these columns from
                    // ScheduleActivePeriodTrigger.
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
