// Stand-in for the recurrence rule parser of SharePoint's application pages: parses the
// recurrence XML kept in a calendar item's RecurrenceData.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint.ApplicationPages.Calendar.RecurrenceRule
{
    public class RecurrenceRule
    {
        public enum RecurrenceType { Daily, Weekly, Monthly, MonthlyByDay, Yearly, YearlyByDay }

        // In the order of System.DayOfWeek.
        private static readonly string[] DayNames = { "su", "mo", "tu", "we", "th", "fr", "sa" };

        public RecurrenceRule(string xml)
        {
            var rule = XElement.Parse(xml).Element("rule");
            var pattern = rule.Element("repeat").Elements().First();
            this.Type = (RecurrenceType)Enum.Parse(typeof(RecurrenceType), pattern.Name.LocalName, true);
            this.Frequency = (int?)pattern.Attributes().FirstOrDefault(a => a.Name.LocalName.EndsWith("Frequency")) ?? 0;
            int day;
            this.Day = int.TryParse((string)pattern.Attribute("day"), out day) ? day : 0;
            this.Month = (int?)pattern.Attribute("month") ?? 0;
            this.Ordinal = (string)pattern.Attribute("weekdayOfMonth");
            this.DaysOfWeek = Enumerable.Range(0, 7).Where(i => IsTrue(pattern, DayNames[i])).Select(i => (DayOfWeek)i).ToList();
            this.IsDay = IsTrue(pattern, "day");
            this.IsWeekday = IsTrue(pattern, "weekday");
            this.IsWeekendDay = IsTrue(pattern, "weekend_day");
            var windowEnd = rule.Element("windowEnd");
            this.HasWindowEnd = windowEnd != null;
            if (this.HasWindowEnd)
                this.WindowEnd = DateTime.Parse(windowEnd.Value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
            this.RepeatInstances = (int?)rule.Element("repeatInstances") ?? 0;
        }

        public RecurrenceType Type { get; private set; }
        public int Frequency { get; private set; }
        public int Day { get; private set; }
        public int Month { get; private set; }
        public string Ordinal { get; private set; }
        public List<DayOfWeek> DaysOfWeek { get; private set; }
        public bool IsDay { get; private set; }
        public bool IsWeekday { get; private set; }
        public bool IsWeekendDay { get; private set; }
        public bool HasWindowEnd { get; private set; }

        /// <summary>End of the series, in UTC.</summary>
        public DateTime WindowEnd { get; private set; }

        /// <summary>Number of instances, 0 when the rule has none.</summary>
        public int RepeatInstances { get; private set; }

        private static bool IsTrue(XElement pattern, string attribute)
        {
            return string.Equals((string)pattern.Attribute(attribute), "TRUE", StringComparison.OrdinalIgnoreCase);
        }
    }
}
