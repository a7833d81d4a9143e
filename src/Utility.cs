/*
 * Conversions between .NET days, the DaysOfWeek flags, ordinal words and the lowercase day words
 * used in recurrence XML.
 */
using System;

namespace DrateNor.SPCalendar
{
	/// <summary>Represents common used methods.</summary>
    public static class Utility
    {
        /// <summary>
        /// The three grouped values get their own words; any other value is cut to the first two
        /// lowercase letters of its name, so Monday becomes "mo".
        /// </summary>
        public static string ToSPString(DaysOfWeek day)
        {
	        switch (day)
	        {
		        case DaysOfWeek.Day:
			        return "day";
                case DaysOfWeek.Weekday:
			        return "weekday";
		        case DaysOfWeek.WeekendDay:
			        return "weekend_day";
		        default:
			        return day.ToString().ToLower().Substring(0, 2);
	        }
        }

        /// <summary>
        /// Maps one System.DayOfWeek to the matching single flag; None is reached only for a value
        /// outside the seven defined days.
        /// </summary>
        public static DaysOfWeek ParseDayOfWeek(DayOfWeek day)
        {
            if (day == DayOfWeek.Monday) return DaysOfWeek.Monday;
            else if (day == DayOfWeek.Tuesday) return DaysOfWeek.Tuesday;
            else if (day == DayOfWeek.Wednesday) return  DaysOfWeek.Wednesday;
            else if (day == DayOfWeek.Thursday) return DaysOfWeek.Thursday;
            else if (day == DayOfWeek.Friday) return DaysOfWeek.Friday;
            else if (day == DayOfWeek.Saturday) return DaysOfWeek.Saturday;
            else if (day == DayOfWeek.Sunday) return DaysOfWeek.Sunday;
            else return DaysOfWeek.None;
        }

        /// <summary>
        /// Matches the lowercase words exactly; null, other casing or an unknown word gives
        /// Ordinal.None.
        /// </summary>
        public static Ordinal ParseOrdinal(string ordinal)
        {
            if (ordinal == "first") return Ordinal.First;
            else if (ordinal == "second") return Ordinal.Second;
            else if (ordinal == "third") return Ordinal.Third;
            else if (ordinal == "fourth") return Ordinal.Fourth;
            else if (ordinal == "last") return Ordinal.Last;
            else return Ordinal.None;
        }


        /// <summary>
        /// day must be exactly one weekday flag, while days may hold any mix: Monday|Friday tested
        /// for Friday gives true. The grouped values, None and combined flags passed as day all
        /// fall through to the exception.
        /// </summary>
        public static bool HasFlag(DaysOfWeek days, DaysOfWeek day)
        {
	        switch (day)
	        {
                case DaysOfWeek.Monday:
                    return (days & DaysOfWeek.Monday) == DaysOfWeek.Monday;
                case DaysOfWeek.Tuesday:
                    return (days & DaysOfWeek.Tuesday) == DaysOfWeek.Tuesday;
                case DaysOfWeek.Wednesday:
                    return (days & DaysOfWeek.Wednesday) == DaysOfWeek.Wednesday;
                case DaysOfWeek.Thursday:
                    return (days & DaysOfWeek.Thursday) == DaysOfWeek.Thursday;
                case DaysOfWeek.Friday:
                    return (days & DaysOfWeek.Friday) == DaysOfWeek.Friday;
                case DaysOfWeek.Saturday:
                    return (days & DaysOfWeek.Saturday) == DaysOfWeek.Saturday;
                case DaysOfWeek.Sunday:
                    return (days & DaysOfWeek.Sunday) == DaysOfWeek.Sunday;
	        }
            throw new InvalidOperationException(days + " contains two or more flag.");
        }
    }
}
