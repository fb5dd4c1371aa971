/*
 * Extensions that either let a successful agent DefaultResponse pass or raise an
 * InvalidOperationException. The exception text puts the caller's operation message first,
 * followed by every message the response carries. GetOriginalMessage collects the top-level
 * Message plus each error's Message and InnerExceptionMessage, drops blanks and duplicates, and
 * joins the rest with " | ".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Api;

namespace AlraLio.Host.Services.RM.Services
{
    internal static class RmResponseExtensions
    {
        public static void EnsureSuccess(this DefaultResponse response, string operationMessage)
        {
            // A null response is reported as an invalid agent response instead of failing with
            // NullReferenceException.
            if (response == null)
                throw new InvalidOperationException(
                    $"{operationMessage} Mensagem original: Resposta inválida do Agent.");

            if (response.IsSuccess)
                return;

            var originalMessage = response.GetOriginalMessage();
            throw new InvalidOperationException(
                $"{operationMessage} Mensagem original: {originalMessage}");
        }

        public static string GetOriginalMessage(this DefaultResponse response)
        {
            if (response == null) return string.Empty;

            var messages = new List<string>();

            if (!string.IsNullOrWhiteSpace(response.Message))
                messages.Add(response.Message);

            if (response.Errors != null && response.Errors.Any())
                messages.AddRange(
                    response.Errors.SelectMany(GetErrorMessages));

            // Example: Message "Falha" and one error with Message "Falha" and inner message
            // "Timeout" produce "Falha | Timeout".
            var result = messages
                .Where(msg => !string.IsNullOrWhiteSpace(msg))
                .Distinct()
                .ToList();

            return string.Join(" | ", result);
        }

        private static IEnumerable<string> GetErrorMessages(ErrorResponse error)
        {
            // Null entries in Errors are skipped rather than throwing.
            if (error == null) yield break;

            if (!string.IsNullOrWhiteSpace(error.Message))
                yield return error.Message;

            if (!string.IsNullOrWhiteSpace(error.InnerExceptionMessage))
                yield return error.InnerExceptionMessage;
        }
    }
}
