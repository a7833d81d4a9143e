/*
 * Tests the pieces under event writing and reading one at a time: EndOption and DateRange against
 * the rule's end elements, MonthlyByDayPattern and YearlyByDayPattern against its day attributes,
 * and Utility.HasFlag. Rule builds the recurrence XML around a repeat body and an end part and
 * parses it with RecurrenceRule; times are checked against Oslo, UTC+1 in winter and UTC+2 in
 * summer.
 */
using System;
using DrateNor.SPCalendar;
using DrateNor.SPCalendar.Pattern;
using Xunit;
using RRule = Microsoft.SharePoint.ApplicationPages.Calendar.RecurrenceRule.RecurrenceRule;

namespace DrateNor.SPCalendar.Tests
{
    /// <summary>The rules behind writing and reading events: the recurrence's end, the day kinds and the day flags.</summary>
    public class RuleTests
    {
        /// <summary>
        /// An empty end part, as the pattern tests pass, gives a rule with no end element.
        /// </summary>
        private static RRule Rule(string repeat, string end)
        {
            return new RRule("<recurrence><rule><firstDayOfWeek>su</firstDayOfWeek><repeat>" + repeat + "</repeat>" + end + "</rule></recurrence>");
        }

        [Theory]
        [InlineData("<windowEnd>2027-01-31T09:00:00Z</windowEnd><repeatInstances>5</repeatInstances>", EndType.ByDate)]
        [InlineData("<repeatInstances>5</repeatInstances>", EndType.ByInstances)]
        [InlineData("<repeatForever>FALSE</repeatForever>", EndType.NoEnd)]
        public void EndOptionFromRulePrefersWindowEnd(string end, EndType type)
        {
            var option = new EndOption();
            // windowEnd wins when repeatInstances is present too; 09:00Z on 31 January is 10:00 in
            // Oslo.
            option.FromRule(Rule("<daily dayFrequency=\"1\" />", end), EventTests.Oslo());

            Assert.Equal(type, option.Type);
            if (type == EndType.ByDate)
                Assert.Equal(new DateTime(2027, 1, 31, 10, 0, 0), option.Date);
            if (type == EndType.ByInstances)
                Assert.Equal(5, option.Instances);
        }

        [Theory]
        [InlineData(EndType.NoEnd, "<repeatForever>FALSE</repeatForever>")]
        [InlineData(EndType.ByInstances, "<repeatInstances>7</repeatInstances>")]
        [InlineData(EndType.ByDate, "<windowEnd>2027-07-01T08:00:00Z</windowEnd>")]
        public void DateRangeToXmlWritesEachEnd(EndType type, string xml)
        {
            // All three end values are set each time, and only the one Type picks must appear;
            // 10:00 on 1 July in Oslo is 08:00Z.
            var range = new DateRange();
            range.End.Type = type;
            range.End.Instances = 7;
            range.End.Date = new DateTime(2027, 7, 1, 10, 0, 0);

            Assert.Equal(xml, range.ToXml(EventTests.Oslo()));
        }

        [Theory]
        [InlineData("day", DaysOfWeek.Day)]
        [InlineData("weekday", DaysOfWeek.Weekday)]
        [InlineData("weekend_day", DaysOfWeek.WeekendDay)]
        [InlineData("th", DaysOfWeek.Thursday)]
        public void MonthlyByDayPatternReadsDayKinds(string attribute, DaysOfWeek day)
        {
            var pattern = new MonthlyByDayPattern();
            // The day attribute varies while last and monthFrequency 3 must come back every time;
            // th stands for one day, the others for unions.
            pattern.FromRule(Rule("<monthlyByDay " + attribute + "=\"TRUE\" weekdayOfMonth=\"last\" monthFrequency=\"3\" />", string.Empty));

            Assert.Equal(day, pattern.Day);
            Assert.Equal(Ordinal.Last, pattern.Ordinal);
            Assert.Equal(3, pattern.MonthFrequency);
        }

        [Theory]
        [InlineData("day", DaysOfWeek.Day)]
        [InlineData("weekday", DaysOfWeek.Weekday)]
        [InlineData("weekend_day", DaysOfWeek.WeekendDay)]
        public void YearlyByDayPatternReadsDayKinds(string attribute, DaysOfWeek day)
        {
            // Days starts as Thursday, so the weekend_day case shows the read kind replaces it
            // rather than being added.
            var pattern = new YearlyByDayPattern { Days = DaysOfWeek.Thursday };
            pattern.FromRule(Rule("<yearlyByDay yearFrequency=\"1\" " + attribute + "=\"TRUE\" weekdayOfMonth=\"second\" month=\"3\" />", string.Empty));

            Assert.Equal(day, pattern.Days);
        }

        [Fact]
        public void HasFlagRefusesMaskOfTwoDays()
        {
            // HasFlag takes a mask of several days but only a single-day flag; a two-day flag
            // throws InvalidOperationException.
            Assert.True(Utility.HasFlag(DaysOfWeek.Monday | DaysOfWeek.Friday, DaysOfWeek.Friday));
            Assert.Throws<InvalidOperationException>(() => Utility.HasFlag(DaysOfWeek.Monday, DaysOfWeek.Monday | DaysOfWeek.Friday));
        }
    }
}
