using System.Linq;
using Microsoft.SharePoint.ApplicationPages.Calendar.RecurrenceRule;

namespace DrateNor.SPCalendar.Pattern
{
	/// <summary>Represents yearly by day recurrence.</summary>
	public class YearlyByDayPattern : IPattern
	{
		#region create/dispose
		/// <summary>Creates instance of YearlyByDayPattern with default params.</summary>
		public YearlyByDayPattern()
		{
			// Defaults to the first occurrence of today's weekday in the current month.
			this.Month = System.DateTime.Today.Month;
			this.Ordinal = Ordinal.First;
			this.Days = Utility.ParseDayOfWeek(System.DateTime.Today.DayOfWeek);
		}
		#endregion

		#region public

		#region properties
		/// <summary>Month of recurrence.</summary>
		/// <value>Month of recurrence.</value>
		public int Month { get; set; }

		/// <summary>Ordinal on month.</summary>
		/// <value>Ordinal on month.</value>
		public Ordinal Ordinal { get; set; }

		/// <summary>Day of recurrence.</summary>
		/// <value>Day of recurrence.</value>
		public DaysOfWeek Days { get; set; }
		#endregion

		#region methods
		/// <summary>Returns XML describing pattern of recurrence.</summary>
		/// <returns>XML describing pattern of recurrence.</returns>
		public string ToXML()
		{
			// yearFrequency is always written as 1, so only yearly repeats are produced.
			return string.Format(
				@"<yearlyByDay yearFrequency=""1"" {0}=""TRUE"" weekdayOfMonth=""{1}"" month=""{2}"" />",
				Utility.ToSPString(this.Days),
				this.Ordinal.ToString().ToLower(),
				this.Month);
		}

		/// <summary>Fills pattern of yearly by day recurrence.</summary>
		/// <param name="recurrence">RecurrenceRule object.</param>
		public void FromRule(RecurrenceRule recurrence)
		{
			// The generic flags day, weekday and weekend day are checked before the specific
			// weekdays; when none is set, Days keeps its old value.
			this.Month = recurrence.Month;
			this.Ordinal = Utility.ParseOrdinal(recurrence.Ordinal);
			if (recurrence.IsDay) this.Days = DaysOfWeek.Day;
			else if (recurrence.IsWeekday) this.Days = DaysOfWeek.Weekday;
			else if (recurrence.IsWeekendDay) this.Days = DaysOfWeek.WeekendDay;
			else if (recurrence.DaysOfWeek.Any())
				this.Days = Utility.ParseDayOfWeek(recurrence.DaysOfWeek.First());
		}
		#endregion

		#endregion
	}
}
