using Microsoft.SharePoint.ApplicationPages.Calendar.RecurrenceRule;

namespace DrateNor.SPCalendar.Pattern
{
	/// <summary>Represents weekday daily recurrence.</summary>
	public class DailyByWeekdayPattern : IPattern
	{
		#region public

		#region methods
		/// <summary>Returns XML describing pattern of recurrence.</summary>
		/// <returns>XML describing pattern of recurrence.</returns>
		public string ToXML()
		{
			// Carries no settings; the FromRule below leaves nothing to read.
			return @"<daily weekday=""TRUE"" />";
		}

		/// <summary>Fills pattern of daily recurrence.</summary>
		/// <param name="recurrence">RecurrenceRule object.</param>
		public void FromRule(RecurrenceRule recurrence) { }
		#endregion

		#endregion
	}
}
