using Microsoft.SharePoint.ApplicationPages.Calendar.RecurrenceRule;

namespace DrateNor.SPCalendar.Pattern
{
	/// <summary>Represents yearly by frequency recurrence.</summary>
	public class YearlyByFrequencyPattern : IPattern
	{
		#region create/dispose
		/// <summary>Creates instance of YearlyByFrequencyPattern with default params.</summary>
		public YearlyByFrequencyPattern()
		{
			// Defaults to today's date, repeating every year.
			this.Day = System.DateTime.Today.Day;
			this.Month = System.DateTime.Today.Month;
		}
		#endregion

		#region public

		#region properties
		/// <summary>Day of recurrence.</summary>
		/// <value>Day of recurrence.</value>
		public int Day { get; set; }

		/// <summary>Month of recurrence.</summary>
		/// <value>Month of recurrence.</value>
		public int Month { get; set; }
		#endregion

		#region methods
		/// <summary>Returns XML describing pattern of recurrence.</summary>
		/// <returns>XML describing pattern of recurrence.</returns>
		public string ToXML()
		{
			// yearFrequency is always 1; e.g. Month 3 and Day 14 give <yearly yearFrequency="1"
			// month="3" day="14" />.
			return string.Format(
				@"<yearly yearFrequency=""1"" month=""{0}"" day=""{1}"" />",
				this.Month,
				this.Day);
		}

		/// <summary>Fills pattern of yearly by frequency recurrence.</summary>
		/// <param name="recurrence">RecurrenceRule object.</param>
		public void FromRule(RecurrenceRule recurrence)
		{
			this.Month = recurrence.Month;
			this.Day = recurrence.Day;
		}
		#endregion

		#endregion
	}
}
