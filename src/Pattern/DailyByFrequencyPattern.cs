using Microsoft.SharePoint.ApplicationPages.Calendar.RecurrenceRule;

namespace DrateNor.SPCalendar.Pattern
{
	/// <summary>Represents daily recurrence.</summary>
	public class DailyByFrequencyPattern : IPattern
	{
		#region create/dispose
		/// <summary>Creates instance of DailyByFrequencyPattern with default params.</summary>
		public DailyByFrequencyPattern()
		{
			// Default repeats every day.
			this.Frequency = 1;
		}
		#endregion

		#region public

		#region properties
		/// <summary>Number of day between recurrence.</summary>
		/// <value>Number of day between recurrence.</value>
		public int Frequency { get; set; }
		#endregion

		#region methods
		/// <summary>Returns XML describing pattern of recurrence.</summary>
		/// <returns>XML describing pattern of recurrence.</returns>
		public string ToXML()
		{
			// Produces e.g. <daily dayFrequency="3" /> for every third day.
			return @"<daily dayFrequency=""" + this.Frequency + @""" />";
		}

		/// <summary>Fills pattern of daily recurrence.</summary>
		/// <param name="recurrence">RecurrenceRule object.</param>
		public void FromRule(RecurrenceRule recurrence)
		{
			this.Frequency = recurrence.Frequency;
		}
		#endregion

		#endregion
	}
}
