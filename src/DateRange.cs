using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;

namespace DrateNor.SPCalendar
{
    /// <summary>Range of recurrence.</summary>
    public class DateRange
    {
        #region create/dispose
        /// <summary>Creates instance of DateRange with default params.</summary>
        public DateRange()
		{
			// StartDate has no time part by default; Event<T>.Write takes the time of day from the
			// event's Start and only the date from here.
			this.StartDate = System.DateTime.Today;
			this.End = new EndOption();
		}
		#endregion

		#region public

		#region properties
		/// <summary> StartDate of an event </summary>
		/// <value>StartDate</value>
		public System.DateTime StartDate { get; set; }

		/// <summary> End of recurrence </summary>
		/// <value>End option</value>
		public EndOption End { get; set; }
		#endregion

        #region methods
        /// <summary>
        /// Serialized <see cref="DateRange"/> object into XML presentation.
        /// </summary>
        /// <param name="regionalSettings"><see cref="SPRegionalSettings"/> of current SPWeb.</param>
        /// <returns>Part of recurrence XML that depend on <see cref="EndOption"/>.</returns>
        public string ToXml(SPRegionalSettings regionalSettings)
        {
            // Only the end element is produced here; the caller wraps it together with the
            // firstDayOfWeek and repeat elements.
            switch (this.End.Type)
            {
                case EndType.ByInstances:
                    return @"<repeatInstances>" + this.End.Instances + @"</repeatInstances>";
                case EndType.ByDate:
                    // The end date is held in site local time and converted to UTC before
                    // formatting, the reverse of EndOption.FromRule.
                    return "<windowEnd>"
                        + SPUtility.CreateISO8601DateTimeFromSystemDateTime(regionalSettings.TimeZone.LocalTimeToUTC(this.End.Date))
                        + "</windowEnd>";
                case EndType.NoEnd:
                // Any unknown end type is written the same as NoEnd.
                default:
                    return "<repeatForever>FALSE</repeatForever>";
            }
        }
		#endregion

		#endregion
    }
}
