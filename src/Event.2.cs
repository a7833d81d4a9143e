/*
 * Event type that pairs the base event fields with a Recurrence<T>, whose pattern type sets the
 * kind of repetition; it reads both parts from a list item and, on write, clears or fills the
 * recurrence fields. Read and Write handle the base fields first, then the recurrence part.
 */
using System;
using Microsoft.SharePoint;
using DrateNor.SPCalendar.Pattern;

namespace DrateNor.SPCalendar
{
	/// <summary>Represents SharePoint recurrence event.</summary>
	public class Event<T> : Event
		where T : IPattern, new()
	{
		public Event()
		{
            // Lands on a half-hour mark at most 30 minutes ahead: at 10:10, now plus 30 is 10:40,
            // trimmed to 10:30; at 10:47 it is 11:17, trimmed to 11:00. Seconds stay until Write.
            this.Start = DateTime.Now.AddMinutes(30);
            if (this.Start.Minute >= 30)
                this.Start = this.Start.AddMinutes(30 - this.Start.Minute);
            else
                this.Start = this.Start.AddMinutes(-this.Start.Minute);
			this.End = this.Start.AddHours(1);
			this.Recurrence = new Recurrence<T>();
		}

		#region public
		public Recurrence<T> Recurrence { get; set; }

		public override void Read(SPListItem item, SPRegionalSettings regionalSettings)
		{
			base.Read(item, regionalSettings);
			this.Recurrence.Read(item, regionalSettings);
		}

		public override void Write(SPListItem item, SPRegionalSettings regionalSettings = null)
		{
			// Drops seconds so the stored times and the duration fall on whole minutes.
			this.Start = this.Start.AddSeconds(-this.Start.Second);
			this.End = this.End.AddSeconds(-this.End.Second);

			base.Write(item, regionalSettings);

			// Resets to non-recurring values first, so an item that was recurring loses its old
			// rule when it is rewritten as a simple event.
			item[SPBuiltInFieldId.fRecurrence] = false;
			item[SPBuiltInFieldId.RecurrenceData] = null;
			item[SPBuiltInFieldId.EventType] = 0;
			item[SPBuiltInFieldId.UID] = null;
			item[SPBuiltInFieldId.TimeZone] = null;

		    if (this.IsRecurrence)
		    {
		        item[SPBuiltInFieldId.WorkspaceLink] = false;
		        // Duration comes from times of day only; an event that ends after midnight ends the
		        // next day, e.g. 23:00 to 01:00 gives 120.
		        item[SPBuiltInFieldId.Duration] = ((int)(this.End.TimeOfDay - this.Start.TimeOfDay).TotalMinutes + 1440) % 1440;
		        item[SPBuiltInFieldId.fRecurrence] = -1;
		        item[SPBuiltInFieldId.RecurrenceData] = this.Recurrence.ToXML(regionalSettings);
		        item[SPBuiltInFieldId.EventType] = 1;
		        item[SPBuiltInFieldId.UID] = Guid.NewGuid();
                // This branch reads regionalSettings.TimeZone, so a recurring event needs non-null
                // settings even though the parameter defaults to null.
                item[SPBuiltInFieldId.TimeZone] = regionalSettings.TimeZone.ID;
                var timeZoneInformation = regionalSettings.TimeZone.Information;
                item[SPBuiltInFieldId.XMLTZone] = string.Format(
		@"
<timeZoneRule>
<standardBias>{0}</standardBias>
<additionalDaylightBias>{1}</additionalDaylightBias>
</timeZoneRule>",
                    timeZoneInformation.Bias, timeZoneInformation.DaylightBias).Replace("\r", string.Empty).Replace("\n", string.Empty);

		        // The item's start and end span the whole series; the first occurrence is on the
		        // range start date at the event's time of day.
		        var firstEvent = this.Recurrence.DateRange.StartDate.Date + this.Start.TimeOfDay;
                item[SPBuiltInFieldId.StartDate] = firstEvent;

		        DateTime lastEvent;
                if (this.Recurrence.DateRange.End.Type == EndType.ByDate)
		        {
                    lastEvent = this.Recurrence.DateRange.End.Date.Date + this.End.TimeOfDay;
                }
                else
                {
                    // Series limited by count and series with no end both get an end 100 years
                    // after the first occurrence.
                    lastEvent = firstEvent.AddYears(100);
                }

                item[SPBuiltInFieldId.EndDate] = lastEvent;
            }
		}
		#endregion
	}
}
