using System.Linq;
using Microsoft.SharePoint.ApplicationPages.Calendar.RecurrenceRule;

namespace DrateNor.SPCalendar.Pattern
{
	/// <summary>Represents monthly by day recurrence.</summary>
	public class MonthlyByDayPattern : IPattern
	{
		#region create/dispose
		/// <summary>Creates instance of MonthlyByDayPattern with default params.</summary>
		public MonthlyByDayPattern()
		{
			// Defaults to the first occurrence, each month, of today's weekday.
			this.MonthFrequency = 1;
			this.Ordinal = Ordinal.First;
			this.Day = Utility.ParseDayOfWeek(System.DateTime.Today.DayOfWeek);
		}
		#endregion

		#region public

		#region properties
		/// <summary>Number of months between recurrence.</summary>
		/// <value>Number of months between recurrence..</value>
		public int MonthFrequency { get; set; }

		/// <summary>Ordinal on month.</summary>
		/// <value>Ordinal on month</value>
		public Ordinal Ordinal { get; set; }

		/// <summary>Day of recurrence.</summary>
		/// <value>Day of recurrence.</value>
		public DaysOfWeek Day { get; set; }
		#endregion

		#region methods
		/// <summary>Returns XML describing pattern of recurrence.</summary>
		/// <returns>XML describing pattern of recurrence.</returns>
		public string ToXML()
		{
			// Day becomes the attribute name, e.g. Tuesday, Second and 2 give <monthlyByDay
			// tu="TRUE" weekdayOfMonth="second" monthFrequency="2" />.
			return string.Format(
				@"<monthlyByDay {0}=""TRUE"" weekdayOfMonth=""{1}"" monthFrequency=""{2}"" />",
				Utility.ToSPString(this.Day),
				this.Ordinal.ToString().ToLower(),
				this.MonthFrequency);
		}

		/// <summary>Fills pattern of monthly by day recurrence.</summary>
		/// <param name="recurrence">RecurrenceRule object.</param>
		public void FromRule(RecurrenceRule recurrence)
		{
			// The generic flags day, weekday and weekend day are checked before the specific
			// weekdays; when none is set, Day keeps its old value.
			this.MonthFrequency = recurrence.Frequency;
			this.Ordinal = Utility.ParseOrdinal(recurrence.Ordinal);
			if (recurrence.IsDay) this.Day = DaysOfWeek.Day;
			else if (recurrence.IsWeekday) this.Day = DaysOfWeek.Weekday;
			else if (recurrence.IsWeekendDay) this.Day = DaysOfWeek.WeekendDay;
			else if (recurrence.DaysOfWeek.Any())
				this.Day = Utility.ParseDayOfWeek(recurrence.DaysOfWeek.First());
		}
		#endregion

		#endregion
	}
}
