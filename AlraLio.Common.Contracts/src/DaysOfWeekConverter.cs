/*
 * Maps the program's own seven-value day enum onto System.DayOfWeek, either one value or a whole
 * sequence. Both sequence overloads send every element through GetDaysOfWeek, so one unknown value
 * makes the whole conversion throw.
 */
using System;
using System.Collections.Generic;

namespace AlraLio.Common.Contracts
{
    public static class DaysOfWeekConverter
    {
        /// <summary>
        /// Domingo maps to Sunday, and so on through Sabado to Saturday. Any other value, such as
        /// an integer cast outside the enum, throws EntryPointNotFoundException with a Portuguese
        /// message.
        /// </summary>
        public static DayOfWeek GetDaysOfWeek(AlraLioDaysOfWeek alraLioDay)
        {
            switch (alraLioDay)
            {
                case AlraLioDaysOfWeek.Domingo:
                    return DayOfWeek.Sunday;
                case AlraLioDaysOfWeek.Segunda:
                    return DayOfWeek.Monday;
                case AlraLioDaysOfWeek.Terça:
                    return DayOfWeek.Tuesday;
                case AlraLioDaysOfWeek.Quarta:
                    return DayOfWeek.Wednesday;
                case AlraLioDaysOfWeek.Quinta:
                    return DayOfWeek.Thursday;
                case AlraLioDaysOfWeek.Sexta:
                    return DayOfWeek.Friday;
                case AlraLioDaysOfWeek.Sabado:
                    return DayOfWeek.Saturday;
                default:
                    throw new EntryPointNotFoundException("Dia inválido");
            }
        }

        /// <summary>
        /// Fills a new list eagerly rather than yielding, so an invalid day throws at the call
        /// itself, not later during enumeration.
        /// </summary>
        public static IEnumerable<DayOfWeek> ConvertToDaysOfWeek(IEnumerable<AlraLioDaysOfWeek> alraLioDay)
        {
            var daysOfWeek = new List<DayOfWeek>();
            foreach(var day in alraLioDay)
                daysOfWeek.Add(GetDaysOfWeek(day));
            return daysOfWeek;
        }

        /// <summary>
        /// A List argument binds to this overload rather than the IEnumerable one, because the
        /// parameter type matches exactly. The array is sized from Count, so an empty list gives an
        /// empty array.
        /// </summary>
        public static DayOfWeek[] ConvertToDaysOfWeek(List<AlraLioDaysOfWeek> alraLioDay)
        {
            var daysOfWeek = new DayOfWeek[alraLioDay.Count];
            var i = 0;
            foreach (var day in alraLioDay)
            {
                daysOfWeek[i] = GetDaysOfWeek(day);
                i++;
            }
            return daysOfWeek;
        }
    }
}
