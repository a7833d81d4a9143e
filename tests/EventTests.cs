/*
 * Checks calendar events against list items in both directions under Oslo regional settings. Three
 * tests write the event from Weekly with Event.ApplyEvent, then check fields one by one or parse
 * them back with Event.ParseEvent. The theory fills an item by hand with one XML pattern per event
 * kind, parses it, writes the parsed event into a fresh item and expects the same XML. No test
 * shares items or settings with another.
 */
using System;
using DrateNor.SPCalendar;
using DrateNor.SPCalendar.Pattern;
using Microsoft.SharePoint;
using Xunit;

namespace DrateNor.SPCalendar.Tests
{
    /// <summary>Events written into calendar items and read back, through Event.ApplyEvent and Event.ParseEvent.</summary>
    public class EventTests
    {
        /// <summary>
        /// Oslo is UTC+1 in winter and UTC+2 in summer, which the expected UTC times rely on; a
        /// first day of 0 (Sunday) is written as su, 1 as mo.
        /// </summary>
        internal static SPRegionalSettings Oslo(uint firstDayOfWeek = 0)
        {
            return new SPRegionalSettings
            {
                TimeZone = new SPTimeZone(4, TimeZoneInfo.FindSystemTimeZoneById("Europe/Oslo")),
                FirstDayOfWeek = firstDayOfWeek,
            };
        }

        /// <summary>
        /// Every other week on Monday and Friday, 09:00 to 10:30 local, from 4 January 2027 until
        /// 29 January; the expected fields in the tests are derived from these values.
        /// </summary>
        private static Event<WeeklyPattern> Weekly()
        {
            var evt = new Event<WeeklyPattern>
            {
                Location = "Room 1",
                Start = new DateTime(2027, 1, 4, 9, 0, 0),
                End = new DateTime(2027, 1, 4, 10, 30, 0),
            };
            evt.Recurrence.Pattern.Days = DaysOfWeek.Monday | DaysOfWeek.Friday;
            evt.Recurrence.Pattern.Frequency = 2;
            evt.Recurrence.DateRange.StartDate = new DateTime(2027, 1, 4);
            evt.Recurrence.DateRange.End.Type = EndType.ByDate;
            evt.Recurrence.DateRange.End.Date = new DateTime(2027, 1, 29, 10, 0, 0);
            return evt;
        }

        [Fact]
        public void NewEventGetsDefaults()
        {
            // Taken first so the default start can be bounded: a half hour, not earlier than this
            // and at most 30 minutes on, e.g. 10:30 for a run at 10:14.
            var before = DateTime.Now;
            var evt = new Event<MonthlyByDayPattern>();

            Assert.Equal(0, evt.Start.Minute % 30);
            Assert.InRange(evt.Start, before, DateTime.Now.AddMinutes(30));
            Assert.Equal(evt.Start.AddHours(1), evt.End);
            Assert.Equal(1, evt.Recurrence.Pattern.MonthFrequency);
            Assert.Equal(Ordinal.First, evt.Recurrence.Pattern.Ordinal);
            Assert.Equal(Utility.ParseDayOfWeek(DateTime.Today.DayOfWeek), evt.Recurrence.Pattern.Day);
            Assert.Equal(DateTime.Today, evt.Recurrence.DateRange.StartDate);
            Assert.Equal(EndType.NoEnd, evt.Recurrence.DateRange.End.Type);
        }

        [Fact]
        public void ApplyEventWritesRecurrenceFields()
        {
            var item = new SPListItem();
            Event.ApplyEvent(Weekly(), item, Oslo());

            Assert.Equal("Room 1", item["Location"]);
            // The item keeps Yes/No fields as bool, so the flag reads back as true.
            Assert.Equal(true, item[SPBuiltInFieldId.fRecurrence]);
            // su comes from Oslo() with Sunday first; the end at 10:00 Oslo time is written as
            // 09:00Z.
            Assert.Equal(
                "<recurrence><rule><firstDayOfWeek>su</firstDayOfWeek><repeat><weekly mo=\"TRUE\" fr=\"TRUE\" weekFrequency=\"2\" /></repeat>"
                + "<windowEnd>2027-01-29T09:00:00Z</windowEnd></rule></recurrence>",
                item[SPBuiltInFieldId.RecurrenceData]);
            Assert.Equal(4, item[SPBuiltInFieldId.TimeZone]);
            // Oslo's base offset is +60 minutes and UTC = local + bias, so standardBias is -60;
            // the one-hour daylight shift gives additionalDaylightBias -60.
            Assert.Equal(
                "<timeZoneRule><standardBias>-60</standardBias><additionalDaylightBias>-60</additionalDaylightBias></timeZoneRule>",
                item[SPBuiltInFieldId.XMLTZone]);
            Assert.Equal(90, item[SPBuiltInFieldId.Duration]);
            Assert.Equal(new DateTime(2027, 1, 4, 9, 0, 0), item["EventDate"]);
            // EndDate joins the range's last day, 29 January, with the event's own end time 10:30,
            // not the 10:00 range end.
            Assert.Equal(new DateTime(2027, 1, 29, 10, 30, 0), item[SPBuiltInFieldId.EndDate]);
        }

        [Fact]
        public void OvernightEventGetsItsRealDuration()
        {
            var evt = Weekly();
            evt.Start = new DateTime(2027, 1, 4, 23, 0, 0);
            evt.End = new DateTime(2027, 1, 5, 1, 0, 0);
            var item = new SPListItem();
            Event.ApplyEvent(evt, item, Oslo());

            // 23:00 to 01:00 the next day counts as 120 minutes across midnight.
            Assert.Equal(120, item[SPBuiltInFieldId.Duration]);
        }

        [Fact]
        public void RecurrenceToXmlJoinsPatternAndRange()
        {
            var recurrence = new Recurrence<YearlyByDayPattern>();
            recurrence.Pattern.Days = DaysOfWeek.WeekendDay;
            recurrence.Pattern.Ordinal = Ordinal.Last;
            recurrence.Pattern.Month = 12;

            // mo comes from Oslo(1); the WeekendDay mask is written as weekend_day and
            // Ordinal.Last as last.
            Assert.Equal(
                "<recurrence><rule><firstDayOfWeek>mo</firstDayOfWeek><repeat><yearlyByDay yearFrequency=\"1\" weekend_day=\"TRUE\" weekdayOfMonth=\"last\" month=\"12\" /></repeat>"
                + "<repeatForever>FALSE</repeatForever></rule></recurrence>",
                recurrence.ToXML(Oslo(1)));
        }

        [Fact]
        public void ParseEventReadsWrittenEventBack()
        {
            var item = new SPListItem();
            Event.ApplyEvent(Weekly(), item, Oslo());

            // The weekly XML must make ParseEvent build an Event<WeeklyPattern>.
            var read = Assert.IsType<Event<WeeklyPattern>>(Event.ParseEvent(item, Oslo()));
            Assert.Equal("Room 1", read.Location);
            Assert.Equal(new DateTime(2027, 1, 4, 9, 0, 0), read.Start);
            Assert.Equal(DaysOfWeek.Monday | DaysOfWeek.Friday, read.Recurrence.Pattern.Days);
            Assert.Equal(2, read.Recurrence.Pattern.Frequency);
            Assert.Equal(new DateTime(2027, 1, 4), read.Recurrence.DateRange.StartDate);
            Assert.Equal(EndType.ByDate, read.Recurrence.DateRange.End.Type);
            Assert.Equal(new DateTime(2027, 1, 29, 10, 0, 0), read.Recurrence.DateRange.End.Date);
        }

        [Theory]
        [InlineData(null, EventType.Simple)]
        [InlineData("<daily dayFrequency=\"3\" />", EventType.DailyByFrequency)]
        [InlineData("<daily weekday=\"TRUE\" />", EventType.DailyByWeekday)]
        [InlineData("<weekly mo=\"TRUE\" fr=\"TRUE\" weekFrequency=\"2\" />", EventType.Weekly)]
        [InlineData("<monthly monthFrequency=\"2\" day=\"15\" />", EventType.MonthlyByFrequency)]
        [InlineData("<monthlyByDay tu=\"TRUE\" weekdayOfMonth=\"second\" monthFrequency=\"2\" />", EventType.MonthlyByDay)]
        [InlineData("<yearly yearFrequency=\"1\" month=\"3\" day=\"14\" />", EventType.YearlyByFrequency)]
        [InlineData("<yearlyByDay yearFrequency=\"1\" mo=\"TRUE\" weekdayOfMonth=\"first\" month=\"12\" />", EventType.YearlyByDay)]
        public void ParseEventChoosesKindAndPatternWritesItBack(string pattern, EventType type)
        {
            // A null pattern stands for a simple event: no RecurrenceData and fRecurrence 0.
            var xml = pattern == null ? null
                : "<recurrence><rule><firstDayOfWeek>su</firstDayOfWeek><repeat>" + pattern + "</repeat><repeatForever>FALSE</repeatForever></rule></recurrence>";
            var item = new SPListItem();
            item["EventDate"] = new DateTime(2027, 3, 1, 9, 0, 0);
            item["EndDate"] = new DateTime(2027, 3, 1, 10, 0, 0);
            // -1 means true for a Yes/No field; the item stores it as bool.
            item[SPBuiltInFieldId.fRecurrence] = xml == null ? 0 : -1;
            item[SPBuiltInFieldId.RecurrenceData] = xml;

            var evt = Event.ParseEvent(item, Oslo());
            Assert.Equal(type, evt.Type);
            Assert.Equal(xml != null, evt.IsRecurrence);

            var written = new SPListItem();
            evt.Write(written, Oslo());
            // The whole string must match, attribute order and repeatForever included; in the
            // simple case RecurrenceData must stay null.
            Assert.Equal(xml, written[SPBuiltInFieldId.RecurrenceData]);
        }
    }
}
