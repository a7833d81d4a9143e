using System.Linq;
using Microsoft.SharePoint.ApplicationPages.Calendar.RecurrenceRule;

namespace DrateNor.SPCalendar.Pattern
{
	/// <summary>Represents weekly recurrence.</summary>
	public class WeeklyPattern : IPattern
	{
		#region create/dispose
		/// <summary>Creates instance of WeeklyPattern with default params.</summary>
		public WeeklyPattern()
		{
			// Defaults to every week on today's weekday.
			this.Frequency = 1;
			this.Days = Utility.ParseDayOfWeek(System.DateTime.Today.DayOfWeek);
		}
		#endregion

		#region public

		#region properties
		/// <summary>Number of weeks between recurrence.</summary>
		/// <value>Number of weeks between recurrence.</value>
        public int Frequency { get; set; }

		/// <summary>
		/// Days of recurrence (variable as bitmask).
		/// </summary>
		/// <value>
		/// Days of recurrence (variable as bitmask).
		/// </value>
		public DaysOfWeek Days { get; set; }
		#endregion

		#region methods
		/// <summary>Returns XML describing pattern of recurrence.</summary>
		/// <returns>XML describing pattern of recurrence.</returns>
		public string ToXML()
		{
			// Placeholders 1 to 7 hold each day's attribute and its trailing space, or nothing, so
			// the attributes line up before weekFrequency; e.g. Monday|Friday with 2 gives <weekly
			// mo="TRUE" fr="TRUE" weekFrequency="2" />.
			return string.Format(@"<weekly {1}{2}{3}{4}{5}{6}{7}weekFrequency=""{0}"" />",
				this.Frequency,
				Utility.HasFlag(this.Days, DaysOfWeek.Monday) ? @"mo=""TRUE"" " : string.Empty,
				Utility.HasFlag(this.Days, DaysOfWeek.Tuesday) ? @"tu=""TRUE"" " : string.Empty,
				Utility.HasFlag(this.Days, DaysOfWeek.Wednesday) ? @"we=""TRUE"" " : string.Empty,
				Utility.HasFlag(this.Days, DaysOfWeek.Thursday) ? @"th=""TRUE"" " : string.Empty,
				Utility.HasFlag(this.Days, DaysOfWeek.Friday) ? @"fr=""TRUE"" " : string.Empty,
				Utility.HasFlag(this.Days, DaysOfWeek.Saturday) ? @"sa=""TRUE"" " : string.Empty,
				Utility.HasFlag(this.Days, DaysOfWeek.Sunday) ? @"su=""TRUE"" " : string.Empty);
		}

		/// <summary>Fills pattern of weekly recurrence.</summary>
		/// <param name="recurrence">RecurrenceRule object.</param>
		public void FromRule(RecurrenceRule recurrence)
		{
			// Days are cleared first so the bits set here come only from this rule.
			this.Days = DaysOfWeek.None;
            this.Frequency = recurrence.Frequency;
			if (recurrence.DaysOfWeek.Contains(System.DayOfWeek.Monday)) this.Days |= DaysOfWeek.Monday;
			if (recurrence.DaysOfWeek.Contains(System.DayOfWeek.Tuesday)) this.Days |= DaysOfWeek.Tuesday;
			if (recurrence.DaysOfWeek.Contains(System.DayOfWeek.Wednesday)) this.Days |= DaysOfWeek.Wednesday;
			if (recurrence.DaysOfWeek.Contains(System.DayOfWeek.Thursday)) this.Days |= DaysOfWeek.Thursday;
			if (recurrence.DaysOfWeek.Contains(System.DayOfWeek.Friday)) this.Days |= DaysOfWeek.Friday;
			if (recurrence.DaysOfWeek.Contains(System.DayOfWeek.Saturday)) this.Days |= DaysOfWeek.Saturday;
			if (recurrence.DaysOfWeek.Contains(System.DayOfWeek.Sunday)) this.Days |= DaysOfWeek.Sunday;
		}
		#endregion

		#endregion
	}
}
