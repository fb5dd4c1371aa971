/*
 * Records, for SqlServerAlraLioDbContext, the whole Entity Framework Core model as it stands once
 * this migration is applied. The Up and Down bodies are empty, so applying or reverting the
 * migration sends no schema change to SQL Server. BuildTargetModel rebuilds the model on one
 * ModelBuilder in three passes. First come the root entity types with their columns, keys,
 * indexes, tables and seed rows; then the derived types that share their base type's table through
 * a discriminator; then the relationships and owned value objects. Entity types are named by their
 * full type name as a string rather than by CLR type, and EF compares the next migration against
 * this model to find what changed.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using AlraLio.Providers.EfCore.SqlServer.Context;

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    /// <summary />
    [DbContext(typeof(SqlServerAlraLioDbContext))]
    [Migration ("20230328144142_Schedule_Activities_Key")]
    public class Schedule_Activities_Key :
        Migration
    {
        /// <summary />
        protected override void Up(
            MigrationBuilder migrationBuilder)
        {
        }

        /// <summary />
        protected override void Down(
            MigrationBuilder migrationBuilder)
        {
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(
            ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation ("ProductVersion", "2.2.4-servicing-10062")
                .HasAnnotation ("Relational:MaxIdentifierLength", 128)
                .HasAnnotation (
                    "SqlServer:ValueGenerationStrategy",
                    SqlServerValueGenerationStrategy.IdentityColumn);

            // Activity is the root of a table-per-hierarchy mapping. It and every type declared
            // later with HasBaseType Activity share Activities_Activities, one row per object.
            // Subtype-only properties go into extra columns, which stay empty for rows of other
            // types.
            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Entities.Activity",
                b =>
                {
                    // Key column that other tables reference through an ActivityId foreign key,
                    // among them Activities_History, Activities_CustomResources,
                    // Activities_Grouping_CollectionItems, Activities_GraphProjects_Nodes,
                    // Playback_Logs and Schedules_Activities, as the relationship pass configures.
                    b.Property<long> ("Id");

                    // Required foreign key to Activities_Headers. Many Activity rows can share one
                    // header, and the header reaches them through its Versions navigation.
                    b
                        .Property<long> ("ActivityHeaderId")
                        .HasColumnName ("ActivityHeaderId");

                    // No length is given, so the column is nullable nvarchar(max). The column name
                    // carries a Json suffix that the property name lacks, so raw SQL must use
                    // CustomParametersJson.
                    b
                        .Property<string> ("CustomParameters")
                        .HasColumnName ("CustomParametersJson");

                    // Nullable timestamp with no column name override, so the column is DeletedAt.
                    // The index declared on it lets queries that filter on whether it is set avoid
                    // a full scan.
                    b
                        .Property<DateTime?> ("DeletedAt");

                    // A unicode string of length 4096 exceeds the 4000 characters nvarchar(n)
                    // allows, so the SQL Server mapping yields nvarchar(max). The 4096 limit then
                    // lives only in the model, not in the column.
                    b
                        .Property<string> ("Description")
                        .HasColumnName ("Description")
                        .IsRequired()
                        .HasMaxLength (4096);

                    // Holds the discriminator. Every value this hierarchy uses in this model fits
                    // the 24-character column; the longest, Grouping.Collection and
                    // IO.DirectoryCompare, have 19 characters.
                    b
                        .Property<string> ("Discriminator")
                        .IsRequired()
                        .HasMaxLength (24);

                    // IsUnicode(false) with length 16 gives varchar(16), one byte per character.
                    // The column is required, so inserting an Activity with a null Version fails
                    // at the database.
                    b
                        .Property<string> ("Version")
                        .HasColumnName ("Version")
                        .IsRequired()
                        .IsUnicode (false)
                        .HasMaxLength (16);

                    b.HasKey ("Id");

                    b.HasIndex ("DeletedAt");

                    b
                        .HasIndex ("ActivityHeaderId", "Version", "DeletedAt")
                        .HasFilter ("[DeletedAt] IS NOT NULL")
                        .IsUnique();

                    // This table is shared by the whole Activity hierarchy and also by the
                    // FilterParameters owned type configured later, whose columns are prefixed
                    // Grouping_Filter_.
                    b.ToTable ("Activities_Activities");

                    // Base rows carry the value Activity. The same text is the
                    // ActivityUserGroupPermissions discriminator in Identity_UserGroupPermissions,
                    // but that is a different table, so the two values never meet.
                    b.HasDiscriminator<string> ("Discriminator").HasValue ("Activity");
                });

            // Header shared by a set of Activity versions. Rows in other tables reference it by
            // ActivityHeaderId: history, ratings, resources, tags, the test case and activity
            // group permissions.
            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Entities.ActivityHeader",
                b =>
                {
                    b.Property<long> ("Id");

                    b
                        .Property<DateTime?> ("DeletedAt");

                    b
                        .Property<string> ("DisplayName")
                        .HasColumnName ("DisplayName")
                        .IsRequired()
                        .HasMaxLength (512);

                    b.HasKey ("Id");

                    b.HasIndex ("DeletedAt");

                    b.ToTable ("Activities_Headers");
                });

            // Event log per header. ActivityHeaderId is required and ActivityId is nullable, so an
            // entry can concern the header as a whole or one version. The three foreign keys are
            // indexed separately below.
            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Entities.ActivityHistory",
                b =>
                {
                    b.Property<long> ("Id");

                    b
                        .Property<long> ("ActivityHeaderId")
                        .HasColumnName ("ActivityHeaderId");

                    b
                        .Property<long?> ("ActivityId")
                        .HasColumnName ("ActivityId");

                    // Required link to Identity_Users. The relationship pass sets it to cascade,
                    // so deleting a user also deletes the history rows that name that user as
                    // author.
                    b
                        .Property<long> ("AuthorId")
                        .HasColumnName ("AuthorId");

                    // Unbounded and nullable, so the column is nvarchar(max).
                    b
                        .Property<string> ("Detail")
                        .HasColumnName ("Detail");

                    b
                        .Property<DateTime> ("Timestamp")
                        .HasColumnName ("Timestamp");

                    // byte maps to SQL Server tinyint, so stored values range from 0 to 255.
                    b
                        .Property<byte> ("Type")
                        .HasColumnName ("Type");

                    b.HasKey ("Id");

                    b.HasIndex ("ActivityHeaderId");

                    b.HasIndex ("ActivityId");

                    b.HasIndex ("AuthorId");

                    b.ToTable ("Activities_History");
                });

            // Each row holds only a header id and a value. The relationship pass deletes ratings
            // together with their header by cascade.
            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Entities.ActivityRating",
                b =>
                {
                    b.Property<long> ("Id");

                    b
                        .Property<long> ("ActivityHeaderId")
                        .HasColumnName ("ActivityHeaderId");

                    // short maps to smallint, range -32768 to 32767.
                    b
                        .Property<short> ("RatingValue")
                        .HasColumnName ("RatingValue");

                    b.HasKey ("Id");

                    b.HasIndex ("ActivityHeaderId");

                    b.ToTable ("Activities_Ratings");
                });

            // Named resource that may belong to a header. ActivityHeaderId is nullable, so a
            // resource can also exist with no header.
            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Entities.ActivityResource",
                b =>
                {
                    b.Property<long> ("Id");

                    b
                        .Property<long?> ("ActivityHeaderId")
                        .HasColumnName ("ActivityHeaderId");

                    // Unicode 2048 stays under nvarchar's 4000 limit, giving nvarchar(2048). The
                    // column is optional.
                    b
                        .Property<string> ("Description")
                        .HasColumnName ("Description")
                        .IsUnicode (true)
                        .HasMaxLength (2048);

                    b
                        .Property<string> ("DisplayName")
                        .HasColumnName ("DisplayName")
                        .IsRequired()
                        .IsUnicode (true)
                        .HasMaxLength (128);

                    // Property Members maps to column MembersJson, nullable nvarchar(max).
                    b
                        .Property<string> ("Members")
                        .HasColumnName ("MembersJson");

                    // Non-unicode and required, so the column is varchar(128). The two-column
                    // unique index below combines it with the header id.
                    b
                        .Property<string> ("Name")
                        .HasColumnName ("Name")
                        .IsRequired()
                        .IsUnicode (false)
                        .HasMaxLength (128);

                    b.HasKey ("Id");

                    b.HasIndex ("ActivityHeaderId");

                    // Filtered unique index, so names must differ within one header: a second
                    // resource named db under header 7 is rejected. Rows whose ActivityHeaderId is
                    // null fall outside the index, so any number of header-less resources may
                    // share a name.
                    b
                        .HasIndex ("Name", "ActivityHeaderId")
                        .HasFilter ("[ActivityHeaderId] IS NOT NULL")
                        .IsUnique();

                    b.ToTable ("Activities_Resources");
                });

            // Link rows between an Activity and an ActivityResource, mapped as a hierarchy in
            // Activities_CustomResources. The Dependency and Provider subtypes declared later add
            // their own columns to this table.
            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Entities.ActivityResourceRelationship",
                b =>
                {
                    b.Property<long> ("Id");

                    // No column name override, so this and ActivityResourceId map to columns of
                    // the same names. Both are required longs.
                    b
                        .Property<long> ("ActivityId");

                    b
                        .Property<long> ("ActivityResourceId");

                    // Discriminator column for this hierarchy. It holds
                    // ActivityResourceRelationship, Dependency or Provider.
                    b
                        .Property<string> ("Discriminator")
                        .IsRequired()
                        .HasMaxLength (24);

                    // Property Meta maps to nvarchar(max) column MetaJson.
                    b
                        .Property<string> ("Meta")
                        .HasColumnName ("MetaJson");

                    b.HasKey ("Id");

                    b.HasIndex ("ActivityId");

                    b.HasIndex ("ActivityResourceId");

                    b.ToTable ("Activities_CustomResources");

                    b.HasDiscriminator<string> ("Discriminator").HasValue ("ActivityResourceRelationship");
                });

            // Join row between an activity header and a tag.
            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Entities.ActivityTag",
                b =>
                {
                    b.Property<long> ("Id");

                    b
                        .Property<long> ("ActivityHeaderId")
                        .HasColumnName ("ActivityHeaderId");

                    b
                        .Property<long> ("TagId")
                        .HasColumnName ("TagId");

                    b.HasKey ("Id");

                    b.HasIndex ("TagId");

                    // The pair is unique, so a tag can be attached to a header only once; header 4
                    // with tag 2 a second time is rejected. The separate TagId index above serves
                    // lookups by tag, because this pair index leads with ActivityHeaderId.
                    b
                        .HasIndex ("ActivityHeaderId", "TagId")
                        .IsUnique();

                    b.ToTable ("Activities_Tags");
                });

            // Ordered membership of an Activity inside a collection activity. ActivityId and
            // CollectionId both reference Activities_Activities; the second one goes through the
            // CollectionActivity navigation.
            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Grouping.Entities.CollectionItem",
                b =>
                {
                    b.Property<long> ("Id");

                    b
                        .Property<long> ("ActivityId")
                        .HasColumnName ("ActivityId");

                    b
                        .Property<long> ("CollectionId")
                        .HasColumnName ("CollectionId");

                    // The int position sits in a column named Index, a SQL keyword. EF brackets it
                    // in the SQL it generates, and raw SQL must do the same.
                    b
                        .Property<int> ("Index")
                        .HasColumnName ("Index");

                    b.HasKey ("Id");

                    b.HasIndex ("ActivityId");

                    // Positions are unique per collection: collection 3 can hold one item at Index
                    // 0 and another at Index 1, but not two at 0.
                    b
                        .HasIndex ("CollectionId", "Index")
                        .IsUnique();

                    b.ToTable ("Activities_Grouping_CollectionItems");
                });

            // One configured HTTP request belonging to an HttpRequestsActivity. The Body value
            // object configured in the relationship pass adds Body_Content and Body_MediaType
            // columns to this same table.
            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage",
                b =>
                {
                    b.Property<long> ("Id");

                    b
                        .Property<long> ("ActivityId")
                        .HasColumnName ("ActivityId");

                    // No column name override, so the column is Alias, a nullable nvarchar(64).
                    b
                        .Property<string> ("Alias")
                        .HasMaxLength (64);

                    // Authorization, Cookies, Headers and Query are each stored as nvarchar(max)
                    // text. Their columns carry a Json suffix and their property names do not.
                    b
                        .Property<string> ("Authorization")
                        .HasColumnName ("AuthorizationJson");

                    b
                        .Property<string> ("Cookies")
                        .HasColumnName ("CookiesJson");

                    b
                        .Property<string> ("Description")
                        .HasColumnName ("Description")
                        .HasMaxLength (1024);

                    // Nullable int, so a request can leave the expected status unset.
                    b
                        .Property<int?> ("ExpectedResponseStatusCode")
                        .HasColumnName ("ExpectedResponseStatusCode");

                    b
                        .Property<string> ("Headers")
                        .HasColumnName ("HeadersJson");

                    b
                        .Property<int> ("Method")
                        .HasColumnName ("Method");

                    b
                        .Property<string> ("Query")
                        .HasColumnName ("QueryJson");

                    b
                        .Property<int> ("Timeout")
                        .HasColumnName ("Timeout");

                    // Required and 1024 unicode characters long, so the column is nvarchar(1024).
                    b
                        .Property<string> ("Url")
                        .HasColumnName ("Url")
                        .IsRequired()
                        .HasMaxLength (1024);

                    b.HasKey ("Id");

                    b.HasIndex ("ActivityId");

                    b.ToTable ("Activities_Http_HttpRequestMessages");
                });

            // Graph edge between two nodes of a project. Uid is the primary key and Id is an
            // alternate key, so the database keeps both unique.
            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Project.Entities.GraphProjectEdge",
                b =>
                {
                    // ValueGeneratedOnAdd on a Guid key lets EF supply a Guid on insert when the
                    // property still holds Guid.Empty.
                    b
                        .Property<Guid> ("Uid")
                        .HasColumnName ("Uid")
                        .ValueGeneratedOnAdd();

                    b
                        .Property<int> ("Condition")
                        .HasColumnName ("Condition");

                    // Nullable int, so an edge can carry no delay.
                    b
                        .Property<int?> ("Delay")
                        .HasColumnName ("Delay");

                    b.Property<long> ("Id");

                    // Stored as nvarchar(max) text. Its column name is set here rather than taken
                    // from the property, so raw SQL must use the name given.
                    b
                        .Property<string> ("InterruptionCode")
                        .HasColumnName ("InteruptionCodeJson");

                    // Required and unnamed, so the column is ProjectId. It references the owning
                    // GraphProjectActivity row in Activities_Activities.
                    b.Property<long> ("ProjectId");

                    b
                        .Property<Guid> ("SourceNodeUid")
                        .HasColumnName ("SourceNodeUid");

                    b
                        .Property<Guid> ("TargetNodeUid")
                        .HasColumnName ("TargetNodeUid");

                    b.HasKey ("Uid");

                    // Alternate key, so Id must be unique. Like any key property, EF refuses to
                    // change it on a row it has already saved.
                    b.HasAlternateKey ("Id");

                    b.HasIndex ("ProjectId");

                    b.HasIndex ("SourceNodeUid");

                    b.HasIndex ("TargetNodeUid");

                    b.ToTable ("Activities_GraphProjects_Edges");
                });

            // Node of a graph project. It references the Activity it runs and its project, with
            // Uid as primary key and Id as alternate key, like the edge and resource tables.
            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Project.Entities.GraphProjectNode",
                b =>
                {
                    b
                        .Property<Guid> ("Uid")
                        .HasColumnName ("Uid")
                        .ValueGeneratedOnAdd();

                    b
                        .Property<long> ("ActivityId")
                        .HasColumnName ("ActivityId");

                    // Property and column share the name ActivityParametersJson, nvarchar(max).
                    b
                        .Property<string> ("ActivityParametersJson")
                        .HasColumnName ("ActivityParametersJson");

                    b.Property<long> ("Id");

                    // The database default is false and the property is ValueGeneratedOnAdd. EF
                    // leaves the column out of an INSERT when the value is the CLR default false,
                    // and the database then stores false, so the result is the same either way.
                    b
                        .Property<bool> ("IgnoreResult")
                        .HasColumnName ("IgnoreResult")
                        .HasDefaultValue (false)
                        .ValueGeneratedOnAdd();

                    b
                        .Property<long> ("ProjectId")
                        .HasColumnName ("ProjectId");

                    b
                        .Property<string> ("UiParametersJson")
                        .HasColumnName ("UiParametersJson");

                    b.HasKey ("Uid");

                    b.HasAlternateKey ("Id");

                    b.HasIndex ("ActivityId");

                    b.HasIndex ("ProjectId");

                    b.ToTable ("Activities_GraphProjects_Nodes");
                });

            // Resource hand-off between two nodes of one project. A provider node and a consumer
            // node are referenced by their Uid.
            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Project.Entities.GraphProjectResource",
                b =>
                {
                    b
                        .Property<Guid> ("Uid")
                        .HasColumnName ("Uid")
                        .ValueGeneratedOnAdd();

                    b
                        .Property<Guid> ("ConsumerNodeUid")
                        .HasColumnName ("ConsumerNodeUid");

                    b.Property<long> ("Id");

                    b.Property<long> ("ProjectId");

                    b
                        .Property<Guid> ("ProviderNodeUid")
                        .HasColumnName ("ProviderNodeUid");

                    b.HasKey ("Uid");

                    b.HasAlternateKey ("Id");

                    b.HasIndex ("ConsumerNodeUid");

                    b.HasIndex ("ProjectId");

                    b.HasIndex ("ProviderNodeUid");

                    b.ToTable ("Activities_GraphProjects_Resources");
                });

            // Base of the WinForms action hierarchy in Activities_WinForms_Actions. The Form,
            // MessageBox, Timeout and control action subtypes below add columns to this table.
            modelBuilder.Entity (
                "AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction",
                b =>
                {
                    b.Property<long> ("Id");

                    b
                        .Property<string> ("Code")
                        .HasColumnName ("CodeJson");

                    b
                        .Property<string> ("Discriminator")
                        .IsRequired()
                        .HasMaxLength (24);

                    // int order within one script. Together with the script id it forms the unique
                    // index below.
                    b
                        .Property<int> ("SortKey")
                        .HasColumnName ("SortKey");

                    // Required, with column name WinFormsScriptActivityId. It references a
                    // Winforms.Script row in Activities_Activities.
                    b.Property<long> ("WinFormsScriptActivityId");

                    b.HasKey ("Id");

                    // One action per sort position per script: script 8 can have SortKey 0, 1 and
                    // 2, but not two actions at 1.
                    b
                        .HasIndex ("WinFormsScriptActivityId", "SortKey")
                        .IsUnique();

                    b.ToTable ("Activities_WinForms_Actions");

                    // Every discriminator value in this hierarchy fits the 24-character column:
                    // WinFormsAction, WinFormsControlAction, Form, MessageBox, Timeout, LeftClicks
                    // and SetText. The longest, WinFormsControlAction, has 21 characters.
                    b.HasDiscriminator<string> ("Discriminator").HasValue ("WinFormsAction");
                });

            // Stand-alone table with no foreign keys and no secondary indexes. Lookups by
            // ServerName or IpAddress scan the table.
            modelBuilder.Entity (
                "AlraLio.Domain.Agents.Entities.AgentInstance",
                b =>
                {
                    b.Property<long> ("Id");

                    // 2048 unicode characters fits nvarchar's limit, giving nvarchar(2048). It is
                    // required, as is HostToAgentToken.
                    b
                        .Property<string> ("AgentToHostToken")
                        .HasColumnName ("AgentToHostToken")
                        .IsRequired()
                        .HasMaxLength (2048);

                    b
                        .Property<string> ("Endpoints")
                        .HasColumnName ("EndpointsJson");

                    b
                        .Property<string> ("HostToAgentToken")
                        .HasColumnName ("HostToAgentToken")
                        .IsRequired()
                        .HasMaxLength (2048);

                    // No column name override, so the column is IpAddress, nvarchar(64).
                    b
                        .Property<string> ("IpAddress")
                        .IsRequired()
                        .HasMaxLength (64);

                    // Non-nullable DateTime, which the SQL Server provider stores as datetime2.
                    b
                        .Property<DateTime> ("PublishDate")
                        .HasColumnName ("PublishDate");

                    b
                        .Property<string> ("ServerName")
                        .HasColumnName ("ServerName")
                        .IsRequired()
                        .HasMaxLength (64);

                    b
                        .Property<string> ("Version")
                        .IsRequired()
                        .HasMaxLength (16);

                    b.HasKey ("Id");

                    b.ToTable ("Agents_Instances");
                });

            // Permission catalogue. Roles keep their permissions as JSON text in PermissionsJson
            // rather than through a foreign key to this table, and nothing in this model makes
            // Name unique.
            modelBuilder.Entity (
                "AlraLio.Domain.Auth.Entities.Permission",
                b =>
                {
                    b.Property<long> ("Id");

                    b
                        .Property<string> ("Label")
                        .HasColumnName ("Label")
                        .HasMaxLength (128);

                    // Non-unicode and required, so the column is varchar(64).
                    b
                        .Property<string> ("Name")
                        .HasColumnName ("Name")
                        .IsRequired()
                        .IsUnicode (false)
                        .HasMaxLength (64);

                    b.HasKey ("Id");

                    b.ToTable ("Authorization_Permissions");
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Auth.Entities.Role",
                b =>
                {
                    b.Property<long> ("Id");

                    b
                        .Property<string> ("DisplayName")
                        .HasColumnName ("DisplayName")
                        .IsRequired()
                        .HasMaxLength (128);

                    // JSON text stored as nvarchar(max). The seeded role below holds an empty JSON
                    // array.
                    b
                        .Property<string> ("Permissions")
                        .HasColumnName ("PermissionsJson");

                    b.HasKey ("Id");

                    b.ToTable ("Authorization_Roles");

                    // Seed row. HasData needs explicit key values, so Id 1 is fixed here. The
                    // seeded UserRole 1002 refers to this role by that value, so the two must
                    // change together.
                    b.HasData (
                        new
                        {
                            Id = 1L,
                            DisplayName = "Acesso Root",
                            Permissions = "[]"
                        });
                });

            // Join row between users and roles. Deleting either side removes it by cascade.
            modelBuilder.Entity (
                "AlraLio.Domain.Auth.Entities.UserRole",
                b =>
                {
                    b.Property<long> ("Id");

                    b
                        .Property<long> ("RoleId")
                        .HasColumnName ("RoleId");

                    b
                        .Property<long> ("UserId")
                        .HasColumnName ("UserId");

                    b.HasKey ("Id");

                    b.HasIndex ("RoleId");

                    b.HasIndex ("UserId");

                    b.ToTable ("Authorization_UserRoles");

                    // Seed link giving user 1 role 1. Both referenced rows are also seeded in this
                    // model, so a fresh database starts with the pair in place.
                    b.HasData (
                        new
                        {
                            Id = 1002L,
                            RoleId = 1L,
                            UserId = 1L
                        });
                });

            // Environment settings: a display name, a required working directory of up to 512
            // characters and free-form JSON in CustomJson.
            modelBuilder.Entity (
                "AlraLio.Domain.Environments.Entities.EnvironmentSettings",
                b =>
                {
                    b.Property<long> ("Id");

                    b
                        .Property<string> ("Custom")
                        .HasColumnName ("CustomJson");

                    b
                        .Property<string> ("DisplayName")
                        .HasColumnName ("DisplayName")
                        .IsRequired()
                        .HasMaxLength (64);

                    b
                        .Property<string> ("WorkDirectory")
                        .HasColumnName ("WorkDirectory")
                        .IsRequired()
                        .HasMaxLength (512);

                    b.HasKey ("Id");

                    b.ToTable ("Environments_Environments");
                });

            // Base of the per-entity group permission hierarchy in Identity_UserGroupPermissions.
            // Each row grants one user group the CanDelete, CanModify and CanManagePermissions
            // flags, and the subtype named by Discriminator decides which target id column is
            // filled. A row with Discriminator Schedule, for example, carries ScheduleId, and the
            // columns of the other subtypes stay null.
            modelBuilder.Entity (
                "AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions",
                b =>
                {
                    b.Property<long> ("Id");

                    b
                        .Property<bool> ("CanDelete")
                        .HasColumnName ("CanDelete");

                    b
                        .Property<bool> ("CanManagePermissions")
                        .HasColumnName ("CanManagePermissions");

                    b
                        .Property<bool> ("CanModify")
                        .HasColumnName ("CanModify");

                    b
                        .Property<string> ("Discriminator")
                        .IsRequired()
                        .HasMaxLength (24);

                    // Required. Because of the cascade from Identity_Groups, removing a group also
                    // removes every permission row granted to it.
                    b
                        .Property<long> ("UserGroupId")
                        .HasColumnName ("UserGroupId");

                    b.HasKey ("Id");

                    b.HasIndex ("UserGroupId");

                    b.ToTable ("Identity_UserGroupPermissions");

                    b.HasDiscriminator<string> ("Discriminator").HasValue ("EntityUserGroupPermissions");
                });

            // User account. Email is an alternate key, which makes it unique in the database and
            // lets other entities reference a user by email.
            modelBuilder.Entity (
                "AlraLio.Domain.Identity.Entities.User",
                b =>
                {
                    b.Property<long> ("Id");

                    b
                        .Property<string> ("DisplayName")
                        .HasColumnName ("DisplayName")
                        .IsRequired()
                        .HasMaxLength (64);

                    b
                        .Property<string> ("Email")
                        .HasColumnName ("Email")
                        .IsRequired()
                        .HasMaxLength (128);

                    b.HasKey ("Id");

                    // Because Email is a key, EF throws if it is modified on a user that EF has
                    // already saved.
                    b.HasAlternateKey ("Email");

                    b.ToTable ("Identity_Users");

                    // Seed user Id 1, the account that the seeded UserRole 1002 and
                    // UserGroupMember 1001 point at. Its values must fit the 64 and 128 length
                    // limits above.
                    b.HasData (
                        new
                        {
                            Id = 1L,
                            DisplayName = "Root (Administrador geral)",
                            Email = "root@alralio.example"
                        });
                });

            // Tree of user groups. ParentId gives the direct parent, RootId the group at the top
            // and RootBranchId one more optional self-reference. The relationship pass sets all
            // three to Restrict. DeletedAt is indexed, as in the Activity tables.
            modelBuilder.Entity (
                "AlraLio.Domain.Identity.Entities.UserGroup",
                b =>
                {
                    b.Property<long> ("Id");

                    b
                        .Property<DateTime?> ("DeletedAt");

                    b
                        .Property<string> ("Description")
                        .HasColumnName ("Description")
                        .IsRequired()
                        .HasMaxLength (256);

                    b
                        .Property<string> ("DisplayName")
                        .HasColumnName ("DisplayName")
                        .IsRequired()
                        .HasMaxLength (64);

                    // Required byte array of up to 128 bytes, stored as varbinary(128).
                    b
                        .Property<byte[]> ("Hid")
                        .HasColumnName ("Hid")
                        .IsRequired()
                        .HasMaxLength (128);

                    // Property MailsAddresses maps to column MailAddressesJson, varchar(2048). It
                    // is non-unicode, so each character takes one byte.
                    b
                        .Property<string> ("MailsAddresses")
                        .HasColumnName ("MailAddressesJson")
                        .IsUnicode (false)
                        .HasMaxLength (2048);

                    b
                        .Property<long?> ("ParentId")
                        .HasColumnName ("ParentId");

                    // No column name override, so the column is RootBranchId. It is nullable.
                    b.Property<long?> ("RootBranchId");

                    // Required, so every group, a top-level one included, must name a root group.
                    b
                        .Property<long> ("RootId")
                        .HasColumnName ("RootId");

                    b.HasKey ("Id");

                    b.HasIndex ("DeletedAt");

                    b.HasIndex ("ParentId");

                    b.HasIndex ("RootBranchId");

                    b.HasIndex ("RootId");

                    b.ToTable ("Identity_Groups");

                    // Seed group Id 1 names itself as RootId, which fills the required
                    // self-reference without needing a second row; ParentId and RootBranchId stay
                    // null. Hid is given a value here because its column is required.
                    b.HasData (
                        new
                        {
                            Id = 1L,
                            Description = "Grupo geral do sistema, tudo vinculado a este grupo é público",
                            DisplayName = "Todos (público)",
                            Hid = new byte[]
                            {
                                (byte)1,
                                (byte)0,
                                (byte)0,
                                (byte)0,
                                (byte)0,
                                (byte)0,
                                (byte)0,
                                (byte)0

                            },
                            MailsAddresses = "[]",
                            RootId = 1L
                        });
                });

            // Membership of a user in a group, with an int Roles value. The seeded member 1001
            // puts user 1 in group 1 with Roles 1.
            modelBuilder.Entity (
                "AlraLio.Domain.Identity.Entities.UserGroupMember",
                b =>
                {
                    b.Property<long> ("Id");

                    b
                        .Property<int> ("Roles")
                        .HasColumnName ("Roles");

                    b
                        .Property<long> ("UserGroupId")
                        .HasColumnName ("UserGroupId");

                    b
                        .Property<long> ("UserId")
                        .HasColumnName ("UserId");

                    b.HasKey ("Id");

                    b.HasIndex ("UserId");

                    // The pair is unique, so a user joins a given group only once. The UserId
                    // index above serves lookups by user, because this index leads with
                    // UserGroupId.
                    b
                        .HasIndex ("UserGroupId", "UserId")
                        .IsUnique();

                    b.ToTable ("Identity_UserGroupMember");

                    b.HasData (
                        new
                        {
                            Id = 1001L,
                            Roles = 1,
                            UserGroupId = 1L,
                            UserId = 1L
                        });
                });

            // Request to run an activity, optionally tied to a ScheduleRequest and to a User.
            // Non-unicode text with no length maps to varchar(max), which is what ActivitySerial
            // becomes.
            modelBuilder.Entity (
                "AlraLio.Domain.Playback.Entities.ExecutionRequest",
                b =>
                {
                    b.Property<long> ("Id");

                    b
                        .Property<string> ("ActivitySerial")
                        .HasColumnName ("ActivitySerial")
                        .IsRequired()
                        .IsUnicode (false);

                    // Unconfigured nullable string, so the column is BackgroundJobId,
                    // nvarchar(max).
                    b.Property<string> ("BackgroundJobId");

                    b
                        .Property<string> ("Environment")
                        .HasColumnName ("EnvironmentJson");

                    b
                        .Property<string> ("Parameters")
                        .HasColumnName ("ParametersJson");

                    // Nullable and unnamed, so the column is ScheduleRequestId and a request can
                    // exist without a schedule. The relationship pass cascades deletes from
                    // ScheduleRequest to these rows.
                    b.Property<long?> ("ScheduleRequestId");

                    b
                        .Property<string> ("ServerName")
                        .HasColumnName ("ServerName")
                        .IsRequired()
                        .IsUnicode (false)
                        .HasMaxLength (128);

                    // Stored as int.
                    b
                        .Property<int> ("Status")
                        .HasColumnName ("Status");

                    // Nullable link to a user. The relationship pass sets no delete behavior for
                    // it, so EF Core's default for an optional relationship applies.
                    b
                        .Property<long?> ("UserId")
                        .HasColumnName ("UserId");

                    b.HasKey ("Id");

                    b.HasIndex ("ScheduleRequestId");

                    b.HasIndex ("UserId");

                    b.ToTable ("Playback_ExecutionRequests");
                });

            // Tree of execution logs. ParentId links a log to its parent, RootId to the top log
            // and ExecutionRequestId, optionally, to a request. The owned Status and Tests value
            // objects add prefixed columns to this table.
            modelBuilder.Entity (
                "AlraLio.Domain.Playback.Entities.PlaybackLog",
                b =>
                {
                    b.Property<long> ("Id");

                    b
                        .Property<long> ("ActivityId")
                        .HasColumnName ("ActivityId");

                    b
                        .Property<string> ("Environment")
                        .HasColumnName ("EnvironmentJson");

                    b
                        .Property<long?> ("ExecutionRequestId")
                        .HasColumnName ("ExecutionRequestId");

                    // Required varbinary(128).
                    b
                        .Property<byte[]> ("Hid")
                        .HasColumnName ("Hid")
                        .IsRequired()
                        .HasMaxLength (128);

                    b
                        .Property<string> ("Parameters")
                        .HasColumnName ("ParametersJson");

                    b
                        .Property<long?> ("ParentId")
                        .HasColumnName ("ParentId");

                    // Required with no length, so the column is nvarchar(max) NOT NULL.
                    b
                        .Property<string> ("Result")
                        .HasColumnName ("Result")
                        .IsRequired();

                    // Required, so every log, a top-level one included, must carry a RootId that
                    // points at a log row.
                    b
                        .Property<long> ("RootId")
                        .HasColumnName ("RootId");

                    // Required with no length, so this ServerName is nvarchar(max), while
                    // ExecutionRequest uses varchar(128).
                    b
                        .Property<string> ("ServerName")
                        .HasColumnName ("ServerName")
                        .IsRequired();

                    b.HasKey ("Id");

                    b.HasIndex ("ActivityId");

                    b.HasIndex ("ExecutionRequestId");

                    b.HasIndex ("ParentId");

                    b.HasIndex ("RootId");

                    b.ToTable ("Playback_Logs");
                });

            // Summary of one schedule run: start and finish times, a short result string, and
            // links to the schedule and to exactly one ScheduleRequest, which the unique index
            // below enforces.
            modelBuilder.Entity (
                "AlraLio.Domain.Playback.Entities.SchedulePlaybackLog",
                b =>
                {
                    b.Property<long> ("Id");

                    // FinishedAt and StartedAt are non-nullable DateTimes, so neither column can
                    // hold null.
                    b.Property<DateTime> ("FinishedAt");

                    // Result is kept as required text of up to 30 characters.
                    b
                        .Property<string> ("Result")
                        .HasColumnName ("Result")
                        .IsRequired()
                        .HasMaxLength (30);

                    b.Property<long> ("ScheduleId");

                    b.Property<long> ("ScheduleRequestId");

                    b.Property<DateTime> ("StartedAt");

                    b.HasKey ("Id");

                    b.HasIndex ("ScheduleId");

                    // Unique, so there is one log per ScheduleRequest, which matches the
                    // one-to-one relationship set later.
                    b
                        .HasIndex ("ScheduleRequestId")
                        .IsUnique();

                    b.ToTable ("Playback_ScheduleLogs");
                });

            // The unique index on ScheduleId allows a single row per schedule: a second request
            // for schedule 12 is rejected while the first row exists.
            modelBuilder.Entity (
                "AlraLio.Domain.Playback.Entities.ScheduleRequest",
                b =>
                {
                    b.Property<long> ("Id");

                    b.Property<long> ("ScheduleId");

                    // Nullable long with no relationship configured here, so the database stores
                    // it as a plain column without a foreign key. The one-to-one with
                    // SchedulePlaybackLog is keyed from the other side, by ScheduleRequestId.
                    b.Property<long?> ("SchedulePlaybackLogId");

                    // Status is kept as required text of up to 30 characters, nvarchar(30).
                    b
                        .Property<string> ("Status")
                        .HasColumnName ("Status")
                        .IsRequired()
                        .HasMaxLength (30);

                    // Unbounded nullable text.
                    b
                        .Property<string> ("UnavailableServers")
                        .HasColumnName ("UnavailableServers");

                    b.HasKey ("Id");

                    b
                        .HasIndex ("ScheduleId")
                        .IsUnique();

                    b.ToTable ("Playback_ScheduleRequests");
                });

            // Schedule: descriptive text, two int settings, an enabled flag and a Version. Child
            // tables for activities, environments, notifications, triggers and permissions key off
            // its Id.
            modelBuilder.Entity (
                "AlraLio.Domain.Schedules.Entities.Schedule",
                b =>
                {
                    b.Property<long> ("Id");

                    b
                        .Property<DateTime?> ("DeletedAt")
                        .HasColumnName ("DeletedAt")
                        .IsUnicode (false);

                    // Non-unicode 4096 stays under varchar's 8000 limit, so this column is
                    // varchar(4096). The unicode Activity Description of the same length becomes
                    // nvarchar(max) instead.
                    b
                        .Property<string> ("Description")
                        .HasColumnName ("Description")
                        .IsRequired()
                        .IsUnicode (false)
                        .HasMaxLength (4096);

                    b
                        .Property<string> ("DisplayName")
                        .HasColumnName ("DisplayName")
                        .IsRequired()
                        .IsUnicode (false)
                        .HasMaxLength (512);

                    b
                        .Property<int> ("ExecutionMode")
                        .HasColumnName ("ExecutionMode");

                    b
                        .Property<bool> ("IsEnabled")
                        .HasColumnName ("IsEnabled");

                    b
                        .Property<int> ("NotificationCondition")
                        .HasColumnName ("NotificationCondition");

                    b
                        .Property<string> ("Version")
                        .HasColumnName ("Version")
                        .IsRequired()
                        .IsUnicode (false)
                        .HasMaxLength (16);

                    b.HasKey ("Id");

                    b.HasIndex ("DeletedAt");

                    b.ToTable ("Schedules_Schedules");
                });

            // Ordered list of activities in a schedule.
            modelBuilder.Entity (
                "AlraLio.Domain.Schedules.Entities.ScheduleActivity",
                b =>
                {
                    b.Property<long> ("Id");

                    b
                        .Property<long> ("ActivityId")
                        .HasColumnName ("ActivityId");

                    b
                        .Property<long> ("ScheduleId")
                        .HasColumnName ("ScheduleId");

                    b
                        .Property<int> ("SortKey")
                        .HasColumnName ("SortKey");

                    b.HasKey ("Id");

                    // Alternate key on ScheduleId, ActivityId and SortKey. The same activity may
                    // appear twice in one schedule at different positions, such as (5, 9, 0) and
                    // (5, 9, 1), but (5, 9, 0) twice is rejected. Key members cannot be modified
                    // through EF after save, so changing SortKey requires replacing the row.
                    b.HasAlternateKey ("ScheduleId", "ActivityId", "SortKey");

                    // Index for lookups by activity. Lookups by schedule use the alternate key,
                    // which leads with ScheduleId.
                    b.HasIndex ("ActivityId");

                    b.ToTable ("Schedules_Activities");
                });

            // Links a schedule to an environment, with the server name to run it on.
            modelBuilder.Entity (
                "AlraLio.Domain.Schedules.Entities.ScheduleExecutionEnvironment",
                b =>
                {
                    b.Property<long> ("Id");

                    b
                        .Property<long> ("EnvironmentId")
                        .HasColumnName ("EnvironmentId");

                    b
                        .Property<long> ("ScheduleId")
                        .HasColumnName ("ScheduleId");

                    b
                        .Property<string> ("ServerName")
                        .HasColumnName ("ServerName")
                        .IsRequired()
                        .IsUnicode (false)
                        .HasMaxLength (128);

                    b.HasKey ("Id");

                    // Each environment appears at most once per schedule: schedule 5 with
                    // environment 2 twice is rejected. As key members, neither column can be
                    // changed through EF after save.
                    b.HasAlternateKey ("ScheduleId", "EnvironmentId");

                    b.HasIndex ("EnvironmentId");

                    b.ToTable ("Schedules_Execution_Environments");
                });

            // Base of the notification target hierarchy in Schedules_Notifications. The
            // MailAddress, UserGroup and User subtypes each add one target column.
            modelBuilder.Entity (
                "AlraLio.Domain.Schedules.Entities.ScheduleNotification",
                b =>
                {
                    b.Property<long> ("Id");

                    b
                        .Property<string> ("Discriminator")
                        .IsRequired()
                        .HasMaxLength (24);

                    b
                        .Property<long> ("ScheduleId")
                        .HasColumnName ("ScheduleId");

                    b.HasKey ("Id");

                    b.HasIndex ("ScheduleId");

                    b.ToTable ("Schedules_Notifications");

                    b.HasDiscriminator<string> ("Discriminator").HasValue ("ScheduleNotification");
                });

            // Base of the trigger hierarchy in Schedules_Triggers. The subtypes declared later are
            // Once and ActivePeriod, with Daily and Weekly under ActivePeriod.
            modelBuilder.Entity (
                "AlraLio.Domain.Schedules.Entities.ScheduleTrigger",
                b =>
                {
                    b.Property<long> ("Id");

                    // Non-unicode and unbounded, so the column is nullable varchar(max).
                    b
                        .Property<string> ("BackgroundJobId")
                        .HasColumnName ("BackgroundJobId")
                        .IsUnicode (false);

                    b
                        .Property<string> ("Discriminator")
                        .IsRequired()
                        .HasMaxLength (24);

                    b
                        .Property<long> ("ScheduleId")
                        .HasColumnName ("ScheduleId");

                    b.HasKey ("Id");

                    b.HasIndex ("ScheduleId");

                    b.ToTable ("Schedules_Triggers");

                    b.HasDiscriminator<string> ("Discriminator").HasValue ("ScheduleTrigger");
                });

            // Server catalogue: Name is required nvarchar(64) and Description optional
            // nvarchar(512). Nothing in this model makes Name unique.
            modelBuilder.Entity (
                "AlraLio.Domain.Servers.Entities.Server",
                b =>
                {
                    b.Property<long> ("Id");

                    b
                        .Property<string> ("Description")
                        .HasColumnName ("Description")
                        .HasMaxLength (512);

                    b
                        .Property<string> ("Name")
                        .HasColumnName ("Name")
                        .IsRequired()
                        .HasMaxLength (64);

                    b.HasKey ("Id");

                    b.ToTable ("Servers_Servers");
                });

            // Nothing in this model makes Name unique, so two tags may share one.
            modelBuilder.Entity (
                "AlraLio.Domain.Tags.Entities.Tag",
                b =>
                {
                    b.Property<long> ("Id");

                    b
                        .Property<string> ("Name")
                        .HasColumnName ("Name")
                        .IsRequired()
                        .HasMaxLength (64);

                    b.HasKey ("Id");

                    b.ToTable ("Tags_Tags");
                });

            // Template with JSON data, a display name and a required TypeHash of up to 32
            // characters.
            modelBuilder.Entity (
                "AlraLio.Domain.Templates.Entities.Template",
                b =>
                {
                    b.Property<long> ("Id");

                    b
                        .Property<string> ("Data")
                        .HasColumnName ("DataJson");

                    b
                        .Property<string> ("DisplayName")
                        .HasColumnName ("DisplayName")
                        .IsRequired()
                        .HasMaxLength (64);

                    b
                        .Property<string> ("TypeHash")
                        .HasColumnName ("TypeHash")
                        .IsRequired()
                        .HasMaxLength (32);

                    b.HasKey ("Id");

                    b.ToTable ("Templates_Templates");
                });

            // Join row between templates and tags. Unlike Activities_Tags, it has no unique index
            // on the pair, so the database accepts the same tag on a template more than once.
            modelBuilder.Entity (
                "AlraLio.Domain.Templates.Entities.TemplateTag",
                b =>
                {
                    b.Property<long> ("Id");

                    b
                        .Property<long> ("TagId")
                        .HasColumnName ("TagId");

                    b
                        .Property<long> ("TemplateId")
                        .HasColumnName ("TemplateId");

                    b.HasKey ("Id");

                    b.HasIndex ("TagId");

                    b.HasIndex ("TemplateId");

                    b.ToTable ("Templates_Tags");
                });

            // Test case, optionally attached to one activity header. Its text columns have limits
            // from 32 to 1024 characters.
            modelBuilder.Entity (
                "AlraLio.Domain.TestCases.Entities.TestCase",
                b =>
                {
                    b.Property<long> ("Id");

                    b
                        .Property<long?> ("ActivityHeaderId")
                        .HasColumnName ("ActivityHeaderId");

                    b
                        .Property<string> ("Criticality")
                        .HasColumnName ("Criticality")
                        .IsRequired()
                        .HasMaxLength (32);

                    b
                        .Property<string> ("Description")
                        .HasColumnName ("Description")
                        .IsRequired()
                        .HasMaxLength (512);

                    b
                        .Property<string> ("Name")
                        .HasColumnName ("Name")
                        .IsRequired()
                        .HasMaxLength (256);

                    b
                        .Property<string> ("PreConditions")
                        .HasColumnName ("PreConditions")
                        .IsRequired()
                        .HasMaxLength (1024);

                    b
                        .Property<string> ("Result")
                        .HasColumnName ("Result")
                        .IsRequired()
                        .HasMaxLength (1024);

                    b.HasKey ("Id");

                    // Filtered unique index, so there is at most one test case per header: two
                    // rows with ActivityHeaderId 7 are rejected, while any number of rows with a
                    // null header are allowed. It backs the one-to-one set in the relationship
                    // pass.
                    b
                        .HasIndex ("ActivityHeaderId")
                        .HasFilter ("[ActivityHeaderId] IS NOT NULL")
                        .IsUnique();

                    b.ToTable ("TestCases_TestCases");
                });

            // Ordered steps of a test case. Order is a plain int, not unique within a case.
            modelBuilder.Entity (
                "AlraLio.Domain.TestCases.Entities.TestCaseStep",
                b =>
                {
                    b.Property<long> ("Id");

                    b
                        .Property<string> ("Description")
                        .HasColumnName ("Description")
                        .IsRequired()
                        .HasMaxLength (1024);

                    b
                        .Property<int> ("Order")
                        .HasColumnName ("Order");

                    b
                        .Property<long> ("TestCaseId")
                        .HasColumnName ("TestCaseId");

                    b.HasKey ("Id");

                    b.HasIndex ("TestCaseId");

                    b.ToTable ("TestCases_TestCaseSteps");
                });

            // Intermediate subtype with no columns of its own. CSharpCodeActivity derives from it,
            // so its rows and Code.C# rows both live in Activities_Activities.
            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Code.Entities.CodeActivity",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Activities.Entities.Activity");

                    b.HasDiscriminator ().HasValue ("CodeActivity");
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Grouping.Entities.CollectionActivity",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Activities.Entities.Activity");

                    // Rows with this value are the collections that CollectionItem.CollectionId
                    // points at.
                    b.HasDiscriminator ().HasValue ("Grouping.Collection");
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Grouping.Entities.FilterActivity",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Activities.Entities.Activity");

                    // Its filter settings come from the owned FilterParameters type configured at
                    // the end of the relationship pass.
                    b.HasDiscriminator ().HasValue ("Grouping.Filter");
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Http.Entities.HttpRequestsActivity",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Activities.Entities.Activity");

                    // The default is 1 and the property is ValueGeneratedOnAdd. When the property
                    // holds the CLR default 0, EF leaves the column out of the INSERT and the
                    // database stores 1, so a new activity saved with OnRequestFail 0 reads back
                    // as 1.
                    b
                        .Property<int> ("OnRequestFail")
                        .HasColumnName ("Http_HttpRequestsActivity_OnRequestFail")
                        .HasDefaultValue (1)
                        .ValueGeneratedOnAdd();

                    // Rows with this value own the HttpRequestMessage rows through their
                    // ActivityId.
                    b.HasDiscriminator ().HasValue ("Http.Requests");
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Activities.IO.Entities.DirectoryCompareActivity",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Activities.Entities.Activity");

                    // Nullable nvarchar(32) column with a subtype prefix.
                    b
                        .Property<string> ("FileSearchPattern")
                        .HasColumnName ("IO_DirectoryCompare_FileSearchPattern")
                        .HasMaxLength (32);

                    // Shares column IO_Path1 with FileCompareActivity.LeftFilePath, and IO_Path2
                    // with RightFilePath. Both sides declare a required string of length 260, so
                    // each shared column has one consistent definition.
                    b
                        .Property<string> ("LeftDirectoryPath")
                        .HasColumnName ("IO_Path1")
                        .IsRequired()
                        .HasMaxLength (260);

                    b
                        .Property<string> ("RightDirectoryPath")
                        .HasColumnName ("IO_Path2")
                        .IsRequired()
                        .HasMaxLength (260);

                    // The default false matches the CLR default, so when ValueGeneratedOnAdd lets
                    // EF omit the column on insert, the stored value is still false.
                    b
                        .Property<bool> ("WithSubDirectories")
                        .HasColumnName ("IO_DirectoryCompare_WithSubDirectories")
                        .HasDefaultValue (false)
                        .ValueGeneratedOnAdd();

                    b.HasDiscriminator ().HasValue ("IO.DirectoryCompare");
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Activities.IO.Entities.FileCompareActivity",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Activities.Entities.Activity");

                    // Uses the same IO_Path1 and IO_Path2 columns as DirectoryCompareActivity. The
                    // discriminator tells which meaning a row's paths carry.
                    b
                        .Property<string> ("LeftFilePath")
                        .HasColumnName ("IO_Path1")
                        .IsRequired()
                        .HasMaxLength (260);

                    b
                        .Property<string> ("RightFilePath")
                        .HasColumnName ("IO_Path2")
                        .IsRequired()
                        .HasMaxLength (260);

                    b.HasDiscriminator ().HasValue ("IO.FileCompare");
                });

            // Graph project. Nodes, edges and resources in the Activities_GraphProjects_ tables
            // reference it by ProjectId, with cascade.
            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Activities.Entities.Activity");

                    b
                        .Property<bool> ("FinalizeResourcesOnFinish")
                        .HasColumnName ("Project_Graph_FinalizeResourcesOnFinish");

                    // Guid column with no relationship configured, so the database does not check
                    // that it names an existing node.
                    b
                        .Property<Guid> ("RootNodeUid")
                        .HasColumnName ("Project_Graph_RootNodeUid");

                    b.HasDiscriminator ().HasValue ("Project.Graph");
                });

            // Intermediate type that carries connection settings. Rdb.Restore and Rdb.Script rows
            // fill these two columns as well.
            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Rdb.Entities.RdbActivity",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Activities.Entities.Activity");

                    // Non-unicode and length 2048, so the column is nullable varchar(2048).
                    b
                        .Property<string> ("ConnectionString")
                        .HasColumnName ("Rdb_ConnectionString")
                        .IsUnicode (false)
                        .HasMaxLength (2048);

                    // Property Provider is stored as int in column Rdb_DbType.
                    b
                        .Property<int> ("Provider")
                        .HasColumnName ("Rdb_DbType");

                    b.HasDiscriminator ().HasValue ("RdbActivity");
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Rdb.Entities.RdbCompareActivity",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Activities.Entities.Activity");

                    b
                        .Property<string> ("FieldsToIgnore")
                        .HasColumnName ("Rdb_Compare_FieldsToIgnoreJson");

                    // No column name override, so the column is FillLeftUsingContext, without the
                    // Rdb_Compare_ prefix its sibling columns use.
                    b.Property<bool> ("FillLeftUsingContext");

                    b
                        .Property<string> ("Left")
                        .HasColumnName ("Rdb_Compare_LeftJson");

                    b
                        .Property<string> ("Right")
                        .HasColumnName ("Rdb_Compare_RightJson");

                    b.HasDiscriminator ().HasValue ("Rdb.Compare");
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Soap.Entities.SoapRequestsActivity",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Activities.Entities.Activity");

                    // The same default-1 rule as HttpRequestsActivity, but in its own column, so
                    // the two subtypes' values stay apart.
                    b
                        .Property<int> ("OnRequestFail")
                        .HasColumnName ("Soap_SoapRequestsActivity_OnRequestFail")
                        .HasDefaultValue (1)
                        .ValueGeneratedOnAdd();

                    // HTTP requests get their own table, but SOAP requests are stored as JSON text
                    // in this column.
                    b
                        .Property<string> ("Requests")
                        .HasColumnName ("Soap_Requests_RequestsJson");

                    b.HasDiscriminator ().HasValue ("Soap.Requests");
                });

            // Rows with this value own the WinFormsAction rows through WinFormsScriptActivityId.
            // Four JSON text columns hold the timer and usage settings.
            modelBuilder.Entity (
                "AlraLio.Domain.Activities.WinForms.Entities.WinFormsScriptActivity",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Activities.Entities.Activity");

                    b
                        .Property<string> ("CpuUsageModifier")
                        .HasColumnName ("WinForms_CpuUsageModifierJson");

                    b
                        .Property<string> ("MemoryUsageModifier")
                        .HasColumnName ("WinForms_MemoryUsageMidifierJson");

                    b
                        .Property<string> ("TimeBetweenActionsTimeoutTimer")
                        .HasColumnName ("WinForms_ActionsTimeoutTimerJson");

                    b
                        .Property<string> ("TimeBetweenWindowsTimeoutTimer")
                        .HasColumnName ("WinForms_WindowsTimeoutTimerJson");

                    b.HasDiscriminator ().HasValue ("Winforms.Script");
                });

            // Relationship row of type Dependency, with a Required flag.
            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Entities.ActivityResourceDependency",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship");

                    b
                        .Property<bool> ("Required")
                        .HasColumnName ("Required");

                    b.HasDiscriminator ().HasValue ("Dependency");
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Entities.ActivityResourceProvider",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship");

                    // Column Alias in Activities_CustomResources, nvarchar(64). Only Provider rows
                    // fill it.
                    b
                        .Property<string> ("Alias")
                        .HasColumnName ("Alias")
                        .HasMaxLength (64);

                    b.HasDiscriminator ().HasValue ("Provider");
                });

            // Intermediate action type with a JSON control column. LeftClicks and SetText derive
            // from it.
            modelBuilder.Entity (
                "AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction");

                    b
                        .Property<string> ("Control")
                        .HasColumnName ("Control_ControlJson");

                    b.HasDiscriminator ().HasValue ("WinFormsControlAction");
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Activities.WinForms.Entities.WinFormsFormAction",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction");

                    // The tinyint column Behavior is shared with the MessageBox and LeftClicks
                    // actions, which also map a byte property to it. The discriminator decides
                    // which type reads a row's value.
                    b
                        .Property<byte> ("Behavior")
                        .HasColumnName ("Behavior");

                    // Required nvarchar(256) with a Form_ prefix.
                    b
                        .Property<string> ("TargetName")
                        .HasColumnName ("Form_TargetName")
                        .IsRequired()
                        .HasMaxLength (256);

                    b.HasDiscriminator ().HasValue ("Form");
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Activities.WinForms.Entities.WinFormsMessageBoxAction",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction");

                    b
                        .Property<byte> ("Behavior")
                        .HasColumnName ("Behavior");

                    b
                        .Property<string> ("MessageBox")
                        .HasColumnName ("MessageBox_MessageBoxJson");

                    b.HasDiscriminator ().HasValue ("MessageBox");
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Activities.WinForms.Entities.WinFormsTimeoutAction",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction");

                    // int column Timeout in the actions table, separate from the Timeout column of
                    // Activities_Http_HttpRequestMessages.
                    b
                        .Property<int> ("Timeout")
                        .HasColumnName ("Timeout");

                    b.HasDiscriminator ().HasValue ("Timeout");
                });

            // Grants on an activity header. Its discriminator value is Activity, and CanClone is
            // an extra flag that only this subtype has.
            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Entities.ActivityUserGroupPermissions",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b
                        .Property<long> ("ActivityHeaderId")
                        .HasColumnName ("ActivityHeaderId");

                    b
                        .Property<bool> ("CanClone")
                        .HasColumnName ("CanClone");

                    // Index on this subtype's target column. Each permission subtype below indexes
                    // its own id column the same way.
                    b.HasIndex ("ActivityHeaderId");

                    b.HasDiscriminator ().HasValue ("Activity");
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Environments.Entities.EnvironmentUserGroupPermissions",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b
                        .Property<long> ("EnvironmentId")
                        .HasColumnName ("EnvironmentId");

                    b.HasIndex ("EnvironmentId");

                    b.HasDiscriminator ().HasValue ("Environment");
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Playback.Entities.PlaybackLogUserGroupPermissions",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b
                        .Property<long> ("PlaybackLogId")
                        .HasColumnName ("PlaybackLogId");

                    b.HasIndex ("PlaybackLogId");

                    b.HasDiscriminator ().HasValue ("PlaybackLog");
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Playback.Entities.SchedulePlaybackLogUserGroupPermissions",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b
                        .Property<long> ("SchedulePlaybackLogId")
                        .HasColumnName ("SchedulePlaybackLogId");

                    b.HasIndex ("SchedulePlaybackLogId");

                    // This discriminator value is the full type name, while the sibling subtypes
                    // use short values.
                    b.HasDiscriminator ().HasValue ("SchedulePlaybackLogUserGroupPermissions");
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Schedules.Entities.ScheduleUserGroupPermissions",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b
                        .Property<long> ("ScheduleId")
                        .HasColumnName ("ScheduleId");

                    b.HasIndex ("ScheduleId");

                    b.HasDiscriminator ().HasValue ("Schedule");
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Servers.Entities.ServerUserGroupPermissions",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b
                        .Property<long> ("ServerId")
                        .HasColumnName ("ServerId");

                    b.HasIndex ("ServerId");

                    b.HasDiscriminator ().HasValue ("Server");
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Templates.Entities.TemplateUserGroupPermissions",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b
                        .Property<long> ("TemplateId")
                        .HasColumnName ("TemplateId");

                    b.HasIndex ("TemplateId");

                    b.ToTable ("Identity_UserGroupPermissions");

                    b.HasDiscriminator ().HasValue ("Template");
                });

            modelBuilder.Entity (
                "AlraLio.Domain.TestCases.Entities.TestCaseUserGroupPermissions",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b
                        .Property<long> ("TestCaseId")
                        .HasColumnName ("TestCaseId");

                    b.HasIndex ("TestCaseId");

                    b.HasDiscriminator ().HasValue ("TestCase");
                });

            // Notification sent to a literal address, stored in the nullable nvarchar(max) column
            // MailAddress.
            modelBuilder.Entity (
                "AlraLio.Domain.Schedules.Entities.ScheduleMailAddressNotification",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Schedules.Entities.ScheduleNotification");

                    b
                        .Property<string> ("MailAddress")
                        .HasColumnName ("MailAddress");

                    b.HasDiscriminator ().HasValue ("MailAddress");
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Schedules.Entities.ScheduleUserGroupNotification",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Schedules.Entities.ScheduleNotification");

                    // Target group. The cascade from Identity_Groups removes notifications
                    // addressed to a deleted group.
                    b
                        .Property<long> ("UserGroupId")
                        .HasColumnName ("UserGroupId");

                    b.HasIndex ("UserGroupId");

                    b.HasDiscriminator ().HasValue ("UserGroup");
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Schedules.Entities.ScheduleUserNotification",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Schedules.Entities.ScheduleNotification");

                    // Target user. The cascade from Identity_Users removes notifications addressed
                    // to a deleted user.
                    b
                        .Property<long> ("UserId")
                        .HasColumnName ("UserId");

                    b.HasIndex ("UserId");

                    b.HasDiscriminator ().HasValue ("User");
                });

            // Intermediate trigger type with no columns of its own. Its ActivePeriod value object,
            // configured last in this model, adds start and end columns to Schedules_Triggers for
            // it and for its Daily and Weekly subtypes.
            modelBuilder.Entity (
                "AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Schedules.Entities.ScheduleTrigger");

                    b.HasDiscriminator ().HasValue ("ScheduleActivePeriodTrigger");
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Schedules.Entities.ScheduleOnceTrigger",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Schedules.Entities.ScheduleTrigger");

                    // DateTime When in its own prefixed column, stored as datetime2.
                    b
                        .Property<DateTime> ("When")
                        .HasColumnName ("ScheduleOnceTrigger_When");

                    b.HasDiscriminator ().HasValue ("ScheduleOnceTrigger");
                });

            // Sits two levels below Activity. A row whose Discriminator is Code.C# loads as this
            // type, which EF also treats as a CodeActivity and an Activity.
            modelBuilder.Entity (
                "AlraLio.Domain.Activities.CSharpCode.Entities.CSharpCodeActivity",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Activities.Code.Entities.CodeActivity");

                    b
                        .Property<string> ("Script")
                        .HasColumnName ("CSharpCode_ScriptJson");

                    b.HasDiscriminator ().HasValue ("Code.C#");
                });

            // Inherits ConnectionString and Provider from RdbActivity, stored in the same row.
            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Rdb.Entities.RdbRestoreActivity",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity");

                    // Non-unicode, required and length 260, so the column is varchar(260).
                    b
                        .Property<string> ("BackupFilePath")
                        .HasColumnName ("Rdb_Restore_BackupFilePath")
                        .IsRequired()
                        .IsUnicode (false)
                        .HasMaxLength (260);

                    b
                        .Property<string> ("DatabaseName")
                        .HasColumnName ("Rdb_Restore_DatabaseName")
                        .IsUnicode (false)
                        .HasMaxLength (64);

                    b.HasDiscriminator ().HasValue ("Rdb.Restore");
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Rdb.Entities.RdbScriptActivity",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity");

                    b
                        .Property<int> ("OnZeroOrLessAffectedRowsBehavior")
                        .HasColumnName ("Rdb_Script_OnZeroOrLessAffectedRowsBehavior");

                    // Required with no length, so the column is nvarchar(max).
                    b
                        .Property<string> ("Script")
                        .HasColumnName ("Rdb_Script_Script")
                        .IsRequired();

                    b
                        .Property<bool> ("UseContextConnection")
                        .HasColumnName ("Rdb_Script_UseContextConnection");

                    b.HasDiscriminator ().HasValue ("Rdb.Script");
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Activities.WinForms.Entities.WinFormsLeftClicksAction",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction");

                    // Byte stored in the shared Behavior column; see WinFormsFormAction.
                    b
                        .Property<byte> ("Behavior")
                        .HasColumnName ("Behavior");

                    b.HasDiscriminator ().HasValue ("LeftClicks");
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Activities.WinForms.Entities.WinFormsSetTextAction",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction");

                    // nvarchar(2048) with a SetText_ prefix.
                    b
                        .Property<string> ("Text")
                        .HasColumnName ("SetText_Text")
                        .HasMaxLength (2048);

                    b.HasDiscriminator ().HasValue ("SetText");
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Schedules.Entities.ScheduleDailyTrigger",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger");

                    // Interval and When take their column names by convention. The Weekly and Once
                    // triggers map their When to prefixed columns instead, so the three When
                    // properties, TimeSpan in two and DateTime in one, do not share a column.
                    b.Property<int> ("Interval");

                    b.Property<TimeSpan> ("When");

                    b.HasDiscriminator ().HasValue ("ScheduleDailyTrigger");
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Schedules.Entities.ScheduleWeeklyTrigger",
                b =>
                {
                    b.HasBaseType ("AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger");

                    // Required text with no column name override, so the column is DaysOfWeek,
                    // nvarchar(max).
                    b
                        .Property<string> ("DaysOfWeek")
                        .IsRequired();

                    b
                        .Property<TimeSpan> ("When")
                        .HasColumnName ("ScheduleWeeklyTrigger_When");

                    b.HasDiscriminator ().HasValue ("ScheduleWeeklyTrigger");
                });

            // Second pass: relationships. Each Activity version requires its header, and Restrict
            // means a header cannot be deleted while any version row still references it.
            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Entities.Activity",
                b =>
                {
                    b.HasOne (
                            "AlraLio.Domain.Activities.Entities.ActivityHeader",
                            "ActivityHeader")
                        .WithMany ("Versions")
                        .HasForeignKey ("ActivityHeaderId")
                        .OnDelete (DeleteBehavior.Restrict);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Entities.ActivityHistory",
                b =>
                {
                    // History rows are removed with their header and with their version through
                    // these two cascades.
                    b.HasOne (
                            "AlraLio.Domain.Activities.Entities.ActivityHeader",
                            "ActivityHeader")
                        .WithMany()
                        .HasForeignKey ("ActivityHeaderId")
                        .OnDelete (DeleteBehavior.Cascade);

                    b.HasOne (
                            "AlraLio.Domain.Activities.Entities.Activity",
                            "Activity")
                        .WithMany()
                        .HasForeignKey ("ActivityId")
                        .OnDelete (DeleteBehavior.Cascade);

                    // Author has no inverse collection on User.
                    b.HasOne (
                            "AlraLio.Domain.Identity.Entities.User",
                            "Author")
                        .WithMany()
                        .HasForeignKey ("AuthorId")
                        .OnDelete (DeleteBehavior.Cascade);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Entities.ActivityRating",
                b =>
                {
                    // Ratings are removed with their header.
                    b.HasOne (
                            "AlraLio.Domain.Activities.Entities.ActivityHeader",
                            "ActivityHeader")
                        .WithMany ("Ratings")
                        .HasForeignKey ("ActivityHeaderId")
                        .OnDelete (DeleteBehavior.Cascade);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Entities.ActivityResource",
                b =>
                {
                    // Optional relationship with no delete behavior set, so EF Core's default for
                    // optional relationships applies. The database does not cascade, and EF clears
                    // ActivityHeaderId only on resources it has loaded.
                    b.HasOne (
                            "AlraLio.Domain.Activities.Entities.ActivityHeader",
                            "ActivityHeader")
                        .WithMany ("Resources")
                        .HasForeignKey ("ActivityHeaderId");
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Entities.ActivityResourceRelationship",
                b =>
                {
                    // Deleting an activity removes its relationship rows, which the activity
                    // exposes as CustomResources.
                    b.HasOne (
                            "AlraLio.Domain.Activities.Entities.Activity",
                            "Activity")
                        .WithMany ("CustomResources")
                        .HasForeignKey ("ActivityId")
                        .OnDelete (DeleteBehavior.Cascade);

                    // Deleting a resource removes its relationship rows as well, so rows in
                    // Activities_CustomResources cascade from two different parents.
                    b.HasOne (
                            "AlraLio.Domain.Activities.Entities.ActivityResource",
                            "ActivityResource")
                        .WithMany ()
                        .HasForeignKey ("ActivityResourceId")
                        .OnDelete (DeleteBehavior.Cascade);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Entities.ActivityTag",
                b =>
                {
                    // Both sides cascade, so removing either the header or the tag removes the
                    // join row.
                    b.HasOne (
                            "AlraLio.Domain.Activities.Entities.ActivityHeader",
                            "ActivityHeader")
                        .WithMany ("Tags")
                        .HasForeignKey ("ActivityHeaderId")
                        .OnDelete (DeleteBehavior.Cascade);

                    b.HasOne ("AlraLio.Domain.Tags.Entities.Tag", "Tag")
                        .WithMany ()
                        .HasForeignKey ("TagId")
                        .OnDelete (DeleteBehavior.Cascade);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Grouping.Entities.CollectionItem",
                b =>
                {
                    // This must be Restrict. CollectionId already cascades from
                    // Activities_Activities, and a second cascading key from the same table would
                    // give SQL Server two cascade paths into this table, which it refuses. An
                    // activity that is still listed in a collection must be taken out of it before
                    // the activity can be deleted.
                    b.HasOne ("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                        .WithMany ()
                        .HasForeignKey ("ActivityId")
                        .OnDelete (DeleteBehavior.Restrict);

                    // Deleting a collection activity deletes its items.
                    b.HasOne (
                            "AlraLio.Domain.Activities.Grouping.Entities.CollectionActivity",
                            "Collection")
                        .WithMany ("Items")
                        .HasForeignKey ("CollectionId")
                        .OnDelete (DeleteBehavior.Cascade);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage",
                b =>
                {
                    // Requests are removed with their HttpRequestsActivity.
                    b.HasOne (
                            "AlraLio.Domain.Activities.Http.Entities.HttpRequestsActivity",
                            "Activity")
                        .WithMany ("Requests")
                        .HasForeignKey ("ActivityId")
                        .OnDelete (DeleteBehavior.Cascade);

                    // Owned value object stored in the request table itself. HttpRequestMessageId
                    // is the owner's key mapped onto the same Id column, and the two properties
                    // become the Body_Content and Body_MediaType columns of that row.
                    b.OwnsOne (
                        "AlraLio.Domain.Activities.Http.ValueObjects.HttpRequestBody",
                        "Body",
                        b1 =>
                        {
                            b1.Property<long> ("HttpRequestMessageId");

                            b1
                                .Property<string> ("Content")
                                .HasColumnName ("Body_Content");

                            b1
                                .Property<string> ("MediaType")
                                .HasColumnName ("Body_MediaType")
                                .HasMaxLength (64);

                            // The owned key equals the owner's key, so a request has at most one
                            // Body.
                            b1.HasKey ("HttpRequestMessageId");

                            b1.ToTable ("Activities_Http_HttpRequestMessages");

                            b1.HasOne ("AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage")
                                .WithOne ("Body")
                                .HasForeignKey (
                                    "AlraLio.Domain.Activities.Http.ValueObjects.HttpRequestBody",
                                    "HttpRequestMessageId")
                                .OnDelete (DeleteBehavior.Cascade);
                        });
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Project.Entities.GraphProjectEdge",
                b =>
                {
                    // Edges are removed with their project.
                    b.HasOne (
                            "AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity",
                            "Project")
                        .WithMany ("Edges")
                        .HasForeignKey ("ProjectId")
                        .OnDelete (DeleteBehavior.Cascade);

                    // Both node references are Restrict. Nodes already cascade from the same
                    // project, so cascading edges from nodes too would give SQL Server multiple
                    // cascade paths. A node therefore cannot be deleted while an edge still uses
                    // it. The node collection holding edges by SourceNodeUid is named TargetEdges,
                    // and SourceEdges holds edges by TargetNodeUid.
                    b.HasOne (
                            "AlraLio.Domain.Activities.Project.Entities.GraphProjectNode",
                            "SourceNode")
                        .WithMany ("TargetEdges")
                        .HasForeignKey ("SourceNodeUid")
                        .OnDelete (DeleteBehavior.Restrict);

                    b.HasOne (
                            "AlraLio.Domain.Activities.Project.Entities.GraphProjectNode",
                            "TargetNode")
                        .WithMany ("SourceEdges")
                        .HasForeignKey ("TargetNodeUid")
                        .OnDelete (DeleteBehavior.Restrict);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Project.Entities.GraphProjectNode",
                b =>
                {
                    // Restrict, so an Activity cannot be deleted while a node uses it. A cascade
                    // here would add a second path from Activities_Activities, next to the
                    // ProjectId cascade.
                    b.HasOne ("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                        .WithMany ()
                        .HasForeignKey ("ActivityId")
                        .OnDelete (DeleteBehavior.Restrict);

                    // Nodes are removed with their project.
                    b.HasOne (
                            "AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity",
                            "Project")
                        .WithMany ("Nodes")
                        .HasForeignKey ("ProjectId")
                        .OnDelete (DeleteBehavior.Cascade);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Project.Entities.GraphProjectResource",
                b =>
                {
                    // Consumer and provider are Restrict for the same multiple-cascade-path reason
                    // as edges, so a node in use by a resource row cannot be deleted until that
                    // row is removed.
                    b.HasOne (
                            "AlraLio.Domain.Activities.Project.Entities.GraphProjectNode",
                            "ConsumerNode")
                        .WithMany ("ConsumeResources")
                        .HasForeignKey ("ConsumerNodeUid")
                        .OnDelete (DeleteBehavior.Restrict);

                    // Resources are removed with their project.
                    b.HasOne (
                            "AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity",
                            "Project")
                        .WithMany ("Resources")
                        .HasForeignKey ("ProjectId")
                        .OnDelete (DeleteBehavior.Cascade);

                    b.HasOne (
                            "AlraLio.Domain.Activities.Project.Entities.GraphProjectNode",
                            "ProviderNode")
                        .WithMany ("ProvideResources")
                        .HasForeignKey ("ProviderNodeUid")
                        .OnDelete (DeleteBehavior.Restrict);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction",
                b =>
                {
                    // Actions are removed with their script activity.
                    b.HasOne (
                            "AlraLio.Domain.Activities.WinForms.Entities.WinFormsScriptActivity",
                            "WinFormsScriptActivity")
                        .WithMany ("Actions")
                        .HasForeignKey ("WinFormsScriptActivityId")
                        .OnDelete (DeleteBehavior.Cascade);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Auth.Entities.UserRole",
                b =>
                {
                    // Role has no inverse collection, while User exposes these rows as Roles.
                    b.HasOne ("AlraLio.Domain.Auth.Entities.Role", "Role")
                        .WithMany ()
                        .HasForeignKey ("RoleId")
                        .OnDelete (DeleteBehavior.Cascade);

                    b.HasOne ("AlraLio.Domain.Identity.Entities.User", "User")
                        .WithMany ("Roles")
                        .HasForeignKey ("UserId")
                        .OnDelete (DeleteBehavior.Cascade);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions",
                b =>
                {
                    // Permission rows of every subtype are removed with the group they grant to.
                    b.HasOne (
                            "AlraLio.Domain.Identity.Entities.UserGroup",
                            "UserGroup")
                        .WithMany ()
                        .HasForeignKey ("UserGroupId")
                        .OnDelete (DeleteBehavior.Cascade);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Identity.Entities.UserGroup",
                b =>
                {
                    // All three self-references are Restrict because SQL Server rejects a
                    // cascading foreign key that points back into its own table. A group therefore
                    // cannot be deleted while another group names it as parent, root or root
                    // branch.
                    b.HasOne (
                            "AlraLio.Domain.Identity.Entities.UserGroup",
                            "Parent")
                        .WithMany ("Children")
                        .HasForeignKey ("ParentId")
                        .OnDelete (DeleteBehavior.Restrict);

                    b.HasOne (
                            "AlraLio.Domain.Identity.Entities.UserGroup",
                            "RootBranch")
                        .WithMany ()
                        .HasForeignKey ("RootBranchId")
                        .OnDelete (DeleteBehavior.Restrict);

                    b.HasOne ("AlraLio.Domain.Identity.Entities.UserGroup", "Root")
                        .WithMany ()
                        .HasForeignKey ("RootId")
                        .OnDelete (DeleteBehavior.Restrict);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Identity.Entities.UserGroupMember",
                b =>
                {
                    // Memberships are removed with their group and with their user.
                    b.HasOne (
                            "AlraLio.Domain.Identity.Entities.UserGroup",
                            "UserGroup")
                        .WithMany ("Members")
                        .HasForeignKey ("UserGroupId")
                        .OnDelete (DeleteBehavior.Cascade);

                    b.HasOne ("AlraLio.Domain.Identity.Entities.User", "User")
                        .WithMany ("UserGroupMembership")
                        .HasForeignKey ("UserId")
                        .OnDelete (DeleteBehavior.Cascade);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Playback.Entities.ExecutionRequest",
                b =>
                {
                    // Execution requests are removed with their ScheduleRequest, which is itself
                    // removed with its Schedule, so deleting a schedule reaches these rows through
                    // two cascades.
                    b.HasOne (
                            "AlraLio.Domain.Playback.Entities.ScheduleRequest",
                            "ScheduleRequest")
                        .WithMany ("ExecutionRequests")
                        .HasForeignKey ("ScheduleRequestId")
                        .OnDelete (DeleteBehavior.Cascade);

                    // Optional user link with no delete behavior set, so EF Core's
                    // optional-relationship default applies, as for ActivityResource.
                    b.HasOne ("AlraLio.Domain.Identity.Entities.User", "User")
                        .WithMany ()
                        .HasForeignKey ("UserId");
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Playback.Entities.PlaybackLog",
                b =>
                {
                    // Logs are removed with the activity they name.
                    b.HasOne ("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                        .WithMany ()
                        .HasForeignKey ("ActivityId")
                        .OnDelete (DeleteBehavior.Cascade);

                    // Optional request link with the default delete behavior. The request exposes
                    // these rows as PlaybackLogs.
                    b.HasOne (
                            "AlraLio.Domain.Playback.Entities.ExecutionRequest",
                            "ExecutionRequest")
                        .WithMany ("PlaybackLogs")
                        .HasForeignKey ("ExecutionRequestId");

                    // Parent and Root are Restrict self-references, for the same SQL Server rule
                    // as user groups. A log cannot be deleted while another log names it as parent
                    // or root.
                    b.HasOne ("AlraLio.Domain.Playback.Entities.PlaybackLog", "Parent")
                        .WithMany ("Children")
                        .HasForeignKey ("ParentId")
                        .OnDelete (DeleteBehavior.Restrict);

                    b.HasOne ("AlraLio.Domain.Playback.Entities.PlaybackLog", "Root")
                        .WithMany ()
                        .HasForeignKey ("RootId")
                        .OnDelete (DeleteBehavior.Restrict);

                    // Owned Status stored in Playback_Logs as Status_ columns. The owned key
                    // shares the log's Id, so a log has at most one Status.
                    b.OwnsOne (
                        "AlraLio.Domain.Playback.ValueObjects.PlaybackLogStatus",
                        "Status",
                        b1 =>
                        {
                            b1.Property<long> ("PlaybackLogId");

                            b1
                                .Property<string> ("Alerts")
                                .HasColumnName ("Status_AlertsJson");

                            b1
                                .Property<int> ("CurrentStatus")
                                .HasColumnName ("Status_CurrentStatus");

                            b1
                                .Property<int> ("CurrentStep")
                                .HasColumnName ("Status_CurrentStep");

                            b1
                                .Property<string> ("Stages")
                                .HasColumnName ("Status_StagesJson");

                            b1
                                .Property<int> ("TotalSteps")
                                .HasColumnName ("Status_TotalSteps");

                            b1.HasKey ("PlaybackLogId");

                            b1.ToTable ("Playback_Logs");

                            b1.HasOne ("AlraLio.Domain.Playback.Entities.PlaybackLog")
                                .WithOne ("Status")
                                .HasForeignKey (
                                    "AlraLio.Domain.Playback.ValueObjects.PlaybackLogStatus",
                                    "PlaybackLogId")
                                .OnDelete (DeleteBehavior.Cascade);
                        });

                    // Owned Tests, also stored in Playback_Logs, as the Tests_ItemsJson and
                    // Tests_Result columns.
                    b.OwnsOne (
                        "AlraLio.Domain.Playback.ValueObjects.PlaybackLogTests",
                        "Tests",
                        b1 =>
                        {
                            b1.Property<long> ("PlaybackLogId");

                            b1
                                .Property<string> ("Items")
                                .HasColumnName ("Tests_ItemsJson");

                            b1
                                .Property<string> ("Result")
                                .HasColumnName ("Tests_Result");

                            b1.HasKey ("PlaybackLogId");

                            b1.ToTable ("Playback_Logs");

                            b1.HasOne ("AlraLio.Domain.Playback.Entities.PlaybackLog")
                                .WithOne ("Tests")
                                .HasForeignKey (
                                    "AlraLio.Domain.Playback.ValueObjects.PlaybackLogTests",
                                    "PlaybackLogId")
                                .OnDelete (DeleteBehavior.Cascade);
                        });
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Playback.Entities.SchedulePlaybackLog",
                b =>
                {
                    // Schedule logs are removed with their schedule.
                    b.HasOne (
                            "AlraLio.Domain.Schedules.Entities.Schedule",
                            "Schedule")
                        .WithMany ()
                        .HasForeignKey ("ScheduleId")
                        .OnDelete (DeleteBehavior.Cascade);

                    // One-to-one with ScheduleRequest, keyed by ScheduleRequestId on this side.
                    // Restrict means a ScheduleRequest cannot be deleted while its log still
                    // exists.
                    b.HasOne ("AlraLio.Domain.Playback.Entities.ScheduleRequest", "ScheduleRequest")
                        .WithOne ("SchedulePlaybackLog")
                        .HasForeignKey (
                            "AlraLio.Domain.Playback.Entities.SchedulePlaybackLog",
                            "ScheduleRequestId")
                        .OnDelete (DeleteBehavior.Restrict);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Playback.Entities.ScheduleRequest",
                b =>
                {
                    // One-to-one with no inverse navigation. The unique ScheduleId index keeps it
                    // to one request per schedule, and deleting the schedule deletes the request.
                    b.HasOne (
                            "AlraLio.Domain.Schedules.Entities.Schedule",
                            "Schedule")
                        .WithOne ()
                        .HasForeignKey (
                            "AlraLio.Domain.Playback.Entities.ScheduleRequest",
                            "ScheduleId")
                        .OnDelete (DeleteBehavior.Cascade);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Schedules.Entities.ScheduleActivity",
                b =>
                {
                    // Entries are removed with their activity and with their schedule.
                    b.HasOne (
                            "AlraLio.Domain.Activities.Entities.Activity",
                            "Activity")
                        .WithMany ()
                        .HasForeignKey ("ActivityId")
                        .OnDelete (DeleteBehavior.Cascade);

                    b.HasOne (
                            "AlraLio.Domain.Schedules.Entities.Schedule",
                            "Schedule")
                        .WithMany ("Activities")
                        .HasForeignKey ("ScheduleId")
                        .OnDelete (DeleteBehavior.Cascade);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Schedules.Entities.ScheduleExecutionEnvironment",
                b =>
                {
                    // Both links are Restrict, so neither an environment nor a schedule can be
                    // deleted while a row here names it; these rows must go first.
                    b.HasOne (
                            "AlraLio.Domain.Environments.Entities.EnvironmentSettings",
                            "Environment")
                        .WithMany ()
                        .HasForeignKey ("EnvironmentId")
                        .OnDelete (DeleteBehavior.Restrict);

                    b.HasOne (
                            "AlraLio.Domain.Schedules.Entities.Schedule",
                            "Schedule")
                        .WithMany ("ExecutionEnvironments")
                        .HasForeignKey ("ScheduleId")
                        .OnDelete (DeleteBehavior.Restrict);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Schedules.Entities.ScheduleNotification",
                b =>
                {
                    // Notification targets are removed with their schedule.
                    b.HasOne (
                            "AlraLio.Domain.Schedules.Entities.Schedule",
                            "Schedule")
                        .WithMany ("NotificationTargets")
                        .HasForeignKey ("ScheduleId")
                        .OnDelete (DeleteBehavior.Cascade);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Schedules.Entities.ScheduleTrigger",
                b =>
                {
                    // Triggers are removed with their schedule.
                    b.HasOne (
                            "AlraLio.Domain.Schedules.Entities.Schedule",
                            "Schedule")
                        .WithMany ("Triggers")
                        .HasForeignKey ("ScheduleId")
                        .OnDelete (DeleteBehavior.Cascade);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Templates.Entities.TemplateTag",
                b =>
                {
                    // Join rows are removed with either the tag or the template.
                    b.HasOne ("AlraLio.Domain.Tags.Entities.Tag", "Tag")
                        .WithMany ()
                        .HasForeignKey ("TagId")
                        .OnDelete (DeleteBehavior.Cascade);

                    b.HasOne ("AlraLio.Domain.Templates.Entities.Template", "Template")
                        .WithMany ("Tags")
                        .HasForeignKey ("TemplateId")
                        .OnDelete (DeleteBehavior.Cascade);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.TestCases.Entities.TestCase",
                b =>
                {
                    // One-to-one with the header, with the foreign key on the test case side.
                    // Restrict means a header cannot be deleted while a test case is attached to
                    // it.
                    b.HasOne (
                            "AlraLio.Domain.Activities.Entities.ActivityHeader",
                            "ActivityHeader")
                        .WithOne ("TestCase")
                        .HasForeignKey ("AlraLio.Domain.TestCases.Entities.TestCase", "ActivityHeaderId")
                        .OnDelete (DeleteBehavior.Restrict);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.TestCases.Entities.TestCaseStep",
                b =>
                {
                    // Steps are removed with their test case.
                    b.HasOne ("AlraLio.Domain.TestCases.Entities.TestCase", "TestCase")
                        .WithMany ("Steps")
                        .HasForeignKey ("TestCaseId")
                        .OnDelete (DeleteBehavior.Cascade);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Grouping.Entities.FilterActivity",
                b =>
                {
                    // Owned filter parameters stored on the FilterActivity row in
                    // Activities_Activities, keyed by that row's Id, as five JSON text columns
                    // prefixed Grouping_Filter_.
                    b.OwnsOne (
                        "AlraLio.Domain.Activities.Grouping.ValueObjects.FilterParameters",
                        "Parameters",
                        b1 =>
                        {
                            b1.Property<long> ("FilterActivityId");

                            b1
                                .Property<string> ("DisplayNameIn")
                                .HasColumnName ("Grouping_Filter_DisplayNameInJson");

                            b1
                                .Property<string> ("IdIn")
                                .HasColumnName ("Grouping_Filter_IdInJson");

                            b1
                                .Property<string> ("IdNotIn")
                                .HasColumnName ("Grouping_Filter_IdNotInJson");

                            b1
                                .Property<string> ("TagIdIn")
                                .HasColumnName ("Grouping_Filter_TagIdInJson");

                            b1
                                .Property<string> ("TypeIn")
                                .HasColumnName ("Grouping_Filter_TypeInJson");

                            b1.HasKey ("FilterActivityId");

                            b1.ToTable ("Activities_Activities");

                            b1.HasOne ("AlraLio.Domain.Activities.Grouping.Entities.FilterActivity")
                                .WithOne ("Parameters")
                                .HasForeignKey (
                                    "AlraLio.Domain.Activities.Grouping.ValueObjects.FilterParameters",
                                    "FilterActivityId")
                                .OnDelete (DeleteBehavior.Cascade);
                        });
                });

            // The following blocks point each permission subtype's target id at its entity. All of
            // them cascade except SchedulePlaybackLog, which is Restrict.
            modelBuilder.Entity (
                "AlraLio.Domain.Activities.Entities.ActivityUserGroupPermissions",
                b =>
                {
                    b.HasOne (
                            "AlraLio.Domain.Activities.Entities.ActivityHeader",
                            "ActivityHeader")
                        .WithMany ("UserGroupPermissions")
                        .HasForeignKey ("ActivityHeaderId")
                        .OnDelete (DeleteBehavior.Cascade);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Environments.Entities.EnvironmentUserGroupPermissions",
                b =>
                {
                    b.HasOne (
                            "AlraLio.Domain.Environments.Entities.EnvironmentSettings",
                            "Environment")
                        .WithMany ("UserGroupPermissions")
                        .HasForeignKey ("EnvironmentId")
                        .OnDelete (DeleteBehavior.Cascade);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Playback.Entities.PlaybackLogUserGroupPermissions",
                b =>
                {
                    b.HasOne (
                            "AlraLio.Domain.Playback.Entities.PlaybackLog",
                            "PlaybackLog")
                        .WithMany ("UserGroupPermissions")
                        .HasForeignKey ("PlaybackLogId")
                        .OnDelete (DeleteBehavior.Cascade);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Playback.Entities.SchedulePlaybackLogUserGroupPermissions",
                b =>
                {
                    // Restrict, so a schedule log that has permission rows cannot be deleted until
                    // those rows are removed. Schedule logs cascade from Schedule, so such rows
                    // also block deleting that schedule.
                    b.HasOne (
                            "AlraLio.Domain.Playback.Entities.SchedulePlaybackLog",
                            "SchedulePlaybackLog")
                        .WithMany ("UserGroupPermissions")
                        .HasForeignKey ("SchedulePlaybackLogId")
                        .OnDelete (DeleteBehavior.Restrict);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Schedules.Entities.ScheduleUserGroupPermissions",
                b =>
                {
                    b.HasOne (
                            "AlraLio.Domain.Schedules.Entities.Schedule",
                            "Schedule")
                        .WithMany ("UserGroupPermissions")
                        .HasForeignKey ("ScheduleId")
                        .OnDelete (DeleteBehavior.Cascade);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Servers.Entities.ServerUserGroupPermissions",
                b =>
                {
                    b.HasOne (
                            "AlraLio.Domain.Servers.Entities.Server",
                            "Server")
                        .WithMany ("UserGroupPermissions")
                        .HasForeignKey ("ServerId")
                        .OnDelete (DeleteBehavior.Cascade);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Templates.Entities.TemplateUserGroupPermissions",
                b =>
                {
                    b.HasOne (
                            "AlraLio.Domain.Templates.Entities.Template",
                            "Template")
                        .WithMany ("UserGroupPermissions")
                        .HasForeignKey ("TemplateId")
                        .OnDelete (DeleteBehavior.Cascade);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.TestCases.Entities.TestCaseUserGroupPermissions",
                b =>
                {
                    b.HasOne (
                            "AlraLio.Domain.TestCases.Entities.TestCase",
                            "TestCase")
                        .WithMany ("UserGroupPermissions")
                        .HasForeignKey ("TestCaseId")
                        .OnDelete (DeleteBehavior.Cascade);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Schedules.Entities.ScheduleUserGroupNotification",
                b =>
                {
                    // Group notifications are removed with their group.
                    b.HasOne (
                            "AlraLio.Domain.Identity.Entities.UserGroup",
                            "UserGroup")
                        .WithMany ()
                        .HasForeignKey ("UserGroupId")
                        .OnDelete (DeleteBehavior.Cascade);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Schedules.Entities.ScheduleUserNotification",
                b =>
                {
                    // User notifications are removed with their user.
                    b.HasOne ("AlraLio.Domain.Identity.Entities.User", "User")
                        .WithMany ()
                        .HasForeignKey ("UserId")
                        .OnDelete (DeleteBehavior.Cascade);
                });

            modelBuilder.Entity (
                "AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger",
                b =>
                {
                    // Owned active period for ActivePeriod triggers and their Daily and Weekly
                    // subtypes, stored in Schedules_Triggers. No column names are given, so EF
                    // names the columns ActivePeriod_StartAt and ActivePeriod_EndAt. StartAt is a
                    // non-nullable DateTime while EndAt may be null, so a period can be
                    // open-ended.
                    b.OwnsOne (
                        "AlraLio.Domain.Schedules.ValueObjects.ScheduleActivePeriod",
                        "ActivePeriod",
                        b1 =>
                        {
                            b1.Property<long> ("ScheduleActivePeriodTriggerId");

                            b1.Property<DateTime?> ("EndAt");

                            b1.Property<DateTime> ("StartAt");

                            b1.HasKey ("ScheduleActivePeriodTriggerId");

                            b1.ToTable ("Schedules_Triggers");

                            b1.HasOne (
                                    "AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger")
                                .WithOne ("ActivePeriod")
                                .HasForeignKey (
                                    "AlraLio.Domain.Schedules.ValueObjects.ScheduleActivePeriod",
                                    "ScheduleActivePeriodTriggerId")
                                .OnDelete (DeleteBehavior.Cascade);
                        });
                });
#pragma warning restore 612, 618
        }
    }
}
