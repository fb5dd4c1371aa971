using System;
using System.IO;
using System.Net;
using System.Reflection;
using Hangfire;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using AlraLio.Abstractions.Extensions;
using AlraLio.Agent.Core;
using AlraLio.Agent.Core.Agents;
using AlraLio.Agent.Core.Playback.Jobs;
using AlraLio.Agent.Instance.Authorization;
using AlraLio.Agent.Services;
using AlraLio.AgentUpdate.CrossCutting.IoC;
using AlraLio.AgentUpdate.Domain.Jobs;
using AlraLio.Core;
using AlraLio.Core.Events;
using AlraLio.Engine.Mails;
using AlraLio.Engine.WinFormsRecorder;
using AlraLio.HostApi.Client;
using AlraLio.Providers.EfCore.SQLite;
using AlraLio.Providers.Hangfire.LiteDB;

// Engines, event handlers and GraphQL modules are looked up among the loaded "AlraLio" assemblies.
foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "AlraLio*.dll"))
    Assembly.Load(AssemblyName.GetAssemblyName(file));

var builder = WebApplication.CreateBuilder(args);
var configuration = builder.Configuration;
var services = builder.Services;
// The Domain also registers the Host's exports, imports and report mail, which the Agent never resolves.
builder.Host.UseDefaultServiceProvider(o => o.ValidateOnBuild = false);

// "HostAddress" is the key the Host writes into the Agent's appsettings.json and the updater reads.
services.Configure<AlraLioHostApiOptions>(o => o.Endpoint = configuration["HostAddress"]);
services.Configure<AgentInstanceOptions>(configuration.GetSection("AgentInstance"));
// Unset, the Agent publishes under its machine name and the version its updater compares.
services.PostConfigure<AgentInstanceOptions>(o =>
{
    o.ServerName ??= Dns.GetHostName();
    o.Version ??= Assembly.GetEntryAssembly().GetAssemblyVersion();
});

services
    .AddAlraLioCore()
    .AddAgentServices()
    .AddAgentCore()
    .AddHostApi()
    .AddProvidersEfCoreSQLite(configuration.GetConnectionString("Agent"))
    .AddProvidersHangfireLiteDB(configuration.GetConnectionString("Hangfire"))
    .AddAgentUpdateServices(configuration);
// C# code actions send mail through the Host (AlraLio.Engine.Mails), taking the service in their constructor.
services.AddTransient<IMailDeliveryService, MailDeliveryService>();
if (builder.Environment.IsDevelopment())
    services.AddAutoUpdateDevelopmentServices();
services.AddHangfireServer(o => o.Queues = new[] { "critical", "default" });
services.AddSignalR();
services.AddControllers().AddNewtonsoftJson();

var app = builder.Build();

// Requests taken from the Host are enqueued, and their status sent back, by event handlers (AlraLio.Domain, AlraLio.Agent.Core).
app.Services.GetRequiredService<IEventBus>().AutoSubscribeEventHandlers();

app.UseMiddleware<HostAuthorizationMiddleware>();
app.MapControllers();
app.MapHub<ScriptRecordHub>("/scriptRecordHub");

// Each publish renews the token the Agent's other calls to the Host carry, so it runs at start (Hangfire
// retries it until the Host answers) and then hourly; the queue and the updates are checked each minute.
var jobs = app.Services.GetRequiredService<IRecurringJobManager>();
jobs.AddOrUpdate<IAgentInstancePublisherJob>("agent-instance-publisher", j => j.Execute(), Cron.Hourly());
jobs.AddOrUpdate<ISyncQueueJob>("sync-queue", j => j.Execute(), Cron.Minutely());
jobs.AddOrUpdate<IAgentUpdateJob>("agent-update", j => j.Execute(), Cron.Minutely());
app.Services.GetRequiredService<IBackgroundJobClient>().Enqueue<IAgentInstancePublisherJob>(j => j.Execute());

app.Run();
