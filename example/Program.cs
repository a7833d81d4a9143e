// Writes a weekly and a simple event into stand-in calendar items and reads them back.
using System;
using DrateNor.SPCalendar;
using DrateNor.SPCalendar.Pattern;
using Microsoft.SharePoint;

// FirstDayOfWeek 1 makes the written rule start its week on Monday.
var regionalSettings = new SPRegionalSettings
{
    TimeZone = new SPTimeZone(4, TimeZoneInfo.FindSystemTimeZoneById("Europe/Oslo")),
    FirstDayOfWeek = 1,
};

// Start and End stay at their defaults: the next half hour, one hour long.
var weekly = new Event<WeeklyPattern> { Location = "Room 1" };
weekly.Recurrence.Pattern.Days = DaysOfWeek.Monday | DaysOfWeek.Friday;
weekly.Recurrence.Pattern.Frequency = 2;
// Ending after 5 instances writes a repeatInstances count rather than a window end.
weekly.Recurrence.DateRange.End.Type = EndType.ByInstances;
weekly.Recurrence.DateRange.End.Instances = 5;
var item = new SPListItem();
Event.ApplyEvent(weekly, item, regionalSettings);
Console.WriteLine(item[SPBuiltInFieldId.RecurrenceData]);

// The cast holds because ParseEvent builds an Event<WeeklyPattern> from weekly recurrence XML.
var read = (Event<WeeklyPattern>)Event.ParseEvent(item, regionalSettings);
Console.WriteLine("{0}: {1} every {2} weeks, {3} {4} times, at {5}",
    read.Type, read.Recurrence.Pattern.Days, read.Recurrence.Pattern.Frequency,
    read.Recurrence.DateRange.End.Type, read.Recurrence.DateRange.End.Instances, read.Location);

// A simple event is written without recurrence and parsed back as EventType.Simple.
var simple = new Event<SimplePattern> { Description = "Once" };
item = new SPListItem();
Event.ApplyEvent(simple, item, regionalSettings);
var readSimple = Event.ParseEvent(item, regionalSettings);
Console.WriteLine("{0}: {1:g} to {2:t}, {3}", readSimple.Type, readSimple.Start, readSimple.End, readSimple.Description);
