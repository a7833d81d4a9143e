using Microsoft.SharePoint.ApplicationPages.Calendar.RecurrenceRule;

namespace DrateNor.SPCalendar.Pattern
{
	/// <summary>Represents monthly by frequency recurrence.</summary>
	public class MonthlyByFrequencyPattern : IPattern
	{
		#region create/dispose
		/// <summary>Creates instance of MonthlyByFrequencyPattern with default params.</summary>
		public MonthlyByFrequencyPattern()
		{
			// Defaults to today's day of the month, every month.
			this.Day = System.DateTime.Today.Day;
			this.MonthFrequency = 1;
		}
		#endregion

		#region public

		#region properties
		/// <summary>Day of recurrence.</summary>
		/// <value>Day of recurrence.</value>
		public int Day { get; set; }

		/// <summary>Number of months between recurrence.</summary>
		/// <value>Number of months between recurrence.</value>
		public int MonthFrequency { get; set; }
		#endregion

		#region methods
		/// <summary>Returns XML describing pattern of recurrence.</summary>
		/// <returns>XML describing pattern of recurrence.</returns>
		public string ToXML()
		{
			// E.g. MonthFrequency 2 and Day 15 give <monthly monthFrequency="2" day="15" />.
			return string.Format(
				@"<monthly monthFrequency=""{0}"" day=""{1}"" />",
				this.MonthFrequency,
				this.Day);
		}


		/// <summary>Fills pattern of monthly by frequency recurrence.</summary>
		/// <param name="recurrence">RecurrenceRule object.</param>
		public void FromRule(RecurrenceRule recurrence)
		{
			this.MonthFrequency = recurrence.Frequency;
			this.Day = recurrence.Day;
		}
		#endregion

		#endregion
	}
}
