// Stand-in for SharePoint's server object model: a web's regional settings and time zone, over a
// System.TimeZoneInfo that does the real conversion.
using System;

namespace Microsoft.SharePoint
{
    public class SPRegionalSettings
    {
        public SPTimeZone TimeZone { get; set; }

        /// <summary>First day of the week, 0 is Sunday.</summary>
        public uint FirstDayOfWeek { get; set; }
    }

    public class SPTimeZone
    {
        private readonly TimeZoneInfo zone;

        /// <param name="id">The zone's SharePoint number.</param>
        public SPTimeZone(int id, TimeZoneInfo zone)
        {
            this.ID = id;
            this.zone = zone;
            var rules = zone.GetAdjustmentRules();
            this.Information = new SPTimeZoneInformation(
                -(int)zone.BaseUtcOffset.TotalMinutes,
                rules.Length == 0 ? 0 : -(int)rules[rules.Length - 1].DaylightDelta.TotalMinutes);
        }

        public int ID { get; private set; }

        public SPTimeZoneInformation Information { get; private set; }

        public DateTime LocalTimeToUTC(DateTime date)
        {
            return TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(date, DateTimeKind.Unspecified), this.zone);
        }

        public DateTime UTCToLocalTime(DateTime date)
        {
            return TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(date, DateTimeKind.Utc), this.zone);
        }
    }

    public class SPTimeZoneInformation
    {
        public SPTimeZoneInformation(int bias, int daylightBias)
        {
            this.Bias = bias;
            this.DaylightBias = daylightBias;
        }

        /// <summary>Minutes from local standard time to UTC: UTC = local time + Bias.</summary>
        public int Bias { get; private set; }

        /// <summary>Minus the daylight saving shift, in minutes.</summary>
        public int DaylightBias { get; private set; }
    }
}
