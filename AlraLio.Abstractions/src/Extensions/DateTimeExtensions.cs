using System;

namespace AlraLio.Abstractions.Extensions
{
    public static class DateTimeExtensions
    {
        private static readonly TimeZoneInfo BrazilianTimeZone = TimeZoneInfo.FindSystemTimeZoneById("America/Sao_Paulo");

        /// <summary>Converts a UTC date and time (Kind Utc or Unspecified) to Brasília time.</summary>
        public static DateTime ToBrazilianDateTime(this DateTime utcDateTime) =>
            TimeZoneInfo.ConvertTimeFromUtc(utcDateTime, BrazilianTimeZone);
    }
}
