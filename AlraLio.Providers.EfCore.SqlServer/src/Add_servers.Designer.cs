#pragma warning disable 1591
using Microsoft.EntityFrameworkCore;

namespace AlraLio.Providers.EfCore.SqlServer.Migrations
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute]
    [global::Microsoft.EntityFrameworkCore.Infrastructure.DbContextAttribute(typeof(global::AlraLio.Providers.EfCore.SqlServer.Context.SqlServerAlraLioDbContext))]
    [global::Microsoft.EntityFrameworkCore.Migrations.MigrationAttribute("20200921134850_Add_servers")]
    public class Add_servers : global::Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        protected override void Up(global::Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<global::System.Int64>(
                name: "ServerId",
                table: "Identity_UserGroupPermissions",
                nullable: true);

            migrationBuilder.CreateTable(
                name: "Servers_Servers",
                columns: table => new
                {
                    Id = table.Column<long>(nullable: false),
                    Name = table.Column<string>(maxLength: 64, nullable: false),
                    Description = table.Column<string>(maxLength: 512, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Servers_Servers", x => x.Id);
                });

            migrationBuilder.CreateIndex(
                name: "IX_Identity_UserGroupPermissions_ServerId",
                table: "Identity_UserGroupPermissions",
                column: "ServerId");

            migrationBuilder.AddForeignKey(
                name: "FK_Identity_UserGroupPermissions_Servers_Servers_ServerId",
                table: "Identity_UserGroupPermissions",
                column: "ServerId",
                principalTable: "Servers_Servers",
                principalColumn: "Id",
                onDelete: global::Microsoft.EntityFrameworkCore.Migrations.ReferentialAction.Cascade);
        }

        protected override void Down(global::Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_Identity_UserGroupPermissions_Servers_Servers_ServerId",
                table: "Identity_UserGroupPermissions");

            migrationBuilder.DropTable(
                name: "Servers_Servers");

            migrationBuilder.DropIndex(
                name: "IX_Identity_UserGroupPermissions_ServerId",
                table: "Identity_UserGroupPermissions");

            migrationBuilder.DropColumn(
                name: "ServerId",
                table: "Identity_UserGroupPermissions");
        }

        protected override void BuildTargetModel(global::Microsoft.EntityFrameworkCore.ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.4-servicing-10062")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", global::Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.SequenceHiLo);

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
                {
                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.Int64>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    b.Property<global::System.String>("CustomParameters")
                        .HasColumnName("CustomParametersJson");

                    b.Property<global::System.DateTime?>("DeletedAt");

                    b.Property<global::System.String>("Description")
                        .IsRequired()
                        .HasColumnName("Description")
                        .HasMaxLength(2048);

                    b.Property<global::System.String>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(24);

                    b.Property<global::System.String>("Version")
                        .IsRequired()
                        .HasColumnName("Version")
                        .HasMaxLength(16)
                        .IsUnicode(false);

                    b.HasKey("Id");

                    b.HasIndex("DeletedAt");

                    b.HasIndex("ActivityHeaderId", "Version", "DeletedAt")
                        .IsUnique()
                        .HasFilter("[DeletedAt] IS NOT NULL");

                    b.ToTable("Activities_Activities");

                    b.HasDiscriminator<global::System.String>("Discriminator").HasValue("Activity");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityHeader", b =>
                {
                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.DateTime?>("DeletedAt");

                    b.Property<global::System.String>("DisplayName")
                        .IsRequired()
                        .HasColumnName("DisplayName")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.HasIndex("DeletedAt");

                    b.ToTable("Activities_Headers");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityHistory", b =>
                {
                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.Int64>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    b.Property<global::System.Int64?>("ActivityId")
                        .HasColumnName("ActivityId");

                    b.Property<global::System.Int64>("AuthorId")
                        .HasColumnName("AuthorId");

                    b.Property<global::System.String>("Detail")
                        .HasColumnName("Detail");

                    b.Property<global::System.DateTime>("Timestamp")
                        .HasColumnName("Timestamp");

                    b.Property<global::System.Byte>("Type")
                        .HasColumnName("Type");

                    b.HasKey("Id");

                    b.HasIndex("ActivityHeaderId");

                    b.HasIndex("ActivityId");

                    b.HasIndex("AuthorId");

                    b.ToTable("Activities_History");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityRating", b =>
                {
                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.Int64>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    b.Property<global::System.Int16>("RatingValue")
                        .HasColumnName("RatingValue");

                    b.HasKey("Id");

                    b.HasIndex("ActivityHeaderId");

                    b.ToTable("Activities_Ratings");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResource", b =>
                {
                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.Int64?>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    b.Property<global::System.String>("Description")
                        .HasColumnName("Description")
                        .HasMaxLength(2048)
                        .IsUnicode(true);

                    b.Property<global::System.String>("DisplayName")
                        .IsRequired()
                        .HasColumnName("DisplayName")
                        .HasMaxLength(128)
                        .IsUnicode(true);

                    b.Property<global::System.String>("Members")
                        .HasColumnName("MembersJson");

                    b.Property<global::System.String>("Name")
                        .IsRequired()
                        .HasColumnName("Name")
                        .HasMaxLength(128)
                        .IsUnicode(false);

                    b.HasKey("Id");

                    b.HasIndex("ActivityHeaderId");

                    b.HasIndex("Name", "ActivityHeaderId")
                        .IsUnique()
                        .HasFilter("[ActivityHeaderId] IS NOT NULL");

                    b.ToTable("Activities_Resources");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship", b =>
                {
                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.Int64>("ActivityId");

                    b.Property<global::System.Int64>("ActivityResourceId");

                    b.Property<global::System.String>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(24);

                    b.Property<global::System.String>("Meta")
                        .HasColumnName("MetaJson");

                    b.HasKey("Id");

                    b.HasIndex("ActivityId");

                    b.HasIndex("ActivityResourceId");

                    b.ToTable("Activities_CustomResources");

                    b.HasDiscriminator<global::System.String>("Discriminator").HasValue("ActivityResourceRelationship");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityTag", b =>
                {
                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.Int64>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    b.Property<global::System.Int64>("TagId")
                        .HasColumnName("TagId");

                    b.HasKey("Id");

                    b.HasIndex("TagId");

                    b.HasIndex("ActivityHeaderId", "TagId")
                        .IsUnique();

                    b.ToTable("Activities_Tags");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.CollectionItem", b =>
                {
                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.Int64>("ActivityId")
                        .HasColumnName("ActivityId");

                    b.Property<global::System.Int64>("CollectionId")
                        .HasColumnName("CollectionId");

                    b.Property<global::System.Int32>("Index")
                        .HasColumnName("Index");

                    b.HasKey("Id");

                    b.HasIndex("ActivityId");

                    b.HasIndex("CollectionId", "Index")
                        .IsUnique();

                    b.ToTable("Activities_Grouping_CollectionItems");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage", b =>
                {
                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.Int64>("ActivityId")
                        .HasColumnName("ActivityId");

                    b.Property<global::System.String>("Alias")
                        .HasMaxLength(64);

                    b.Property<global::System.String>("Authorization")
                        .HasColumnName("AuthorizationJson");

                    b.Property<global::System.String>("Cookies")
                        .HasColumnName("CookiesJson");

                    b.Property<global::System.String>("Description")
                        .HasColumnName("Description")
                        .HasMaxLength(1024);

                    b.Property<global::System.Int32?>("ExpectedResponseStatusCode")
                        .HasColumnName("ExpectedResponseStatusCode");

                    b.Property<global::System.String>("Headers")
                        .HasColumnName("HeadersJson");

                    b.Property<global::System.Int32>("Method")
                        .HasColumnName("Method");

                    b.Property<global::System.String>("Query")
                        .HasColumnName("QueryJson");

                    b.Property<global::System.Int32>("Timeout")
                        .HasColumnName("Timeout");

                    b.Property<global::System.String>("Url")
                        .IsRequired()
                        .HasColumnName("Url")
                        .HasMaxLength(1024);

                    b.HasKey("Id");

                    b.HasIndex("ActivityId");

                    b.ToTable("Activities_Http_HttpRequestMessages");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectEdge", b =>
                {
                    b.Property<global::System.Guid>("Uid")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Uid");

                    b.Property<global::System.Int32>("Condition")
                        .HasColumnName("Condition");

                    b.Property<global::System.Int32?>("Delay")
                        .HasColumnName("Delay");

                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.String>("InterruptionCode")
                        .HasColumnName("InteruptionCodeJson");

                    b.Property<global::System.Int64>("ProjectId");

                    b.Property<global::System.Guid>("SourceNodeUid")
                        .HasColumnName("SourceNodeUid");

                    b.Property<global::System.Guid>("TargetNodeUid")
                        .HasColumnName("TargetNodeUid");

                    b.HasKey("Uid");

                    b.HasAlternateKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("SourceNodeUid");

                    b.HasIndex("TargetNodeUid");

                    b.ToTable("Activities_GraphProjects_Edges");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", b =>
                {
                    b.Property<global::System.Guid>("Uid")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Uid");

                    b.Property<global::System.Int64>("ActivityId")
                        .HasColumnName("ActivityId");

                    b.Property<global::System.String>("ActivityParametersJson")
                        .HasColumnName("ActivityParametersJson");

                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.Boolean>("IgnoreResult")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("IgnoreResult")
                        .HasDefaultValue(false);

                    b.Property<global::System.Int64>("ProjectId")
                        .HasColumnName("ProjectId");

                    b.Property<global::System.String>("UiParametersJson")
                        .HasColumnName("UiParametersJson");

                    b.HasKey("Uid");

                    b.HasAlternateKey("Id");

                    b.HasIndex("ActivityId");

                    b.HasIndex("ProjectId");

                    b.ToTable("Activities_GraphProjects_Nodes");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectResource", b =>
                {
                    b.Property<global::System.Guid>("Uid")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Uid");

                    b.Property<global::System.Guid>("ConsumerNodeUid")
                        .HasColumnName("ConsumerNodeUid");

                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.Int64>("ProjectId");

                    b.Property<global::System.Guid>("ProviderNodeUid")
                        .HasColumnName("ProviderNodeUid");

                    b.HasKey("Uid");

                    b.HasAlternateKey("Id");

                    b.HasIndex("ConsumerNodeUid");

                    b.HasIndex("ProjectId");

                    b.HasIndex("ProviderNodeUid");

                    b.ToTable("Activities_GraphProjects_Resources");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction", b =>
                {
                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.String>("Code")
                        .HasColumnName("CodeJson");

                    b.Property<global::System.String>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(24);

                    b.Property<global::System.Int32>("SortKey")
                        .HasColumnName("SortKey");

                    b.Property<global::System.Int64>("WinFormsScriptActivityId");

                    b.HasKey("Id");

                    b.HasIndex("WinFormsScriptActivityId", "SortKey")
                        .IsUnique();

                    b.ToTable("Activities_WinForms_Actions");

                    b.HasDiscriminator<global::System.String>("Discriminator").HasValue("WinFormsAction");
                });

            modelBuilder.Entity("AlraLio.Domain.Agents.Entities.AgentInstance", b =>
                {
                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.String>("AgentToHostToken")
                        .IsRequired()
                        .HasColumnName("AgentToHostToken")
                        .HasMaxLength(2048);

                    b.Property<global::System.String>("Endpoints")
                        .HasColumnName("EndpointsJson")
                        .HasMaxLength(2048);

                    b.Property<global::System.String>("HostToAgentToken")
                        .IsRequired()
                        .HasColumnName("HostToAgentToken")
                        .HasMaxLength(2048);

                    b.Property<global::System.String>("IpAddress")
                        .IsRequired()
                        .HasMaxLength(64);

                    b.Property<global::System.DateTime>("PublishDate")
                        .HasColumnName("PublishDate");

                    b.Property<global::System.String>("ServerName")
                        .IsRequired()
                        .HasColumnName("ServerName")
                        .HasMaxLength(64);

                    b.Property<global::System.String>("Version")
                        .IsRequired()
                        .HasMaxLength(16);

                    b.HasKey("Id");

                    b.ToTable("Agents_Instances");
                });

            modelBuilder.Entity("AlraLio.Domain.Auth.Entities.Permission", b =>
                {
                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.String>("Label")
                        .HasColumnName("Label")
                        .HasMaxLength(128);

                    b.Property<global::System.String>("Name")
                        .IsRequired()
                        .HasColumnName("Name")
                        .HasMaxLength(64)
                        .IsUnicode(false);

                    b.HasKey("Id");

                    b.ToTable("Authorization_Permissions");
                });

            modelBuilder.Entity("AlraLio.Domain.Auth.Entities.Role", b =>
                {
                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.String>("DisplayName")
                        .IsRequired()
                        .HasColumnName("DisplayName")
                        .HasMaxLength(128);

                    b.Property<global::System.String>("Permissions")
                        .HasColumnName("PermissionsJson");

                    b.HasKey("Id");

                    b.ToTable("Authorization_Roles");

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
                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.Int64>("RoleId")
                        .HasColumnName("RoleId");

                    b.Property<global::System.Int64>("UserId")
                        .HasColumnName("UserId");

                    b.HasKey("Id");

                    b.HasIndex("RoleId");

                    b.HasIndex("UserId");

                    b.ToTable("Authorization_UserRoles");

                    b.HasData(
                        new
                        {
                            Id = 1002L,
                            RoleId = 1L,
                            UserId = 1L
                        });
                });

            modelBuilder.Entity("AlraLio.Domain.Environments.Entities.EnvironmentSettings", b =>
                {
                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.String>("Custom")
                        .HasColumnName("CustomJson");

                    b.Property<global::System.String>("DisplayName")
                        .IsRequired()
                        .HasColumnName("DisplayName")
                        .HasMaxLength(64);

                    b.Property<global::System.String>("ServerName")
                        .IsRequired()
                        .HasColumnName("MachineName")
                        .HasMaxLength(64);

                    b.Property<global::System.String>("WorkDirectory")
                        .IsRequired()
                        .HasColumnName("WorkDirectory")
                        .HasMaxLength(512);

                    b.HasKey("Id");

                    b.ToTable("Environments_Environments");
                });

            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions", b =>
                {
                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.Boolean>("CanDelete")
                        .HasColumnName("CanDelete");

                    b.Property<global::System.Boolean>("CanManagePermissions")
                        .HasColumnName("CanManagePermissions");

                    b.Property<global::System.Boolean>("CanModify")
                        .HasColumnName("CanModify");

                    b.Property<global::System.String>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(24);

                    b.Property<global::System.Int64>("UserGroupId")
                        .HasColumnName("UserGroupId");

                    b.HasKey("Id");

                    b.HasIndex("UserGroupId");

                    b.ToTable("Identity_UserGroupPermissions");

                    b.HasDiscriminator<global::System.String>("Discriminator").HasValue("EntityUserGroupPermissions");
                });

            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.User", b =>
                {
                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.String>("DisplayName")
                        .IsRequired()
                        .HasColumnName("DisplayName")
                        .HasMaxLength(64);

                    b.Property<global::System.String>("Email")
                        .IsRequired()
                        .HasColumnName("Email")
                        .HasMaxLength(128);

                    b.HasKey("Id");

                    b.HasAlternateKey("Email");

                    b.ToTable("Identity_Users");

                    b.HasData(
                        new
                        {
                            Id = 1L,
                            DisplayName = "Root (Administrador geral)",
                            Email = "admin@alralio.example"
                        });
                });

            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.UserGroup", b =>
                {
                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.DateTime?>("DeletedAt");

                    b.Property<global::System.String>("Description")
                        .IsRequired()
                        .HasColumnName("Description")
                        .HasMaxLength(256);

                    b.Property<global::System.String>("DisplayName")
                        .IsRequired()
                        .HasColumnName("DisplayName")
                        .HasMaxLength(64);

                    b.Property<global::System.Byte[]>("Hid")
                        .IsRequired()
                        .HasColumnName("Hid")
                        .HasMaxLength(128);

                    b.Property<global::System.String>("MailsAddresses")
                        .HasColumnName("MailAddressesJson")
                        .HasMaxLength(2048)
                        .IsUnicode(false);

                    b.Property<global::System.Int64?>("ParentId")
                        .HasColumnName("ParentId");

                    b.Property<global::System.Int64?>("RootBranchId");

                    b.Property<global::System.Int64>("RootId")
                        .HasColumnName("RootId");

                    b.HasKey("Id");

                    b.HasIndex("DeletedAt");

                    b.HasIndex("ParentId");

                    b.HasIndex("RootBranchId");

                    b.HasIndex("RootId");

                    b.ToTable("Identity_Groups");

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

            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.UserGroupMember", b =>
                {
                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.Int32>("Roles")
                        .HasColumnName("Roles");

                    b.Property<global::System.Int64>("UserGroupId")
                        .HasColumnName("UserGroupId");

                    b.Property<global::System.Int64>("UserId")
                        .HasColumnName("UserId");

                    b.HasKey("Id");

                    b.HasIndex("UserId");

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

            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ExecutionRequest", b =>
                {
                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.String>("ActivitySerial")
                        .IsRequired()
                        .HasColumnName("ActivitySerial")
                        .IsUnicode(false);

                    b.Property<global::System.String>("BackgroundJobId");

                    b.Property<global::System.String>("Environment")
                        .HasColumnName("EnvironmentJson");

                    b.Property<global::System.String>("Parameters")
                        .HasColumnName("ParametersJson");

                    b.Property<global::System.String>("ServerName")
                        .IsRequired()
                        .HasColumnName("ServerName")
                        .HasMaxLength(128)
                        .IsUnicode(false);

                    b.Property<global::System.Int32>("Status")
                        .HasColumnName("Status");

                    b.Property<global::System.Int64?>("UserId")
                        .HasColumnName("UserId");

                    b.HasKey("Id");

                    b.HasIndex("UserId");

                    b.ToTable("Playback_ExecutionRequests");
                });

            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLog", b =>
                {
                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.Int64>("ActivityId")
                        .HasColumnName("ActivityId");

                    b.Property<global::System.String>("Environment")
                        .HasColumnName("EnvironmentJson");

                    b.Property<global::System.Int64?>("ExecutionRequestId")
                        .HasColumnName("ExecutionRequestId");

                    b.Property<global::System.Byte[]>("Hid")
                        .IsRequired()
                        .HasColumnName("Hid")
                        .HasMaxLength(128);

                    b.Property<global::System.String>("Parameters")
                        .HasColumnName("ParametersJson");

                    b.Property<global::System.Int64?>("ParentId")
                        .HasColumnName("ParentId");

                    b.Property<global::System.Int64>("RootId")
                        .HasColumnName("RootId");

                    b.HasKey("Id");

                    b.HasIndex("ActivityId");

                    b.HasIndex("ExecutionRequestId");

                    b.HasIndex("ParentId");

                    b.HasIndex("RootId");

                    b.ToTable("Playback_Logs");
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.Schedule", b =>
                {
                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.Int32>("ExecutionMode")
                        .HasColumnName("ExecutionMode");

                    b.Property<global::System.Boolean>("IsEnabled")
                        .HasColumnName("IsEnabled");

                    b.Property<global::System.Int32>("NotificationCondition")
                        .HasColumnName("NotificationCondition");

                    b.HasKey("Id");

                    b.ToTable("Schedules_Schedules");
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleActivity", b =>
                {
                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.Int64>("ActivityId")
                        .HasColumnName("ActivityId");

                    b.Property<global::System.Int64>("ScheduleId")
                        .HasColumnName("ScheduleId");

                    b.Property<global::System.Int32>("SortKey")
                        .HasColumnName("SortKey");

                    b.HasKey("Id");

                    b.HasAlternateKey("ScheduleId", "ActivityId", "SortKey");

                    b.HasIndex("ActivityId");

                    b.ToTable("Schedules_Activities");
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleEnvironment", b =>
                {
                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.Int64>("EnvironmentId")
                        .HasColumnName("EnvironmentId");

                    b.Property<global::System.Int64>("ScheduleId")
                        .HasColumnName("ScheduleId");

                    b.HasKey("Id");

                    b.HasAlternateKey("ScheduleId", "EnvironmentId");

                    b.HasIndex("EnvironmentId");

                    b.ToTable("Schedules_Environments");
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleNotification", b =>
                {
                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.String>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(24);

                    b.Property<global::System.Int64>("ScheduleId")
                        .HasColumnName("ScheduleId");

                    b.HasKey("Id");

                    b.HasIndex("ScheduleId");

                    b.ToTable("Schedules_Notifications");

                    b.HasDiscriminator<global::System.String>("Discriminator").HasValue("ScheduleNotification");
                });

            modelBuilder.Entity("AlraLio.Domain.Servers.Entities.Server", b =>
                {
                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.String>("Description")
                        .HasColumnName("Description")
                        .HasMaxLength(512);

                    b.Property<global::System.String>("Name")
                        .IsRequired()
                        .HasColumnName("Name")
                        .HasMaxLength(64);

                    b.HasKey("Id");

                    b.ToTable("Servers_Servers");
                });

            modelBuilder.Entity("AlraLio.Domain.Tags.Entities.Tag", b =>
                {
                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.String>("Name")
                        .IsRequired()
                        .HasColumnName("Name")
                        .HasMaxLength(64);

                    b.HasKey("Id");

                    b.ToTable("Tags_Tags");
                });

            modelBuilder.Entity("AlraLio.Domain.Templates.Entities.Template", b =>
                {
                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.String>("Data")
                        .HasColumnName("DataJson");

                    b.Property<global::System.String>("DisplayName")
                        .IsRequired()
                        .HasColumnName("DisplayName")
                        .HasMaxLength(64);

                    b.Property<global::System.String>("TypeHash")
                        .IsRequired()
                        .HasColumnName("TypeHash")
                        .HasMaxLength(32);

                    b.HasKey("Id");

                    b.ToTable("Templates_Templates");
                });

            modelBuilder.Entity("AlraLio.Domain.Templates.Entities.TemplateTag", b =>
                {
                    b.Property<global::System.Int64>("Id");

                    b.Property<global::System.Int64>("TagId")
                        .HasColumnName("TagId");

                    b.Property<global::System.Int64>("TemplateId")
                        .HasColumnName("TemplateId");

                    b.HasKey("Id");

                    b.HasIndex("TagId");

                    b.HasIndex("TemplateId");

                    b.ToTable("Templates_Tags");
                });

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

            modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.FilterActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.HasDiscriminator().HasValue("Grouping.Filter");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestsActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<global::System.Int32>("OnRequestFail")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Http_HttpRequestsActivity_OnRequestFail")
                        .HasDefaultValue(1);

                    b.HasDiscriminator().HasValue("Http.Requests");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.IO.Entities.DirectoryCompareActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<global::System.String>("FileSearchPattern")
                        .HasColumnName("IO_DirectoryCompare_FileSearchPattern")
                        .HasMaxLength(32);

                    b.Property<global::System.String>("LeftDirectoryPath")
                        .IsRequired()
                        .HasColumnName("IO_Path1")
                        .HasMaxLength(260);

                    b.Property<global::System.String>("RightDirectoryPath")
                        .IsRequired()
                        .HasColumnName("IO_Path2")
                        .HasMaxLength(260);

                    b.Property<global::System.Boolean>("WithSubDirectories")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("IO_DirectoryCompare_WithSubDirectories")
                        .HasDefaultValue(false);

                    b.HasDiscriminator().HasValue("IO.DirectoryCompare");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.IO.Entities.FileCompareActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<global::System.String>("LeftFilePath")
                        .IsRequired()
                        .HasColumnName("IO_Path1")
                        .HasMaxLength(260);

                    b.Property<global::System.String>("RightFilePath")
                        .IsRequired()
                        .HasColumnName("IO_Path2")
                        .HasMaxLength(260);

                    b.HasDiscriminator().HasValue("IO.FileCompare");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<global::System.Boolean>("FinalizeResourcesOnFinish")
                        .HasColumnName("Project_Graph_FinalizeResourcesOnFinish");

                    b.Property<global::System.Guid>("RootNodeUid")
                        .HasColumnName("Project_Graph_RootNodeUid");

                    b.HasDiscriminator().HasValue("Project.Graph");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<global::System.String>("ConnectionString")
                        .HasColumnName("Rdb_ConnectionString")
                        .HasMaxLength(2048)
                        .IsUnicode(false);

                    b.Property<global::System.Int32>("Provider")
                        .HasColumnName("Rdb_DbType");

                    b.HasDiscriminator().HasValue("RdbActivity");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbCompareActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<global::System.String>("FieldsToIgnore")
                        .HasColumnName("Rdb_Compare_FieldsToIgnoreJson");

                    b.Property<global::System.Boolean>("FillLeftUsingContext");

                    b.Property<global::System.String>("Left")
                        .HasColumnName("Rdb_Compare_LeftJson");

                    b.Property<global::System.String>("Right")
                        .HasColumnName("Rdb_Compare_RightJson");

                    b.HasDiscriminator().HasValue("Rdb.Compare");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Soap.Entities.SoapRequestsActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<global::System.Int32>("OnRequestFail")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Soap_SoapRequestsActivity_OnRequestFail")
                        .HasDefaultValue(1);

                    b.Property<global::System.String>("Requests")
                        .HasColumnName("Soap_Requests_RequestsJson");

                    b.HasDiscriminator().HasValue("Soap.Requests");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsScriptActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.Activity");

                    b.Property<global::System.String>("CpuUsageModifier")
                        .HasColumnName("WinForms_CpuUsageModifierJson");

                    b.Property<global::System.String>("MemoryUsageModifier")
                        .HasColumnName("WinForms_MemoryUsageMidifierJson");

                    b.Property<global::System.String>("TimeBetweenActionsTimeoutTimer")
                        .HasColumnName("WinForms_ActionsTimeoutTimerJson");

                    b.Property<global::System.String>("TimeBetweenWindowsTimeoutTimer")
                        .HasColumnName("WinForms_WindowsTimeoutTimerJson");

                    b.HasDiscriminator().HasValue("Winforms.Script");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceDependency", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship");

                    b.Property<global::System.Boolean>("Required")
                        .HasColumnName("Required");

                    b.HasDiscriminator().HasValue("Dependency");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityResourceProvider", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Entities.ActivityResourceRelationship");

                    b.Property<global::System.String>("Alias")
                        .HasColumnName("Alias")
                        .HasMaxLength(64);

                    b.HasDiscriminator().HasValue("Provider");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction");

                    b.Property<global::System.String>("Control")
                        .HasColumnName("Control_ControlJson");

                    b.HasDiscriminator().HasValue("WinFormsControlAction");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsFormAction", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction");

                    b.Property<global::System.Byte>("Behavior")
                        .HasColumnName("Behavior");

                    b.Property<global::System.String>("TargetName")
                        .IsRequired()
                        .HasColumnName("Form_TargetName")
                        .HasMaxLength(256);

                    b.HasDiscriminator().HasValue("Form");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsMessageBoxAction", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction");

                    b.Property<global::System.Byte>("Behavior")
                        .HasColumnName("Behavior");

                    b.Property<global::System.String>("MessageBox")
                        .HasColumnName("MessageBox_MessageBoxJson");

                    b.HasDiscriminator().HasValue("MessageBox");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsTimeoutAction", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction");

                    b.Property<global::System.Int32>("Timeout")
                        .HasColumnName("Timeout");

                    b.HasDiscriminator().HasValue("Timeout");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityUserGroupPermissions", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b.Property<global::System.Int64>("ActivityHeaderId")
                        .HasColumnName("ActivityHeaderId");

                    b.Property<global::System.Boolean>("CanClone")
                        .HasColumnName("CanClone");

                    b.HasIndex("ActivityHeaderId");

                    b.HasDiscriminator().HasValue("Activity");
                });

            modelBuilder.Entity("AlraLio.Domain.Environments.Entities.EnvironmentUserGroupPermissions", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b.Property<global::System.Int64>("EnvironmentId")
                        .HasColumnName("EnvironmentId");

                    b.HasIndex("EnvironmentId");

                    b.HasDiscriminator().HasValue("Environment");
                });

            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLogUserGroupPermissions", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b.Property<global::System.Int64>("PlaybackLogId")
                        .HasColumnName("PlaybackLogId");

                    b.HasIndex("PlaybackLogId");

                    b.HasDiscriminator().HasValue("PlaybackLog");
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserGroupPermissions", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b.Property<global::System.Int64>("ScheduleId")
                        .HasColumnName("ScheduleId");

                    b.HasIndex("ScheduleId");

                    b.HasDiscriminator().HasValue("Schedule");
                });

            modelBuilder.Entity("AlraLio.Domain.Servers.Entities.ServerUserGroupPermissions", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b.Property<global::System.Int64>("ServerId")
                        .HasColumnName("ServerId");

                    b.HasIndex("ServerId");

                    b.HasDiscriminator().HasValue("ServerUserGroupPermissions");
                });

            modelBuilder.Entity("AlraLio.Domain.Templates.Entities.TemplateUserGroupPermissions", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions");

                    b.Property<global::System.Int64>("TemplateId")
                        .HasColumnName("TemplateId");

                    b.HasIndex("TemplateId");

                    b.ToTable("Identity_UserGroupPermissions");

                    b.HasDiscriminator().HasValue("Template");
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleMailAddressNotification", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleNotification");

                    b.Property<global::System.String>("MailAddress")
                        .HasColumnName("MailAddress");

                    b.HasDiscriminator().HasValue("MailAddress");
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserGroupNotification", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleNotification");

                    b.Property<global::System.Int64>("UserGroupId")
                        .HasColumnName("UserGroupId");

                    b.HasIndex("UserGroupId");

                    b.HasDiscriminator().HasValue("UserGroup");
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserNotification", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Schedules.Entities.ScheduleNotification");

                    b.Property<global::System.Int64>("UserId")
                        .HasColumnName("UserId");

                    b.HasIndex("UserId");

                    b.HasDiscriminator().HasValue("User");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.CSharpCode.Entities.CSharpCodeActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Code.Entities.CodeActivity");

                    b.Property<global::System.String>("Script")
                        .HasColumnName("CSharpCode_ScriptJson");

                    b.HasDiscriminator().HasValue("Code.C#");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbRestoreActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity");

                    b.Property<global::System.String>("BackupFilePath")
                        .IsRequired()
                        .HasColumnName("Rdb_Restore_BackupFilePath")
                        .HasMaxLength(260)
                        .IsUnicode(false);

                    b.Property<global::System.String>("DatabaseName")
                        .HasColumnName("Rdb_Restore_DatabaseName")
                        .HasMaxLength(64)
                        .IsUnicode(false);

                    b.HasDiscriminator().HasValue("Rdb.Restore");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Rdb.Entities.RdbScriptActivity", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.Rdb.Entities.RdbActivity");

                    b.Property<global::System.Int32>("OnZeroOrLessAffectedRowsBehavior")
                        .HasColumnName("Rdb_Script_OnZeroOrLessAffectedRowsBehavior");

                    b.Property<global::System.String>("Script")
                        .IsRequired()
                        .HasColumnName("Rdb_Script_Script");

                    b.Property<global::System.Boolean>("UseContextConnection")
                        .HasColumnName("Rdb_Script_UseContextConnection");

                    b.HasDiscriminator().HasValue("Rdb.Script");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsLeftClicksAction", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction");

                    b.Property<global::System.Byte>("Behavior")
                        .HasColumnName("Behavior");

                    b.HasDiscriminator().HasValue("LeftClicks");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsSetTextAction", b =>
                {
                    b.HasBaseType("AlraLio.Domain.Activities.WinForms.Entities.WinFormsControlAction");

                    b.Property<global::System.String>("Text")
                        .HasColumnName("SetText_Text")
                        .HasMaxLength(2048);

                    b.HasDiscriminator().HasValue("SetText");
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.Activity", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Versions")
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityHistory", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany()
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                        .WithMany()
                        .HasForeignKey("ActivityId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Identity.Entities.User", "Author")
                        .WithMany()
                        .HasForeignKey("AuthorId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityRating", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Ratings")
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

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
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityResource", "ActivityResource")
                        .WithMany()
                        .HasForeignKey("ActivityResourceId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityTag", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("Tags")
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Tags.Entities.Tag", "Tag")
                        .WithMany()
                        .HasForeignKey("TagId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.CollectionItem", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                        .WithMany()
                        .HasForeignKey("ActivityId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Activities.Grouping.Entities.CollectionActivity", "Collection")
                        .WithMany("Items")
                        .HasForeignKey("CollectionId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Http.Entities.HttpRequestsActivity", "Activity")
                        .WithMany("Requests")
                        .HasForeignKey("ActivityId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    b.OwnsOne("AlraLio.Domain.Activities.Http.ValueObjects.HttpRequestBody", "Body", b1 =>
                        {
                            b1.Property<global::System.Int64>("HttpRequestMessageId");

                            b1.Property<global::System.String>("Content")
                                .HasColumnName("Body_Content");

                            b1.Property<global::System.String>("MediaType")
                                .HasColumnName("Body_MediaType")
                                .HasMaxLength(64);

                            b1.HasKey("HttpRequestMessageId");

                            b1.ToTable("Activities_Http_HttpRequestMessages");

                            b1.HasOne("AlraLio.Domain.Activities.Http.Entities.HttpRequestMessage")
                                .WithOne("Body")
                                .HasForeignKey("AlraLio.Domain.Activities.Http.ValueObjects.HttpRequestBody", "HttpRequestMessageId")
                                .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                        });
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectEdge", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "Project")
                        .WithMany("Edges")
                        .HasForeignKey("ProjectId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "SourceNode")
                        .WithMany("TargetEdges")
                        .HasForeignKey("SourceNodeUid")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "TargetNode")
                        .WithMany("SourceEdges")
                        .HasForeignKey("TargetNodeUid")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                        .WithMany()
                        .HasForeignKey("ActivityId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "Project")
                        .WithMany("Nodes")
                        .HasForeignKey("ProjectId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Project.Entities.GraphProjectResource", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "ConsumerNode")
                        .WithMany("ConsumeResources")
                        .HasForeignKey("ConsumerNodeUid")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectActivity", "Project")
                        .WithMany("Resources")
                        .HasForeignKey("ProjectId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Activities.Project.Entities.GraphProjectNode", "ProviderNode")
                        .WithMany("ProvideResources")
                        .HasForeignKey("ProviderNodeUid")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.WinForms.Entities.WinFormsAction", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.WinForms.Entities.WinFormsScriptActivity", "WinFormsScriptActivity")
                        .WithMany("Actions")
                        .HasForeignKey("WinFormsScriptActivityId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Auth.Entities.UserRole", b =>
                {
                    b.HasOne("AlraLio.Domain.Auth.Entities.Role", "Role")
                        .WithMany()
                        .HasForeignKey("RoleId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                        .WithMany("Roles")
                        .HasForeignKey("UserId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.EntityUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup")
                        .WithMany()
                        .HasForeignKey("UserGroupId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.UserGroup", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "Parent")
                        .WithMany("Children")
                        .HasForeignKey("ParentId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "RootBranch")
                        .WithMany()
                        .HasForeignKey("RootBranchId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "Root")
                        .WithMany()
                        .HasForeignKey("RootId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);
                });

            modelBuilder.Entity("AlraLio.Domain.Identity.Entities.UserGroupMember", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup")
                        .WithMany("Members")
                        .HasForeignKey("UserGroupId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                        .WithMany("UserGroupMembership")
                        .HasForeignKey("UserId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.ExecutionRequest", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId");
                });

            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLog", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                        .WithMany()
                        .HasForeignKey("ActivityId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Playback.Entities.ExecutionRequest", "ExecutionRequest")
                        .WithMany()
                        .HasForeignKey("ExecutionRequestId");

                    b.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog", "Parent")
                        .WithMany("Children")
                        .HasForeignKey("ParentId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);

                    b.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog", "Root")
                        .WithMany()
                        .HasForeignKey("RootId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Restrict);

                    b.OwnsOne("AlraLio.Domain.Playback.ValueObjects.PlaybackLogStatus", "Status", b1 =>
                        {
                            b1.Property<global::System.Int64>("PlaybackLogId");

                            b1.Property<global::System.String>("Alerts")
                                .HasColumnName("Status_AlertsJson");

                            b1.Property<global::System.Int32>("CurrentStatus")
                                .HasColumnName("Status_CurrentStatus");

                            b1.Property<global::System.Int32>("CurrentStep")
                                .HasColumnName("Status_CurrentStep");

                            b1.Property<global::System.String>("Stages")
                                .HasColumnName("Status_StagesJson");

                            b1.Property<global::System.Int32>("TotalSteps")
                                .HasColumnName("Status_TotalSteps");

                            b1.HasKey("PlaybackLogId");

                            b1.ToTable("Playback_Logs");

                            b1.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog")
                                .WithOne("Status")
                                .HasForeignKey("AlraLio.Domain.Playback.ValueObjects.PlaybackLogStatus", "PlaybackLogId")
                                .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                        });

                    b.OwnsOne("AlraLio.Domain.Playback.ValueObjects.PlaybackLogTests", "Tests", b1 =>
                        {
                            b1.Property<global::System.Int64>("PlaybackLogId");

                            b1.Property<global::System.String>("Items")
                                .HasColumnName("Tests_ItemsJson");

                            b1.HasKey("PlaybackLogId");

                            b1.ToTable("Playback_Logs");

                            b1.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog")
                                .WithOne("Tests")
                                .HasForeignKey("AlraLio.Domain.Playback.ValueObjects.PlaybackLogTests", "PlaybackLogId")
                                .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                        });
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.Schedule", b =>
                {
                    b.OwnsOne("AlraLio.Domain.Schedules.ValueObjects.ScheduleActivePeriod", "ActivePeriod", b1 =>
                        {
                            b1.Property<global::System.Int64>("ScheduleId");

                            b1.Property<global::System.DateTime?>("EndDate")
                                .HasColumnName("ActivePeriod_EndDate");

                            b1.Property<global::System.TimeSpan?>("EndTime")
                                .HasColumnName("ActivePeriod_EndTime");

                            b1.Property<global::System.DateTime?>("StartDate")
                                .HasColumnName("ActivePeriod_StartDate");

                            b1.Property<global::System.TimeSpan>("StartTime")
                                .HasColumnName("ActivePeriod_StartTime");

                            b1.HasKey("ScheduleId");

                            b1.ToTable("Schedules_Schedules");

                            b1.HasOne("AlraLio.Domain.Schedules.Entities.Schedule")
                                .WithOne("ActivePeriod")
                                .HasForeignKey("AlraLio.Domain.Schedules.ValueObjects.ScheduleActivePeriod", "ScheduleId")
                                .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                        });

                    b.OwnsOne("AlraLio.Domain.Schedules.ValueObjects.ScheduleFrequence", "Frequence", b1 =>
                        {
                            b1.Property<global::System.Int64>("ScheduleId");

                            b1.Property<global::System.Int32>("Interval")
                                .HasColumnName("Frequence_Interval");

                            b1.Property<global::System.Int32>("RecurrenceFactor")
                                .HasColumnName("Frequence_RecurrenceFactor");

                            b1.Property<global::System.Int32>("SubdayInterval")
                                .HasColumnName("Frequence_SubdayInterval");

                            b1.Property<global::System.Int32>("SubdayType")
                                .HasColumnName("Frequence_SubdayType");

                            b1.Property<global::System.Int32>("Type")
                                .HasColumnName("Frequence_Type");

                            b1.HasKey("ScheduleId");

                            b1.ToTable("Schedules_Schedules");

                            b1.HasOne("AlraLio.Domain.Schedules.Entities.Schedule")
                                .WithOne("Frequence")
                                .HasForeignKey("AlraLio.Domain.Schedules.ValueObjects.ScheduleFrequence", "ScheduleId")
                                .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                        });
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleActivity", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.Activity", "Activity")
                        .WithMany()
                        .HasForeignKey("ActivityId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany("Activities")
                        .HasForeignKey("ScheduleId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleEnvironment", b =>
                {
                    b.HasOne("AlraLio.Domain.Environments.Entities.EnvironmentSettings", "Environment")
                        .WithMany()
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany("Environments")
                        .HasForeignKey("ScheduleId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleNotification", b =>
                {
                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany("NotificationTargets")
                        .HasForeignKey("ScheduleId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Templates.Entities.TemplateTag", b =>
                {
                    b.HasOne("AlraLio.Domain.Tags.Entities.Tag", "Tag")
                        .WithMany()
                        .HasForeignKey("TagId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    b.HasOne("AlraLio.Domain.Templates.Entities.Template", "Template")
                        .WithMany("Tags")
                        .HasForeignKey("TemplateId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Grouping.Entities.FilterActivity", b =>
                {
                    b.OwnsOne("AlraLio.Domain.Activities.Grouping.ValueObjects.FilterParameters", "Parameters", b1 =>
                        {
                            b1.Property<global::System.Int64>("FilterActivityId");

                            b1.Property<global::System.String>("DisplayNameIn")
                                .HasColumnName("Grouping_Filter_DisplayNameInJson");

                            b1.Property<global::System.String>("IdIn")
                                .HasColumnName("Grouping_Filter_IdInJson");

                            b1.Property<global::System.String>("IdNotIn")
                                .HasColumnName("Grouping_Filter_IdNotInJson");

                            b1.Property<global::System.String>("TagIdIn")
                                .HasColumnName("Grouping_Filter_TagIdInJson");

                            b1.Property<global::System.String>("TypeIn")
                                .HasColumnName("Grouping_Filter_TypeInJson");

                            b1.HasKey("FilterActivityId");

                            b1.ToTable("Activities_Activities");

                            b1.HasOne("AlraLio.Domain.Activities.Grouping.Entities.FilterActivity")
                                .WithOne("Parameters")
                                .HasForeignKey("AlraLio.Domain.Activities.Grouping.ValueObjects.FilterParameters", "FilterActivityId")
                                .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                        });
                });

            modelBuilder.Entity("AlraLio.Domain.Activities.Entities.ActivityUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Activities.Entities.ActivityHeader", "ActivityHeader")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("ActivityHeaderId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Environments.Entities.EnvironmentUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Environments.Entities.EnvironmentSettings", "Environment")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("EnvironmentId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Playback.Entities.PlaybackLogUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Playback.Entities.PlaybackLog", "PlaybackLog")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("PlaybackLogId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Schedules.Entities.Schedule", "Schedule")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("ScheduleId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Servers.Entities.ServerUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Servers.Entities.Server", "Server")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("ServerId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Templates.Entities.TemplateUserGroupPermissions", b =>
                {
                    b.HasOne("AlraLio.Domain.Templates.Entities.Template", "Template")
                        .WithMany("UserGroupPermissions")
                        .HasForeignKey("TemplateId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserGroupNotification", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.UserGroup", "UserGroup")
                        .WithMany()
                        .HasForeignKey("UserGroupId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("AlraLio.Domain.Schedules.Entities.ScheduleUserNotification", b =>
                {
                    b.HasOne("AlraLio.Domain.Identity.Entities.User", "User")
                        .WithMany()
                        .HasForeignKey("UserId")
                        .OnDelete(global::Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });
#pragma warning restore 612, 618
        }
    }
}
