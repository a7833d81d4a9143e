using Microsoft.SharePoint.ApplicationPages.Calendar.RecurrenceRule;

namespace DrateNor.SPCalendar.Pattern
{
	/// <summary>Pattern of recurrence, written into and read from the recurrence XML.</summary>
	public interface IPattern
	{
		/// <summary>Returns XML describing pattern of recurrence.</summary>
		/// <returns>XML describing pattern of recurrence.</returns>
		string ToXML();

		/// <summary>Fills pattern from the recurrence rule.</summary>
		/// <param name="recurrence">RecurrenceRule object.</param>
		void FromRule(RecurrenceRule recurrence);
	}
}
