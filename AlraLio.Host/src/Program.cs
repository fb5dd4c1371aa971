using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Hangfire;
using ITfoxtec.Identity.Saml2;
using MediatR;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Builder;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;
using Microsoft.IdentityModel.Tokens;
using AlraLio.AgentApi;
using AlraLio.AgentUpdate.Domain.Queries.Handlers;
using AlraLio.Core;
using AlraLio.Core.Events;
using AlraLio.Core.UoW;
using AlraLio.Domain.Activities.Events;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Activities.FixedActivities.Services;
using AlraLio.Domain.Agents.Services;
using AlraLio.Domain.Auth.Services.Internal;
using AlraLio.Domain.Dashboards.Services;
using AlraLio.Domain.Reports.Events;
using AlraLio.Domain.Schedules.Events;
using AlraLio.Engine.Exports;
using AlraLio.Engine.Imports;
using AlraLio.Host.Agents;
using AlraLio.Host.Auth;
using AlraLio.Host.Core;
using AlraLio.Host.Services.All;
using AlraLio.Providers.AspNetCore;
using AlraLio.Providers.AspNetCore.Identity.Services;
using AlraLio.Providers.Caching;
using AlraLio.Providers.EfCore;
using AlraLio.Providers.EfCore.SQLite;
using AlraLio.Providers.EfCore.SqlServer;
using AlraLio.Providers.Hangfire.LiteDB;
using AlraLio.Providers.IO;
using AlraLio.Providers.Smtp;

// Engines, event handlers and GraphQL modules are looked up among the loaded "AlraLio" assemblies.
foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "AlraLio*.dll"))
    Assembly.Load(AssemblyName.GetAssemblyName(file));

var builder = WebApplication.CreateBuilder(args);
var configuration = builder.Configuration;
var services = builder.Services;
// AlraLio.Domain also registers the Agent's side (credential testers, RM services over engines only the Agent
// adds) and AlraLio.AgentUpdate.Domain its Agent-side handlers: the Host never resolves them, so they are not checked at build.
builder.Host.UseDefaultServiceProvider(o => o.ValidateOnBuild = false);

// "Endpoint" (the Host's own address) is read at the root, as AlraLio.Domain reads it too.
services.Configure<EndpointConfiguration>(configuration);
services.Configure<JwtTokenConfiguration>(configuration.GetSection("JwtToken"));
services.Configure<SmtpOptions>(configuration.GetSection("Smtp"));
services.Configure<Saml2Configuration>(configuration.GetSection("Saml2"));
services.Configure<Saml2Configuration>(saml => saml.SignatureValidationCertificates.Add(
    X509CertificateLoader.LoadCertificateFromFile(configuration["Saml2:SignatureValidationCertificateFile"])));

// SQLite unless a SQL Server connection is given.
var sqlServer = configuration.GetConnectionString("SqlServer");
if (string.IsNullOrEmpty(sqlServer))
    services.AddProvidersEfCoreSQLite(configuration.GetConnectionString("Sqlite"));
else
    services.AddProvidersEfCoreSqlServer(sqlServer);

// AlraLio.Providers.EfCore.Configuration's AddProviderEfCore adds AlraLio.Core's AddAlraLioCore, and AlraLio.Host.Services's AddGraphQLProvider AlraLio.Providers.AspNetCore's AddAspNetCoreProvider.
services
    .AddHostCore()
    .AddHostServicesAll()
    .AddAuthServices()
    .AddProvidersHangfireLiteDB(configuration.GetConnectionString("Hangfire"))
    .AddSmtpProvider()
    .AddCachingProvider()
    .AddEngineImport()
    .AddEngineExport()
    .AddIOServices()
    .AddAgentApi()
    .AddMemoryCache()
    .AddTransient<ICurrentAgentResolver, AgentInstanceContextResolver>()
    .AddMediatR(c => c.AsScoped(), typeof(ShouldUpdateAgentQueryHandler).Assembly)
    .AddHttpContextServiceAccessor();
services.AddHangfireServer();
services.AddControllers().AddNewtonsoftJson();

// Bearer tokens are checked as AlraLio.Providers.AspNetCore's TokenValidator checks them.
services.AddAuthentication(JwtBearerDefaults.AuthenticationScheme).AddJwtBearer();
services.AddOptions<JwtBearerOptions>(JwtBearerDefaults.AuthenticationScheme)
    .Configure<IOptions<JwtTokenConfiguration>, IOptions<EndpointConfiguration>>((bearer, jwt, endpoint) =>
        bearer.TokenValidationParameters = new TokenValidationParameters
        {
            IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(jwt.Value.Secret)),
            ValidIssuer = endpoint.Value.Endpoint.ToLower(),
            ValidateAudience = false,
            ClockSkew = TimeSpan.Zero
        });

var app = builder.Build();

if (!string.IsNullOrEmpty(sqlServer))
    using (var scope = app.Services.CreateScope())
        scope.ServiceProvider.GetRequiredService<AlraLioDbContext>().Database.Migrate();

var bus = app.Services.GetRequiredService<IEventBus>();
bus.AutoSubscribeEventHandlers();
bus.AutoSubscribeAtivitiesEventHandlers();
bus.AutoSubscribeScheduleTriggersEventHandlers();
bus.AutoSubscribeReportRequestsEventHandlers();

using (var scope = app.Services.CreateScope())
{
    await scope.ServiceProvider.GetRequiredService<IPermissionsSynchronizer>().SyncCurrentDomainAsync();
    scope.ServiceProvider.GetRequiredService<IActivityResourceSynchronizer>().SyncCurrentDomain();
    scope.ServiceProvider.GetRequiredService<IFixedActivitiesSynchronizer>().SyncCurrentDomain();
    await scope.ServiceProvider.GetRequiredService<IUnitOfWork>().SaveChangesAsync();
    // The quality dashboard and the reports' executions are answered from this cache, built once here.
    scope.ServiceProvider.GetRequiredService<IQualityDashboardMemoryCache>().Load();
}
app.Services.GetRequiredService<IAgentInstanceSettingsManager>().Sync();

app.UseAuthentication();
app.UseAuthorization();
app.MapControllers();

app.Run();
