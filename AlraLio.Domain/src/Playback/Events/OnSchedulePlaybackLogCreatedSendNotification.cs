/*
 * Reacts to a newly created SchedulePlaybackLog by deciding whether to send a notification mail
 * and, if so, building and dispatching it. The schedule and execution requests are loaded first.
 * The schedule's notification condition is then compared with the log's result. Notification
 * targets are loaded only when a mail is actually sent. The HTML body comes from a fixed template
 * whose placeholders are filled in GetMailContent. The inner section depends on the schedule's
 * execution mode: one server heading for the one-environment mode, or a server column per row for
 * the every-environment mode.
 */
using System;
using System.Linq;
using Microsoft.Extensions.Configuration;
using AlraLio.Domain.Playback;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.Helpers;
using AlraLio.Domain.Playback.Repositories;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Domain.Schedules.Repositories;
using AlraLio.Core.Domain.Events;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Events;
using AlraLio.Domain.Mails.Services;
using AlraLio.Core.UoW;
using AlraLio.Domain.Mails.ValueObjects;
using AlraLio.Domain.Schedules.ValueObjects;

namespace AlraLio.Domain.Playback.Events
{
    public class OnSchedulePlaybackLogCreatedSendNotification : IEventHandler<EntityCreated<SchedulePlaybackLog>>
    {
        /// <summary>
        /// Passed as the length limit when shortening activity display names in the mail table.
        /// </summary>
        public const int MAX_DISPLAY_NAME_LENGTH = 64;

        private readonly IRepository<SchedulePlaybackLog> _repository;

        private readonly IRepository<Schedule> _scheduleRepository;
        
        private readonly IMailDispatcher _dispatcher;
        
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Every dependency is required. A null argument fails construction immediately instead of
        /// failing later inside Execute.
        /// </summary>
        public OnSchedulePlaybackLogCreatedSendNotification(IRepository<SchedulePlaybackLog> repository, IRepository<Schedule> scheduleRepository, IMailDispatcher dispatcher, IConfiguration configuration)
        {
            _repository = repository ?? throw new ArgumentNullException(nameof(repository));
            _scheduleRepository = scheduleRepository ?? throw new ArgumentNullException(nameof(scheduleRepository));
			_dispatcher = dispatcher ?? throw new ArgumentNullException(nameof(dispatcher));
            _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        }

        /// <summary>
        /// The two loads must run before SendNotificationIfNecessary, because it reads
        /// entity.Schedule and the schedule request's execution requests.
        /// </summary>
        public void Execute(EntityCreated<SchedulePlaybackLog> args)
        {
            _repository.LoadSchedule(args.Entity);
            _repository.LoadExecutionRequests(args.Entity);
            SendNotificationIfNecessary(args.Entity);
        }

        private void SendNotificationIfNecessary(SchedulePlaybackLog entity)
        {
            // A condition value not listed here throws, so a newly added enum member must be
            // handled before it reaches this switch.
            switch (entity.Schedule.NotificationCondition)
            {
                case ScheduleNotificationCondidtion.Always:
                    SendNotification(entity);
                    break;
                case ScheduleNotificationCondidtion.OnSuccess:
                    SendNotificationIfSuccess(entity);
                    break;
                case ScheduleNotificationCondidtion.OnError:
                    SendNotificationIfError(entity);
                    break;
                case ScheduleNotificationCondidtion.None:
                    break;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Sends only on a Failed result. Any other result, including ones that are neither success
        /// nor failure, sends nothing.
        /// </summary>
        private void SendNotificationIfError(SchedulePlaybackLog entity)
        {
            if (entity.Result == SchedulePlaybackLogResultStatusEnum.Failed)
            {
                SendNotification(entity);
            }
        }

        /// <summary>
        /// Sends only on a Success result. Every other result is skipped.
        /// </summary>
        private void SendNotificationIfSuccess(SchedulePlaybackLog entity)
        {
            if (entity.Result == SchedulePlaybackLogResultStatusEnum.Success)
            {
                SendNotification(entity);
            }
        }

        private void SendNotification(SchedulePlaybackLog entity)
        {
            // Targets must be loaded before GetMailsToSendNotification reads them for the To list.
            _scheduleRepository.LoadNotificationTargets(entity.Schedule);
            // Any result other than Success is labelled as a failure in the subject.
            var indicatorResult = entity.Result == SchedulePlaybackLogResultStatusEnum.Success ? "SUCESSO" : "FALHA";
            var message = new MailMessage()
            {
                Subject = $"Agendamento TF3.0 com {indicatorResult} - {entity.Schedule.DisplayName}",
                HtmlContent = GetMailContent(entity),
                To = entity.Schedule.GetMailsToSendNotification().Select(x => new MailAddress(x)).ToList(),
            };
            // The returned task is not awaited, so Execute returns without waiting for the mail to
            // be delivered.
            _dispatcher.DispatchAsync(message);
        }

        private string GetMailContent(SchedulePlaybackLog entity)
        {
            var content = string.Empty;
            // Holds its own placeholders for start and finish date and hour. Those placeholders
            // get filled only because this fragment is inserted before the date and hour
            // replacements run. Moving its Replace after them would leave raw placeholders in the
            // mail.
            var whenScheduleRequestWereNotFailedContent = @"com início na data <strong>{{SchedulePlaybackStartedAtDate}}</strong> às <strong>{{SchedulePlaybackStartedAtHour}}</strong> 
                e finalizando no dia <strong>{{SchedulePlaybackFinishedAtDate}}</strong> às <strong>{{SchedulePlaybackFinishedAtHour}}</strong>,";
            // SpreadAtAllEnvironments has no mail body and throws, as does any unlisted mode.
            switch (entity.Schedule.ExecutionMode)
            {
                case ScheduleExecutionMode.SequentialAtOneEnvironment:
                    content = GetSequentialAtOneEnvironmentMailContent(entity);
                    break;
                case ScheduleExecutionMode.SequentialAtEveryEnvironment:
                    content = GetSequentialAtEveryEnvironmentMailContent(entity);
                    break;
                case ScheduleExecutionMode.SpreadAtAllEnvironments:
                default:
                    throw new Exception();
            }
            // Display name and version are HTML-encoded here. The content section already encodes
            // its own pieces, so it is inserted as-is. A failed schedule request drops the
            // sentence with start and finish times. Dates use day/month/year, where "/" becomes
            // the current culture's date separator, and hours use 24-hour hour:minute. The log
            // link appends "/schedules/logs/{Id}" to the configured Endpoint value; for Id 42 that
            // is "/schedules/logs/42". A missing setting leaves just the path, since concatenating
            // null yields the other string.
            return GetMailContentFormat()
                .Replace("{{ScheduleDisplayName}}", System.Net.WebUtility.HtmlEncode(entity.Schedule.DisplayName))
                .Replace("{{ScheduleVersion}}", System.Net.WebUtility.HtmlEncode(entity.Schedule.Version))
                .Replace("{{WhenScheduleRequestWereNotFailedContent}}", entity.ScheduleRequest.Status != ScheduleRequestStatusEnum.Failed ? whenScheduleRequestWereNotFailedContent : string.Empty)
                .Replace("{{SchedulePlaybackResult}}", entity.Result == SchedulePlaybackLogResultStatusEnum.Success ? "SUCESSO" : "FALHA" )
                .Replace("{{SchedulePlaybackResultStatusClassName}}",entity.Result == SchedulePlaybackLogResultStatusEnum.Success ? "success-result" : "fail-result" )
                .Replace("{{SchedulePlaybackStartedAtDate}}", entity.StartedAt.ToString("dd/MM/yyyy"))
                .Replace("{{SchedulePlaybackStartedAtHour}}", entity.StartedAt.ToString("HH:mm"))
                .Replace("{{SchedulePlaybackFinishedAtDate}}", entity.FinishedAt.ToString("dd/MM/yyyy"))
                .Replace("{{SchedulePlaybackFinishedAtHour}}", entity.FinishedAt.ToString("HH:mm"))
                .Replace("{{Content}}", content)
                .Replace("{{Endpoint}}", _configuration.GetValue<string>("Endpoint") + $"/schedules/logs/{entity.Id}");
        }

        /// <summary>
        /// Builds one row per execution request with test name, server and a status icon. The
        /// unavailable-server list is appended afterwards whenever it has entries, even when the
        /// table was also written. Both lists empty gives an empty string.
        /// </summary>
        private string GetSequentialAtEveryEnvironmentMailContent(SchedulePlaybackLog entity)
        {
            var builder = new System.Text.StringBuilder();
            if (entity.ScheduleRequest.ExecutionRequests.Any())
            {
                builder.AppendLine(@"<table>");
                builder.AppendLine(@"<thead>");
                builder.AppendLine(@"<tr>");
                builder.AppendLine(@"<th>Teste</th>");
                builder.AppendLine(@"<th>Servidor</th>");
                builder.AppendLine(@"<th class=""status-header"">Status</th>");
                builder.AppendLine(@"</tr>");
                builder.AppendLine(@"</thead>");

                builder.AppendLine(@"<tbody>");
                foreach (var executionRequest in entity.ScheduleRequest.ExecutionRequests)
                {
                    builder.AppendLine(@"<tr>");
                    // The name is shortened to the display limit first and then HTML-encoded, so
                    // the limit applies to the raw text.
                    builder.AppendLine(@"<td class=""activity-cell"">" + System.Net.WebUtility.HtmlEncode(executionRequest.GetActivity().ActivityHeader.DisplayName.GetEllipsisSubStringWhenStringOverflows(MAX_DISPLAY_NAME_LENGTH)) + "</td>");
                    builder.AppendLine(@"<td class=""server-cell"">" + System.Net.WebUtility.HtmlEncode(executionRequest.ServerName) + "</td>");
                    // Requires at least one playback log per execution request, because Last
                    // throws on an empty collection. It uses the stored Result, so Pending or any
                    // other non-Success value shows the error icon.
                    if (executionRequest.PlaybackLogs.Last().Result == PlaybackLogResultFlag.Success)
                    {
                        builder.AppendLine(@"<td class=""status-cell""><img src=""https://cdn2.iconfinder.com/data/icons/greenline/512/check-512.png"" alt=""checkmark"" width=""20"" height=""20""></td>");
                    } else
                    {
                        builder.AppendLine(@"<td class=""status-cell""><img src=""https://cdn4.iconfinder.com/data/icons/gradient-ui-1/512/error-512.png"" alt=""checkmark"" width=""20"" height=""20""></td>");
                    }
                 
                    builder.AppendLine(@"</tr>");
                }
                builder.AppendLine(@"</tbody>");
                builder.AppendLine(@"</table>");
            }
            
            if (entity.ScheduleRequest.UnavailableServers.Any())
            {
                builder.AppendLine(@"<h4>Os servidores abaixo estão indisponíveis</h4>");
                foreach (var unavailableServer in entity.ScheduleRequest.UnavailableServers)
                {
                    builder.AppendLine(@"<h5>" + System.Net.WebUtility.HtmlEncode(unavailableServer) + "</h5>");
                }
            }    

            return builder.ToString();
        }

        /// <summary>
        /// Shows the server name only once, taken from the first execution request. Unlike the
        /// every-environment body, unavailable servers are listed only when there are no execution
        /// requests at all.
        /// </summary>
        private string GetSequentialAtOneEnvironmentMailContent(SchedulePlaybackLog entity)
        {
            var builder = new System.Text.StringBuilder();
            if (entity.ScheduleRequest.ExecutionRequests.Any())
            {
                builder.AppendLine(@"<h4>Executado na " + System.Net.WebUtility.HtmlEncode(entity.ScheduleRequest.ExecutionRequests.First().ServerName) + "</h4>");
                builder.AppendLine(@"<table>");
                builder.AppendLine(@"<thead>");
                builder.AppendLine(@"<tr>");
                builder.AppendLine(@"<th>Teste</th>");
                builder.AppendLine(@"<th class=""status-header"">Status</th>");
                builder.AppendLine(@"</tr>");
                builder.AppendLine(@"</thead>");

                builder.AppendLine(@"<tbody>");
                foreach (var executionRequest in entity.ScheduleRequest.ExecutionRequests)
                {
                    builder.AppendLine(@"<tr>");
                    builder.AppendLine(@"<td class=""activity-cell"">" + System.Net.WebUtility.HtmlEncode(executionRequest.GetActivity().ActivityHeader.DisplayName.GetEllipsisSubStringWhenStringOverflows(MAX_DISPLAY_NAME_LENGTH)) + "</td>");
                    // Same rule as the other body: the last playback log must exist, and only a
                    // stored Success shows the check icon.
                    if (executionRequest.PlaybackLogs.Last().Result == PlaybackLogResultFlag.Success)
                    {
                        builder.AppendLine(@"<td class=""status-cell""><img src=""https://cdn2.iconfinder.com/data/icons/greenline/512/check-512.png"" alt=""checkmark"" width=""20"" height=""20""></td>");
                    } else
                    {
                        builder.AppendLine(@"<td class=""status-cell""><img src=""https://cdn4.iconfinder.com/data/icons/gradient-ui-1/512/error-512.png"" alt=""checkmark"" width=""20"" height=""20""></td>");
                    }
                    builder.AppendLine(@"</tr>");
                }
                builder.AppendLine(@"</tbody>");
                builder.AppendLine(@"</table>");
            } else
            {
                builder.AppendLine(@"<h4>Os servidores abaixo estão indisponíveis</h4>");
                foreach (var unavailableServer in entity.ScheduleRequest.UnavailableServers)
                {
                    builder.AppendLine(@"<h5>" + System.Net.WebUtility.HtmlEncode(unavailableServer) + "</h5>");
                }
            }    

            return builder.ToString();
        }

        /// <summary>
        /// Placeholders in double braces are filled by chained Replace calls, not string.Format.
        /// The CSS braces in the style block therefore need no escaping.
        /// </summary>
        private string GetMailContentFormat()
        {
            return @"
<!DOCTYPE html>
<html>
<head>
	<link rel=""stylesheet"" href=""https://cdnjs.cloudflare.com/ajax/libs/font-awesome/5.15.3/css/all.min.css"" />
	<meta charset=""utf-8"">
	<meta name=""viewport"" content=""width=device-width, initial-scale=1"">
	<style>
		body {
			font-family: Arial, sans-serif;
			font-size: 16px;
			line-height: 1.6;
			background-color: #E9E9E9;
			padding: 20px;
			color: #333;
		}

		h1, h2, h3, h4, h5, h6 {
			font-family: Arial, sans-serif;
			font-weight: 600;
			margin-top: 0;
			color: #2C3E50;
		}

		table {
			border-collapse: collapse;
			width: 100%;
			margin-bottom: 20px;
			background-color: #fff;
			border-radius: 5px;
			box-shadow: 0 2px 4px rgba(0,0,0,0.2);
		}

		th, td {
			padding: 10px;
			text-align: left;
			border-bottom: 1px solid #ddd;
		}
  
    td, p {
      color: #333;
    }

		th {
			background-color: #2C3E50;
			color: #fff;
			padding: 15px;
		}

		.container {
			background-color: #fff;
			padding: 20px;
			border-radius: 5px;
			box-shadow: 0 2px 4px rgba(0,0,0,0.2);
		}

		td.activity-cell{
			width: 80%;
		}

		th.status-header{
			text-align: center;
		}
		
		td.status-cell{
			text-align: center;
		}


		td.server-cell{
			width: 15%;
		}

    .result-container{
       font-size: 18px;
    }

    .success-result{
       color: #2bb673;
    }

    .fail-result {
       color: #f64d31;
    }

		.button {
			display: inline-block;
			background-color: #2C3E50;
			color: #fff;
			text-decoration: none;
			padding: 10px 20px;
			border-radius: 5px;
			margin-top: 20px;
			margin-bottom: 20px;
			transition: background-color 0.3s, border 0.3s, color 0.3s;
		}

		.button:hover {
			background-color: #1d2e3d;
			color: #FFF;
		}

		.footer {
			font-size: 14px;
			color: #555;
			text-align: center;
		}

		.footer a {
			color: #555;
		}

		a{
			color: #fff !important;
		}


		@media screen and (max-width: 600px) {
			table {
				font-size: 14px;
			}
		}
	</style>
</head>
<body>
	<div class=""container"">
		<p>Olá!</p>
		<p>
			  Seus testes automatizados foram executados pelo agendamento <strong>{{ScheduleDisplayName}}</strong> no VALRELIN Automação de Testes, 
        {{WhenScheduleRequestWereNotFailedContent}}
        na versão <strong>{{ScheduleVersion}}</strong>.
		</p>
    <p class=""result-container"">
        Resultado: <span class=""{{SchedulePlaybackResultStatusClassName}}"">{{SchedulePlaybackResult}}</span>
    </p>
		{{Content}}
		<p>Favor verificar se existem erros e tomar as ações necessárias para conserta-los.</p>
		<p>Muito obrigado por utilizar o VALRELIN Automação de Testes</p>
		<a href=""{{Endpoint}}"" class=""button"">Visualizar Log</a>
	</div>
</body>
</html>
            ";
        }
    }
}
