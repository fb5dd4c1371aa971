/*
 * Adds a table that links each graph-project resource to at most one garbage-collector row, and
 * describes the whole entity model as it stands after that change. Up first adds a nullable
 * GarbageCollectorResourceUid column to Activities_GraphProjects_Resources. It then creates
 * Activities_GraphProjects_GarbageCollectorResources with a Guid primary key, a unique Id, two
 * foreign keys and two indexes. Down undoes both steps in reverse order. BuildTargetModel names
 * every entity, table-per-hierarchy subtype, owned value and relationship by string, so the model
 * it builds does not depend on the domain classes. EF Core picks Up or Down by comparing the
 * identifier in the Migration attribute with the rows in the migrations history table.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Internal;
using Microsoft.EntityFrameworkCore.Migrations;
using AlraLio.Providers.EfCore.SqlServer.Context;

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    /// <summary>
    /// These two attributes bind the migration to SqlServerAlraLioDbContext and give it its
    /// identifier. Migrations are applied in the sort order of that identifier, and the one
    /// recorded in the history table must stay the same, or the migration will be treated as new
    /// and run again.
    /// </summary>
    [DbContext(typeof(SqlServerAlraLioDbContext))]
    [Migration("20230623173445_Add_GraphProjectGarbageCollectorResource")]
    public class Add_GraphProjectGarbageCollectorResource : Migration
    {
        /// <summary>
        /// Runs when the database is moved to this migration or past it. The operations run in the
        /// order written. The column added first touches only an existing table. The new table's
        /// foreign keys point at Activities_Activities and Activities_GraphProjects_Resources, so
        /// both tables must already exist when this runs. Each index is created after the table it
        /// belongs to. Down has to return the schema to exactly what it was before these steps, or
        /// a later Up would fail on objects that already exist.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is nullable, every resource row that exists when Up runs gets
            // NULL and no default value is needed. Up gives the column no foreign key and no
            // index. The model below also declares it only as a plain Guid? property. The
            // one-to-one link itself is carried by ProjectResourceUid on the new table, not by
            // this column.
            migrationBuilder.AddColumn<Guid>(
                name: "GarbageCollectorResourceUid",
                table: "Activities_GraphProjects_Resources",
                nullable: true);

            // Every column is declared not null with no default. An insert must therefore supply
            // Uid, Id, ProjectId, ProjectResourceUid and both flags. EF Core sends each of these
            // on insert because none is marked as generated by the database. The bool columns
            // become SQL Server bit columns, and the long columns become bigint.
            migrationBuilder.CreateTable(
                name: "Activities_GraphProjects_GarbageCollectorResources",
                columns: table => new
                {
                    Uid = table.Column<Guid>(nullable: false),
                    Id = table.Column<long>(nullable: false),
                    ProjectId = table.Column<long>(nullable: false),
                    ProjectResourceUid = table.Column<Guid>(nullable: false),
                    CanDispose = table.Column<bool>(nullable: false),
                    IgnoreResult = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    // The Guid Uid is the primary key, and SQL Server makes a primary key
                    // clustered by default. In the model below, Uid is ValueGeneratedOnAdd. EF
                    // Core therefore fills it on the client before the insert, using its
                    // sequential Guid generator for SQL Server, which keeps new keys roughly in
                    // order within the clustered index.
                    table.PrimaryKey("PK_Activities_GraphProjects_GarbageCollectorResources", x => x.Uid);
                    // The alternate key makes Id unique. A second row with the same Id is rejected
                    // by the database. EF Core treats alternate-key properties as part of a key,
                    // so changing Id on a tracked row after it is saved throws instead of issuing
                    // an UPDATE. No identity or other generation is set up for Id here, so the
                    // caller must assign it.
                    table.UniqueConstraint("AK_Activities_GraphProjects_GarbageCollectorResources_Id", x => x.Id);
                    // ProjectId points at the shared Activities_Activities table, which holds
                    // every activity subtype in one table-per-hierarchy. The database only checks
                    // that some activity row with that Id exists. Only the model relationship
                    // further down ties it to the graph-project subtype. Deleting that activity
                    // row deletes all of its garbage-collector rows with it through the cascade.
                    table.ForeignKey(
                        name: "FK_Activities_GraphProjects_GarbageCollectorResources_Activities_Activities_ProjectId",
                        column: x => x.ProjectId,
                        principalTable: "Activities_Activities",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Resources rows already cascade from Activities_Activities through their own
                    // ProjectId, and this table cascades from there too. If this key also
                    // cascaded, deleting a project would reach this table along two paths, and SQL
                    // Server refuses to create a table with multiple cascade paths. With Restrict,
                    // a single resource row cannot be deleted on its own while a garbage-collector
                    // row still points to it.
                    table.ForeignKey(
                        name: "FK_Activities_GraphProjects_GarbageCollectorResources_Activities_GraphProjects_Resources_ProjectResourceUid",
                        column: x => x.ProjectResourceUid,
                        principalTable: "Activities_GraphProjects_Resources",
                        principalColumn: "Uid",
                        onDelete: ReferentialAction.Restrict);
                });

            // Speeds up the cascade delete from Activities_Activities and the loading of a
            // project's garbage-collector collection. Without this index, both would scan the
            // whole table for matching ProjectId values.
            migrationBuilder.CreateIndex(
                name: "IX_Activities_GraphProjects_GarbageCollectorResources_ProjectId",
                table: "Activities_GraphProjects_GarbageCollectorResources",
                column: "ProjectId");

            // The unique index allows at most one garbage-collector row per resource, which
            // matches the one-to-one relationship in the model. No filter is needed because the
            // column cannot be NULL. For example, inserting a second row whose ProjectResourceUid
            // equals an existing row's value fails with a unique-key violation.
            migrationBuilder.CreateIndex(
                name: "IX_Activities_GraphProjects_GarbageCollectorResources_ProjectResourceUid",
                table: "Activities_GraphProjects_GarbageCollectorResources",
                column: "ProjectResourceUid",
                unique: true);

        }

        /// <summary>
        /// Runs when the database is rolled back below this migration, and undoes Up's operations
        /// in reverse order. Any data stored in the new table and in the added column is lost.
        /// Running Up again recreates the table empty and gives the column NULL in every row.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its primary key, unique constraint, both foreign
            // keys and both indexes. No separate drop operations are needed for them.
            migrationBuilder.DropTable(
                name: "Activities_GraphProjects_GarbageCollectorResources");

            // No foreign key or index depends on this column, so it can be dropped directly once
            // the table above is gone. Its values are discarded.
            migrationBuilder.DropColumn(
                name: "GarbageCollectorResourceUid",
                table: "Activities_GraphProjects_Resources");
        }

        /// <summary>
        /// Describes the complete model as it stands once Up has run. EF Core builds this
        /// migration's TargetModel from it and uses that model when it generates the SQL for this
        /// migration's operations. Entity types are named by string, so the description does not
        /// need the domain classes to load. All entity definitions come first and the relationship
        /// blocks come after. A second Entity call with the same name configures the same type
        /// further rather than creating a new one.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // MaxIdentifierLength 128 is SQL Server's limit on object names. EF Core shortens any
            // generated name that would be longer. For example, the longest foreign-key name in Up
            // is 107 characters, so it is kept whole. The IdentityColumn strategy is the
            // model-wide default, under which integer keys that the database is asked to generate
            // become IDENTITY columns.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.4-servicing-10062")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // This is the root of a table-per-hierarchy that also holds every subtype declared
            // further down with HasBaseType. All of them share Activities_Activities, and the
            // Discriminator column records which type each row is. Columns that only subtypes
            // declare stay nullable in the table, because rows of the other types leave them
            // empty.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    b.Property<string>("CustomParameters")
                        .HasColumnName("CustomParametersJson");

                    b.Property<DateTime?>("DeletedAt");

                    // 4096 is more than the 4000 characters that a fixed-length nvarchar allows.
                    // SQL Server's type mapping therefore gives this column the type
                    // nvarchar(max).
                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnName("Description")
                        .HasMaxLength(4096);

                    // Holds the subtype name of each row, such as Activity, Rdb.Script or Code.C#.
                    // The cap of 48 characters must fit the longest value listed in HasValue.
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(48);

                    // IsUnicode(false) maps Version to varchar(16) instead of nvarchar(16).
                    // Version is also the middle column of the unique index below.
                    b.Property<string>("Version")
                        .IsRequired()
                        .HasColumnName("Version")
                        .HasMaxLength(16)
                        .IsUnicode(false);

                    b.HasKey("Id");

                    // Lets queries that filter on DeletedAt seek rather than scan. This index is
                    // separate from the composite one below because that one only covers rows
                    // where DeletedAt is set.
                    b.HasIndex("DeletedAt");

                    // Only rows whose DeletedAt is not NULL enter the index, so uniqueness is
                    // checked only among them. For example, two rows with ActivityHeaderId 5,
                    // Version "1.0" and DeletedAt NULL are both accepted. Two rows with those same
                    // values and the same DeletedAt timestamp are rejected.
                    b.HasIndex("ActivityHeaderId", "Version", "DeletedAt")
                        .IsUnique()
                        .HasFilter("[DeletedAt] IS NOT NULL");

                    b.ToTable("Activities_Activities");

                    // Rows of the base type store "Activity" in Discriminator. Each subtype below
                    // sets its own value, and EF Core uses that value to pick the CLR type when it
                    // reads a row.
                    b.HasDiscriminator<string>("Discriminator").HasValue("Activity");
                });

            // Per the relationship blocks below, a header is the principal for its activity
            // Versions, Ratings, Resources, Tags, one TestCase and its UserGroupPermissions.
            // Deleting a header is blocked while any version or test case refers to it, because
            // those two links are Restrict.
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

            // Records per-header entries with an author and a timestamp. ActivityId is nullable,
            // so an entry can belong to a header without naming a specific version. Each of the
            // three foreign keys has its own index so that cascades and lookups can seek.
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

                    // A byte property maps to SQL Server tinyint, so Type can only hold values
                    // from 0 through 255.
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

                    // A short property maps to smallint, which holds values from -32768 through
                    // 32767.
                    b.Property<short>("RatingValue")
                        .HasColumnName("RatingValue");

                    b.HasKey("Id");

                    b.HasIndex("ActivityHeaderId");

                    b.ToTable("Activities_Ratings");
                });

            // ActivityHeaderId is nullable, so a resource may exist without any header. Members is
            // kept as serialized text in the MembersJson column, not in a related table.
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

                    // The filter leaves out rows without a header. For example, two resources
                    // named "db" with ActivityHeaderId NULL can both exist. Two named "db" under
                    // header 7 cannot.
                    b.HasIndex("Name", "ActivityHeaderId")
                        .IsUnique()
                        .HasFilter("[ActivityHeaderId] IS NOT NULL");

                    b.ToTable("Activities_Resources");
                });

            // A second table-per-hierarchy, stored in Activities_CustomResources. Its Dependency
            // and Provider subtypes add the Required and Alias columns further down. Each row
            // links one activity to one ActivityResource.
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

                    // A tag can be attached to a given header only once. TagId also gets its own
                    // index because the composite index cannot serve lookups by TagId alone.
                    b.HasIndex("ActivityHeaderId", "TagId")
                        .IsUnique();

                    b.ToTable("Activities_Tags");
                });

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

                    // Each position within a collection can be used only once. SQL Server checks
                    // the index after each UPDATE statement. So swapping the Index values of two
                    // items in place needs a spare value in between, or the first update collides
                    // with the second row.
                    b.HasIndex("CollectionId", "Index")
                        .IsUnique();

                    b.ToTable("Activities_Grouping_CollectionItems");
                });

            // Several parts of a request (authorization, cookies, headers, query) are stored as
            // serialized text in *Json columns. The Body owned type is split into this same table
            // by the relationship block further down.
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

                    // Method and Timeout are stored as plain int columns with no default, so every
                    // insert writes them.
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

            // Like the other graph-project tables, this one is keyed by a client-generated Guid
            // Uid and keeps a long Id as a unique alternate key. Each edge links a source node and
            // a target node through the Restrict relationships defined further down.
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

                    // The property name and the column name are spelled differently. The database
                    // column is InteruptionCodeJson exactly as written, so any raw SQL must use
                    // that spelling.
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

            // Describes the same table that Up creates: the Guid key, the unique Id, the indexes
            // and the required columns. The relationship block further down adds the two foreign
            // keys that Up declares.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectGarbageCollectorResource", b =>
                {
                    b.Property<Guid>("Uid")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Uid");

                    b.Property<bool>("CanDispose")
                        .HasColumnName("CanDispose");

                    // Id has no value generation in this model. The caller must set it before
                    // saving, and it must differ from every other row's Id because of the
                    // alternate key below.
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

                    // Matches the unique index in Up, and is required for the one-to-one link to
                    // GraphProjectResource declared further down.
                    b.HasIndex("ProjectResourceUid")
                        .IsUnique();

                    b.ToTable("Activities_GraphProjects_GarbageCollectorResources");
                });

            // Each node refers to one activity and belongs to one graph project. Edges, resources
            // and the project's root-node column refer to nodes by their Guid Uid.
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

                    // The column has a database default of false and is marked
                    // ValueGeneratedOnAdd. EF Core leaves a bool out of the INSERT when it holds
                    // its CLR default of false, and lets the database default apply. For example,
                    // a node saved with IgnoreResult = false omits the column and stores 0, while
                    // true is sent and stored as 1.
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

            // Each resource row links a provider node to a consumer node within one project. The
            // garbage-collector row for a resource refers back to it through ProjectResourceUid,
            // under the unique index on the other table.
            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectResource", b =>
                {
                    b.Property<Guid>("Uid")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Uid");

                    b.Property<Guid>("ConsumerNodeUid")
                        .HasColumnName("ConsumerNodeUid");

                    // This is the column Up adds. It has no column-name override and is not part
                    // of any relationship or index in this model.
                    b.Property<Guid?>("GarbageCollectorResourceUid");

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

            // The base of the WinForms action table-per-hierarchy. The control, form, message-box,
            // timeout, left-click and set-text subtypes further down share the
            // Activities_WinForms_Actions table.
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

                    // The unique pair means each SortKey value can appear once per script. For
                    // example, two actions in script 3 cannot both have SortKey 10, while actions
                    // in different scripts can.
                    b.HasIndex("WinFormsScriptActivityId", "SortKey")
                        .IsUnique();

                    b.ToTable("Activities_WinForms_Actions");

                    b.HasDiscriminator<string>("Discriminator").HasValue("WinFormsAction");
                });

            // Both token columns are required nvarchar(2048) columns. Endpoints is kept as
            // serialized text. The table has no index other than its primary key.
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

                    // Name is required and stored as varchar(64). No unique index is declared on
                    // it here.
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

                    // Seed data with a fixed key of 1. EF Core tracks seed rows by their key
                    // values, so a later change to these values appears in the next migration as
                    // an update of this row.
                    b.HasData(
                        new { Id = 1L, DisplayName = "Acesso Root", Permissions = "[]" }
                    );
                });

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

                    // Links user 1 to role 1. Both of those rows are seeded in this same model, so
                    // the foreign keys are satisfied as soon as the seed rows are inserted.
                    b.HasData(
                        new { Id = 1002L, RoleId = 1L, UserId = 1L }
                    );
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

                    b.Property<string>("WorkDirectory")
                        .IsRequired()
                        .HasColumnName("WorkDirectory")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("Environments_Environments");
                });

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

                    // The alternate key makes Email unique. Because EF Core treats it as a key,
                    // changing a tracked user's Email after it is saved throws instead of updating
                    // the row.
                    b.HasAlternateKey("Email");

                    b.ToTable("Identity_Users");

                    // The seeded user with Id 1 is the one that the seeded role link and the
                    // seeded group membership refer to.
                    b.HasData(
                        new { Id = 1L, DisplayName = "Root (Administrador geral)", Email = "root@company.example" }
                    );
                });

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

                    // A byte[] property with a length cap maps to varbinary(128).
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

                    // Has no column-name override, so the column name comes from convention. Being
                    // nullable, a group may have no RootBranch.
                    b.Property<long?>("RootBranchId");

                    // RootId is required and is a Restrict self-reference, so every group row must
                    // name an existing group as its root.
                    b.Property<long>("RootId")
                        .HasColumnName("RootId");

                    b.HasKey("Id");

                    b.HasIndex("DeletedAt");

                    b.HasIndex("ParentId");

                    b.HasIndex("RootBranchId");

                    b.HasIndex("RootId");

                    b.ToTable("Identity_Groups");

                    // The seeded group 1 sets RootId to its own Id and leaves ParentId and
                    // RootBranchId NULL. That lets the first row satisfy the required
                    // self-reference without needing any other group to exist.
                    b.HasData(
                        new { Id = 1L, Description = "Grupo geral do sistema, tudo vinculado a este grupo é público", DisplayName = "Todos (público)", Hid = new byte[] { 1, 0, 0, 0, 0, 0, 0, 0 }, MailsAddresses = "[]", RootId = 1L }
                    );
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

                    // A user can belong to a given group only once. UserId also gets its own index
                    // so lookups by user alone can seek.
                    b.HasIndex("UserGroupId", "UserId")
                        .IsUnique();

                    b.ToTable("Identity_UserGroupMember");

                    // Adds seeded user 1 to seeded group 1 with the Roles value as written. The
                    // row uses fixed key 1001.
                    b.HasData(
                        new { Id = 1001L, Roles = 1, UserGroupId = 1L, UserId = 1L }
                    );
                });

            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ExecutionRequest", b =>
                {
                    b.Property<long>("Id");

                    // Required and IsUnicode(false) with no length cap, so the column type is
                    // varchar(max).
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

            // Playback logs form a tree through ParentId and RootId, both Restrict
            // self-references. RootId is required, so every log row must name an existing log as
            // its root. Its Status and Tests owned values are stored in this same table by the
            // blocks further down.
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
                    // request, which matches the one-to-one relationship further down.
                    b.HasIndex("ScheduleRequestId")
                        .IsUnique();

                    b.ToTable("Playback_ScheduleLogs");
                });

            // Status is a string capped at 30 characters, not an enum stored as an int.
            // SchedulePlaybackLogId is a nullable column with no relationship or index declared in
            // this model.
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

            // Description, DisplayName and Version are non-Unicode varchar columns with the caps
            // shown. ExecutionMode and NotificationCondition are plain int columns.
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

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleExecutionEnvironment", b =>
                {
                    b.Property<long>("Id");

                    b.Property<long>("EnvironmentId")
                        .HasColumnName("EnvironmentId");

                    b.Property<long>("ScheduleId")
                        .HasColumnName("ScheduleId");

                    // ServerName is required and stored as varchar(128). Schedules and
                    // environments are linked through this table, one row per pairing.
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

            // The base of the notification table-per-hierarchy. The mail-address, user-group and
            // user subtypes further down each add one target column to Schedules_Notifications.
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

            // The base of the trigger table-per-hierarchy. It is extended two levels deep by the
            // once, recurring, active-period, daily and weekly triggers further down.
            // BackgroundJobId is stored as varchar(max).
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

                    // TypeHash is required and capped at 32 characters. It has no index, so
                    // lookups by it scan the table.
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

                    // The filter leaves out rows without a header, so many test cases may have no
                    // header while each header has at most one test case. This matches the
                    // one-to-one relationship further down.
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

                    // The step position is a plain int with no unique index. Two steps of the same
                    // test case may therefore share an Order value.
                    b.Property<int>("Order")
                        .HasColumnName("Order");

                    b.Property<long>("TestCaseId")
                        .HasColumnName("TestCaseId");

                    b.HasKey("Id");

                    b.HasIndex("TestCaseId");

                    b.ToTable("TestCases_TestCaseSteps");
                });

            // Adds no columns of its own. It only gives its rows the discriminator value
            // "CodeActivity", and CSharpCodeActivity further down derives from it.
            modelBuilder.Entity("AlraLio.Domain.Activities.Code.Entities.CodeActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.HasDiscriminator().HasValue("CodeActivity");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.FixedActivities.Entities.CreateRmAliasFixedActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.HasDiscriminator().HasValue("FixedActivity.CreateRmAlias");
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

                    // The int column has a database default of 1 and is marked
                    // ValueGeneratedOnAdd. EF Core omits an int that still holds its CLR default
                    // of 0 from the INSERT. For example, saving an activity with OnRequestFail
                    // left at 0, or set to 0, stores 1, while any other value is sent and stored
                    // as given.
                    b.Property<int>("OnRequestFail")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Http_HttpRequestsActivity_OnRequestFail")
                        .HasDefaultValue(1);

                    b.HasDiscriminator().HasValue("Http.Requests");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.IO.Entities.DirectoryCompareActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // Subtype columns carry a prefix such as IO_DirectoryCompare_ so that columns
                    // from different subtypes in the shared table do not clash.
                    b.Property<string>("FileSearchPattern")
                        .HasColumnName("IO_DirectoryCompare_FileSearchPattern")
                        .HasMaxLength(32);

                    // LeftDirectoryPath and LeftFilePath (FileCompareActivity) both map to
                    // IO_Path1, and the two right-side paths both map to IO_Path2. Both subtypes
                    // therefore reuse the same two columns. Because these are subtype columns,
                    // they stay nullable in the table even though they are IsRequired here.
                    b.Property<string>("LeftDirectoryPath")
                        .IsRequired()
                        .HasColumnName("IO_Path1")
                        .HasMaxLength(260);

                    b.Property<string>("RightDirectoryPath")
                        .IsRequired()
                        .HasColumnName("IO_Path2")
                        .HasMaxLength(260);

                    // Same default mechanism as OnRequestFail above. When the value is false it is
                    // left out of the INSERT, and the database default of false fills the column.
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

            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    // Together with RootNodeUid, these are the only columns this subtype adds to
                    // the shared activity table. Its nodes, edges, resources and garbage-collector
                    // rows live in the Activities_GraphProjects_* tables and point back to it
                    // through ProjectId.
                    b.Property<bool>("FinalizeResourcesOnFinish")
                        .HasColumnName("Project_Graph_FinalizeResourcesOnFinish");

                    // A non-nullable Guid on a subtype, so it still maps to a nullable column in
                    // the shared table. No foreign key to the nodes table is declared for it in
                    // this model.
                    b.Property<Guid>("RootNodeUid")
                        .HasColumnName("Project_Graph_RootNodeUid");

                    b.HasDiscriminator().HasValue("Project.Graph");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<string>("ConnectionString")
                        .HasColumnName("Rdb_ConnectionString")
                        .HasMaxLength(2048)
                        .IsUnicode(false);

                    // The property name and the column name differ, so the column in the database
                    // is Rdb_DbType.
                    b.Property<int>("Provider")
                        .HasColumnName("Rdb_DbType");

                    b.HasDiscriminator().HasValue("RdbActivity");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbCompareActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<string>("FieldsToIgnore")
                        .HasColumnName("Rdb_Compare_FieldsToIgnoreJson");

                    // Has no column-name override, so its column name comes from convention.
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

                    b.Property<int>("OnRequestFail")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Soap_SoapRequestsActivity_OnRequestFail")
                        .HasDefaultValue(1);

                    // The list of SOAP requests is kept as serialized text in one column. HTTP
                    // requests, by contrast, live in their own table through the Requests
                    // relationship further down.
                    b.Property<string>("Requests")
                        .HasColumnName("Soap_Requests_RequestsJson");

                    b.HasDiscriminator().HasValue("Soap.Requests");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsScriptActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<string>("CpuUsageModifier")
                        .HasColumnName("WinForms_CpuUsageModifierJson");

                    // The database column name is spelled WinForms_MemoryUsageMidifierJson exactly
                    // as written, and raw SQL must use that spelling.
                    b.Property<string>("MemoryUsageModifier")
                        .HasColumnName("WinForms_MemoryUsageMidifierJson");

                    b.Property<string>("TimeBetweenActionsTimeoutTimer")
                        .HasColumnName("WinForms_ActionsTimeoutTimerJson");

                    b.Property<string>("TimeBetweenWindowsTimeoutTimer")
                        .HasColumnName("WinForms_WindowsTimeoutTimerJson");

                    b.HasDiscriminator().HasValue("Winforms.Script");
                });

            // Rows that link an activity to a resource as a dependency store "Dependency" in
            // Discriminator and add the Required flag.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceDependency", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship");

                    b.Property<bool>("Required")
                        .HasColumnName("Required");

                    b.HasDiscriminator().HasValue("Dependency");
                });

            // Provider rows store "Provider" in Discriminator and add an optional Alias of up to
            // 64 characters.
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

                    // WinFormsFormAction, WinFormsMessageBoxAction and WinFormsLeftClicksAction
                    // each declare Behavior as a byte mapped to the same Behavior column, so all
                    // three share one tinyint column.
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

                    b.Property<int>("Timeout")
                        .HasColumnName("Timeout");

                    b.HasDiscriminator().HasValue("Timeout");
                });

            // The discriminator value "Activity" is also used in the activity hierarchy. The two
            // do not clash because this one belongs to a different hierarchy, stored in
            // Identity_UserGroupPermissions.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityUserGroupPermissions", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    // ActivityHeaderId lives in the shared permissions table. The cascade
                    // relationship further down removes these rows when their header is deleted.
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

                    // SchedulePlaybackLogId is the one permission subtype key whose relationship
                    // further down is Restrict rather than Cascade.
                    b.Property<long>("SchedulePlaybackLogId")
                        .HasColumnName("SchedulePlaybackLogId");

                    b.HasIndex("SchedulePlaybackLogId");

                    b.HasDiscriminator().HasValue("SchedulePlaybackLog");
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

                    // Template permission rows store "Template" in Discriminator, which is how EF
                    // Core tells them apart from the other permission subtypes in the same table.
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

                    // MailAddress has no length cap, so it maps to nvarchar(max).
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

                    // Stored in ScheduleOnceTrigger_When, a column separate from the weekly
                    // trigger's ScheduleWeeklyTrigger_When, so the two When properties do not
                    // share a column.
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

                    // This is the second level of the activity hierarchy: Activity, then
                    // CodeActivity, then CSharpCodeActivity. Its rows store "Code.C#" in
                    // Discriminator.
                    b.HasDiscriminator().HasValue("Code.C#");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbRestoreActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity");

                    // BackupFilePath is required and stored as varchar(260). Like every subtype
                    // column it stays nullable in the shared table.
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

                    // OnZeroOrLessAffectedRowsBehavior, Script and UseContextConnection are the
                    // three columns RdbScriptActivity adds. Script has no length cap and maps to
                    // nvarchar(max).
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

            // Adds no columns of its own. It carries the ActivePeriod owned value declared further
            // down, and the daily and weekly triggers derive from it.
            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleRecurringTrigger");

                    b.HasDiscriminator().HasValue("ScheduleActivePeriodTrigger");
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleDailyTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger");

                    // Interval and When have no column-name overrides. The TimeSpan maps to SQL
                    // Server's time type, which holds a time of day.
                    b.Property<int>("Interval");

                    b.Property<TimeSpan>("When");

                    b.HasDiscriminator().HasValue("ScheduleDailyTrigger");
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleWeeklyTrigger", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger");

                    // DaysOfWeek is required and has no length cap, so it maps to nvarchar(max).
                    b.Property<string>("DaysOfWeek")
                        .IsRequired();

                    b.Property<TimeSpan>("When")
                        .HasColumnName("ScheduleWeeklyTrigger_When");

                    b.HasDiscriminator().HasValue("ScheduleWeeklyTrigger");
                });

            // Restrict blocks deleting a header while any activity version still refers to it.
            // WithMany("Versions") names the header's collection of activity rows.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Versions")
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            // All three foreign keys cascade. Deleting the header, the specific activity or the
            // author removes the matching history entries.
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

            // No OnDelete is given, so this optional relationship on a nullable key takes EF
            // Core's default for optional relationships. Under that default the database itself
            // takes no action on delete.
            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResource", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Resources")
                        .HasForeignKey("ActivityHeaderId");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship", b =>
                {
                    // Deleting either the activity or the resource removes the relationship rows
                    // that link them.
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

            // Restrict keeps an activity from being deleted while any collection still lists it.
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

                    // The owned body is split into the message's own table, keyed by the message
                    // Id. Its properties land in the Body_Content and Body_MediaType columns, so
                    // it is read and deleted together with its message.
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
                    // Edges cascade from the project but use Restrict towards both nodes. Deleting
                    // the project still removes everything through the ProjectId cascades, while a
                    // single node cannot be deleted while edges use it. This also keeps one
                    // cascade path from the project to the edges table, which SQL Server requires.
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
                    // The model side of the cascade foreign key in Up.
                    // WithMany("GarbageCollectorResources") names the project's collection.
                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "Project")
                        .WithMany("GarbageCollectorResources")
                        .HasForeignKey("ProjectId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // In a one-to-one link the dependent type has to be named in HasForeignKey to
                    // show which side holds the key. Here the garbage-collector row holds
                    // ProjectResourceUid, which matches the Restrict foreign key and the unique
                    // index in Up.
                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectResource", "ProjectResource")
                        .WithOne("GarbageCollectorResource")
                        .HasForeignKey("AlraLio.Domain.Activities.Project.Entities.GraphProjectGarbageCollectorResource", "ProjectResourceUid")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", b =>
                {
                    // Restrict blocks deleting an activity that a graph node uses. Deleting the
                    // owning project removes its nodes through the Cascade on ProjectId.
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
                    // Both node references are Restrict and the project reference cascades. This
                    // follows the same single-cascade-path pattern as the edges.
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
                    // Deleting a WinForms script activity removes all of its actions through this
                    // cascade.
                    b.HasOne("AlraLio.Domain.Activities.WinForms.Entities.WinFormsScriptActivity", "WinFormsScriptActivity")
                        .WithMany("Actions")
                        .HasForeignKey("WinFormsScriptActivityId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Auth.Entities.UserRole", b =>
                {
                    // Deleting either the role or the user removes the link rows between them.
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

            // All three self-references are Restrict because SQL Server does not allow cascading
            // foreign keys that point back to the same table. A group with children, or one named
            // as another group's root or root branch, cannot be deleted until those references are
            // gone.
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

            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ExecutionRequest", b =>
                {
                    // Deleting a schedule request removes its execution requests. The user link
                    // below has no OnDelete, so it takes EF Core's default for optional
                    // relationships, under which the database takes no action.
                    b.HasOne("AlraLio.Domain.Playback.Entities.ScheduleRequest", "ScheduleRequest")
                        .WithMany("ExecutionRequests")
                        .HasForeignKey("ScheduleRequestId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId");
                });

            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLog", b =>
                {
                    // Deleting an activity removes its playback logs. The Parent and Root
                    // self-references are Restrict because SQL Server does not allow them to
                    // cascade.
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

                    // Status is split into Playback_Logs under Status_* columns. Its Alerts and
                    // Stages values are stored as serialized text.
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

                    // Tests is split into Playback_Logs under the Tests_ItemsJson and Tests_Result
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

            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.SchedulePlaybackLog", b =>
                {
                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany()
                        .HasForeignKey("ScheduleId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // Restrict keeps a schedule request from being deleted while its playback log
                    // exists. Deleting the schedule removes that log through the Schedule cascade
                    // above.
                    b.HasOne("AlraLio.Domain.Playback.Entities.ScheduleRequest", "ScheduleRequest")
                        .WithOne("SchedulePlaybackLog")
                        .HasForeignKey("AlraLio.Domain.Playback.Entities.SchedulePlaybackLog", "ScheduleRequestId")
                        .OnDelete(DeleteBehavior.Restrict);
                });

            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ScheduleRequest", b =>
                {
                    // Both links are declared one-to-one with foreign keys on ScheduleRequest, and
                    // both cascade. Deleting the schedule or the user removes the request.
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

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleExecutionEnvironment", b =>
                {
                    // Restrict blocks deleting an environment that any schedule still runs in.
                    // Deleting the schedule removes its environment rows.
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
                    // The filter parameters are split into Activities_Activities under
                    // Grouping_Filter_* columns, and each list is stored as serialized text. Rows
                    // of other activity types leave these columns empty.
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

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityUserGroupPermissions", b =>
                {
                    // Deleting a header removes its permission rows from
                    // Identity_UserGroupPermissions.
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

            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.SchedulePlaybackLogUserGroupPermissions", b =>
                {
                    // Schedules_Schedules already cascades into Identity_UserGroupPermissions
                    // through ScheduleId, and also into SchedulePlaybackLog. If this key cascaded
                    // as well, a schedule delete would reach the permissions table along two
                    // paths, which SQL Server rejects. With Restrict, a schedule playback log
                    // cannot be deleted while permission rows point to it.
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

            // Deleting a template removes its permission rows. Its Tags links cascade from the
            // template in the same way.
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

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserGroupNotification", b =>
                {
                    // Deleting a user group removes the notifications that target it. The user
                    // notification below cascades in the same way when its user is deleted.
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
                    // ActivePeriod is split into Schedules_Triggers and keyed by the trigger Id.
                    // Its columns follow EF Core's naming convention for owned types, navigation
                    // name then property name. StartAt is non-nullable in the type, but like every
                    // subtype column it stays nullable in the shared table.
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
