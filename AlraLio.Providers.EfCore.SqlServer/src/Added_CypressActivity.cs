/*
 * Adds four nullable string columns for the CypressActivity subtype to the shared
 * Activities_Activities table, and removes them again on rollback. Up and Down are exact inverses
 * over the same four column names, so applying and then reverting leaves the schema as it was,
 * though Down discards any values stored in those columns. BuildTargetModel describes the whole
 * model as it stands once this migration is applied. It first declares each entity with its table,
 * columns, keys, indexes and seed rows. A later series of Entity calls then attaches foreign keys,
 * delete rules and owned value objects to those same entities.
 */
#region

using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using AlraLio.Providers.EfCore.SqlServer.Context;

// ReSharper disable InconsistentNaming
// ReSharper disable UnusedMember.Global
// ReSharper disable UnusedType.Global
// ReSharper disable SwitchStatementMissingSomeCases
// ReSharper disable StringLiteralTypo
// ReSharper disable PossiblyImpureMethodCallOnReadonlyVariable

#endregion

namespace AlraLio.Providers.EfCore.SqlServer.Migrations;

/// <summary>
/// The DbContext attribute binds this migration to SqlServerAlraLioDbContext, so only migration
/// runs for that context pick it up. EF Core orders migrations by the id in the Migration
/// attribute, and it writes that id to the migrations history table after Up succeeds. Changing the
/// id would make a database that already ran this step look as if it still needs it.
/// </summary>
[DbContext( typeof( SqlServerAlraLioDbContext ) )]
[Migration( "20260309181123_Added_CypressActivity" )]
public class Added_CypressActivity : Migration
{
    /// <summary>
    /// Runs when the database is migrated forward. Every AddColumn targets Activities_Activities
    /// because all activity subtypes share that one table, told apart by the Discriminator column.
    /// The new columns are nullable so that existing rows of other activity types stay valid
    /// without needing a default value.
    /// </summary>
    protected override void Up( MigrationBuilder migrationBuilder )
    {
        // No maxLength is given, so SQL Server creates this as nvarchar(max). The
        // EnvironmentParams property of CypressActivity in BuildTargetModel maps to this column by
        // the same name.
        migrationBuilder.AddColumn<string>(
            name: "Cypress_EnvironmentParamsJson",
            table: "Activities_Activities",
            nullable: true );

        // A maxLength of 1024 gives nvarchar(1024), so a path of 1025 characters is rejected by
        // the database. The LocalPath property below carries the same HasMaxLength(1024), and both
        // sides must change together or the model and schema drift apart.
        migrationBuilder.AddColumn<string>(
            name: "Cypress_LocalPath",
            table: "Activities_Activities",
            maxLength: 1024,
            nullable: true );

        // This column is nullable and unbounded, even though the model marks Parameters as
        // required. In a table shared by the whole hierarchy, rows of other activity types never
        // fill this column, so it cannot be NOT NULL.
        migrationBuilder.AddColumn<string>(
            name: "Cypress_ParametersJson",
            table: "Activities_Activities",
            nullable: true );

        // nvarchar(64): on insert or update, a RepositorySource value longer than 64 characters
        // fails in the database.
        migrationBuilder.AddColumn<string>(
            name: "Cypress_RepositorySource",
            table: "Activities_Activities",
            maxLength: 64,
            nullable: true );
    }

    /// <summary>
    /// Runs when migrating back past this step and undoes Up column for column. Rows with the
    /// Cypress discriminator stay in the table but lose these four values for good.
    /// </summary>
    protected override void Down( MigrationBuilder migrationBuilder )
    {
        // No index or constraint in this model refers to any of the four columns, so they can be
        // dropped in any order.
        migrationBuilder.DropColumn(
            name: "Cypress_EnvironmentParamsJson",
            table: "Activities_Activities" );

        migrationBuilder.DropColumn(
            name: "Cypress_LocalPath",
            table: "Activities_Activities" );
            
        migrationBuilder.DropColumn(
            name: "Cypress_ParametersJson",
            table: "Activities_Activities" );

        migrationBuilder.DropColumn(
            name: "Cypress_RepositorySource",
            table: "Activities_Activities" );
    }

    /// <summary>
    /// Entity types are named here by string rather than by CLR type, so this description does not
    /// depend on the domain classes compiling in their current shape. The first series of Entity
    /// calls fixes scalar properties, keys, indexes, tables and discriminators. The second series,
    /// starting with the Activity relationships further down, reopens the same entity names and
    /// adds navigations and owned types to them.
    /// </summary>
    protected override void BuildTargetModel( ModelBuilder modelBuilder )
    {
        // A MaxIdentifierLength of 128 matches SQL Server's identifier limit, so EF Core shortens
        // any derived key, index or constraint name longer than that. IdentityColumn turns integer
        // keys with no other value generation, such as the long Id of most entities below, into
        // IDENTITY columns that the database fills on insert.
        modelBuilder
            .HasAnnotation( "ProductVersion", "2.2.4-servicing-10062" )
            .HasAnnotation( "Relational:MaxIdentifierLength", 128 )
            .HasAnnotation( "SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn );

        // Activity is the root of the activity hierarchy. Every entity below that names it in
        // HasBaseType, directly or through an intermediate type, is stored in
        // Activities_Activities. Each such entity adds columns that stay NULL on rows of the other
        // types.
        modelBuilder.Entity( "AlraLio.Domain.Activities.Entities.Activity",
            b =>
            {
                b.Property<long>( "Id" );
                
                // Each Activity row is one version of an ActivityHeader. The foreign key and its
                // Restrict delete rule are configured in the relationship calls further down.
                b.Property<long>( "ActivityHeaderId" ).HasColumnName( "ActivityHeaderId" );

                // The CustomParameters property is stored in a column named CustomParametersJson.
                // Hand-written SQL must use the column name, while LINQ queries use the property
                // name.
                b.Property<string>( "CustomParameters" ).HasColumnName( "CustomParametersJson" );

                b.Property<DateTime?>( "DeletedAt" );

                // Required nvarchar(4096): the base Activity type itself requires a description,
                // so every version of every activity type needs a value here.
                b.Property<string>( "Description" )
                    .IsRequired()
                    .HasColumnName( "Description" )
                    .HasMaxLength( 4096 );

                // Discriminator values for this hierarchy are capped at 48 characters. The longest
                // value set below, FixedActivity.DatabaseScriptUpdateApplier, is 41 characters
                // long, so a new subtype name has to fit in the same limit.
                b.Property<string>( "Discriminator" )
                    .IsRequired()
                    .HasMaxLength( 48 );

                // IsUnicode(false) with length 16 gives varchar(16) rather than nvarchar(16).
                // Versions are stored in the database's single-byte code page and are limited to
                // 16 characters.
                b.Property<string>( "Version" )
                    .IsRequired()
                    .HasColumnName( "Version" )
                    .HasMaxLength( 16 )
                    .IsUnicode( false );

                b.HasKey( "Id" );

                // A separate index on DeletedAt alone serves queries that filter on deletion
                // state, such as selecting live rows where DeletedAt is NULL.
                b.HasIndex( "DeletedAt" );

                // Because of the filter, uniqueness is checked only among rows whose DeletedAt is
                // set. Two soft-deleted rows with header 5, version 1.0 and the same DeletedAt
                // would conflict. Rows with DeletedAt NULL are not covered by this index at all.
                b.HasIndex( "ActivityHeaderId", "Version", "DeletedAt" )
                    .IsUnique()
                    .HasFilter( "[DeletedAt] IS NOT NULL" );

                b.ToTable( "Activities_Activities" );

                // Rows of the base Activity type itself are written with the discriminator value
                // Activity. Each subtype further down sets its own value, and a row's value
                // decides which CLR type EF Core materializes.
                b.HasDiscriminator<string>( "Discriminator" ).HasValue( "Activity" );
            } );

        // ActivityHeader groups the versions of one activity. Ratings, resources, tags, history,
        // user group permissions and at most one test case attach to the header rather than to a
        // single version, according to the relationships configured below.
        modelBuilder.Entity( "AlraLio.Domain.Activities.Entities.ActivityHeader",
            b =>
            {
                b.Property<long>( "Id" );

                // A nullable DeletedAt marks soft deletion, and it is indexed below like the
                // DeletedAt columns on Activity, Credential and UserGroup.
                b.Property<DateTime?>( "DeletedAt" );

                b.Property<string>( "DisplayName" )
                    .IsRequired()
                    .HasColumnName( "DisplayName" )
                    .HasMaxLength( 512 );

                b.HasKey( "Id" );

                b.HasIndex( "DeletedAt" );

                b.ToTable( "Activities_Headers" );
            } );

        // In ActivityHistory, ActivityId is nullable, so an entry may refer to the header alone
        // without naming a version. ActivityHeaderId and AuthorId are always required.
        modelBuilder.Entity( "AlraLio.Domain.Activities.Entities.ActivityHistory",
            b =>
            {
                b.Property<long>( "Id" );
                
                b.Property<long>( "ActivityHeaderId" ).HasColumnName( "ActivityHeaderId" );

                b.Property<long?>( "ActivityId" ).HasColumnName( "ActivityId" );

                b.Property<long>( "AuthorId" ).HasColumnName( "AuthorId" );

                b.Property<string>( "Detail" ).HasColumnName( "Detail" );

                b.Property<DateTime>( "Timestamp" ).HasColumnName( "Timestamp" );

                // A byte property maps to SQL Server tinyint, so Type can hold only the values 0
                // through 255.
                b.Property<byte>( "Type" ).HasColumnName( "Type" );

                b.HasKey( "Id" );

                b.HasIndex( "ActivityHeaderId" );

                b.HasIndex( "ActivityId" );

                b.HasIndex( "AuthorId" );

                b.ToTable( "Activities_History" );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Activities.Entities.ActivityRating",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<long>( "ActivityHeaderId" ).HasColumnName( "ActivityHeaderId" );

                // A short property maps to smallint, so RatingValue ranges from -32768 to 32767.
                b.Property<short>( "RatingValue" ).HasColumnName( "RatingValue" );

                b.HasKey( "Id" );

                b.HasIndex( "ActivityHeaderId" );

                b.ToTable( "Activities_Ratings" );
            } );

        // Unlike most header children, ActivityResource has a nullable ActivityHeaderId, so a
        // resource can exist without belonging to any header.
        modelBuilder.Entity( "AlraLio.Domain.Activities.Entities.ActivityResource",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<long?>( "ActivityHeaderId" ).HasColumnName( "ActivityHeaderId" );

                b.Property<string>( "Description" )
                    .HasColumnName( "Description" )
                    .HasMaxLength( 2048 )
                    .IsUnicode( true );

                b.Property<string>( "DisplayName" )
                    .IsRequired()
                    .HasColumnName( "DisplayName" )
                    .HasMaxLength( 128 )
                    .IsUnicode( true );

                b.Property<string>( "Members" ).HasColumnName( "MembersJson" );

                // Name is varchar(128) and required, and it takes part in the per-header unique
                // index below.
                b.Property<string>( "Name" )
                    .IsRequired()
                    .HasColumnName( "Name" )
                    .HasMaxLength( 128 )
                    .IsUnicode( false );

                b.HasKey( "Id" );

                b.HasIndex( "ActivityHeaderId" );

                // Names are unique per header only where a header is set. Two resources named db
                // under header 5 collide, but any number of resources without a header may share a
                // name because the filter excludes NULL headers. Without the filter, SQL Server's
                // unique index would also treat two NULL header values as duplicates.
                b.HasIndex(
                        "Name",
                        "ActivityHeaderId" )
                    .IsUnique()
                    .HasFilter( "[ActivityHeaderId] IS NOT NULL" );

                b.ToTable( "Activities_Resources" );
            } );

        // ActivityResourceRelationship is the base of a second hierarchy, stored in
        // Activities_CustomResources. The Dependency and Provider subtypes further down add their
        // Required and Alias columns to this same table.
        modelBuilder.Entity( "AlraLio.Domain.Activities.Entities.ActivityResourceRelationship",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<long>( "ActivityId" );

                b.Property<long>( "ActivityResourceId" );

                b.Property<string>( "Discriminator" )
                    .IsRequired()
                    .HasMaxLength( 48 );

                // Meta is stored as text in MetaJson. The column has no length limit and is never
                // parsed by the database.
                b.Property<string>( "Meta" ).HasColumnName( "MetaJson" );

                b.HasKey( "Id" );

                b.HasIndex( "ActivityId" );

                b.HasIndex( "ActivityResourceId" );

                b.ToTable( "Activities_CustomResources" );

                b.HasDiscriminator<string>( "Discriminator" ).HasValue( "ActivityResourceRelationship" );
            } );

        // ActivityTag is the join row between an ActivityHeader and a Tag.
        modelBuilder.Entity( "AlraLio.Domain.Activities.Entities.ActivityTag",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<long>( "ActivityHeaderId" ).HasColumnName( "ActivityHeaderId" );

                b.Property<long>( "TagId" ).HasColumnName( "TagId" );

                b.HasKey( "Id" );

                b.HasIndex( "TagId" );

                // A tag can be attached to a header only once, so inserting a second row for
                // header 5 and tag 9 fails. Because ActivityHeaderId leads this composite index,
                // it also serves lookups by header alone. TagId has its own single-column index
                // above.
                b.HasIndex(
                        "ActivityHeaderId",
                        "TagId" )
                    .IsUnique();

                b.ToTable( "Activities_Tags" );
            } );

        // CollectionItem places an activity at a numbered position inside a CollectionActivity.
        modelBuilder.Entity( "AlraLio.Domain.Activities.Grouping.Entities.CollectionItem",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<long>( "ActivityId" ).HasColumnName( "ActivityId" );

                b.Property<long>( "CollectionId" ).HasColumnName( "CollectionId" );

                b.Property<int>( "Index" ).HasColumnName( "Index" );

                b.HasKey( "Id" );

                b.HasIndex( "ActivityId" );

                // Positions inside one collection are unique. With items at Index 0, 1 and 2 in
                // collection 7, writing another item at Index 1 fails. Swapping two items one row
                // at a time also fails on the first update unless one of them is first moved to an
                // unused index.
                b.HasIndex(
                        "CollectionId",
                        "Index" )
                    .IsUnique();

                b.ToTable( "Activities_Grouping_CollectionItems" );
            } );

        // Each HttpRequestMessage is one request of an HttpRequestsActivity. Headers, query,
        // cookies and authorization are stored as JSON text columns, and the request body is an
        // owned value object split into this same table by the OwnsOne further down.
        modelBuilder.Entity( "AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<long>( "ActivityId" ).HasColumnName( "ActivityId" );

                // Alias has no HasColumnName, so its column is named after the property. The value
                // is optional and limited to 64 characters.
                b.Property<string>( "Alias" ).HasMaxLength( 64 );

                b.Property<string>( "Authorization" ).HasColumnName( "AuthorizationJson" );

                b.Property<string>( "Cookies" ).HasColumnName( "CookiesJson" );

                b.Property<string>( "Description" )
                    .HasColumnName( "Description" )
                    .HasMaxLength( 1024 );

                // A nullable int: the column holds NULL when no expected status code is set.
                b.Property<int?>( "ExpectedResponseStatusCode" ).HasColumnName( "ExpectedResponseStatusCode" );

                b.Property<string>( "Headers" ).HasColumnName( "HeadersJson" );

                b.Property<int>( "Method" ).HasColumnName( "Method" );

                b.Property<string>( "Query" ).HasColumnName( "QueryJson" );

                b.Property<int>( "Timeout" ).HasColumnName( "Timeout" );

                // Url is required nvarchar(1024), so a request cannot be saved without a URL or
                // with one longer than 1024 characters.
                b.Property<string>( "Url" )
                    .IsRequired()
                    .HasColumnName( "Url" )
                    .HasMaxLength( 1024 );

                b.HasKey( "Id" );

                b.HasIndex( "ActivityId" );

                b.ToTable( "Activities_Http_HttpRequestMessages" );
            } );

        // Graph project entities use a Guid Uid as their primary key and keep the long Id as an
        // alternate key. Edges refer to their endpoint nodes by Uid, through SourceNodeUid and
        // TargetNodeUid.
        modelBuilder.Entity( "AlraLio.Domain.Activities.Project.Entities.GraphProjectEdge",
            b =>
            {
                // With ValueGeneratedOnAdd, EF Core supplies a new Guid when an entity is added
                // with an empty Uid, so callers do not have to create one. The same applies to the
                // other graph entities below.
                b.Property<Guid>( "Uid" )
                    .ValueGeneratedOnAdd()
                    .HasColumnName( "Uid" );

                b.Property<int>( "Condition" ).HasColumnName( "Condition" );

                b.Property<int?>( "Delay" ).HasColumnName( "Delay" );

                b.Property<long>( "Id" );

                b.Property<string>( "InterruptionCode" ).HasColumnName( "InteruptionCodeJson" );

                b.Property<long>( "ProjectId" );

                b.Property<Guid>( "SourceNodeUid" ).HasColumnName( "SourceNodeUid" );

                b.Property<Guid>( "TargetNodeUid" ).HasColumnName( "TargetNodeUid" );

                b.HasKey( "Uid" );

                // The alternate key makes Id unique and non-null across edges and lets other
                // entities point at an edge by Id. EF Core refuses to change an alternate key
                // value on a tracked entity, so once saved, an edge's Id is fixed.
                b.HasAlternateKey( "Id" );

                b.HasIndex( "ProjectId" );

                b.HasIndex( "SourceNodeUid" );

                b.HasIndex( "TargetNodeUid" );

                b.ToTable( "Activities_GraphProjects_Edges" );
            } );

        // Each garbage collector resource belongs to one graph project. It may be linked to one
        // GraphProjectResource through the one-to-one relationship configured further down.
        modelBuilder.Entity( "AlraLio.Domain.Activities.Project.Entities.GraphProjectGarbageCollectorResource",
            b =>
            {
                b.Property<Guid>( "Uid" )
                    .ValueGeneratedOnAdd()
                    .HasColumnName( "Uid" );

                b.Property<bool>( "CanDispose" ).HasColumnName( "CanDispose" );

                b.Property<long>( "Id" );

                b.Property<bool>( "IgnoreResult" ).HasColumnName( "IgnoreResult" );

                b.Property<long>( "ProjectId" ).HasColumnName( "ProjectId" );

                b.Property<Guid>( "ProjectResourceUid" ).HasColumnName( "ProjectResourceUid" );

                b.HasKey( "Uid" );

                b.HasAlternateKey( "Id" );

                b.HasIndex( "ProjectId" );

                b.ToTable( "Activities_GraphProjects_GarbageCollectorResources" );
            } );

        // A GraphProjectNode places an existing activity inside a graph project. Per-node activity
        // parameters and UI state are held as JSON text.
        modelBuilder.Entity( "AlraLio.Domain.Activities.Project.Entities.GraphProjectNode",
            b =>
            {
                b.Property<Guid>( "Uid" )
                    .ValueGeneratedOnAdd()
                    .HasColumnName( "Uid" );

                b.Property<long>( "ActivityId" ).HasColumnName( "ActivityId" );

                b.Property<string>( "ActivityParametersJson" ).HasColumnName( "ActivityParametersJson" );

                b.Property<long>( "Id" );

                // HasDefaultValue(false) gives the column a database default of 0. Since false is
                // also the CLR default, a node added without setting IgnoreResult stores 0 either
                // way.
                b.Property<bool>( "IgnoreResult" )
                    .HasColumnName( "IgnoreResult" )
                    .HasDefaultValue( false );

                b.Property<long>( "ProjectId" ).HasColumnName( "ProjectId" );

                b.Property<string>( "UiParametersJson" ).HasColumnName( "UiParametersJson" );

                b.HasKey( "Uid" );

                b.HasAlternateKey( "Id" );

                b.HasIndex( "ActivityId" );

                b.HasIndex( "ProjectId" );

                b.ToTable( "Activities_GraphProjects_Nodes" );
            } );

        // A GraphProjectResource links a provider node to a consumer node within one project. It
        // can optionally be tied to one garbage collector resource.
        modelBuilder.Entity( "AlraLio.Domain.Activities.Project.Entities.GraphProjectResource",
            b =>
            {
                b.Property<Guid>( "Uid" )
                    .ValueGeneratedOnAdd()
                    .HasColumnName( "Uid" );

                b.Property<Guid>( "ConsumerNodeUid" ).HasColumnName( "ConsumerNodeUid" );

                // This nullable Guid has no HasColumnName, so its column takes the property name.
                // It is the foreign key side of the one-to-one link with
                // GraphProjectGarbageCollectorResource.
                b.Property<Guid?>( "GarbageCollectorResourceUid" );

                b.Property<long>( "Id" );

                b.Property<long>( "ProjectId" );

                b.Property<Guid>( "ProviderNodeUid" ).HasColumnName( "ProviderNodeUid" );

                b.HasKey( "Uid" );

                b.HasAlternateKey( "Id" );

                b.HasIndex( "ConsumerNodeUid" );

                // The index is unique among non-null values. A garbage collector resource can back
                // at most one project resource, matching the WithOne relationship below, while any
                // number of resources can have no such link.
                b.HasIndex( "GarbageCollectorResourceUid" )
                    .IsUnique()
                    .HasFilter( "[GarbageCollectorResourceUid] IS NOT NULL" );

                b.HasIndex( "ProjectId" );

                b.HasIndex( "ProviderNodeUid" );

                b.ToTable( "Activities_GraphProjects_Resources" );
            } );

        // WinFormsAction is the base of the action hierarchy stored in
        // Activities_WinForms_Actions. The subtypes further down add columns to this table, and
        // some of them share columns such as Behavior.
        modelBuilder.Entity( "AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<string>( "Code" ).HasColumnName( "CodeJson" );

                b.Property<string>( "Discriminator" )
                    .IsRequired()
                    .HasMaxLength( 48 );

                b.Property<int>( "SortKey" ).HasColumnName( "SortKey" );

                b.Property<long>( "WinFormsScriptActivityId" );

                b.HasKey( "Id" );

                // Within one script activity, each SortKey is used only once, so the actions form
                // a strict order. Inserting an action between SortKey 2 and 3 requires shifting
                // the later keys first, highest key first, to avoid a transient duplicate.
                b.HasIndex(
                        "WinFormsScriptActivityId",
                        "SortKey" )
                    .IsUnique();

                b.ToTable( "Activities_WinForms_Actions" );

                b.HasDiscriminator<string>( "Discriminator" ).HasValue( "WinFormsAction" );
            } );

        // AgentInstance has no foreign keys or indexes besides its primary key, so agent instance
        // rows are independent of every other table in this model.
        modelBuilder.Entity( "AlraLio.Domain.Agents.Entities.AgentInstance",
            b =>
            {
                b.Property<long>( "Id" );

                // Both tokens are required nvarchar(2048) values. A token longer than 2048
                // characters cannot be saved.
                b.Property<string>( "AgentToHostToken" )
                    .IsRequired()
                    .HasColumnName( "AgentToHostToken" )
                    .HasMaxLength( 2048 );

                b.Property<string>( "Endpoints" ).HasColumnName( "EndpointsJson" );

                b.Property<string>( "HostToAgentToken" )
                    .IsRequired()
                    .HasColumnName( "HostToAgentToken" )
                    .HasMaxLength( 2048 );

                // IpAddress and Version have no HasColumnName, so their columns take the property
                // names. Both are required, with limits of 64 and 16 characters.
                b.Property<string>( "IpAddress" )
                    .IsRequired()
                    .HasMaxLength( 64 );

                b.Property<DateTime>( "PublishDate" ).HasColumnName( "PublishDate" );

                b.Property<string>( "ServerName" )
                    .IsRequired()
                    .HasColumnName( "ServerName" )
                    .HasMaxLength( 64 );

                b.Property<string>( "Version" )
                    .IsRequired()
                    .HasMaxLength( 16 );

                b.HasKey( "Id" );

                b.ToTable( "Agents_Instances" );
            } );

        // A Permission row holds a varchar(64) Name and an optional Label. No other entity in this
        // model has a foreign key to it.
        modelBuilder.Entity( "AlraLio.Domain.Auth.Entities.Permission",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<string>( "Label" )
                    .HasColumnName( "Label" )
                    .HasMaxLength( 128 );

                // IsUnicode(false) makes Name varchar(64), so permission names are stored in the
                // single-byte code page.
                b.Property<string>( "Name" )
                    .IsRequired()
                    .HasColumnName( "Name" )
                    .HasMaxLength( 64 )
                    .IsUnicode( false );

                b.HasKey( "Id" );

                b.ToTable( "Authorization_Permissions" );
            } );

        // A Role keeps its permissions as JSON text in PermissionsJson rather than as rows joined
        // to Authorization_Permissions.
        modelBuilder.Entity( "AlraLio.Domain.Auth.Entities.Role",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<string>( "DisplayName" )
                    .IsRequired()
                    .HasColumnName( "DisplayName" )
                    .HasMaxLength( 128 );

                b.Property<string>( "Permissions" ).HasColumnName( "PermissionsJson" );

                b.HasKey( "Id" );

                b.ToTable( "Authorization_Roles" );
                
                // This seeds role 1 with an empty JSON permission list. Seed rows carry fixed
                // keys, and a later change to them shows up as data operations in the next
                // migration. The UserRole seed below refers to Id 1, so the two must change
                // together.
                b.HasData( new
                {
                    Id = 1L,
                    DisplayName = "Acesso Root",
                    Permissions = "[]"
                } );
            } );

        // UserRole is the join row between users and roles. Both foreign keys cascade, as
        // configured further down.
        modelBuilder.Entity( "AlraLio.Domain.Auth.Entities.UserRole",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<long>( "RoleId" ).HasColumnName( "RoleId" );

                b.Property<long>( "UserId" ).HasColumnName( "UserId" );

                b.HasKey( "Id" );

                b.HasIndex( "RoleId" );

                b.HasIndex( "UserId" );

                b.ToTable( "Authorization_UserRoles" );
                
                // Seed link 1002 gives role 1 to user 1. Both referenced rows are seeded in this
                // same model, so the foreign keys can be satisfied when the seeds are inserted.
                b.HasData( new
                {
                    Id = 1002L,
                    RoleId = 1L,
                    UserId = 1L
                } );
            } );

        // DatabaseProviderCredential is the base of the provider-specific credential hierarchy.
        // The Oracle and SqlServer subtypes further down add their columns to
        // Credentials_DatabaseProviderCredentials.
        modelBuilder.Entity( "AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseProviderCredential",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<long>( "DatabaseCredentialId" );

                b.Property<string>( "Discriminator" )
                    .IsRequired()
                    .HasMaxLength( 48 );

                b.Property<string>( "Server" )
                    .IsRequired()
                    .HasColumnName( "Server" )
                    .HasMaxLength( 255 );

                b.HasKey( "Id" );

                // The index is unique, so each DatabaseCredential has at most one provider
                // credential row. This backs the one-to-one relationship configured further down.
                b.HasIndex( "DatabaseCredentialId" ).IsUnique();

                b.ToTable( "Credentials_DatabaseProviderCredentials" );

                b.HasDiscriminator<string>( "Discriminator" ).HasValue( "DatabaseProviderCredential" );
            } );

        // Credential is the base of its own hierarchy in Credentials_Credentials.
        // DatabaseCredential below is its subtype, with the discriminator value Database.
        modelBuilder.Entity( "AlraLio.Domain.Credentials.Entities.Credential",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<DateTime?>( "DeletedAt" );

                b.Property<string>( "Discriminator" )
                    .IsRequired()
                    .HasMaxLength( 48 );

                b.Property<string>( "DisplayName" )
                    .IsRequired()
                    .HasMaxLength( 64 );

                b.HasKey( "Id" );

                b.HasIndex( "DeletedAt" );

                // This unique index covers Id together with DeletedAt and, because of the filter,
                // only rows whose DeletedAt is set.
                b.HasIndex(
                        "Id",
                        "DeletedAt" )
                    .IsUnique()
                    .HasFilter( "[DeletedAt] IS NOT NULL" );

                b.ToTable( "Credentials_Credentials" );

                b.HasDiscriminator<string>( "Discriminator" ).HasValue( "Credential" );
            } );

        // In EnvironmentSettings, DatabaseCredentialId is optional and indexed. CustomJson holds
        // free-form environment values as text.
        modelBuilder.Entity( "AlraLio.Domain.Environments.Entities.EnvironmentSettings",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<string>( "Custom" ).HasColumnName( "CustomJson" );

                b.Property<long?>( "DatabaseCredentialId" );

                b.Property<string>( "DisplayName" )
                    .IsRequired()
                    .HasColumnName( "DisplayName" )
                    .HasMaxLength( 64 );

                b.Property<string>( "WorkDirectory" )
                    .IsRequired()
                    .HasColumnName( "WorkDirectory" )
                    .HasMaxLength( 512 );

                b.HasKey( "Id" );

                b.HasIndex( "DatabaseCredentialId" );

                b.ToTable( "Environments_Environments" );
            } );

        // ExportHistory is the base of the export hierarchy. The Environment and Project export
        // subtypes further down add their foreign keys and masking flags to
        // Exports_ExportHistories.
        modelBuilder.Entity( "AlraLio.Domain.Export.Entities.ExportHistory",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<bool>( "AlreadyDownloaded" ).HasColumnName( "AlreadyDownloaded" );

                b.Property<string>( "Discriminator" )
                    .IsRequired()
                    .HasMaxLength( 48 );

                // The ExportVersion property is stored in a column named Version, so the property
                // name and column name differ here.
                b.Property<string>( "ExportVersion" )
                    .HasColumnName( "Version" )
                    .HasMaxLength( 16 );

                b.Property<DateTime?>( "ExportedAt" ).HasColumnName( "ExportedAt" );

                b.Property<string>( "FileName" )
                    .HasColumnName( "FileName" )
                    .HasMaxLength( 256 );

                b.Property<string>( "Message" ).HasColumnName( "Message" );

                b.Property<int>( "Status" ).HasColumnName( "Status" );

                b.HasKey( "Id" );

                b.ToTable( "Exports_ExportHistories" );

                b.HasDiscriminator<string>( "Discriminator" ).HasValue( "ExportHistory" );
            } );

        // This is the base of the permission hierarchy. The per-entity subtypes further down all
        // share Identity_UserGroupPermissions, and each adds its own foreign key column. A row
        // therefore carries one user group, the CanDelete, CanModify and CanManagePermissions
        // flags, and the key of the single entity it applies to.
        modelBuilder.Entity( "AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<bool>( "CanDelete" ).HasColumnName( "CanDelete" );

                b.Property<bool>( "CanManagePermissions" ).HasColumnName( "CanManagePermissions" );

                b.Property<bool>( "CanModify" ).HasColumnName( "CanModify" );

                b.Property<string>( "Discriminator" )
                    .IsRequired()
                    .HasMaxLength( 48 );

                b.Property<long>( "UserGroupId" ).HasColumnName( "UserGroupId" );

                b.HasKey( "Id" );

                b.HasIndex( "UserGroupId" );

                b.ToTable( "Identity_UserGroupPermissions" );

                b.HasDiscriminator<string>( "Discriminator" ).HasValue( "EntityUserGroupPermissions" );
            } );

        // Users are stored in Identity_Users. Email is required and unique through the alternate
        // key below, and DisplayName is required.
        modelBuilder.Entity( "AlraLio.Domain.Identity.Entities.User",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<string>( "DisplayName" )
                    .IsRequired()
                    .HasColumnName( "DisplayName" )
                    .HasMaxLength( 64 );

                b.Property<string>( "Email" )
                    .IsRequired()
                    .HasColumnName( "Email" )
                    .HasMaxLength( 128 );

                b.HasKey( "Id" );

                // Email is an alternate key, so it is unique across users. EF Core also refuses to
                // change it on a tracked user, which means updating a stored user's email through
                // the context throws.
                b.HasAlternateKey( "Email" );

                b.ToTable( "Identity_Users" );
                
                // This seeds user 1. The role, group membership and user role seeds refer to this
                // id.
                b.HasData( new
                {
                    Id = 1L,
                    DisplayName = "Root (Administrador geral)",
                    Email = "admin@admin.com"
                } );
            } );

        // User groups form a tree. ParentId points to the direct parent and RootId to the top of
        // the tree, while RootBranchId optionally points to another group. All three are
        // self-references, and their Restrict delete rules are configured further down.
        modelBuilder.Entity( "AlraLio.Domain.Identity.Entities.UserGroup",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<DateTime?>( "DeletedAt" );

                b.Property<string>( "Description" )
                    .IsRequired()
                    .HasColumnName( "Description" )
                    .HasMaxLength( 256 );

                b.Property<string>( "DisplayName" )
                    .IsRequired()
                    .HasColumnName( "DisplayName" )
                    .HasMaxLength( 64 );

                // A required byte array limited to 128 bytes, stored as varbinary(128).
                b.Property<byte[]>( "Hid" )
                    .IsRequired()
                    .HasColumnName( "Hid" )
                    .HasMaxLength( 128 );

                // The MailsAddresses property maps to column MailAddressesJson. It is
                // varchar(2048) JSON text and is optional.
                b.Property<string>( "MailsAddresses" )
                    .HasColumnName( "MailAddressesJson" )
                    .HasMaxLength( 2048 )
                    .IsUnicode( false );

                b.Property<long?>( "ParentId" ).HasColumnName( "ParentId" );

                b.Property<long?>( "RootBranchId" );

                b.Property<long>( "RootId" ).HasColumnName( "RootId" );

                b.HasKey( "Id" );

                b.HasIndex( "DeletedAt" );

                b.HasIndex( "ParentId" );

                b.HasIndex( "RootBranchId" );

                b.HasIndex( "RootId" );

                b.ToTable( "Identity_Groups" );
                
                // Seed group 1 has RootId 1, which points to itself and satisfies the required
                // RootId without a second row. ParentId and RootBranchId stay NULL, so this group
                // is the top of its tree.
                b.HasData( new
                {
                    Id = 1L,
                    Description = "Grupo geral do sistema, tudo vinculado a este grupo é público",
                    DisplayName = "Todos (público)",
                    Hid = new byte[]{ 0x01, 0, 0, 0, 0, 0, 0, 0 },
                    MailsAddresses = "[]",
                    RootId = 1L
                } );
            } );

        // UserGroupMember is the join row between a user and a group. Roles is a plain int column
        // with no foreign key.
        modelBuilder.Entity( "AlraLio.Domain.Identity.Entities.UserGroupMember",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<int>( "Roles" ).HasColumnName( "Roles" );

                b.Property<long>( "UserGroupId" ).HasColumnName( "UserGroupId" );

                b.Property<long>( "UserId" ).HasColumnName( "UserId" );

                b.HasKey( "Id" );

                b.HasIndex( "UserId" );

                // A user can belong to a group only once. A second row for the same group and user
                // fails, so changing a member's Roles means updating the existing row.
                b.HasIndex(
                        "UserGroupId",
                        "UserId" )
                    .IsUnique();

                b.ToTable( "Identity_UserGroupMember" );
                
                // Seed membership 1001 puts user 1 in group 1 with a Roles value of 1. It depends
                // on the user and group seeds above.
                b.HasData( new
                {
                    Id = 1001L,
                    Roles = 1,
                    UserGroupId = 1L,
                    UserId = 1L
                } );
            } );

        // ImportHistory links an ExternalActivityId, stored as a bare long with no foreign key, to
        // the activity created in this database.
        modelBuilder.Entity( "AlraLio.Domain.Import.Entities.ImportHistory",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<long>( "ExternalActivityId" ).HasColumnName( "ExternalActivityId" );
                
                b.Property<long>( "GeneratedActivityId" );

                b.HasKey( "Id" );

                b.HasIndex( "GeneratedActivityId" );

                b.ToTable( "Import_ImportHistories" );
            } );

        // An ExecutionRequest can come from a schedule request or from a user, and both foreign
        // keys are nullable. Environment and Parameters are kept as JSON text.
        modelBuilder.Entity( "AlraLio.Domain.Playback.Entities.ExecutionRequest",
            b =>
            {
                b.Property<long>( "Id" );

                // IsUnicode(false) with no HasMaxLength gives a required varchar(max) column.
                b.Property<string>( "ActivitySerial" )
                    .IsRequired()
                    .HasColumnName( "ActivitySerial" )
                    .IsUnicode( false );

                b.Property<string>( "BackgroundJobId" );

                b.Property<string>( "Environment" ).HasColumnName( "EnvironmentJson" );

                b.Property<string>( "Parameters" ).HasColumnName( "ParametersJson" );

                b.Property<long?>( "ScheduleRequestId" );

                b.Property<string>( "ServerName" )
                    .IsRequired()
                    .HasColumnName( "ServerName" )
                    .HasMaxLength( 128 )
                    .IsUnicode( false );

                b.Property<int>( "Status" ).HasColumnName( "Status" );

                b.Property<long?>( "UserId" ).HasColumnName( "UserId" );

                b.HasKey( "Id" );

                b.HasIndex( "ScheduleRequestId" );

                b.HasIndex( "UserId" );

                b.ToTable( "Playback_ExecutionRequests" );
            } );

        // Playback logs form a tree through ParentId and RootId, which are self-references. The
        // owned Status and Tests objects configured further down are stored in this same row.
        modelBuilder.Entity( "AlraLio.Domain.Playback.Entities.PlaybackLog",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<long>( "ActivityId" ).HasColumnName( "ActivityId" );

                b.Property<string>( "Environment" ).HasColumnName( "EnvironmentJson" );

                b.Property<long?>( "ExecutionRequestId" ).HasColumnName( "ExecutionRequestId" );

                b.Property<byte[]>( "Hid" )
                    .IsRequired()
                    .HasColumnName( "Hid" )
                    .HasMaxLength( 128 );

                b.Property<string>( "Parameters" ).HasColumnName( "ParametersJson" );

                b.Property<long?>( "ParentId" ).HasColumnName( "ParentId" );

                // Result and ServerName are required but have no max length, so both become
                // nvarchar(max) NOT NULL.
                b.Property<string>( "Result" )
                    .IsRequired()
                    .HasColumnName( "Result" );

                b.Property<long>( "RootId" ).HasColumnName( "RootId" );

                b.Property<string>( "ServerName" )
                    .IsRequired()
                    .HasColumnName( "ServerName" );

                b.HasKey( "Id" );

                b.HasIndex( "ActivityId" );

                b.HasIndex( "ExecutionRequestId" );

                b.HasIndex( "ParentId" );

                b.HasIndex( "RootId" );

                b.ToTable( "Playback_Logs" );
            } );

        // A SchedulePlaybackLog records one run of a schedule, with its start and finish times and
        // a Result of up to 30 characters.
        modelBuilder.Entity( "AlraLio.Domain.Playback.Entities.SchedulePlaybackLog",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<DateTime>( "FinishedAt" );

                b.Property<string>( "Result" )
                    .IsRequired()
                    .HasColumnName( "Result" )
                    .HasMaxLength( 30 );

                b.Property<long>( "ScheduleId" );

                b.Property<long>( "ScheduleRequestId" );

                b.Property<DateTime>( "StartedAt" );

                b.HasKey( "Id" );

                b.HasIndex( "ScheduleId" );

                // The index is unique, so each ScheduleRequest has at most one
                // SchedulePlaybackLog. This matches the one-to-one relationship configured further
                // down.
                b.HasIndex( "ScheduleRequestId" ).IsUnique();

                b.ToTable( "Playback_ScheduleLogs" );
            } );

        // ScheduleRequest keeps its Status as a string of up to 30 characters rather than as an
        // int. UnavailableServers is unbounded text.
        modelBuilder.Entity( "AlraLio.Domain.Playback.Entities.ScheduleRequest",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<long>( "ScheduleId" );

                b.Property<long?>( "SchedulePlaybackLogId" );

                b.Property<string>( "Status" )
                    .IsRequired()
                    .HasColumnName( "Status" )
                    .HasMaxLength( 30 );

                b.Property<string>( "UnavailableServers" ).HasColumnName( "UnavailableServers" );

                b.Property<long>( "UserId" );

                b.HasKey( "Id" );

                b.HasIndex( "ScheduleId" );

                b.HasIndex( "UserId" );

                b.ToTable( "Playback_ScheduleRequests" );
            } );

        // ReportLog holds one report run's status and error message. The ReportRequest that it
        // belongs to holds the foreign key.
        modelBuilder.Entity( "AlraLio.Domain.Reports.Entities.ReportLog",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<DateTime>( "CreatedAt" ).HasColumnName( "CreatedAt" );

                b.Property<string>( "ErrorMessage" ).HasColumnName( "ErrorMessage" );

                b.Property<DateTime>( "FinishedAt" );

                b.Property<long>( "ReportRequestId" );

                b.Property<int>( "Status" ).HasColumnName( "Status" );

                b.HasKey( "Id" );

                b.ToTable( "Reports_ReportsLogs" );
            } );

        // ReportRequest is the base of the report request hierarchy. AuthToken and
        // RequestedByUserDisplayName are required, and the user group ids and recipients are kept
        // as text.
        modelBuilder.Entity( "AlraLio.Domain.Reports.Entities.ReportRequest",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<string>( "AuthToken" )
                    .IsRequired();

                b.Property<DateTime>( "CreatedAt" );

                b.Property<string>( "Discriminator" )
                    .IsRequired()
                    .HasMaxLength( 48 );

                b.Property<DateTime>( "FinishedAt" );

                b.Property<string>( "PermissionedUserGroupsIds" );

                b.Property<long?>( "ReportLogId" );

                b.Property<string>( "RequestedByUserDisplayName" )
                    .IsRequired()
                    .HasMaxLength( 256 );

                b.Property<string>( "SendTo" );

                b.Property<int>( "Status" );

                b.HasKey( "Id" );

                // The index is unique among non-null values, so a report log is linked to at most
                // one request, while any number of requests can be without a log.
                b.HasIndex( "ReportLogId" )
                    .IsUnique()
                    .HasFilter( "[ReportLogId] IS NOT NULL" );

                b.ToTable( "Reports_ReportsRequests" );

                b.HasDiscriminator<string>( "Discriminator" ).HasValue( "ReportRequest" );
            } );

        // Description, DisplayName and Version are all varchar columns (IsUnicode false) with
        // limits of 512, 128 and 16 characters.
        modelBuilder.Entity( "AlraLio.Domain.Schedules.Entities.Schedule",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<DateTime?>( "DeletedAt" )
                    .HasColumnName( "DeletedAt" )
                    .IsUnicode( false );

                b.Property<string>( "Description" )
                    .IsRequired()
                    .HasColumnName( "Description" )
                    .HasMaxLength( 512 )
                    .IsUnicode( false );

                b.Property<string>( "DisplayName" )
                    .IsRequired()
                    .HasColumnName( "DisplayName" )
                    .HasMaxLength( 128 )
                    .IsUnicode( false );

                // ExecutionMode and NotificationCondition are stored as ints.
                b.Property<int>( "ExecutionMode" ).HasColumnName( "ExecutionMode" );

                b.Property<bool>( "IsEnabled" ).HasColumnName( "IsEnabled" );

                b.Property<int>( "NotificationCondition" ).HasColumnName( "NotificationCondition" );

                b.Property<string>( "Version" )
                    .IsRequired()
                    .HasColumnName( "Version" )
                    .HasMaxLength( 16 )
                    .IsUnicode( false );

                b.HasKey( "Id" );

                b.HasIndex( "DeletedAt" );

                b.ToTable( "Schedules_Schedules" );
            } );

        // ScheduleActivity places an activity in a schedule. SortKey gives the order, but no
        // unique index covers it, so two entries of one schedule may share a SortKey.
        modelBuilder.Entity( "AlraLio.Domain.Schedules.Entities.ScheduleActivity",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<long>( "ActivityId" ).HasColumnName( "ActivityId" );

                b.Property<long>( "ScheduleId" ).HasColumnName( "ScheduleId" );

                b.Property<int>( "SortKey" ).HasColumnName( "SortKey" );

                b.HasKey( "Id" );

                b.HasIndex( "ActivityId" );

                b.HasIndex( "ScheduleId" );

                b.ToTable( "Schedules_Activities" );
            } );

        // ScheduleExecutionEnvironment pairs a schedule with an environment and a varchar(128)
        // server name.
        modelBuilder.Entity( "AlraLio.Domain.Schedules.Entities.ScheduleExecutionEnvironment",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<long>( "EnvironmentId" ).HasColumnName( "EnvironmentId" );

                b.Property<long>( "ScheduleId" ).HasColumnName( "ScheduleId" );

                b.Property<string>( "ServerName" )
                    .IsRequired()
                    .HasColumnName( "ServerName" )
                    .HasMaxLength( 128 )
                    .IsUnicode( false );

                b.HasKey( "Id" );

                b.HasIndex( "EnvironmentId" );

                b.HasIndex( "ScheduleId" );

                b.ToTable( "Schedules_Execution_Environments" );
            } );

        // ScheduleNotification is the base of the notification target hierarchy. The MailAddress,
        // UserGroup and User subtypes add their columns to Schedules_Notifications.
        modelBuilder.Entity( "AlraLio.Domain.Schedules.Entities.ScheduleNotification",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<string>( "Discriminator" )
                    .IsRequired()
                    .HasMaxLength( 48 );

                b.Property<long>( "ScheduleId" ).HasColumnName( "ScheduleId" );

                b.HasKey( "Id" );

                b.HasIndex( "ScheduleId" );

                b.ToTable( "Schedules_Notifications" );

                b.HasDiscriminator<string>( "Discriminator" ).HasValue( "ScheduleNotification" );
            } );

        // ScheduleTrigger is the base of the trigger hierarchy in Schedules_Triggers. It has three
        // levels below it: once, recurring, active period, and then daily and weekly.
        modelBuilder.Entity( "AlraLio.Domain.Schedules.Entities.ScheduleTrigger",
            b =>
            {
                b.Property<long>( "Id" );

                // BackgroundJobId is an optional varchar(max), because IsUnicode(false) is set and
                // there is no length limit.
                b.Property<string>( "BackgroundJobId" )
                    .HasColumnName( "BackgroundJobId" )
                    .IsUnicode( false );

                b.Property<string>( "Discriminator" )
                    .IsRequired()
                    .HasMaxLength( 48 );

                b.Property<long>( "ScheduleId" ).HasColumnName( "ScheduleId" );

                b.HasKey( "Id" );

                b.HasIndex( "ScheduleId" );

                b.ToTable( "Schedules_Triggers" );

                b.HasDiscriminator<string>( "Discriminator" ).HasValue( "ScheduleTrigger" );
            } );

        // A Server has a required Name of up to 64 characters and an optional Description. Its
        // user group permissions are mapped further down.
        modelBuilder.Entity( "AlraLio.Domain.Servers.Entities.Server",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<string>( "Description" )
                    .HasColumnName( "Description" )
                    .HasMaxLength( 512 );

                b.Property<string>( "Name" )
                    .IsRequired()
                    .HasColumnName( "Name" )
                    .HasMaxLength( 64 );

                b.HasKey( "Id" );

                b.ToTable( "Servers_Servers" );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Tags.Entities.Tag",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<string>( "Name" )
                    .IsRequired()
                    .HasColumnName( "Name" )
                    .HasMaxLength( 64 );

                b.HasKey( "Id" );

                b.ToTable( "Tags_Tags" );
            } );

        // A Template stores its content as JSON text in DataJson. TypeHash is a required string of
        // up to 32 characters.
        modelBuilder.Entity( "AlraLio.Domain.Templates.Entities.Template",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<string>( "Data" ).HasColumnName( "DataJson" );

                b.Property<string>( "DisplayName" )
                    .IsRequired()
                    .HasColumnName( "DisplayName" )
                    .HasMaxLength( 64 );

                b.Property<string>( "TypeHash" )
                    .IsRequired()
                    .HasColumnName( "TypeHash" )
                    .HasMaxLength( 32 );

                b.HasKey( "Id" );

                b.ToTable( "Templates_Templates" );
            } );

        // TemplateTag is the join row between a template and a tag. Unlike ActivityTag, it has no
        // unique index over the pair, so the same tag can be attached to a template more than
        // once.
        modelBuilder.Entity( "AlraLio.Domain.Templates.Entities.TemplateTag",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<long>( "TagId" ).HasColumnName( "TagId" );

                b.Property<long>( "TemplateId" ).HasColumnName( "TemplateId" );

                b.HasKey( "Id" );

                b.HasIndex( "TagId" );

                b.HasIndex( "TemplateId" );

                b.ToTable( "Templates_Tags" );
            } );

        // A TestCase may be linked to an ActivityHeader, and all of its text fields are required.
        modelBuilder.Entity( "AlraLio.Domain.TestCases.Entities.TestCase",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<long?>( "ActivityHeaderId" ).HasColumnName( "ActivityHeaderId" );

                b.Property<string>( "Criticality" )
                    .IsRequired()
                    .HasColumnName( "Criticality" )
                    .HasMaxLength( 32 );

                b.Property<string>( "Description" )
                    .IsRequired()
                    .HasColumnName( "Description" )
                    .HasMaxLength( 512 );

                b.Property<string>( "Name" )
                    .IsRequired()
                    .HasColumnName( "Name" )
                    .HasMaxLength( 256 );

                b.Property<string>( "PreConditions" )
                    .IsRequired()
                    .HasColumnName( "PreConditions" )
                    .HasMaxLength( 1024 );

                b.Property<string>( "Result" )
                    .IsRequired()
                    .HasColumnName( "Result" )
                    .HasMaxLength( 1024 );

                b.HasKey( "Id" );

                // A header has at most one test case, while test cases without a header are not
                // limited, because the filter excludes NULL header ids.
                b.HasIndex( "ActivityHeaderId" ).IsUnique().HasFilter( "[ActivityHeaderId] IS NOT NULL" );

                b.ToTable( "TestCases_TestCases" );
            } );

        // TestCaseStep has no unique index over TestCaseId and Order, so two steps of one test
        // case may share an Order value.
        modelBuilder.Entity( "AlraLio.Domain.TestCases.Entities.TestCaseStep",
            b =>
            {
                b.Property<long>( "Id" );

                b.Property<string>( "Description" )
                    .IsRequired()
                    .HasColumnName( "Description" )
                    .HasMaxLength( 1024 );

                b.Property<int>( "Order" ).HasColumnName( "Order" );

                b.Property<long>( "TestCaseId" ).HasColumnName( "TestCaseId" );

                b.HasKey( "Id" );

                b.HasIndex( "TestCaseId" );

                b.ToTable( "TestCases_TestCaseSteps" );
            } );

        // CodeActivity has no columns of its own. Only its discriminator value marks its rows, and
        // CSharpCodeActivity further down derives from it.
        modelBuilder.Entity( "AlraLio.Domain.Activities.Code.Entities.CodeActivity",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Activities.Entities.Activity" );

                b.HasDiscriminator().HasValue( "CodeActivity" );
            } );

        // The four properties here correspond to the four columns that Up adds, with matching
        // names, lengths and string types. Any later change on one side must be repeated on the
        // other.
        modelBuilder.Entity( "AlraLio.Domain.Activities.Cypress.Entities.CypressActivity",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Activities.Entities.Activity" );

                b.Property<string>( "EnvironmentParams" ).HasColumnName( "Cypress_EnvironmentParamsJson" );

                b.Property<string>( "LocalPath" )
                    .HasColumnName( "Cypress_LocalPath" )
                    .HasMaxLength( 1024 );

                // IsRequired marks Parameters as required in the model, but the column stays
                // nullable, as Up creates it, because other activity types in the same table leave
                // it empty. The same holds for RepositorySource below.
                b.Property<string>( "Parameters" )
                    .IsRequired()
                    .HasColumnName( "Cypress_ParametersJson" );

                b.Property<string>( "RepositorySource" )
                    .IsRequired()
                    .HasColumnName( "Cypress_RepositorySource" )
                    .HasMaxLength( 64 );

                // Rows written for this subtype carry the discriminator value Cypress. Rows of
                // every other activity type keep their own value and have NULL in the four new
                // columns.
                b.HasDiscriminator().HasValue( "Cypress" );
            } );
            
            // The four FixedActivities subtypes have no columns of their own. Only their dotted
            // discriminator values tell their rows apart.
            modelBuilder.Entity("AlraLio.Domain.Activities.FixedActivities.Entities.CreateRmAliasFixedActivity",
            b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                b.HasDiscriminator().HasValue("FixedActivity.CreateRmAlias");
            });

        modelBuilder.Entity("AlraLio.Domain.Activities.FixedActivities.Entities.DatabaseScriptUpdateApplierFixedActivity",
            b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                b.HasDiscriminator().HasValue("FixedActivity.DatabaseScriptUpdateApplier");
            });

        modelBuilder.Entity("AlraLio.Domain.Activities.FixedActivities.Entities.StartRmExeFixedActivity",
            b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                b.HasDiscriminator().HasValue("FixedActivity.StartRmExe");
            });

        modelBuilder.Entity("AlraLio.Domain.Activities.FixedActivities.Entities.StartRmHostFixedActivity",
            b =>
            {
                b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                b.HasDiscriminator().HasValue("FixedActivity.StartRmHost");
            });

        // CollectionActivity adds no columns. Its items live in
        // Activities_Grouping_CollectionItems, linked through the Items navigation configured
        // further down.
        modelBuilder.Entity( "AlraLio.Domain.Activities.Grouping.Entities.CollectionActivity",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Activities.Entities.Activity" );

                b.HasDiscriminator().HasValue( "Grouping.Collection" );
            } );

        // FilterActivity adds no scalar columns here. Its filter parameters are an owned object
        // mapped into Activities_Activities near the end of this model.
        modelBuilder.Entity( "AlraLio.Domain.Activities.Grouping.Entities.FilterActivity",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Activities.Entities.Activity" );

                b.HasDiscriminator().HasValue( "Grouping.Filter" );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Activities.Http.Entities.HttpRequestsActivity",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Activities.Entities.Activity" );

                // The column has a database default of 1 and is marked ValueGeneratedOnAdd. When a
                // new HttpRequestsActivity still has OnRequestFail at the CLR default 0, EF Core
                // leaves the column out of the INSERT and the row gets 1. Any non-zero value is
                // written as given, so 0 cannot be stored on insert this way.
                b.Property<int>( "OnRequestFail" )
                    .ValueGeneratedOnAdd()
                    .HasColumnName( "Http_HttpRequestsActivity_OnRequestFail" )
                    .HasDefaultValue( 1 );

                b.HasDiscriminator().HasValue( "Http.Requests" );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Activities.IO.Entities.DirectoryCompareActivity",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Activities.Entities.Activity" );

                b.Property<string>( "FileSearchPattern" )
                    .HasColumnName( "IO_DirectoryCompare_FileSearchPattern" )
                    .HasMaxLength( 32 );

                // The left and right paths use columns IO_Path1 and IO_Path2, which
                // FileCompareActivity also uses for its file paths. This sharing works because
                // each row is only ever one of the two types. Both types must keep the same length
                // of 260 for these columns, or EF Core reports the shared column as configured
                // inconsistently.
                b.Property<string>( "LeftDirectoryPath" )
                    .IsRequired()
                    .HasColumnName( "IO_Path1" )
                    .HasMaxLength( 260 );

                b.Property<string>( "RightDirectoryPath" )
                    .IsRequired()
                    .HasColumnName( "IO_Path2" )
                    .HasMaxLength( 260 );

                // The database default is false, which is also the CLR default, so a directory
                // comparison added without setting WithSubDirectories stores 0 either way.
                b.Property<bool>( "WithSubDirectories" )
                    .ValueGeneratedOnAdd()
                    .HasColumnName( "IO_DirectoryCompare_WithSubDirectories" )
                    .HasDefaultValue( false );

                b.HasDiscriminator().HasValue( "IO.DirectoryCompare" );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Activities.IO.Entities.FileCompareActivity",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Activities.Entities.Activity" );

                b.Property<string>( "LeftFilePath" )
                    .IsRequired()
                    .HasColumnName( "IO_Path1" )
                    .HasMaxLength( 260 );

                b.Property<string>( "RightFilePath" )
                    .IsRequired()
                    .HasColumnName( "IO_Path2" )
                    .HasMaxLength( 260 );

                b.HasDiscriminator().HasValue( "IO.FileCompare" );
            } );

        // A GraphProjectActivity owns nodes, edges, resources and garbage collector resources
        // through the relationships configured further down. RootNodeUid is a plain Guid column,
        // not a foreign key.
        modelBuilder.Entity( "AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Activities.Entities.Activity" );

                b.Property<bool>( "FinalizeResourcesOnFinish" ).HasColumnName( "Project_Graph_FinalizeResourcesOnFinish" );

                b.Property<bool>( "IgnoreResultOnResourcesFinish" )
                    .HasColumnName( "Project_Graph_IgnoreResultOnResourcesFinish" );

                b.Property<Guid>( "RootNodeUid" ).HasColumnName( "Project_Graph_RootNodeUid" );

                b.HasDiscriminator().HasValue( "Project.Graph" );
            } );

        // RdbActivity is an intermediate base, and the Compare, Restore and Script types further
        // down derive from it. DatabaseCredentialId is optional and indexed, and its Restrict
        // relationship is configured further down.
        modelBuilder.Entity( "AlraLio.Domain.Activities.Rdb.Entities.RdbActivity",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Activities.Entities.Activity" );

                b.Property<string>( "ConnectionString" )
                    .HasColumnName( "Rdb_ConnectionString" )
                    .HasMaxLength( 2048 )
                    .IsUnicode( false );

                b.Property<long?>( "DatabaseCredentialId" );

                // The Provider property is stored as an int in column Rdb_DbType.
                b.Property<int>( "Provider" ).HasColumnName( "Rdb_DbType" );

                b.HasIndex( "DatabaseCredentialId" );

                b.HasDiscriminator().HasValue( "RdbActivity" );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Activities.Soap.Entities.SoapRequestsActivity",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Activities.Entities.Activity" );

                // This follows the same default-of-1 rule as the HTTP OnRequestFail, but in its
                // own Soap_ column, so the two subtypes do not share storage.
                b.Property<int>( "OnRequestFail" )
                    .ValueGeneratedOnAdd()
                    .HasColumnName( "Soap_SoapRequestsActivity_OnRequestFail" )
                    .HasDefaultValue( 1 );

                b.Property<string>( "Requests" ).HasColumnName( "Soap_Requests_RequestsJson" );

                b.HasDiscriminator().HasValue( "Soap.Requests" );
            } );

        // The timers and usage modifiers are stored as JSON text. The property names and column
        // names differ, for example TimeBetweenActionsTimeoutTimer maps to
        // WinForms_ActionsTimeoutTimerJson.
        modelBuilder.Entity( "AlraLio.Domain.Activities.WinForms.Entities.WinFormsScriptActivity",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Activities.Entities.Activity" );

                b.Property<string>( "CpuUsageModifier" ).HasColumnName( "WinForms_CpuUsageModifierJson" );

                b.Property<string>( "MemoryUsageModifier" ).HasColumnName( "WinForms_MemoryUsageMidifierJson" );

                b.Property<string>( "TimeBetweenActionsTimeoutTimer" )
                    .HasColumnName( "WinForms_ActionsTimeoutTimerJson" );

                b.Property<string>( "TimeBetweenWindowsTimeoutTimer" ).HasColumnName( "WinForms_WindowsTimeoutTimerJson" );

                b.HasDiscriminator().HasValue( "Winforms.Script" );
            } );

        // A dependency relationship adds a Required flag to the shared relationship row and has
        // the discriminator value Dependency.
        modelBuilder.Entity( "AlraLio.Domain.Activities.Entities.ActivityResourceDependency",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Activities.Entities.ActivityResourceRelationship" );

                b.Property<bool>( "Required" ).HasColumnName( "Required" );

                b.HasDiscriminator().HasValue( "Dependency" );
            } );

        // A provider relationship adds an optional Alias of up to 64 characters and has the
        // discriminator value Provider.
        modelBuilder.Entity( "AlraLio.Domain.Activities.Entities.ActivityResourceProvider",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Activities.Entities.ActivityResourceRelationship" );

                b.Property<string>( "Alias" )
                    .HasColumnName( "Alias" )
                    .HasMaxLength( 64 );

                b.HasDiscriminator().HasValue( "Provider" );
            } );

        // WinFormsControlAction is an intermediate type. WinFormsLeftClicksAction and
        // WinFormsSetTextAction derive from it, and all three share its Control_ControlJson
        // column.
        modelBuilder.Entity( "AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction" );

                b.Property<string>( "Control" ).HasColumnName( "Control_ControlJson" );

                b.HasDiscriminator().HasValue( "WinFormsControlAction" );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Activities.WinForms.Entities.WinFormsFormAction",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction" );

                // The Behavior column holds a tinyint and is shared by WinFormsFormAction,
                // WinFormsMessageBoxAction and WinFormsLeftClicksAction. How a row's value is used
                // depends on its discriminator.
                b.Property<byte>( "Behavior" ).HasColumnName( "Behavior" );

                b.Property<string>( "TargetName" )
                    .IsRequired()
                    .HasColumnName( "Form_TargetName" )
                    .HasMaxLength( 256 );

                b.HasDiscriminator().HasValue( "Form" );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Activities.WinForms.Entities.WinFormsMessageBoxAction",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction" );

                b.Property<byte>( "Behavior" ).HasColumnName( "Behavior" );

                b.Property<string>( "MessageBox" ).HasColumnName( "MessageBox_MessageBoxJson" );

                b.HasDiscriminator().HasValue( "MessageBox" );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Activities.WinForms.Entities.WinFormsTimeoutAction",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction" );

                // Timeout here is an int column in Activities_WinForms_Actions. It is separate
                // from the HttpRequestMessage Timeout column, which lives in another table.
                b.Property<int>( "Timeout" ).HasColumnName( "Timeout" );

                b.HasDiscriminator().HasValue( "Timeout" );
            } );

        // Oracle credentials add required service, username and password columns (passwords up to
        // 30 characters, usernames up to 80) and an optional PluggableName of up to 32 characters.
        modelBuilder.Entity( "AlraLio.Domain.Credentials.DatabaseCredentials.Entities.OracleProviderCredential",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseProviderCredential" );

                b.Property<string>( "PluggableName" )
                    .HasColumnName( "Oracle_PluggableName" )
                    .HasMaxLength( 32 );

                b.Property<string>( "PluggableUserPassword" )
                    .IsRequired()
                    .HasColumnName( "Oracle_PluggableUserPassword" )
                    .HasMaxLength( 30 );

                b.Property<string>( "PluggableUsername" )
                    .IsRequired()
                    .HasColumnName( "Oracle_PluggableUsername" )
                    .HasMaxLength( 80 );

                b.Property<string>( "ServiceName" )
                    .IsRequired()
                    .HasColumnName( "Oracle_ServiceName" )
                    .HasMaxLength( 64 );

                b.Property<string>( "SysdbaPassword" )
                    .IsRequired()
                    .HasColumnName( "Oracle_SysdbaPassword" )
                    .HasMaxLength( 30 );

                b.Property<string>( "SysdbaUsername" )
                    .IsRequired()
                    .HasColumnName( "Oracle_SysdbaUsername" )
                    .HasMaxLength( 80 );

                b.HasDiscriminator().HasValue( "Oracle" );
            } );

        // SQL Server credentials add a required username and password of up to 128 characters each
        // and an optional database name.
        modelBuilder.Entity( "AlraLio.Domain.Credentials.DatabaseCredentials.Entities.SqlServerProviderCredential",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseProviderCredential" );

                b.Property<string>( "DatabaseName" )
                    .HasColumnName( "SqlServer_DatabaseName" )
                    .HasMaxLength( 128 );

                b.Property<string>( "Password" )
                    .IsRequired()
                    .HasColumnName( "SqlServer_Password" )
                    .HasMaxLength( 128 );

                b.Property<string>( "Username" )
                    .IsRequired()
                    .HasColumnName( "SqlServer_Username" )
                    .HasMaxLength( 128 );

                b.HasDiscriminator().HasValue( "SqlServer" );
            } );

        // DatabaseCredential is the Credential subtype stored in Credentials_Credentials. Its
        // Provider property is stored in column Database_DbType.
        modelBuilder.Entity( "AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Credentials.Entities.Credential" );

                b.Property<int>( "Provider" ).HasColumnName( "Database_DbType" );

                b.Property<long>( "ProviderCredentialId" );

                b.HasDiscriminator().HasValue( "Database" );
            } );

        // The discriminator value Environment is also used by EnvironmentUserGroupPermissions.
        // That is allowed because values only need to be unique within one hierarchy, and the two
        // are stored in different tables.
        modelBuilder.Entity( "AlraLio.Domain.Export.Environment.Entities.EnvironmentExportHistory",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Export.Entities.ExportHistory" );

                b.Property<long>( "EnvironmentSettingsId" );

                b.Property<bool>( "MockVariablesValues" ).HasColumnName( "MockVariablesValues" );

                b.HasIndex( "EnvironmentSettingsId" );

                b.HasDiscriminator().HasValue( "Environment" );
            } );

        // A project export links to the exported GraphProjectActivity and records which masking
        // options and test case inclusion were chosen.
        modelBuilder.Entity( "AlraLio.Domain.Export.Project.Entities.ProjectExportHistory",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Export.Entities.ExportHistory" );

                b.Property<long>( "GraphProjectId" );

                b.Property<bool>( "MaskMock" ).HasColumnName( "MaskMock" );

                b.Property<bool>( "MaskRequest" ).HasColumnName( "MaskRequest" );

                b.Property<bool>( "MaskUserAndPassword" ).HasColumnName( "MaskUserAndPassword" );

                b.Property<bool>( "WithTestCase" ).HasColumnName( "WithTestCase" );

                b.HasIndex( "GraphProjectId" );

                b.HasDiscriminator().HasValue( "Project" );
            } );

        // The discriminator value Activity repeats the base Activity's value, but in a different
        // hierarchy and table, so the two do not clash. ActivityHeaderId on this subtype is the
        // permission's target.
        modelBuilder.Entity( "AlraLio.Domain.Activities.Entities.ActivityUserGroupPermissions",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions" );

                b.Property<long>( "ActivityHeaderId" ).HasColumnName( "ActivityHeaderId" );

                b.Property<bool>( "CanClone" ).HasColumnName( "CanClone" );

                b.Property<bool>( "CanDuplicate" ).HasColumnName( "CanDuplicate" );

                b.HasIndex( "ActivityHeaderId" );

                b.HasDiscriminator().HasValue( "Activity" );
            } );

        // Each permission subtype from here on adds one foreign key column and its index to the
        // shared permission table. The delete rules for these keys are configured near the end of
        // this model.
        modelBuilder.Entity( "AlraLio.Domain.Credentials.Entities.CredentialUserGroupPermissions",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions" );

                b.Property<long>( "CredentialId" ).HasColumnName( "CredentialId" );

                b.HasIndex( "CredentialId" );

                b.HasDiscriminator().HasValue( "Credential" );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Environments.Entities.EnvironmentUserGroupPermissions",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions" );

                b.Property<long>( "EnvironmentId" ).HasColumnName( "EnvironmentId" );

                b.HasIndex( "EnvironmentId" );

                b.HasDiscriminator().HasValue( "Environment" );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Playback.Entities.PlaybackLogUserGroupPermissions",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions" );

                b.Property<long>( "PlaybackLogId" ).HasColumnName( "PlaybackLogId" );

                b.HasIndex( "PlaybackLogId" );

                b.HasDiscriminator().HasValue( "PlaybackLog" );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Playback.Entities.SchedulePlaybackLogUserGroupPermissions",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions" );

                b.Property<long>( "SchedulePlaybackLogId" ).HasColumnName( "SchedulePlaybackLogId" );

                b.HasIndex( "SchedulePlaybackLogId" );

                b.HasDiscriminator().HasValue( "SchedulePlaybackLog" );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Reports.Entities.ReportLogUserGroupPermissions",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions" );

                b.Property<long>( "ReportLogId" ).HasColumnName( "ReportLogId" );

                b.HasIndex( "ReportLogId" );

                b.HasDiscriminator().HasValue( "ReportLogUserGroupPermissions" );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Schedules.Entities.ScheduleUserGroupPermissions",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions" );

                b.Property<long>( "ScheduleId" ).HasColumnName( "ScheduleId" );

                b.HasIndex( "ScheduleId" );

                b.HasDiscriminator().HasValue( "Schedule" );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Servers.Entities.ServerUserGroupPermissions",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions" );

                b.Property<long>( "ServerId" ).HasColumnName( "ServerId" );

                b.HasIndex( "ServerId" );

                b.HasDiscriminator().HasValue( "Server" );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Templates.Entities.TemplateUserGroupPermissions",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions" );

                b.Property<long>( "TemplateId" ).HasColumnName( "TemplateId" );

                b.HasIndex( "TemplateId" );

                // Like the other permission subtypes, this one is stored in Identity_UserGroupPermissions.
                b.ToTable( "Identity_UserGroupPermissions" );

                b.HasDiscriminator().HasValue( "Template" );
            } );

        modelBuilder.Entity( "AlraLio.Domain.TestCases.Entities.TestCaseUserGroupPermissions",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions" );

                b.Property<long>( "TestCaseId" ).HasColumnName( "TestCaseId" );

                b.HasIndex( "TestCaseId" );

                b.HasDiscriminator().HasValue( "TestCase" );
            } );

        // This request subtype adds required UserGroupsIds and Version columns to
        // Reports_ReportsRequests. Its 35-character discriminator fits within the 48-character
        // limit.
        modelBuilder.Entity( "AlraLio.Domain.Reports.Entities.ReportByVersionAndUserGroupsRequest",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Reports.Entities.ReportRequest" );

                b.Property<string>( "UserGroupsIds" )
                    .IsRequired();

                b.Property<string>( "Version" )
                    .IsRequired()
                    .HasMaxLength( 16 );

                b.HasDiscriminator().HasValue( "ReportByVersionAndUserGroupsRequest" );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Schedules.Entities.ScheduleMailAddressNotification",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Schedules.Entities.ScheduleNotification" );

                // MailAddress has no length limit, so it becomes nvarchar(max), and it is
                // optional.
                b.Property<string>( "MailAddress" ).HasColumnName( "MailAddress" );

                b.HasDiscriminator().HasValue( "MailAddress" );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Schedules.Entities.ScheduleUserGroupNotification",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Schedules.Entities.ScheduleNotification" );

                b.Property<long>( "UserGroupId" ).HasColumnName( "UserGroupId" );

                b.HasIndex( "UserGroupId" );

                b.HasDiscriminator().HasValue( "UserGroup" );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Schedules.Entities.ScheduleUserNotification",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Schedules.Entities.ScheduleNotification" );

                b.Property<long>( "UserId" ).HasColumnName( "UserId" );

                b.HasIndex( "UserId" );

                b.HasDiscriminator().HasValue( "User" );
            } );

        // ScheduleOnceTrigger stores a DateTime in ScheduleOnceTrigger_When. The daily and weekly
        // triggers below each have a TimeSpan When in a different column, so the date and time
        // types never share storage.
        modelBuilder.Entity( "AlraLio.Domain.Schedules.Entities.ScheduleOnceTrigger",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Schedules.Entities.ScheduleTrigger" );

                b.Property<DateTime>( "When" ).HasColumnName( "ScheduleOnceTrigger_When" );

                b.HasDiscriminator().HasValue( "ScheduleOnceTrigger" );
            } );

        // ScheduleRecurringTrigger adds no columns and only places ScheduleActivePeriodTrigger
        // between itself and the daily and weekly triggers.
        modelBuilder.Entity( "AlraLio.Domain.Schedules.Entities.ScheduleRecurringTrigger",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Schedules.Entities.ScheduleTrigger" );

                b.HasDiscriminator().HasValue( "ScheduleRecurringTrigger" );
            } );

        // CSharpCodeActivity sits two levels below Activity. Its script is stored as JSON text in
        // CSharpCode_ScriptJson.
        modelBuilder.Entity( "AlraLio.Domain.Activities.CSharpCode.Entities.CSharpCodeActivity",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Activities.Code.Entities.CodeActivity" );

                b.Property<string>( "Script" ).HasColumnName( "CSharpCode_ScriptJson" );

                b.HasDiscriminator().HasValue( "Code.C#" );
            } );

        // The compare activity adds the query, the mock value, the ignored fields as JSON and a
        // UseContext flag to the shared activity table.
        modelBuilder.Entity( "AlraLio.Domain.Activities.Rdb.Entities.RdbCompareActivity",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Activities.Rdb.Entities.RdbActivity" );

                b.Property<string>( "FieldsToIgnore" ).HasColumnName( "Rdb_Compare_FieldsToIgnoreJson" );

                b.Property<string>( "MockValue" ).HasColumnName( "Rdb_Compare_MockValue" );

                b.Property<string>( "Query" ).HasColumnName( "Rdb_Compare_Query" );

                b.Property<bool>( "UseContext" ).HasColumnName( "Rdb_Compare_UseContext" );

                b.HasDiscriminator().HasValue( "Rdb.Compare" );
            } );

        // Restore settings are stored in varchar columns with limits of 260, 64 and 30 characters.
        modelBuilder.Entity( "AlraLio.Domain.Activities.Rdb.Entities.RdbRestoreActivity",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Activities.Rdb.Entities.RdbActivity" );

                b.Property<string>( "BackupFilePath" )
                    .HasColumnName( "Rdb_Restore_BackupFilePath" )
                    .HasMaxLength( 260 )
                    .IsUnicode( false );

                b.Property<string>( "DatabaseName" )
                    .HasColumnName( "Rdb_Restore_DatabaseName" )
                    .HasMaxLength( 64 )
                    .IsUnicode( false );

                b.Property<string>( "SourcePdbName" )
                    .HasColumnName( "Rdb_Restore_SourcePdbName" )
                    .HasMaxLength( 30 )
                    .IsUnicode( false );

                b.Property<bool>( "UseFixedDatabaseName" ).HasColumnName( "Rdb_Restore_UseFixedDatabaseName" );

                b.HasDiscriminator().HasValue( "Rdb.Restore" );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Activities.Rdb.Entities.RdbScriptActivity",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Activities.Rdb.Entities.RdbActivity" );

                // The script activity reads an optional environment variable name of up to 64
                // characters.
                b.Property<string>( "EnvironmentVariableName" )
                    .HasColumnName( "Rdb_Script_EnvironmentVariableName" )
                    .HasMaxLength( 64 );

                b.Property<int>( "OnZeroOrLessAffectedRowsBehavior" )
                    .HasColumnName( "Rdb_Script_OnZeroOrLessAffectedRowsBehavior" );

                // Script is required and has no length limit, so it becomes nvarchar(max).
                b.Property<string>( "Script" )
                    .IsRequired()
                    .HasColumnName( "Rdb_Script_Script" );

                b.Property<bool>( "UseContextConnection" ).HasColumnName( "Rdb_Script_UseContextConnection" );

                b.Property<bool>( "UseEnvironmentVariable" ).HasColumnName( "Rdb_Script_UseEnvironmentVariable" );

                b.HasDiscriminator().HasValue( "Rdb.Script" );
            } );

        // This subtype reuses the shared Behavior column declared by the form and message box
        // actions.
        modelBuilder.Entity( "AlraLio.Domain.Activities.WinForms.Entities.WinFormsLeftClicksAction",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction" );

                b.Property<byte>( "Behavior" ).HasColumnName( "Behavior" );

                b.HasDiscriminator().HasValue( "LeftClicks" );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Activities.WinForms.Entities.WinFormsSetTextAction",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction" );

                // The SetText text is optional and limited to 2048 characters.
                b.Property<string>( "Text" )
                    .HasColumnName( "SetText_Text" )
                    .HasMaxLength( 2048 );

                b.HasDiscriminator().HasValue( "SetText" );
            } );

        // This type adds no columns here. Its start and end times are an owned
        // ScheduleActivePeriod mapped into Schedules_Triggers at the end of this model.
        modelBuilder.Entity( "AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Schedules.Entities.ScheduleRecurringTrigger" );

                b.HasDiscriminator().HasValue( "ScheduleActivePeriodTrigger" );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Schedules.Entities.ScheduleDailyTrigger",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger" );

                // Interval and When have no HasColumnName, so their columns are named Interval and
                // When. The When column is separate from the once and weekly trigger columns.
                b.Property<int>( "Interval" );

                b.Property<TimeSpan>( "When" );

                b.HasDiscriminator().HasValue( "ScheduleDailyTrigger" );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Schedules.Entities.ScheduleWeeklyTrigger",
            b =>
            {
                b.HasBaseType( "AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger" );

                // DaysOfWeek is stored as required text, and its When goes into
                // ScheduleWeeklyTrigger_When.
                b.Property<string>( "DaysOfWeek" )
                    .IsRequired();

                b.Property<TimeSpan>( "When" ).HasColumnName( "ScheduleWeeklyTrigger_When" );

                b.HasDiscriminator().HasValue( "ScheduleWeeklyTrigger" );
            } );

        // From here on, Entity calls reopen entities already declared above to add relationships.
        // Restrict means an ActivityHeader cannot be deleted while any version still refers to it,
        // so its versions have to be removed first.
        modelBuilder.Entity( "AlraLio.Domain.Activities.Entities.Activity",
            b =>
            {
                b.HasOne( "AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader" )
                    .WithMany( "Versions" )
                    .HasForeignKey( "ActivityHeaderId" )
                    .OnDelete( DeleteBehavior.Restrict );
            } );

        // Deleting the header, the activity version or the author removes the matching history
        // rows.
        modelBuilder.Entity( "AlraLio.Domain.Activities.Entities.ActivityHistory",
            b =>
            {
                b.HasOne( "AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader" )
                    .WithMany()
                    .HasForeignKey( "ActivityHeaderId" )
                    .OnDelete( DeleteBehavior.Cascade );

                b.HasOne( "AlraLio.Domain.Activities.Entities.Activity", "Activity" )
                    .WithMany()
                    .HasForeignKey( "ActivityId" )
                    .OnDelete( DeleteBehavior.Cascade );

                b.HasOne( "AlraLio.Domain.Identity.Entities.User", "Author" )
                    .WithMany()
                    .HasForeignKey( "AuthorId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Activities.Entities.ActivityRating",
            b =>
            {
                b.HasOne( "AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader" )
                    .WithMany( "Ratings" )
                    .HasForeignKey( "ActivityHeaderId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        // No OnDelete is set and the foreign key is nullable, so EF Core applies its default for
        // optional relationships, ClientSetNull. Resources loaded in the context get their
        // ActivityHeaderId cleared when the header is deleted, while the database itself takes no
        // action on rows that are not loaded.
        modelBuilder.Entity( "AlraLio.Domain.Activities.Entities.ActivityResource",
            b =>
            {
                b.HasOne( "AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader" )
                    .WithMany( "Resources" )
                    .HasForeignKey( "ActivityHeaderId" );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Activities.Entities.ActivityResourceRelationship",
            b =>
            {
                // Both principals cascade, so deleting either the activity or the resource deletes
                // the relationship rows that point to it.
                b.HasOne( "AlraLio.Domain.Activities.Entities.Activity", "Activity" )
                    .WithMany( "CustomResources" )
                    .HasForeignKey( "ActivityId" )
                    .OnDelete( DeleteBehavior.Cascade );

                b.HasOne( "AlraLio.Domain.Activities.Entities.ActivityResource", "ActivityResource" )
                    .WithMany()
                    .HasForeignKey( "ActivityResourceId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Activities.Entities.ActivityTag",
            b =>
            {
                b.HasOne( "AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader" )
                    .WithMany( "Tags" )
                    .HasForeignKey( "ActivityHeaderId" )
                    .OnDelete( DeleteBehavior.Cascade );

                b.HasOne( "AlraLio.Domain.Tags.Entities.Tag", "Tag" )
                    .WithMany()
                    .HasForeignKey( "TagId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Activities.Grouping.Entities.CollectionItem",
            b =>
            {
                // Restrict means an activity used in any collection cannot be deleted until it is
                // removed from those collections. Deleting the collection activity itself cascades
                // to its items.
                b.HasOne( "AlraLio.Domain.Activities.Entities.Activity", "Activity" )
                    .WithMany()
                    .HasForeignKey( "ActivityId" )
                    .OnDelete( DeleteBehavior.Restrict );

                b.HasOne( "AlraLio.Domain.Activities.Grouping.Entities.CollectionActivity", "Collection" )
                    .WithMany( "Items" )
                    .HasForeignKey( "CollectionId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage",
            b =>
            {
                b.HasOne( "AlraLio.Domain.Activities.Http.Entities.HttpRequestsActivity", "Activity" )
                    .WithMany( "Requests" )
                    .HasForeignKey( "ActivityId" )
                    .OnDelete( DeleteBehavior.Cascade );

                // The owned body is split into the request's own table. Its key,
                // HttpRequestMessageId, is the owner's Id, its values go into Body_Content and
                // Body_MediaType, and it is deleted along with the request.
                b.OwnsOne( "AlraLio.Domain.Activities.Http.ValueObjects.HttpRequestBody", "Body",
                    b1 =>
                    {
                        b1.Property<long>( "HttpRequestMessageId" );

                        b1.Property<string>( "Content" ).HasColumnName( "Body_Content" );

                        b1.Property<string>( "MediaType" )
                            .HasColumnName( "Body_MediaType" )
                            .HasMaxLength( 64 );

                        b1.HasKey( "HttpRequestMessageId" );

                        b1.ToTable( "Activities_Http_HttpRequestMessages" );

                        b1.HasOne( "AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage", null )
                            .WithOne( "Body" )
                            .HasForeignKey( "AlraLio.Domain.Activities.Http.ValueObjects.HttpRequestBody",
                                "HttpRequestMessageId" )
                            .OnDelete( DeleteBehavior.Cascade );
                    } );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Activities.Project.Entities.GraphProjectEdge",
            b =>
            {
                // Deleting a project cascades to its edges directly. The node keys below use
                // Restrict, which leaves a single cascade path from a project to its edges,
                // because SQL Server rejects a table that can be reached through two cascade
                // paths.
                b.HasOne( "AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "Project" )
                    .WithMany( "Edges" )
                    .HasForeignKey( "ProjectId" )
                    .OnDelete( DeleteBehavior.Cascade );

                // An edge is listed in its SourceNodeUid node's TargetEdges collection and in its
                // TargetNodeUid node's SourceEdges collection. A node cannot be deleted on its own
                // while edges still point to it.
                b.HasOne( "AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "SourceNode" )
                    .WithMany( "TargetEdges" )
                    .HasForeignKey( "SourceNodeUid" )
                    .OnDelete( DeleteBehavior.Restrict );

                b.HasOne( "AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "TargetNode" )
                    .WithMany( "SourceEdges" )
                    .HasForeignKey( "TargetNodeUid" )
                    .OnDelete( DeleteBehavior.Restrict );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Activities.Project.Entities.GraphProjectGarbageCollectorResource",
            b =>
            {
                b.HasOne( "AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "Project" )
                    .WithMany( "GarbageCollectorResources" )
                    .HasForeignKey( "ProjectId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Activities.Project.Entities.GraphProjectNode",
            b =>
            {
                // Restrict means an activity used as a node in any project cannot be deleted until
                // that node is removed.
                b.HasOne( "AlraLio.Domain.Activities.Entities.Activity", "Activity" )
                    .WithMany()
                    .HasForeignKey( "ActivityId" )
                    .OnDelete( DeleteBehavior.Restrict );

                b.HasOne( "AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "Project" )
                    .WithMany( "Nodes" )
                    .HasForeignKey( "ProjectId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Activities.Project.Entities.GraphProjectResource",
            b =>
            {
                b.HasOne( "AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "ConsumerNode" )
                    .WithMany( "ConsumeResources" )
                    .HasForeignKey( "ConsumerNodeUid" )
                    .OnDelete( DeleteBehavior.Restrict );

                // In this one-to-one link, GraphProjectResource holds the foreign key and the
                // garbage collector resource reaches it through ProjectResource. Restrict blocks
                // deleting a garbage collector resource that is still linked.
                b.HasOne( "AlraLio.Domain.Activities.Project.Entities.GraphProjectGarbageCollectorResource",
                        "GarbageCollectorResource" )
                    .WithOne( "ProjectResource" )
                    .HasForeignKey(
                        "AlraLio.Domain.Activities.Project.Entities.GraphProjectResource",
                        "GarbageCollectorResourceUid" )
                    .OnDelete( DeleteBehavior.Restrict );

                // Only the project key cascades here. The consumer and provider node keys use
                // Restrict, so deleting a project removes its resources through this key alone.
                b.HasOne( "AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "Project" )
                    .WithMany( "Resources" )
                    .HasForeignKey( "ProjectId" )
                    .OnDelete( DeleteBehavior.Cascade );

                b.HasOne( "AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "ProviderNode" )
                    .WithMany( "ProvideResources" )
                    .HasForeignKey( "ProviderNodeUid" )
                    .OnDelete( DeleteBehavior.Restrict );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction",
            b =>
            {
                b.HasOne( "AlraLio.Domain.Activities.WinForms.Entities.WinFormsScriptActivity",
                        "WinFormsScriptActivity" )
                    .WithMany( "Actions" )
                    .HasForeignKey( "WinFormsScriptActivityId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Auth.Entities.UserRole",
            b =>
            {
                // Deleting a role or a user removes the UserRole rows that link them.
                b.HasOne( "AlraLio.Domain.Auth.Entities.Role", "Role" )
                    .WithMany()
                    .HasForeignKey( "RoleId" )
                    .OnDelete( DeleteBehavior.Cascade );

                b.HasOne( "AlraLio.Domain.Identity.Entities.User", "User" )
                    .WithMany( "Roles" )
                    .HasForeignKey( "UserId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseProviderCredential",
            b =>
            {
                // The provider credential holds the foreign key in this one-to-one link, so
                // deleting a DatabaseCredential also deletes its provider credential row.
                b.HasOne( "AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential",
                        "DatabaseCredential" )
                    .WithOne( "ProviderCredential" )
                    .HasForeignKey(
                        "AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseProviderCredential",
                        "DatabaseCredentialId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Environments.Entities.EnvironmentSettings",
            b =>
            {
                // Restrict means a database credential that any environment uses cannot be
                // deleted.
                b.HasOne( "AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential",
                        "DatabaseCredential" )
                    .WithMany()
                    .HasForeignKey( "DatabaseCredentialId" )
                    .OnDelete( DeleteBehavior.Restrict );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions",
            b =>
            {
                // Deleting a user group removes all of its permission rows, whatever entity they
                // apply to.
                b.HasOne( "AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup" )
                    .WithMany()
                    .HasForeignKey( "UserGroupId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Identity.Entities.UserGroup",
            b =>
            {
                // All three self-references use Restrict, because SQL Server refuses cascading
                // foreign keys that lead back to the same table. A group that another group names
                // as parent, root or root branch cannot be deleted, so subtrees have to be removed
                // from the leaves upward.
                b.HasOne( "AlraLio.Domain.Identity.Entities.UserGroup", "Parent" )
                    .WithMany( "Children" )
                    .HasForeignKey( "ParentId" )
                    .OnDelete( DeleteBehavior.Restrict );

                b.HasOne( "AlraLio.Domain.Identity.Entities.UserGroup", "RootBranch" )
                    .WithMany()
                    .HasForeignKey( "RootBranchId" )
                    .OnDelete( DeleteBehavior.Restrict );

                b.HasOne( "AlraLio.Domain.Identity.Entities.UserGroup", "Root" )
                    .WithMany()
                    .HasForeignKey( "RootId" )
                    .OnDelete( DeleteBehavior.Restrict );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Identity.Entities.UserGroupMember",
            b =>
            {
                // Deleting either the group or the user removes the membership row.
                b.HasOne( "AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup" )
                    .WithMany( "Members" )
                    .HasForeignKey( "UserGroupId" )
                    .OnDelete( DeleteBehavior.Cascade );

                b.HasOne( "AlraLio.Domain.Identity.Entities.User", "User" )
                    .WithMany( "UserGroupMembership" )
                    .HasForeignKey( "UserId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Import.Entities.ImportHistory",
            b =>
            {
                b.HasOne( "AlraLio.Domain.Activities.Entities.Activity", "GeneratedActivity" )
                    .WithMany()
                    .HasForeignKey( "GeneratedActivityId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Playback.Entities.ExecutionRequest",
            b =>
            {
                // Deleting a schedule request cascades to its execution requests. The User link
                // has no OnDelete and a nullable key, so it follows EF Core's ClientSetNull
                // default.
                b.HasOne( "AlraLio.Domain.Playback.Entities.ScheduleRequest", "ScheduleRequest" )
                    .WithMany( "ExecutionRequests" )
                    .HasForeignKey( "ScheduleRequestId" )
                    .OnDelete( DeleteBehavior.Cascade );

                b.HasOne( "AlraLio.Domain.Identity.Entities.User", "User" )
                    .WithMany()
                    .HasForeignKey( "UserId" );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Playback.Entities.PlaybackLog",
            b =>
            {
                // Deleting an activity deletes its playback logs. Parent and Root use Restrict for
                // the same self-reference reason as user groups.
                b.HasOne( "AlraLio.Domain.Activities.Entities.Activity", "Activity" )
                    .WithMany()
                    .HasForeignKey( "ActivityId" )
                    .OnDelete( DeleteBehavior.Cascade );

                b.HasOne( "AlraLio.Domain.Playback.Entities.ExecutionRequest", "ExecutionRequest" )
                    .WithMany( "PlaybackLogs" )
                    .HasForeignKey( "ExecutionRequestId" );

                b.HasOne( "AlraLio.Domain.Playback.Entities.PlaybackLog", "Parent" )
                    .WithMany( "Children" )
                    .HasForeignKey( "ParentId" )
                    .OnDelete( DeleteBehavior.Restrict );

                b.HasOne( "AlraLio.Domain.Playback.Entities.PlaybackLog", "Root" )
                    .WithMany()
                    .HasForeignKey( "RootId" )
                    .OnDelete( DeleteBehavior.Restrict );

                // Status lives in the same Playback_Logs row, keyed by the owner's Id. Its alerts
                // and stages are JSON text, and its step counters are ints.
                b.OwnsOne( "AlraLio.Domain.Playback.ValueObjects.PlaybackLogStatus", "Status",
                    b1 =>
                    {
                        b1.Property<long>( "PlaybackLogId" );

                        b1.Property<string>( "Alerts" ).HasColumnName( "Status_AlertsJson" );

                        b1.Property<int>( "CurrentStatus" ).HasColumnName( "Status_CurrentStatus" );

                        b1.Property<int>( "CurrentStep" ).HasColumnName( "Status_CurrentStep" );

                        b1.Property<string>( "Stages" ).HasColumnName( "Status_StagesJson" );

                        b1.Property<int>( "TotalSteps" ).HasColumnName( "Status_TotalSteps" );

                        b1.HasKey( "PlaybackLogId" );

                        b1.ToTable( "Playback_Logs" );

                        b1.HasOne( "AlraLio.Domain.Playback.Entities.PlaybackLog", null )
                            .WithOne( "Status" )
                            .HasForeignKey( "AlraLio.Domain.Playback.ValueObjects.PlaybackLogStatus",
                                "PlaybackLogId" )
                            .OnDelete( DeleteBehavior.Cascade );
                    } );

                // Tests also share the Playback_Logs row, with its items stored as JSON in
                // Tests_ItemsJson.
                b.OwnsOne( "AlraLio.Domain.Playback.ValueObjects.PlaybackLogTests", "Tests",
                    b1 =>
                    {
                        b1.Property<long>( "PlaybackLogId" );

                        b1.Property<string>( "Items" ).HasColumnName( "Tests_ItemsJson" );

                        b1.Property<string>( "Result" ).HasColumnName( "Tests_Result" );

                        b1.HasKey( "PlaybackLogId" );

                        b1.ToTable( "Playback_Logs" );

                        b1.HasOne( "AlraLio.Domain.Playback.Entities.PlaybackLog", null )
                            .WithOne( "Tests" )
                            .HasForeignKey( "AlraLio.Domain.Playback.ValueObjects.PlaybackLogTests",
                                "PlaybackLogId" )
                            .OnDelete( DeleteBehavior.Cascade );
                    } );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Playback.Entities.SchedulePlaybackLog",
            b =>
            {
                b.HasOne( "AlraLio.Domain.Schedules.Entities.Schedule", "Schedule" )
                    .WithMany()
                    .HasForeignKey( "ScheduleId" )
                    .OnDelete( DeleteBehavior.Cascade );

                // In this one-to-one link, the log holds the foreign key, and Restrict blocks
                // deleting a schedule request that already has a log.
                b.HasOne( "AlraLio.Domain.Playback.Entities.ScheduleRequest", "ScheduleRequest" )
                    .WithOne( "SchedulePlaybackLog" )
                    .HasForeignKey( "AlraLio.Domain.Playback.Entities.SchedulePlaybackLog", "ScheduleRequestId" )
                    .OnDelete( DeleteBehavior.Restrict );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Playback.Entities.ScheduleRequest",
            b =>
            {
                // Both links are configured as one-to-one with the foreign key on ScheduleRequest,
                // and deleting the schedule or the user cascades to the request.
                b.HasOne( "AlraLio.Domain.Schedules.Entities.Schedule", "Schedule" )
                    .WithOne()
                    .HasForeignKey( "AlraLio.Domain.Playback.Entities.ScheduleRequest", "ScheduleId" )
                    .OnDelete( DeleteBehavior.Cascade );

                b.HasOne( "AlraLio.Domain.Identity.Entities.User", "User" )
                    .WithOne()
                    .HasForeignKey( "AlraLio.Domain.Playback.Entities.ScheduleRequest", "UserId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Reports.Entities.ReportRequest",
            b =>
            {
                // The request holds the foreign key, so deleting a report log deletes its request.
                b.HasOne( "AlraLio.Domain.Reports.Entities.ReportLog", "ReportLog" )
                    .WithOne( "ReportRequest" )
                    .HasForeignKey( "AlraLio.Domain.Reports.Entities.ReportRequest", "ReportLogId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Schedules.Entities.ScheduleActivity",
            b =>
            {
                // Deleting an activity removes it from every schedule, and deleting a schedule
                // removes its activity entries.
                b.HasOne( "AlraLio.Domain.Activities.Entities.Activity", "Activity" )
                    .WithMany()
                    .HasForeignKey( "ActivityId" )
                    .OnDelete( DeleteBehavior.Cascade );

                b.HasOne( "AlraLio.Domain.Schedules.Entities.Schedule", "Schedule" )
                    .WithMany( "Activities" )
                    .HasForeignKey( "ScheduleId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Schedules.Entities.ScheduleExecutionEnvironment",
            b =>
            {
                // Restrict means an environment that any schedule uses cannot be deleted. Deleting
                // the schedule itself cascades to these rows.
                b.HasOne( "AlraLio.Domain.Environments.Entities.EnvironmentSettings", "Environment" )
                    .WithMany()
                    .HasForeignKey( "EnvironmentId" )
                    .OnDelete( DeleteBehavior.Restrict );

                b.HasOne( "AlraLio.Domain.Schedules.Entities.Schedule", "Schedule" )
                    .WithMany( "ExecutionEnvironments" )
                    .HasForeignKey( "ScheduleId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Schedules.Entities.ScheduleNotification",
            b =>
            {
                // Notification targets and triggers are removed together with their schedule.
                b.HasOne( "AlraLio.Domain.Schedules.Entities.Schedule", "Schedule" )
                    .WithMany( "NotificationTargets" )
                    .HasForeignKey( "ScheduleId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Schedules.Entities.ScheduleTrigger",
            b =>
            {
                b.HasOne( "AlraLio.Domain.Schedules.Entities.Schedule", "Schedule" )
                    .WithMany( "Triggers" )
                    .HasForeignKey( "ScheduleId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Templates.Entities.TemplateTag",
            b =>
            {
                // Deleting a tag or a template removes the TemplateTag rows that link them.
                b.HasOne( "AlraLio.Domain.Tags.Entities.Tag", "Tag" )
                    .WithMany()
                    .HasForeignKey( "TagId" )
                    .OnDelete( DeleteBehavior.Cascade );

                b.HasOne( "AlraLio.Domain.Templates.Entities.Template", "Template" )
                    .WithMany( "Tags" )
                    .HasForeignKey( "TemplateId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.TestCases.Entities.TestCase",
            b =>
            {
                // Restrict means a header that has a test case cannot be deleted while the test
                // case still points to it.
                b.HasOne( "AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader" )
                    .WithOne( "TestCase" )
                    .HasForeignKey( "AlraLio.Domain.TestCases.Entities.TestCase", "ActivityHeaderId" )
                    .OnDelete( DeleteBehavior.Restrict );
            } );

        modelBuilder.Entity( "AlraLio.Domain.TestCases.Entities.TestCaseStep",
            b =>
            {
                b.HasOne( "AlraLio.Domain.TestCases.Entities.TestCase", "TestCase" )
                    .WithMany( "Steps" )
                    .HasForeignKey( "TestCaseId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Activities.Grouping.Entities.FilterActivity",
            b =>
            {
                // The filter parameters are stored as JSON text columns in Activities_Activities,
                // keyed by the filter activity's Id. They are only filled on FilterActivity rows
                // and are deleted with them.
                b.OwnsOne( "AlraLio.Domain.Activities.Grouping.ValueObjects.FilterParameters", "Parameters",
                    b1 =>
                    {
                        b1.Property<long>( "FilterActivityId" );

                        b1.Property<string>( "DisplayNameIn" )
                            .HasColumnName( "Grouping_Filter_DisplayNameInJson" );

                        b1.Property<string>( "IdIn" )
                            .HasColumnName( "Grouping_Filter_IdInJson" );

                        b1.Property<string>( "IdNotIn" )
                            .HasColumnName( "Grouping_Filter_IdNotInJson" );

                        b1.Property<string>( "TagIdIn" )
                            .HasColumnName( "Grouping_Filter_TagIdInJson" );

                        b1.Property<string>( "TypeIn" )
                            .HasColumnName( "Grouping_Filter_TypeInJson" );

                        b1.HasKey( "FilterActivityId" );

                        b1.ToTable( "Activities_Activities" );

                        b1.HasOne( "AlraLio.Domain.Activities.Grouping.Entities.FilterActivity", null )
                            .WithOne( "Parameters" )
                            .HasForeignKey( "AlraLio.Domain.Activities.Grouping.ValueObjects.FilterParameters",
                                "FilterActivityId" )
                            .OnDelete( DeleteBehavior.Cascade );
                    } );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Activities.Rdb.Entities.RdbActivity",
            b =>
            {
                // Restrict means a database credential used by any database activity cannot be
                // deleted.
                b.HasOne( "AlraLio.Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential",
                        "DatabaseCredential" )
                    .WithMany()
                    .HasForeignKey( "DatabaseCredentialId" )
                    .OnDelete( DeleteBehavior.Restrict );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Export.Environment.Entities.EnvironmentExportHistory",
            b =>
            {
                // Deleting an environment or a graph project deletes its export history rows.
                b.HasOne( "AlraLio.Domain.Environments.Entities.EnvironmentSettings", "EnvironmentSettings" )
                    .WithMany()
                    .HasForeignKey( "EnvironmentSettingsId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Export.Project.Entities.ProjectExportHistory",
            b =>
            {
                b.HasOne( "AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "GraphProject" )
                    .WithMany()
                    .HasForeignKey( "GraphProjectId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Activities.Entities.ActivityUserGroupPermissions",
            b =>
            {
                // Each permission subtype's key cascades from the entity it guards, so deleting
                // that entity removes its permission rows.
                b.HasOne( "AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader" )
                    .WithMany( "UserGroupPermissions" )
                    .HasForeignKey( "ActivityHeaderId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Credentials.Entities.CredentialUserGroupPermissions",
            b =>
            {
                b.HasOne( "AlraLio.Domain.Credentials.Entities.Credential", "Credential" )
                    .WithMany( "UserGroupPermissions" )
                    .HasForeignKey( "CredentialId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Environments.Entities.EnvironmentUserGroupPermissions",
            b =>
            {
                b.HasOne( "AlraLio.Domain.Environments.Entities.EnvironmentSettings", "Environment" )
                    .WithMany( "UserGroupPermissions" )
                    .HasForeignKey( "EnvironmentId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Playback.Entities.PlaybackLogUserGroupPermissions",
            b =>
            {
                b.HasOne( "AlraLio.Domain.Playback.Entities.PlaybackLog", "PlaybackLog" )
                    .WithMany( "UserGroupPermissions" )
                    .HasForeignKey( "PlaybackLogId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Playback.Entities.SchedulePlaybackLogUserGroupPermissions",
            b =>
            {
                // This key uses Restrict. Deleting a schedule already cascades into the permission
                // table through ScheduleUserGroupPermissions, and a cascade through schedule
                // playback logs would open a second path that SQL Server rejects.
                b.HasOne( "AlraLio.Domain.Playback.Entities.SchedulePlaybackLog", "SchedulePlaybackLog" )
                    .WithMany( "UserGroupPermissions" )
                    .HasForeignKey( "SchedulePlaybackLogId" )
                    .OnDelete( DeleteBehavior.Restrict );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Reports.Entities.ReportLogUserGroupPermissions",
            b =>
            {
                b.HasOne( "AlraLio.Domain.Reports.Entities.ReportLog", "ReportLog" )
                    .WithMany( "UserGroupPermissions" )
                    .HasForeignKey( "ReportLogId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Schedules.Entities.ScheduleUserGroupPermissions",
            b =>
            {
                b.HasOne( "AlraLio.Domain.Schedules.Entities.Schedule", "Schedule" )
                    .WithMany( "UserGroupPermissions" )
                    .HasForeignKey( "ScheduleId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Servers.Entities.ServerUserGroupPermissions",
            b =>
            {
                b.HasOne( "AlraLio.Domain.Servers.Entities.Server", "Server" )
                    .WithMany( "UserGroupPermissions" )
                    .HasForeignKey( "ServerId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Templates.Entities.TemplateUserGroupPermissions",
            b =>
            {
                b.HasOne( "AlraLio.Domain.Templates.Entities.Template", "Template" )
                    .WithMany( "UserGroupPermissions" )
                    .HasForeignKey( "TemplateId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.TestCases.Entities.TestCaseUserGroupPermissions",
            b =>
            {
                b.HasOne( "AlraLio.Domain.TestCases.Entities.TestCase", "TestCase" )
                    .WithMany( "UserGroupPermissions" )
                    .HasForeignKey( "TestCaseId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Schedules.Entities.ScheduleUserGroupNotification",
            b =>
            {
                // Deleting a user group or a user removes the schedule notifications that target
                // it.
                b.HasOne( "AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup" )
                    .WithMany()
                    .HasForeignKey( "UserGroupId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Schedules.Entities.ScheduleUserNotification",
            b =>
            {
                b.HasOne( "AlraLio.Domain.Identity.Entities.User", "User" )
                    .WithMany()
                    .HasForeignKey( "UserId" )
                    .OnDelete( DeleteBehavior.Cascade );
            } );

        modelBuilder.Entity( "AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger",
            b =>
            {
                // The active period is stored in the trigger's own row in Schedules_Triggers,
                // keyed by the trigger Id. StartAt is required and EndAt is optional. No column
                // names are set, so EF Core names the columns after the navigation and the
                // property joined by an underscore.
                b.OwnsOne( "AlraLio.Domain.Schedules.ValueObjects.ScheduleActivePeriod", "ActivePeriod",
                    b1 =>
                    {
                        b1.Property<long>( "ScheduleActivePeriodTriggerId" );

                        b1.Property<DateTime?>( "EndAt" );

                        b1.Property<DateTime>( "StartAt" );

                        b1.HasKey( "ScheduleActivePeriodTriggerId" );

                        b1.ToTable( "Schedules_Triggers" );

                        b1.HasOne( "AlraLio.Domain.Schedules.Entities.ScheduleActivePeriodTrigger", null )
                            .WithOne( "ActivePeriod" )
                            .HasForeignKey( "AlraLio.Domain.Schedules.ValueObjects.ScheduleActivePeriod",
                                "ScheduleActivePeriodTriggerId" )
                            .OnDelete( DeleteBehavior.Cascade );
                    } );
            } );
    }
}
